/*
 * Lets a logged-in system administrator replace their stored security question and answer. On the
 * first load it shows the current question for the record found by the login key. On submit it
 * checks a config switch, then compares the old answer, and only on a match saves the new question
 * and answer.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using EB_BLL;
using EldaTor;
using EvmeTix;

public partial class sadmin_Question : System.Web.UI.Page
{
    protected sysadmin_NewHeader NewHeader;
    protected Label litOldQuestion;
    protected TextBox txtOldAnswer;
    protected RequiredFieldValidator rfvt_pass;
    protected TextBox txtNewQuestion;
    protected RequiredFieldValidator rfvNewQuestion;
    protected TextBox txtNewAnswer;
    protected RequiredFieldValidator rfvNewAnswer;
    protected Button btnSubmit;
    protected HtmlForm from1;
    protected sadmin_NewFooter NewFooter;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the login check comes before both showing
        // and updating the record.
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (!IsPostBack)
        {
            SOLLAZO_SystemAdmin_BLL bll = new SOLLAZO_SystemAdmin_BLL();
            SOLLAZO_SystemAdmin_Model model = bll.GetModel(SOLLAZO_SystemAdmin_BLL.GetLoginKey());
            this.litOldQuestion.Text = model.sa_question;

            // Keeps the login key in view state so it lasts across postbacks of this page.
            this.ViewState["key"] = SOLLAZO_SystemAdmin_BLL.GetLoginKey();
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Whitespace and case are ignored, so " True " allows changes and any other value blocks
        // them.
        bool isEnabled = ConfigurationManager.AppSettings["OpenUpdatePass"].Trim().ToLower() == "true" ? true : false;
        if (!isEnabled)
        {
            MessageBox.Show(this, "演示程序禁止修改！");
            return;
        }

        SOLLAZO_SystemAdmin_BLL bll = new SOLLAZO_SystemAdmin_BLL();
        SOLLAZO_SystemAdmin_Model model = bll.GetModel(SOLLAZO_SystemAdmin_BLL.GetLoginKey());

        string answer = this.txtOldAnswer.Text.Trim();
        string question = this.txtNewQuestion.Text.Trim();
        string newanswer = this.txtNewAnswer.Text.Trim();

        // Only the typed answer is trimmed; the stored answer is compared exactly as it is,
        // case-sensitively.
        if (model.sa_answer == answer)
        {
            SOLLAZO_SystemAdmin_Model model1 = new SOLLAZO_SystemAdmin_Model();
            // The fresh model passed to Update gets only the id, question and answer set.
            model1.sa_id = model.sa_id;
            model1.sa_question = question;
            model1.sa_answer = newanswer;

            if (bll.Update(model1))
            {
                // Refreshes the label so the new question shows at once.
                this.litOldQuestion.Text = model1.sa_question;
                MessageBox.Show(this, "已成功修改，找回密码提问与回答！");
            }
            else
            {
                MessageBox.Show(this, "修改失败！");
            }
        }
        else
        {
            MessageBox.Show(this, "修改失败，旧提问回答错误！");
        }
    }
}
