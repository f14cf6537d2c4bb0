/*
 * Backs the add-equipment dialog. Save checks the name and note lengths, builds a model with a new
 * Guid and the current time as both the created and updated date, and stores it through Add.
 * Status 1 makes btnSubmit_Click reload the parent window, 2 shows a save error, and 3 means a
 * length message was already shown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using EvmeTix;
using EldaTor;
using EB_BLL;

public partial class sys_Equipment_Equipment_Add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (!IsPostBack)
        {
        }
    }
    //保存
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int state = Save();
        if (state == 1)
        {
            MessageBox.WriterScript(this, "window.parent.reload();");
        }
        else if (state == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }
    //保存操作
    int Save()
    {
        // The name limit is checked before the note limit, and only the first violation is
        // reported.
        if (txte_name.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "设备名称最多只能填写50个字符！当前" + this.txte_name.Text.Length + "字符");
            return 3;
        }
        if (txte_note.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "设备说明最多只能填写255个字符！当前" + this.txte_note.Text.Length + "字符");
            return 3;
        }
        //获取文本
        string e_name = PageValidate.InputText(txte_name.Text, 50);
        string e_note = PageValidate.InputText(txte_note.Text, 255);
        // The two timestamps are read from DateTime.Now separately, so they can differ slightly.
        DateTime e_cdate = System.DateTime.Now;
        DateTime e_udate = System.DateTime.Now;
        //数据实体
        SOLLAZO_Equipment_Model eModel = new SOLLAZO_Equipment_Model();
        SOLLAZO_Equipment_BLL eBLL = new SOLLAZO_Equipment_BLL();
        //设定实体
        eModel.e_id = Guid.NewGuid();
        eModel.e_name = e_name;
        eModel.e_note = e_note;
        eModel.e_cdate = e_cdate;
        eModel.e_udate = e_udate;
        //添加修改数据
        if (eBLL.Add(eModel))
        {
            return 1;
        }
        return 2;
    }

}
