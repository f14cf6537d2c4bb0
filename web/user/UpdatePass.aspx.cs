/*
 * Lets a logged-in user edit their own username and password. On first load it keeps the login key
 * in ViewState, loads that user's record and fills both text boxes. On submit, Save checks the
 * lengths, passes each value through InputText, and sends an update carrying the same key. It
 * returns a code that the click handler turns into a message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_UpdatePass : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        EB_BLL.SOLLAZO_User_BLL.NotLoginBack();

        if (!IsPostBack)
        {
            // Postbacks do not repeat this block, so Save later reads the record id from
            // ViewState; new Guid throws if the stored value is not a Guid string.
            ViewState["key"] = EB_BLL.SOLLAZO_User_BLL.GetLoginKey();
            EB_BLL.SOLLAZO_User_BLL bll = new EB_BLL.SOLLAZO_User_BLL();
            EldaTor.SOLLAZO_User_Model model = bll.GetModel(new Guid(ViewState["key"].ToString()));
            if (model == null)
            {
                Response.Write("信息已不存在！");
                Response.End();
            }
            // The DBNull flags turn database nulls into empty text boxes.
            txtu_user.Text = model.DBNull_u_user ? string.Empty : model.u_user;
            txtu_pass.Text = model.DBNull_u_pass ? string.Empty : model.u_pass;
        }
    }

    protected void btnSubmiu_Click(object sender, EventArgs e)
    {
        // Save returns 1 on success and 3 after it has already shown its own message, so only
        // codes 1 and 2 are reported here.
        int evt = Save();
        if (evt == 1)
        {
            EvmeTix.MessageBox.Show(this, "密码修改成功！");
        }
        else if (evt == 2)
        {
            EvmeTix.MessageBox.Show(this, "错误！保存失败");
        }
    }

    private int Save()
    {
        //捕捉不做的错误
        if (txtu_user.Text.Length > 50)
        {
            // A 51-character username stops here with code 3 and shows its length.
            EvmeTix.MessageBox.Show(this.Page, "用户名最多只能填写50个字符！当前" + txtu_user.Text.Length + "字符");
            return 3;
        }

        if (txtu_pass.Text.Length > 100)
        {
            EvmeTix.MessageBox.Show(this.Page, "密码最多只能填写100个字符！当前" + txtu_pass.Text.Length + "字符");
            return 3;
        }

        //从界面获取数据 检查数据
        string s_u_user = EvmeTix.PageValidate.InputText(txtu_user.Text, 50);
        string s_u_pass = EvmeTix.PageValidate.InputText(txtu_pass.Text, 100);

        EldaTor.SOLLAZO_User_Model model = new EldaTor.SOLLAZO_User_Model();
        EB_BLL.SOLLAZO_User_BLL bll = new EB_BLL.SOLLAZO_User_BLL();
        model.u_id = new Guid(ViewState["key"].ToString());
        model.u_user = s_u_user;
        model.u_pass = s_u_pass;
        model.u_udate = DateTime.Now;

        // UpdatePass returns an empty string on success; any other text is shown to the user as
        // the error.
        string BllMsg = bll.UpdatePass(model);
        if (BllMsg != string.Empty)
        {
            EvmeTix.MessageBox.Show(this.Page, BllMsg);
            return 3;
        }
        return (BllMsg == string.Empty) ? 1 : 2;
    }
}
