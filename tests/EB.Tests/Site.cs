using System.Net;
using System.Text.RegularExpressions;

namespace EB.Tests
{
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
        }

        public async Task<(HttpStatusCode Status, string Body, Uri Url)> Get(string path)
        {
            var response = await client.GetAsync(path);
            return (response.StatusCode, await response.Content.ReadAsStringAsync(), response.RequestMessage.RequestUri);
        }
    }
}
