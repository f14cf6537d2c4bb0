/*
 * Adds a company record from an admin form. The submit handler calls Save, which checks field
 * lengths, builds a model with a new Guid and the current time, and passes it to the company
 * business layer. Save returns a code that decides the reply: 1 asks the parent window to reload,
 * 2 reports a failed save, and 3 means Save has already shown its own length message, so the
 * handler adds nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_Company_Company_Add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The admin login check runs on every load, postbacks included, before the submit handler
        // can run.
        EB_BLL.SOLLAZO_SystemAdmin_BLL.NotLoginBack();
    }
    //添加
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int result = Save();
        if (result == 1)
        {
            EvmeTix.MessageBox.WriterScript(this, "window.parent.reload();"); //iframe得到父窗体；可以调用父窗体的方法
        }
        else if (result == 2)
        {
            EvmeTix.MessageBox.Show(this, "错误！保存失败");
        }
    }
    //保存
    private int Save()
    {
        // Lengths are checked on the raw text and the current count is shown, so overlong input
        // stops here with code 3 before any model is built.
        if (txtcy_name.Text.Length > 255)
        {
            EvmeTix.MessageBox.Show(this.Page, "单位名称最多只能填写255个字符！当前" + txtcy_name.Text.Length + "字符");
            return 3;
        }
        if (txtcy_address.Text.Length > 50)
        {
            EvmeTix.MessageBox.Show(this.Page, "单位地址最多只能填写50个字符！当前" + txtcy_address.Text.Length + "字符");
            return 3;
        }
        if (txtcy_note.Text.Length > 50)
        {
            EvmeTix.MessageBox.Show(this.Page, "单位备注最多只能填写50个字符！当前" + txtcy_note.Text.Length + "字符");
            return 3;
        }
        // InputText receives the same limits used by the checks above: 255, 50 and 50.
        string paraName = EvmeTix.PageValidate.InputText(txtcy_name.Text, 255);
        string paraAddress = EvmeTix.PageValidate.InputText(txtcy_address.Text, 50);
        string paraNote = EvmeTix.PageValidate.InputText(txtcy_note.Text, 50);
        // The creation and update stamps come from two separate DateTime.Now calls, so they can
        // differ by a tick.
        DateTime paraCDate = DateTime.Now;
        DateTime paraUDate = DateTime.Now;
        //检测成功
        EldaTor.SOLLAZO_Company_Model model = new EldaTor.SOLLAZO_Company_Model();
        EB_BLL.SOLLAZO_Company_BLL bll = new EB_BLL.SOLLAZO_Company_BLL();
        //赋值数据
        model.cy_id = Guid.NewGuid();
        model.cy_name = paraName;
        model.cy_address = paraAddress;
        model.cy_note = paraNote;
        model.cy_cdate = paraCDate;
        model.cy_udate = paraUDate;
        // A false result from Add becomes code 2, which the click handler reports as a save error.
        bool isSave = bll.Add(model);
        if (isSave == false)
        {
            return 2;
        }
        return 1;
    }
}
