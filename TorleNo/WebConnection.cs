using System.Configuration;

namespace TorleNo
{
    /// <summary>
    /// 数据库连接
    /// </summary>
    public static class WebConnection
    {
        /// <summary>
        /// web.config 中 connectionStrings 的名称
        /// </summary>
        private const string Name = "EB";

        private static string connectionString;

        /// <summary>
        /// 连接字符串（web.config：&lt;connectionStrings&gt;&lt;add name="EB" .../&gt;）
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                if (connectionString == null)
                {
                    connectionString = ConfigurationManager.ConnectionStrings[Name].ConnectionString;
                }
                return connectionString;
            }
        }
    }
}
