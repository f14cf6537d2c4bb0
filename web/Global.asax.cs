/*
 * Runs a timer and keeps the application alive. Application_Start creates a System.Timers.Timer
 * that calls Send every Interval minutes. Send reads the date stored in config record 5, and when
 * today is later it sends meeting notices and stores today's date, so later ticks on the same day
 * skip the send. Application_End waits one second, then fires a request to AppStart.aspx under the
 * DomainName setting. That request starts the application again, which recreates the timer.
 */
using System;
using System.Web;
using System.Web.SessionState;
using EB_BLL;
using EldaTor;
using System.Timers;
using System.Configuration;
using System.Net;

namespace ASP
{
    public partial class Global : System.Web.HttpApplication
    {
        private Timer timer;

        private void Application_Start(object sender, EventArgs e)
        {
            // Any earlier timer is stopped and disposed first, so only one timer on this instance
            // raises Send.
            if (timer != null)
            {
                timer.Stop();
                timer.Close();
                timer = null;
            }

            int interval = 5;
            string intervalStr = ConfigurationManager.AppSettings["Interval"];
            if (!string.IsNullOrEmpty(intervalStr))
                interval = Convert.ToInt32(intervalStr);

            // Minutes are converted to milliseconds: an Interval of "10" gives 600000. A value
            // that is not numeric makes Convert.ToInt32 throw during startup.
            int interval2 = 60000 * interval;
            timer = new Timer(interval2);
            timer.Elapsed += (Send);
            ////设置定时间隔(毫秒为单位)
            timer.Interval = interval2;
            //启用定时器
            timer.Enabled = true;

            //是否执行System.Timers.Timer.Elapsed事件
            timer.Start();
        }

        public void Send(object sender, System.Timers.ElapsedEventArgs e)
        {
            DateTime now = DateTime.Now;

            //判断是否需要发送会议提醒(判断今天是否已经发送)
            SOLLAZO_Config_BLL cfgBLL = new SOLLAZO_Config_BLL();

            // Record 5's c_value holds the date of the last notice run, in the "yyyy-MM-dd" form
            // written below.
            SOLLAZO_Config_Model cfgArrangeModel = cfgBLL.GetModel(5);
            DateTime arrangeDate = Convert.ToDateTime(cfgArrangeModel.c_value);
            // This is true only when today is strictly after the stored date, so a second tick on
            // the same day does nothing.
            if (DateTime.Now.Date.CompareTo(arrangeDate.Date) > 0)
            {
                //执行发送
                SOLLAZO_Meeting_BLL orderBLL = new SOLLAZO_Meeting_BLL();
                orderBLL.SendMeetingNotice();
                cfgBLL.UpdateConfig(5, DateTime.Now.ToString("yyyy-MM-dd"));
            }



            return;
        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {

        }
        private void Application_End(object sender, EventArgs e)
        {
            string urlpath = ConfigurationManager.AppSettings["DomainName"];
            if (!string.IsNullOrEmpty(urlpath))
            {
                // The one-second pause is taken before the request to AppStart.aspx.
                // BeginGetResponse gets no callback, so the response is never read; the request
                // only serves to reach the application.
                System.Threading.Thread.Sleep(1000);
                string url = string.Format("{0}AppStart.aspx", urlpath);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.BeginGetResponse(null, null);
            }

        }

        private void Application_Error(object sender, EventArgs e)
        {
        }

        private void Session_Start(object sender, EventArgs e)
        {
        }

        private void Session_End(object sender, EventArgs e)
        {
        }
    }
}
