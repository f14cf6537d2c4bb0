using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace EB.Tests
{
    /// <summary>A page as the browser got it.</summary>
    public record Page(HttpStatusCode Status, string Body, Uri Url);

    /// <summary>
    /// A browser session against the started site: keeps cookies, reads pages and posts Web Forms postbacks.
    /// </summary>
    public class Site
    {
        public static readonly string BaseUrl = (Environment.GetEnvironmentVariable("EB_URL") ?? "http://127.0.0.1:8080/").TrimEnd('/') + "/";

        public readonly CookieContainer Cookies = new CookieContainer();
        readonly HttpClient client;

        public Site()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true }) { BaseAddress = new Uri(BaseUrl) };
            // as the site's own pages send it (the list pages' delete requests must come from the site)
            client.DefaultRequestHeaders.Referrer = new Uri(BaseUrl);
        }

        public async Task<Page> Get(string path)
        {
            return await Read(await client.GetAsync(path));
        }

        /// <summary>Posts the page's form back: its hidden fields (view state, event validation...), the given fields and the button that was clicked.</summary>
        public async Task<Page> PostBack(Page page, string button, IDictionary<string, string> fields)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page.Body, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                var name = Regex.Match(m.Value, "name=\"([^\"]*)\"");
                if (name.Success)
                {
                    form[WebUtility.HtmlDecode(name.Groups[1].Value)] = WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
                }
            }
            foreach (var field in fields)
            {
                form[field.Key] = field.Value;
            }
            if (button != null)
            {
                form[button] = "x";
            }
            var action = Regex.Match(page.Body, "<form[^>]*action=\"([^\"]*)\"");
            var url = new Uri(page.Url, action.Success ? WebUtility.HtmlDecode(action.Groups[1].Value) : page.Url.AbsolutePath);
            return await Read(await client.PostAsync(url, new FormUrlEncodedContent(form)));
        }

        /// <summary>The key of the BLLs' EncryptPass (passwords as stored).</summary>
        public static readonly byte[] PassKey = Enumerable.Range(1, 24).Select(i => (byte)i).ToArray();

        /// <summary>The key of EvmeTix.CookieEncrypt (login cookies).</summary>
        public static readonly byte[] CookieKey = Encoding.ASCII.GetBytes("EvmeTixCookieEncryptKey!");

        /// <summary>EvmeTix.EncryptString.Encrypt: Triple DES, ECB, PKCS7 over UTF-8, Base64.</summary>
        public static string Encrypt(string text, byte[] key)
        {
            using var des = TripleDES.Create();
            des.Key = key;
            return Convert.ToBase64String(des.EncryptEcb(Encoding.UTF8.GetBytes(text), PaddingMode.PKCS7));
        }

        /// <summary>A browser holding the system admin's login cookie BespeakSAdmin, as CookieEncrypt writes it.</summary>
        public static Site AsAdmin(Guid admin)
        {
            var site = new Site();
            site.Cookies.Add(new Uri(BaseUrl), new Cookie("BespeakSAdmin", Encrypt(admin.ToString(), CookieKey)));
            return site;
        }

        static async Task<Page> Read(HttpResponseMessage response)
        {
            return new Page(response.StatusCode, await response.Content.ReadAsStringAsync(), response.RequestMessage.RequestUri);
        }
    }
}
