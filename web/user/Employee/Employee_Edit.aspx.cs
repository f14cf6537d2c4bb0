/*
 * Lets the logged-in employee edit their own profile. Each load calls the mobile login check. The
 * first load fills the form from the record found by GetLoginKey and keeps its ee_id in ViewState.
 * Save checks the lengths of name, phone, user name and password, then passes all six inputs
 * through InputText with their limits. It builds pinyin initials from the name and refuses a user
 * name that isExistUser flags for this id. It then sends the update, and on success it shows a
 * confirmation and stays on the page. The password box is never filled on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldaTor;
using EvmeTix;
using Jayrock.Json;
using EB_BLL;
using Microsoft.International.Converters.PinYinConverter;
public partial class user_Employee_Employee_Edit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_Employee_BLL.NotPhoneLoginBack();
        if (!IsPostBack)
        {
            SOLLAZO_Employee_BLL bll = new SOLLAZO_Employee_BLL();
            SOLLAZO_Employee_Model model = bll.GetModel(SOLLAZO_Employee_BLL.GetLoginKey());
            this.ViewState["key"] = model.ee_id;
            this.txtee_name.Text = model.DBNull_ee_name ? string.Empty : model.ee_name;
            this.txtee_phone.Text = model.DBNull_ee_phone ? string.Empty : model.ee_phone;
            this.txtee_user.Text = model.DBNull_ee_user ? string.Empty : model.ee_user;
            this.txtjob.Text = model.DBNull_ee_job ? string.Empty : model.ee_job;
            this.txtEmail.Text = model.DBNull_ee_email ? string.Empty : model.ee_email;
        }
    }

    protected void btnSubmit_Click(Object sender, EventArgs e)
    {
        int result = Save();
        if (result == 1)
            EvmeTix.MessageBox.Show(this, "已保存编辑！");
        else if (result == 2)
            EvmeTix.MessageBox.Show(this, "错误！保存失败");
    }


    private int Save()
    {
        if (this.txtee_name.Text.Length > 50)
        {
            EvmeTix.MessageBox.Show(Page, ("姓名最多只能填写50个字符！当前" + txtee_name.Text.Length) + "字符");
            return 3;
        }
        // Job and email get no length message and are only capped by InputText below.
        if (this.txtee_phone.Text.Length > 50)
        {
            EvmeTix.MessageBox.Show(Page, ("联系方式最多只能填写50个字符！当前" + txtee_phone.Text.Length) + "字符");
            return 3;
        }
        if (this.txtee_user.Text.Length > 50)
        {
            EvmeTix.MessageBox.Show(Page, ("用户名最多只能填写50个字符！当前" + txtee_user.Text.Length) + "字符");
            return 3;
        }
        if (this.txtee_pass.Text.Length > 100)
        {
            EvmeTix.MessageBox.Show(Page, ("密码最多只能填写100个字符！当前" + txtee_pass.Text.Length) + "字符");
            return 3;
        }


        string ee_name = EvmeTix.PageValidate.InputText(txtee_name.Text, 50);
        string ee_phone = EvmeTix.PageValidate.InputText(txtee_phone.Text, 50);
        string ee_user = EvmeTix.PageValidate.InputText(txtee_user.Text, 50);
        string ee_pass = EvmeTix.PageValidate.InputText(txtee_pass.Text, 100);
        string ee_job = EvmeTix.PageValidate.InputText(txtjob.Text, 50);
        string ee_email = EvmeTix.PageValidate.InputText(txtEmail.Text, 50);
        System.DateTime ee_udate = DateTime.Now;
        string ee_initials = string.Empty;
        // Initials take the first letter of the first pinyin reading of each Chinese character,
        // and other characters are skipped.
        for (int i = 0; i < ee_name.Length; i++)
        {
            if (ChineseChar.IsValidChar(ee_name[i]))
            {
                ChineseChar cc = new ChineseChar(ee_name[i]);
                ee_initials += (cc.Pinyins[0].Substring(0, 1));
            }
        }

        EldaTor.SOLLAZO_Employee_Model model = new EldaTor.SOLLAZO_Employee_Model();
        EB_BLL.SOLLAZO_Employee_BLL bll = new EB_BLL.SOLLAZO_Employee_BLL();
        // The ViewState value is a Guid, so it is rebuilt here from its string form.
        model.ee_id = new System.Guid(this.ViewState["key"].ToString());
        // The employee's own id is passed along with the user name, and a true result stops the
        // save.
        if (bll.isExistUser(ee_user, model.ee_id))
        {
            EvmeTix.MessageBox.Show(this.Page, "用户名已存在，请重新填写一个用户名");
            return 3;
        }
        model.ee_name = ee_name;
        model.ee_phone = ee_phone;
        model.ee_user = ee_user;
        // A blank password box leaves ee_pass unassigned on the model sent to Update.
        if (ee_pass != string.Empty)
            model.ee_pass = ee_pass;
        model.ee_job = ee_job;
        model.ee_email = ee_email;
        model.ee_udate = ee_udate;

        model.ee_initials = ee_initials;
        if (bll.Update(model) == false)
            return 2;
        else
            return 1;
    }

}
