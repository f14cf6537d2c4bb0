/*
 * Edits one external person whose id arrives in the query string. The first request stores that id
 * in ViewState, fills the company dropdown and loads the record into the form. A later submit
 * calls Save, which validates lengths, rebuilds the name initials and updates the record under the
 * stored id. Save returns 1 on success, 2 when the update fails and 3 after a length message, and
 * the click handler reloads the parent window only on 1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using EB_BLL;
using EvmeTix;
using EldaTor;
using EB_DAL;
using Microsoft.International.Converters.PinYinConverter;

public partial class admin_ExternalPerson_ExternalPerson_Edit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (!IsPostBack)
        {
            if (Request["id"] != null)
            {
                // ViewState keeps the id across postbacks, and Save reads it back from there
                // rather than from the query string.
                this.ViewState["key"] = Request["id"].ToString();
                SOLLAZO_ExternalPerson_BLL tranBll = new SOLLAZO_ExternalPerson_BLL();
                SOLLAZO_ExternalPerson_Model tranModel = tranBll.GetModel(new Guid(this.ViewState["key"].ToString()));

                SOLLAZO_Company_BLL dBll = new SOLLAZO_Company_BLL();
                DataTable dt = dBll.GetOption();

                // The list is filled before its Text is set, so the record's company can be
                // selected among the options.
                StaticOper.FillDwList(dt, this.ddldep_did, true);
                ddldep_did.Text = tranModel.dep_did.ToString();
                // Columns flagged as database null show as empty boxes instead of the model's
                // value.
                txtdep_name.Text = tranModel.DBNull_dep_name ? string.Empty : tranModel.dep_name;
                txtdep_phone.Text = tranModel.DBNull_dep_phone ? string.Empty : tranModel.dep_phone;
                txtdep_email.Text = tranModel.DBNull_dep_email ? string.Empty : tranModel.dep_email;
                txtdep_company.Text = tranModel.DBNull_dep_company ? string.Empty : tranModel.dep_company;
                txtdep_job.Text = tranModel.DBNull_dep_job ? string.Empty : tranModel.dep_job;
            }
            else
            {
                // Without an id, the page writes a plain error and ends before rendering the form.
                Response.Write("无效参数！");
                Response.End();
            }
        }
    }



    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int result = Save();
        if (result == 1)
        {
            MessageBox.WriterScript(this, "window.parent.reload();");
        }
        else if (result == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    int Save()
    {
        if (txtdep_name.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "姓名最多只能填写50个字符！当前" + txtdep_name.Text.Length + "字符");
            return 3;
        }
        if (txtdep_phone.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "手机号码最多只能填写50个字符！当前" + txtdep_phone.Text.Length + "字符");
            return 3;
        }
        if (txtdep_email.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "邮箱最多只能填写50个字符！当前" + txtdep_email.Text.Length + "字符");
            return 3;
        }
        if (txtdep_company.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "单位名称最多只能填写50个字符！当前" + txtdep_company.Text.Length + "字符");
            return 3;
        }
        if (txtdep_job.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "职位最多只能填写50个字符！当前" + txtdep_job.Text.Length + "字符");
            return 3;
        }

        // As on the add page, the dropdown value must parse as a GUID.
        Guid dep_did = new Guid(ddldep_did.Text.Trim());
        string dep_name = PageValidate.InputText(txtdep_name.Text, 50);
        string initials = string.Empty;
        // The initials are rebuilt from the edited name so they follow any name change: one letter
        // per Chinese character, with other characters dropped.
        for (int i = 0, len = dep_name.Length; i < len; i++)
        {
            char hzchar = dep_name[i];
            if (ChineseChar.IsValidChar(hzchar))
            {
                ChineseChar hzResultChar = new ChineseChar(dep_name[i]);
                initials += hzResultChar.Pinyins[0].Substring(0, 1);
            }
        }
        string dep_phone = PageValidate.InputText(txtdep_phone.Text, 50);
        string dep_email = PageValidate.InputText(txtdep_email.Text, 50);
        string dep_company = PageValidate.InputText(txtdep_company.Text, 50);
        string dep_job = PageValidate.InputText(txtdep_job.Text, 50);

        DateTime dep_udate = DateTime.Now;

        // Unlike the add page, no creation date is set on this model; only dep_udate is stamped
        // with the current time.
        SOLLAZO_ExternalPerson_Model exterModel = new SOLLAZO_ExternalPerson_Model();
        SOLLAZO_ExternalPerson_BLL exterBll = new SOLLAZO_ExternalPerson_BLL();
        exterModel.dep_id = new Guid(this.ViewState["key"].ToString());
        exterModel.dep_udate = dep_udate;
        exterModel.dep_did = dep_did;
        exterModel.dep_name = dep_name;
        exterModel.dep_phone = dep_phone;
        exterModel.dep_email = dep_email;
        exterModel.dep_company = dep_company;
        exterModel.dep_job = dep_job;
        exterModel.dep_initials = initials;

        if (exterBll.Update(exterModel))
            return 1;
        return 2;
    }
}
