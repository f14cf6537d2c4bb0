// Stand-in for the Yunpian SMS SDK (Yunpian.conf.Config, Yunpian.lib.SmsOperator), which no package registry here
// serves. Instead of calling Yunpian's web API, tplBatchSend lists the template's values and appends each message to
// the outbox file named by appSettings "yunpianOutbox". It never throws (EB calls it on a background thread).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;

namespace Yunpian.conf
{
    /// <summary>
    /// 云片配置
    /// </summary>
    public class Config
    {
        public Config(string apikey)
        {
            this.apikey = apikey;
        }

        public string apikey { get; private set; }
    }
}

namespace Yunpian.lib
{
    using Yunpian.conf;

    /// <summary>
    /// 短信操作
    /// </summary>
    public class SmsOperator
    {
        private static readonly object outboxLock = new object();

        private readonly Config config;

        public SmsOperator(Config config)
        {
            this.config = config;
        }

        /// <summary>
        /// 指定模板批量发送：tpl_id，tpl_value（#key#=value&amp;…），mobile（逗号分隔）。
        /// 每个号码一行写入发件箱：时间、号码、模板号、模板各值。
        /// </summary>
        public bool tplBatchSend(Dictionary<string, string> data)
        {
            try
            {
                string path = ConfigurationManager.AppSettings["yunpianOutbox"];
                if (string.IsNullOrEmpty(path))
                {
                    return false;
                }
                string tplId = Get(data, "tpl_id");
                string text = Fill(Get(data, "tpl_value"));
                StringBuilder sb = new StringBuilder();
                foreach (string mobile in Get(data, "mobile").Split(','))
                {
                    if (mobile.Trim().Length > 0)
                    {
                        sb.AppendFormat("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}\n", DateTime.Now, mobile.Trim(), tplId, text);
                    }
                }
                lock (outboxLock)
                {
                    File.AppendAllText(path, sb.ToString(), Encoding.UTF8);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string Get(Dictionary<string, string> data, string key)
        {
            string value;
            return data != null && data.TryGetValue(key, out value) && value != null ? value : string.Empty;
        }

        /// <summary>
        /// 列出 tpl_value 的 #key#=value 各值（key=value,…）
        /// </summary>
        private static string Fill(string tplValue)
        {
            StringBuilder plain = new StringBuilder();
            foreach (string pair in tplValue.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq < 0)
                {
                    continue;
                }
                string key = pair.Substring(0, eq);
                string value = pair.Substring(eq + 1);
                plain.Append(plain.Length > 0 ? "," : string.Empty).Append(key.Trim('#')).Append('=').Append(value);
            }
            return plain.ToString();
        }
    }
}
