/*
 * Sends meeting invitation, change and cancellation notices by Yunpian template SMS and by SMTP
 * email. Each Thread* method drops the request when its recipient string is null or empty.
 * Otherwise it starts a background thread that calls tplBatchSend or EmailBatchSend. For SMS the
 * template id comes from an AppSettings key, and for email the subject and body format are fixed.
 * Callers return at once and get no result back. Settings are read again on every send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Yunpian;
using Yunpian.lib;
using Yunpian.conf;
using System.Threading;
using System.Configuration;
using System.Net.Mail;
using System.Net;

namespace EvmeTix
{
    /// <summary>
    /// 短信发送
    /// </summary>
    public class YunPianSMS
    {

        #region  2018-02-12


        /// <summary>
        /// Sends the invitation SMS on a background thread, so the caller is not blocked and the
        /// thread does not keep the process alive.
        /// </summary>
        public static void ThreadbatchSend(string mobile, string user, string meeting, string start, string end, string room)
        {
            if (!string.IsNullOrEmpty(mobile))
            {
                Thread thread1 = new Thread(delegate()
                {

                    tplBatchSend(mobile, user, meeting, start, end, room, ConfigurationManager.AppSettings["YPTD_HEI_YI_TONG_ZHI"]);
                });

                thread1.IsBackground = true;
                thread1.Start();
                
            }
        }

        /// <summary>
        /// The body format fills {0} user, {1} meeting, {2} start, {3} end and {4} room.
        /// </summary>
        public static void ThreadEmailBatchSend(string reciverList, string user, string meeting, string start, string end, string room)
        {
            if (!string.IsNullOrEmpty(reciverList))
            {
                Thread thread1 = new Thread(delegate()
                {
                    EmailBatchSend(reciverList, user, meeting, start, end, room, "会议通知", "您好,{0}邀请您参加会议,会议名称:{1},会议时间:{2}至{3},会议室:{4}");
                });
                thread1.IsBackground = true;
                thread1.Start();         
            }
        }





        //会议变更
        public static void ThreadbatchSend_Update(string mobile, string user, string meeting, string start, string end, string room)
        {
            if (!string.IsNullOrEmpty(mobile))
            {
                Thread thread1 = new Thread(delegate()
                {
                    // Differs from ThreadbatchSend only in the template setting it reads.
                    tplBatchSend(mobile, user, meeting, start, end, room, ConfigurationManager.AppSettings["YPTD_HEI_YI_XIU_GAI"]);
                });

                thread1.IsBackground = true;
                thread1.Start();
                
            }
        }

        public static void ThreadEmailBatchSend_Update(string reciverList, string user, string meeting, string start, string end, string room)
        {
            if (!string.IsNullOrEmpty(reciverList))
            {
                Thread thread1 = new Thread(delegate()
                {
                    // Same placeholders as the invitation email, with a change subject and
                    // wording.
                    EmailBatchSend(reciverList, user, meeting, start, end, room, "变更会议通知", "您好,【{0}已变更会议】,会议名称:{1},会议时间:{2}至{3},会议室:{4}");
                });

                thread1.IsBackground = true;
                thread1.Start();
                
            }
        }




        //会议取消
        public static void ThreadbatchSend_Cancel(string mobile, string user, string meeting, string start, string end, string room)
        {
            if (!string.IsNullOrEmpty(mobile))
            {
                Thread thread1 = new Thread(delegate()
                {
                    // Differs from ThreadbatchSend only in the template setting it reads.
                    tplBatchSend(mobile, user, meeting, start, end, room, ConfigurationManager.AppSettings["YPTD_HEI_YI_QU_XIAO"]);
                });

                thread1.IsBackground = true;
                thread1.Start();
                
            }
        }


        public static void ThreadEmailBatchSend_Cancel(string reciverList, string user, string meeting, string start, string end, string room)
        {
            if (!string.IsNullOrEmpty(reciverList))
            {
                Thread thread1 = new Thread(delegate()
                {
                    // Same placeholders as the invitation email, with a cancellation subject and
                    // wording.
                    EmailBatchSend(reciverList, user, meeting, start, end, room, "取消会议通知", "您好,【{0}已取消会议】,会议名称:{1},会议时间:{2}至{3},会议室:{4}");
                });

                thread1.IsBackground = true;
                thread1.Start();
                
            }
        }


        /// <summary>
        /// 指定模板批量发送短信。
        /// </summary>
        public static void tplBatchSend(string mobile, string user, string meeting, string start, string end, string room, string tpid)
        {
            // A new Config and SmsOperator are built on every call from the yunpianKey setting.
            Config conf = new Config(ConfigurationManager.AppSettings["yunpianKey"]);
            Dictionary<string, string> param = new Dictionary<string, string>();
            SmsOperator smsOp = new SmsOperator(conf);
            param.Clear();

            param.Add("tpl_id", tpid);
            // Each #placeholder# is paired with its value, and the pairs are joined by &. For
            // example, user A and meeting M give "#user#=A&#meeting#=M&…". Values are inserted as
            // given.
            param.Add("tpl_value", string.Format("#user#={0}&#meeting#={1}&#start#={2}&#end#={3}&#room#={4}", user, meeting, start, end, room));
            param.Add("mobile", mobile);
            // The return value is not read, so nothing about delivery reaches the caller.
            smsOp.tplBatchSend(param);
        }


        public static void EmailBatchSend(string reciverList, string user, string meeting, string start, string end, string room, string subject, string format)
        {
            // Any exception, from a malformed address to an SMTP failure, is caught and discarded,
            // so a failed email is silent.
            try
            {
                string smtp = ConfigurationManager.AppSettings["smtp"];
                string fromAddress = ConfigurationManager.AppSettings["sendAddress"];
                string emailAcount = ConfigurationManager.AppSettings["emailAcount"];
                string emailPassword = ConfigurationManager.AppSettings["emailPassword"];

                string body = string.Format(format, user, meeting, start, end, room);

                MailMessage mail = new MailMessage();
                MailAddress from = new MailAddress(fromAddress);
                mail.From = from;
                string[] reciver = reciverList.Split(',');
                for (int i = 0; i < reciver.Length; i++)
                {
                    mail.To.Add(reciver[i]);
                }
                // The sender address is copied on every message.
                mail.CC.Add(fromAddress);
                mail.Subject = subject;
                mail.Body = body;

                // Port 25 is fixed with SSL enabled. The host and credentials come from the smtp,
                // emailAcount and emailPassword settings.
                SmtpClient smtpClient = new SmtpClient(smtp, 25);
                smtpClient.Credentials = new NetworkCredential(emailAcount, emailPassword);
                smtpClient.EnableSsl = true;
                smtpClient.Send(mail);
            }
            catch (Exception)
            {
            }


        }

        #endregion

    }


}
