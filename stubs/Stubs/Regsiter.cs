// Stand-in for the maker's licence-server client (namespace "regsiter": RegisterClient, ClientFunction), which no
// package registry here serves. The licence server cannot be reached from here, so this client ALWAYS refuses:
// CheckState returns 2 (not authorised), CheckKeyOnline and RegisterServer return false, each with a message.
// ClientFunction.GetMAC reports this machine's "cpu|mac".
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace regsiter
{
    /// <summary>
    /// 授权客户端（始终拒绝）
    /// </summary>
    public class RegisterClient
    {
        private const string refusal = "授权服务器无法连接，软件未获授权！";

        private readonly string code;

        public RegisterClient(string code)
        {
            this.code = code;
        }

        /// <summary>
        /// 授权状态：2 未授权，3 已注册，其他 未注册
        /// </summary>
        public int CheckState(out string msg)
        {
            msg = refusal + "（" + code + "）";
            return 2;
        }

        /// <summary>
        /// 在线验证授权
        /// </summary>
        public bool CheckKeyOnline(out string msg)
        {
            msg = refusal;
            return false;
        }

        /// <summary>
        /// 向授权服务器注册
        /// </summary>
        public bool RegisterServer(string mac, string cpu, string custName, string host, string contact, string qq, string phone, string email, out string msg)
        {
            msg = "注册失败：" + refusal;
            return false;
        }
    }

    /// <summary>
    /// 本机信息
    /// </summary>
    public class ClientFunction
    {
        /// <summary>
        /// 本机 "CPU|MAC"
        /// </summary>
        public string GetMAC()
        {
            string cpu = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
            if (File.Exists("/proc/cpuinfo"))
            {
                // 第一颗处理器：x86 取 model name，ARM 取 implementer/variant/part/revision 组成的标识
                string[] lines = File.ReadAllLines("/proc/cpuinfo").TakeWhile(l => l.Trim().Length > 0).ToArray();
                string model = lines.Where(l => l.StartsWith("model name")).Select(Value).FirstOrDefault();
                string id = string.Concat(lines.Where(l => l.StartsWith("CPU ") && !l.StartsWith("CPU architecture"))
                    .Select(l => Value(l).Replace("0x", string.Empty))).ToUpper();
                cpu = model ?? (id.Length > 0 ? id : cpu);
            }
            string mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault(a => a.Length > 0);
            return (cpu ?? string.Empty).Replace('|', ' ') + "|" + (mac ?? string.Empty);
        }

        private static string Value(string line)
        {
            return line.Substring(line.IndexOf(':') + 1).Trim();
        }
    }
}
