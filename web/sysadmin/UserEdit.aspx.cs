/*
 * Edits one user record in the admin area. On first load it requires an admin login, takes the
 * user's GUID from the id query value, stores it in ViewState and fills the form from the loaded
 * model, treating DBNull fields as empty. On submit, Save checks field lengths, builds a model
 * from the form with the stored id and the current time, and calls Update. btnSubmit_Click then
 * turns Save's result code into a redirect or an error message.
 */
using System;
using EB_BLL;
using EldaTor;
using EvmeTix;

/// <summary>
/// 修改页面
/// </summary>
public partial class sysadmin_UserEdit : System.Web.UI.Page
{
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //检测是否登录我们的系统
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();

        #region GET传值

        // Fields are filled only on the first request, so a postback keeps what the user typed.
        if (!IsPostBack)
        {
            if (Request["id"] != null)
            {
                // Save reads the id kept here at submit time; the query value is not read again.
                this.ViewState["key"] = Request["id"].ToString();

                //数据库操作类
                SOLLAZO_User_BLL sysobj = new SOLLAZO_User_BLL();
                //获取数据Model
                SOLLAZO_User_Model model = sysobj.GetModel(new Guid(this.ViewState["key"].ToString()));
                // Response.End stops the page here, so the field assignments below never run on a
                // null model.
                if (model == null)
                {
                    Response.Write("信息已不存在！");
                    Response.End();
                }

                // Checked only when the stored value is non-null and true, so a null login flag
                // shows unchecked.
                this.chku_islogin.Checked = ((model.DBNull_u_islogin == false) && model.u_islogin) ? true : false;
                this.txtu_name.Text = model.DBNull_u_name ? string.Empty : model.u_name;
                this.txtu_phone.Text = model.DBNull_u_phone ? string.Empty : model.u_phone;
                this.chku_sex.Text = model.DBNull_u_sex ? string.Empty : model.u_sex;
                this.txtu_note.Text = model.DBNull_u_note ? string.Empty : model.u_note;

            }
            else
            {
                Response.Write("无效参数！");
                Response.End();
            }
        }
        #endregion
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Save returns 1 on success, 2 when Update fails and 3 after a length message has been
        // shown, so code 3 needs nothing more here.
        int res = Save();
        if (res == 1)
        {
            // 成功-跳转页面
            Response.Redirect("User.aspx", true);
        }
        else if (res == 2)
        {
            ///错误
            MessageBox.Show(this, "错误！保存失败");
        }
    }
    /// <summary>
    /// 保存
    /// </summary>
    /// <returns></returns>
    private int Save()
    {
        // 业务
        if (this.txtu_name.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "姓名最多只能填写50个字符！当前" + this.txtu_name.Text.Length + "字符");
            return 3;
        }
        if (this.txtu_phone.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "手机号码最多只能填写50个字符！当前" + this.txtu_phone.Text.Length + "字符");
            return 3;
        }
        if (this.txtu_note.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "备注最多只能填写255个字符！当前" + this.txtu_note.Text.Length + "字符");
            return 3;
        }

        string u_name = PageValidate.InputText(txtu_name.Text, 50);
        string u_phone = PageValidate.InputText(txtu_phone.Text, 50);
        string u_sex = chku_sex.Text;
        string u_note = PageValidate.InputText(txtu_note.Text, 255);
        bool u_islogin = this.chku_islogin.Checked;

        DateTime now = System.DateTime.Now;

        //封装model对象
        SOLLAZO_User_Model model = new SOLLAZO_User_Model();
        //数据库操作类
        SOLLAZO_User_BLL sysobj = new SOLLAZO_User_BLL();

        model.u_id = new Guid(this.ViewState["key"].ToString());
        model.u_udate = now;
        model.u_name = u_name;
        model.u_phone = u_phone;
        model.u_sex = u_sex;
        model.u_note = u_note;
        model.u_islogin = u_islogin;

        //执行更新操作
        bool bllres = sysobj.Update(model);
        if (!bllres)
        {
            ///错误
            return 2;
        }

        return 1;
    }
}
