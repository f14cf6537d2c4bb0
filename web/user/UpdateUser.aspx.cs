/*
 * Lets a logged-in user view and edit their own name, phone, sex and note. On the first request
 * Page_Load stores the login key in ViewState and fills the controls from the record fetched by
 * that key. On submit, Save checks field lengths, cleans the text, builds a new model carrying the
 * same key and the current time, and passes it to Update. btnSubmit_Click then turns Save's result
 * code into a message. Save depends on the key that the first load placed in ViewState.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public class user_UpdateUser : System.Web.UI.Page
{
    protected user_MyHeader MyHeader1;
    protected TextBox txtu_name;
    protected RequiredFieldValidator rfvu_name;
    protected TextBox txtu_phone;
    protected RequiredFieldValidator rfvu_phone;
    protected DropDownList chku_sex;
    protected TextBox txtu_note;
    protected Button btnSubmit;
    protected HtmlForm from1;

    protected void Page_Load(object sender, EventArgs e)
    {
        //判断用户是否已登陆
        EB_BLL.SOLLAZO_User_BLL.NotLoginBack();

        // The controls are filled only on the first request, so on a postback the user's edits are
        // not overwritten before btnSubmit_Click reads them.
        if (!IsPostBack)
        {
            //获取登陆固定那KEY
            ViewState["key"] = EB_BLL.SOLLAZO_User_BLL.GetLoginKey();

            EB_BLL.SOLLAZO_User_BLL bll = new EB_BLL.SOLLAZO_User_BLL();
            // new Guid throws if the stored key is not in GUID form.
            EldaTor.SOLLAZO_User_Model model = bll.GetModel(new Guid(ViewState["key"].ToString()));
            if (model == null)
            {
                Response.Write("信息已不存在！");
                // Response.End stops the request, so the assignments below run only when a record
                // was found.
                Response.End();
            }
            // A set DBNull_ flag means the column has no value, and the field is shown empty.
            txtu_name.Text = model.DBNull_u_name ? string.Empty : model.u_name;
            txtu_phone.Text = model.DBNull_u_phone ? string.Empty : model.u_phone;
            chku_sex.Text = model.DBNull_u_sex ? string.Empty : model.u_sex;
            txtu_note.Text = model.DBNull_u_note ? string.Empty : model.u_note;
        }
    }
    /// <summary>
    /// 保存
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int result = Save();
        // For result 3 nothing more is shown here, because Save has already shown its own message.
        if (result == 1)
        {
            EvmeTix.MessageBox.Show(this, "保存成功！");
        }
        else if (result == 2)
        {
            EvmeTix.MessageBox.Show(this, "错误！保存失败");
        }
    }
    /// <summary>
    /// 保存
    /// </summary>
    /// <returns>1保存成功，2保存失败，3验证不符合规则</returns>
    private int Save()
    {
        //验证不符合规则返回
        if (txtu_name.Text.Length > 50)
        {
            // Each length check returns 3 before anything is saved; for example, a 51-character
            // name stops here.
            EvmeTix.MessageBox.Show(this.Page, "姓名最多只能填写50个字符！当前" + txtu_name.Text.Length + "字符");
            return 3;
        }
        if (txtu_phone.Text.Length > 50)
        {
            EvmeTix.MessageBox.Show(this.Page, "手机号码最多只能填写50个字符！当前" + txtu_phone.Text.Length + "字符");
            return 3;
        }
        if (txtu_note.Text.Length > 100)
        {
            EvmeTix.MessageBox.Show(this.Page, "备注最多只能填写100个字符！当前" + txtu_note.Text.Length + "字符");
            return 3;
        }
        // InputText is given the same limits that the checks above enforce.
        string u_name = EvmeTix.PageValidate.InputText(txtu_name.Text, 50);
        string u_phone = EvmeTix.PageValidate.InputText(txtu_phone.Text, 50);
        string u_sex = chku_sex.Text;
        string u_note = EvmeTix.PageValidate.InputText(txtu_note.Text, 100);

        DateTime n_insertTime = DateTime.Now;

        EldaTor.SOLLAZO_User_Model model = new EldaTor.SOLLAZO_User_Model();
        EB_BLL.SOLLAZO_User_BLL bll = new EB_BLL.SOLLAZO_User_BLL();

        // The row to update is chosen by the key kept in ViewState, and u_udate records the time
        // of this save.
        model.u_id = new Guid(ViewState["key"].ToString());
        model.u_udate = n_insertTime;
        model.u_name = u_name;
        model.u_phone = u_phone;
        model.u_sex = u_sex;
        model.u_note = u_note;

        bool isupdate = bll.Update(model);
        // A false result from Update becomes 2, and a true result becomes 1.
        if (isupdate == false)
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }
}
