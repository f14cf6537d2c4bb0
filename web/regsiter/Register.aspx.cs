/*
 * Registers this software installation with a remote service and creates the first admin account
 * in one step. On first load CheckDefault asks the client for its state: code 2 shows the returned
 * message, and code 3 transfers to the completion page. On submit, a successful online key check
 * ends the handler. Otherwise the account is validated and saved first. Then RegisterServer is
 * called with the machine's MAC values, host name and contact details. If that call fails, the
 * saved account is deleted so no account is left behind for a failed registration.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using regsiter;
using EB_BLL;
using EldaTor;
using EvmeTix;
namespace Galsalor
{
    public partial class Register : System.Web.UI.Page
    {
        /// <summary>
        /// GetMAC returns a '|'-separated string, and the submit handler reads its first two parts.
        /// </summary>
        ClientFunction sf = new ClientFunction();

        RegisterClient registerclient = new RegisterClient("YOUR_CLIENT_AUTH_CODE");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
                CheckDefault();
        }
        protected void CheckDefault()
        {
            string errMsg = string.Empty;


            string MACstr = sf.GetMAC();
            string[] MAC = MACstr.Split('|');
            // Only results 2 and 3 are acted on, and any other value leaves the form shown.
            int reGC = registerclient.CheckState(out errMsg);

            if (reGC == 2)
            {
                EvmeTix.MessageBox.Show(this, errMsg);

            }
            else if (reGC == 3)
            {
                Server.Transfer("RegisterComplete.aspx", true);
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string errMsg = "";
            #region 第一种情况，软件已经注册成功，默认账户审核未通过
            // When this check returns true the click does nothing more, so no account is created.
            if (registerclient.CheckKeyOnline(out errMsg))
            {
                return;
            }

            bool rc;
            #endregion
            #region 第二种情况：软件未注册
            //获取MAC地址
            string MACstr = sf.GetMAC();
            if (string.IsNullOrEmpty(MACstr))
            {
                EvmeTix.MessageBox.Show(this, "无法申请授权！");
                return;
            }
            string sHTTPServerName = Request.Url.Host.ToString();
            // The second part is passed as the first MAC argument and the first part as the
            // second.
            string[] MAC = MACstr.Split('|');
            string CustxxMAC = MAC[1];
            string CustxxMAC2 = MAC[0];
            string CustName = TxtCustName.Text.ToString();
            // Only the request's host name is sent as the service URL, without scheme or path.
            string sHTTPServiceURL = sHTTPServerName;
            string Contact = TxtContacts.Text.ToString();
            string QQ = TxtQQ.Text.ToString();
            string Telephone = TxtTelePhone.Text.ToString();
            string Email = TxtEmail.Text.ToString();
            string CustRegisterCode = "";


            // Answer, question and password are limited to 100 characters and the user name to 50
            // after trimming.
            string txtNewAnswer = EvmeTix.PageValidate.InputText(this.txtNewAnswer.Text.Trim(), 100);
            string txtNewQuestion = EvmeTix.PageValidate.InputText(this.txtNewQuestion.Text.Trim(), 100);
            string susernumber = EvmeTix.PageValidate.InputText(this.txtt_user.Text.Trim(), 50);
            string spassword = EvmeTix.PageValidate.InputText(this.txtt_pass.Text.Trim(), 100);
            EB_BLL.SOLLAZO_SystemAdmin_BLL bll = new SOLLAZO_SystemAdmin_BLL();

            // User name and phone must both be unused before anything is written.
            if (bll.isExistUser(susernumber))
            {
                EvmeTix.MessageBox.Show(this, "用户名已存在，请重新填写！");
                return;
            }
            if (bll.isExistPhone(Telephone))
            {
                EvmeTix.MessageBox.Show(this, "该手机号码已存在，请重新填写！");
                return;
            }
            EldaTor.SOLLAZO_SystemAdmin_Model model = new EldaTor.SOLLAZO_SystemAdmin_Model();
            model.sa_id = Guid.NewGuid();
            model.sa_name = CustName;
            model.sa_user = susernumber;
            // The stored password is the output of EncryptPass, not the entered text.
            model.sa_pass = EB_BLL.SOLLAZO_SystemAdmin_BLL.EncryptPass(spassword);
            model.sa_answer = txtNewAnswer;
            model.sa_question = txtNewQuestion;
            model.sa_phone = Telephone;
            model.sa_note = string.Empty;
            model.sa_cdate = System.DateTime.Now;
            model.sa_udate = System.DateTime.Now;
            if (bll.Add(model) == false)
            {
                MessageBox.Show(this, "保存账号失败！");
                return;
            }


            // CustRegisterCode comes back as an out value, and on failure it is shown as the error
            // message.
            rc = registerclient.RegisterServer(CustxxMAC, CustxxMAC2, CustName, sHTTPServiceURL, Contact, QQ, Telephone, Email, out CustRegisterCode);

            if (rc)
            {
                Server.Transfer("RegisterComplete.aspx", true);
            }
            else
            {
                // The account added above is removed when remote registration fails.
                bll.Delete(model.sa_id);
                EvmeTix.MessageBox.Show(this, CustRegisterCode);

            }
            #endregion
        }
    }
}
