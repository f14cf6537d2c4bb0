/*
 * Loads one answered questionnaire by the id request value, shows its correct and error counts,
 * and looks up its project questionnaire to set eid.
 */
using EB_BLL;
using EldaTor;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class user_AnswerComplete : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_User_BLL.NotLoginBack();
        if (!string.IsNullOrEmpty(Request["id"]))
        {
            PT_AnswerQuestionnaire_BLL Aq_bll = new PT_AnswerQuestionnaire_BLL();
            // new Guid throws a FormatException when id is not a valid GUID string.
            PT_AnswerQuestionnaire_Model Aq_model = Aq_bll.GetModel(new Guid(Request["id"]));
            litCorrect.Text = Aq_model.aq_correct.ToString();
            litError.Text = Aq_model.aq_error.ToString();

            PT_ProjectQuestionnaire_BLL Pq_bll = new PT_ProjectQuestionnaire_BLL();
            PT_ProjectQuestionnaire_Model Pq_model = Pq_bll.GetModel(Aq_model.aq_pqid);
            eid = Pq_model.pq_eid.ToString();
        }
    }

    /// <summary>
    /// Stays empty when the request carries no id.
    /// </summary>
    public string eid = string.Empty;
}
