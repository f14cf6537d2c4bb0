/*
 * Creates a department from the add form and can attach it under a parent given by its numeric
 * department code. On first load the parent box is prefilled from the "index" query value. Save
 * resolves that code to the parent's d_id, checks field lengths, builds pinyin initials from the
 * name, stamps both dates and adds the record. Save returns 1 on success, 2 if the add fails, or 3
 * after it has shown its own validation message. The click handler reloads the parent window only
 * on 1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldaTor;
using EvmeTix;
using EB_BLL;
using Microsoft.International.Converters.PinYinConverter;
public partial class admin_Department_Department_Add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["index"]))
                this.txtParent.Text = Request["index"].ToString();
        }
    }

    protected void btnSubmit_Click(Object sender, EventArgs e)
    {
        int result = Save();
        if (result == 1)
            EvmeTix.MessageBox.WriterScript(this, "window.parent.reload();");
        else if (result == 2)
            EvmeTix.MessageBox.Show(this, "错误！保存失败");
    }

    private int Save()
    {
        SOLLAZO_Department_BLL bll = new SOLLAZO_Department_BLL();
        Guid key = Guid.Empty;
        // A blank parent box leaves key unset, and the department is stored with a null parent,
        // which puts it at the top level.
        if (!string.IsNullOrEmpty(txtParent.Text.Trim()))
        {
            int index = Convert.ToInt32(txtParent.Text.Trim());
            SOLLAZO_Department_Model model = bll.GetIndexModel(index);
            if (model == null)
            {
                EvmeTix.MessageBox.Show(Page, "保存失败！当前机构编号不存在对应机构！");
                return 3;
            }
            else
                key = model.d_id;
        }

        // Lengths are checked on the raw text before InputText, so an over-long value gets a
        // message instead of being cut.
        if (this.txtd_name.Text.Length > 50)
        {
            EvmeTix.MessageBox.Show(Page, ("机构名称最多只能填写50个字符！当前" + txtd_name.Text.Length) + "字符");
            return 3;
        }
        if (this.txtd_note.Text.Length > 255)
        {
            EvmeTix.MessageBox.Show(Page, ("备注最多只能填写255个字符！当前" + txtd_note.Text.Length) + "字符");
            return 3;
        }
        string d_name = EvmeTix.PageValidate.InputText(txtd_name.Text, 50);
        string d_note = EvmeTix.PageValidate.InputText(txtd_note.Text, 255);
        string d_initials = string.Empty;
        // Each character accepted by ChineseChar.IsValidChar adds the first letter of its first
        // pinyin reading, and all other characters are skipped. Example: two Chinese characters
        // followed by "A1" give two letters.
        for (int i = 0; i < d_name.Length; i++)
        {
            if (ChineseChar.IsValidChar(d_name[i]))
            {
                ChineseChar cc = new ChineseChar(d_name[i]);
                d_initials += (cc.Pinyins[0].Substring(0, 1));
            }
        }
        DateTime d_cdate = System.DateTime.Now;
        DateTime d_udate = System.DateTime.Now;
        SOLLAZO_Department_Model model1 = new SOLLAZO_Department_Model();
        model1.d_id = Guid.NewGuid();
        model1.d_name = d_name;
        model1.d_note = d_note;
        model1.d_cdate = d_cdate;
        model1.d_udate = d_udate;

        model1.d_initials = d_initials;
        if (key != Guid.Empty) model1.d_parent = key; else model1.DBNull_d_parent = true;
        if (bll.Add(model1) == false)
            return 2;
        else
            return 1;
    }


}
