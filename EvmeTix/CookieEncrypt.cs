using System;
using System.Security.Cryptography;
using System.Web;

namespace EvmeTix
{
    /// <summary>
    /// Cookie 读写。Cookie 名称原样使用（默认路径）。
    /// 加密 Cookie 的值 = EncryptString.Encrypt(明文, Key)：Triple DES，ECB，PKCS7，UTF-8，Base64，
    /// 密钥 Key 为 web.config 中 CookieKey 设置（Base64）的 24 个字节。
    /// 普通 Cookie 的值按 UrlEncode 保存。
    /// </summary>
    public static class CookieEncrypt
    {
        /// <summary>
        /// 加密 Cookie 的密钥（24 字节）
        /// </summary>
        public static readonly byte[] Key = Convert.FromBase64String(System.Configuration.ConfigurationManager.AppSettings["CookieKey"]);

        /// <summary>
        /// 写入加密 Cookie（会话 Cookie）
        /// </summary>
        public static void SetEncryptedCookie(string name, string value)
        {
            HttpContext.Current.Response.Cookies.Set(new HttpCookie(name, EncryptString.Encrypt(value, Key)));
        }

        /// <summary>
        /// 写入加密 Cookie，并指定过期时间（过去的时间即删除）
        /// </summary>
        public static void SetEncryptedCookie(string name, string value, DateTime expires)
        {
            HttpCookie cookie = new HttpCookie(name, EncryptString.Encrypt(value, Key));
            cookie.Expires = expires;
            HttpContext.Current.Response.Cookies.Set(cookie);
        }

        /// <summary>
        /// 写入普通 Cookie（值 UrlEncode）
        /// </summary>
        public static void SetCookie(string name, string value)
        {
            HttpContext.Current.Response.Cookies.Set(new HttpCookie(name, HttpUtility.UrlEncode(value)));
        }

        /// <summary>
        /// 读取加密 Cookie 的明文；没有该 Cookie 或无法解密时返回 null
        /// </summary>
        public static string GetEncryptedCookieValue(string name)
        {
            HttpCookie cookie = GetCookie(name);
            if (cookie == null || string.IsNullOrEmpty(cookie.Value))
            {
                return null;
            }
            try
            {
                return EncryptString.Decrypt(cookie.Value, Key);
            }
            catch (FormatException)
            {
                return null;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// 读取请求中的 Cookie（没有时为 null）
        /// </summary>
        public static HttpCookie GetCookie(string name)
        {
            return HttpContext.Current.Request.Cookies[name];
        }
    }
}
