/*
 * Shows a completed questionnaire answer's correct and error counts, and puts the eid of its
 * project questionnaire in the public eid field.
 */
using EB_BLL;
using EldaTor;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class weixin_AnswerComplete : System.Web.UI.Page
{
    public string eid = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_User_BLL.NotLoginBack();

        // Without an id, both literals keep their defaults and eid stays empty.
        if (!string.IsNullOrEmpty(Request["id"]))
        {
            PT_AnswerQuestionnaire_BLL aqbll = new PT_AnswerQuestionnaire_BLL();
            PT_AnswerQuestionnaire_Model aqmodel = aqbll.GetModel(new Guid(Request["id"]));
            litCorrect.Text = aqmodel.aq_correct.ToString();
            litError.Text = aqmodel.aq_error.ToString();

            PT_ProjectQuestionnaire_BLL pqbll = new PT_ProjectQuestionnaire_BLL();
            // The answer's aq_pqid links it to its project questionnaire, whose pq_eid is read
            // below.
            PT_ProjectQuestionnaire_Model pqmodel = pqbll.GetModel(aqmodel.aq_pqid);

            eid = pqmodel.pq_eid.ToString();
        }
    }
}
