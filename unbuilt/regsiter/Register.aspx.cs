/*
 * Web page that registers this installation with a licensing service. On first load it asks the
 * registration client for the licence state, then either shows the returned message or moves to
 * the completion page. On submit it reads a machine identifier and saves an administrator record
 * built from the form. It then sends the machine and contact details to the server. The record is
 * written before that call so that, if the server refuses, it can be removed by its id and the
 * server's message shown.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

//授权信息
using regsiter;
using EvmeTix;
using EB_BLL;
using EldaTor;
namespace Galsalor
{
    public class Register : System.Web.UI.Page
    {
        protected regsiter_RHead RHead;
        protected RequiredFieldValidator rfvCustName;
        protected TextBox TxtCustName;
        protected RequiredFieldValidator rfvTxtContacts;
        protected TextBox TxtContacts;
        protected RequiredFieldValidator rfvQQ;
        protected TextBox TxtQQ;
        protected RequiredFieldValidator rfvTxtEmail;
        protected TextBox TxtEmail;
        protected RequiredFieldValidator rfvTxtTelePhone;
        protected TextBox TxtTelePhone;
        protected RequiredFieldValidator rfvt_user;
        protected RegularExpressionValidator revtxtu_user;
        protected TextBox txtt_user;
        protected RequiredFieldValidator rfvt_pass;
        protected TextBox txtt_pass;
        protected CompareValidator cbpass;
        protected TextBox txtt_pass2;
        protected Button btnSubmit;
        protected HtmlForm from1;
        protected regsiter_RFooter RFooter;

        ClientFunction sf = new ClientFunction();
        /// <summary>
        /// A single client, built with a fixed code, is shared by both the load check and the
        /// submit handler of each page instance.
        /// </summary>
        RegisterClient registerclient = new RegisterClient("A002");
        protected void Page_Load(object sender, EventArgs e)
        {
            // The state check runs only on the first request, so submitting the form does not
            // repeat it.
            if (!Page.IsPostBack)
            {
                CheckDefault();
            }
        }
        protected void CheckDefault()
        {
            string msg = string.Empty;
            string macs = sf.GetMAC();//客户端第一块MAC地址
            string[] arrStr = macs.Split('|');//通过此字符分割
            // CheckState fills msg, and only the results 2 and 3 are acted on; any other value
            // leaves the form shown for entry.
            int results = registerclient.CheckState(out msg);
            if (results == 2)//未授权
            {
                MessageBox.Show(this, msg);

                return;
            }
            else if (results == 3)
            {
                // Passing true keeps the form and query string values available to the target
                // page.
                Server.Transfer("RegisterComplete.aspx", true);
                return;
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string msg = "";
            // If the key is already online, the click ends here without showing any message.
            if (registerclient.CheckKeyOnline(out msg)) return;
            bool results = true;
            string clientMac = sf.GetMAC();//客户端第一块MAC地址
            if (string.IsNullOrEmpty(clientMac))
            {
                MessageBox.Show(this, "无法申请授权！");
                return;
            }
            string clientIP = Request.Url.Host.ToString();
            //客户端机器码
            string arrStr = clientMac;  //客户端第一块MAC地址
            // GetMAC must return the CPU serial and the MAC joined by '|', so "X|Y" gives CPU X
            // and MAC Y; a value with no '|' makes aaa[1] throw.
            string[] aaa = arrStr.Split('|');
            string No = aaa[1];   //MAC地址
            string CPU = aaa[0];   //CPU序列号
            //客户端产品KEY
            string cusname = TxtCustName.Text.ToString();//公司名称
            string cusIP = clientIP;//客户端IP
            string cusContact = TxtContacts.Text.ToString();//客户端联系人
            string cusQQ = TxtQQ.Text.ToString();//QQ客户端
            string cusMobile = TxtTelePhone.Text.ToString();//手机客户端
            string cusEmail = TxtEmail.Text.ToString();//邮箱客户端
            string msgret = "";//返回客户端消息
            //创建客户端管理员用户名、密码、密保问题、答案
            string mgrAnswer = "";
            string mgrQue = "";
            string sa_user = EvmeTix.PageValidate.InputText(txtt_user.Text.Trim(), 50);
            string sa_pass = EvmeTix.PageValidate.InputText(txtt_pass.Text.Trim(), 100);

            EB_BLL.SOLLAZO_SystemAdmin_BLL smb = new EB_BLL.SOLLAZO_SystemAdmin_BLL();
            EldaTor.SOLLAZO_SystemAdmin_Model sm = new EldaTor.SOLLAZO_SystemAdmin_Model();
            sm.sa_id = Guid.NewGuid();
            sm.sa_name = cusname;
            sm.sa_user = sa_user;
            // Only the output of EncryptPass is stored, not the typed password.
            sm.sa_pass = EB_BLL.SOLLAZO_SystemAdmin_BLL.EncryptPass(sa_pass);
            sm.sa_answer = mgrAnswer;
            sm.sa_question = mgrQue;
            sm.sa_phone = cusMobile;
            sm.sa_note = string.Empty;
            sm.sa_cdate = System.DateTime.Now;
            sm.sa_udate = System.DateTime.Now;

            // An existing username keeps its stored id and is overwritten with the new name,
            // password and phone; otherwise a new row with a fresh GUID is added.
            if (smb.isExistUser(sa_user))
            {
                sm.sa_id = smb.GetUser(sa_user);
                smb.Update(sm);
            }
            else
            {
                smb.Add(sm);
            }
            results = registerclient.RegisterServer(No, CPU, cusname, cusIP, cusContact, cusQQ, cusMobile, cusEmail, out msgret);//客户端同服务端通信
            if (results)
            {
                Server.Transfer("RegisterComplete.aspx", true);
                return;
            }
            // This line is reached only when the server refuses. It deletes the row saved under
            // sm.sa_id, whether that row was added or updated above.
            smb.Delete(sm.sa_id);
            MessageBox.Show(this, msgret);
        }
    }
}
