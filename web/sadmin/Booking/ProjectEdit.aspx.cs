/*
 * Edits the name and content of one project record picked by the "id" query value. On first load
 * the page fetches that record, fills two text boxes and keeps the id in ViewState. On submit,
 * Save builds a fresh model from the boxes and that stored id and passes it to Update, and the
 * click handler redirects or shows a message depending on the returned code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class sadmin_Booking_ProjectEdit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        EB_BLL.SOLLAZO_SystemAdmin_BLL.NotLoginBack();

        if (!IsPostBack)
        {
            if (Request["id"] != null)
            {
                // Save reads the id back from ViewState on the postback, so it must be stored
                // here.
                ViewState["key"] = Request["id"].ToString();
                EB_BLL.SOLLAZO_Project_BLL Project_BLL = new EB_BLL.SOLLAZO_Project_BLL();
                EldaTor.SOLLAZO_Project_Model Project_Model = Project_BLL.GetModel(new Guid(ViewState["key"].ToString()));
                if (Project_Model == null)
                {
                    Response.Write("信息已不存在！");
                    // Response.End ends the request, so the null model is never read below.
                    Response.End();
                }
                txte_name.Text = Project_Model.DBNull_p_name ? string.Empty : Project_Model.p_name;
                txte_note.Text = Project_Model.DBNull_p_content ? string.Empty : Project_Model.p_content;
            }            
        }


    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int result = Save();
        // A result of 3 needs nothing more here because Save has already shown its own message.
        if (result == 1)
        {
            Response.Redirect("Project.aspx");
        }
        else if (result == 2)
        {
            EvmeTix.MessageBox.Show(this, "错误！保存失败");
        }

    }

    /// <summary>
    /// 保存数据
    /// </summary>
    /// <returns>返回int 1保存成功，2操作失败，3验证不通过</returns>
    private int Save()
    {
        // The length is checked before InputText so the message can show the real count. For
        // example, 60 characters returns 3 and nothing is updated.
        if (txte_name.Text.Length > 50)
        {
            EvmeTix.MessageBox.Show(Page, "课题名称最多只能填写50个字符！当前" + txte_name.Text.Length + "字符");
            return 3;
        }
        string p_name = EvmeTix.PageValidate.InputText(txte_name.Text, 50);
        string p_content = EvmeTix.PageValidate.InputText(txte_note.Text, -1);     

        EldaTor.SOLLAZO_Project_Model Project_Model = new EldaTor.SOLLAZO_Project_Model();
        EB_BLL.SOLLAZO_Project_BLL Project_BLL = new EB_BLL.SOLLAZO_Project_BLL();
        // The model is new, so only the id, name and content are set on it.
        Project_Model.p_id = new Guid(ViewState["key"].ToString());
        Project_Model.p_name = p_name;
        Project_Model.p_content = p_content;
        bool result = Project_BLL.Update(Project_Model);
        if (!result)
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }
}
