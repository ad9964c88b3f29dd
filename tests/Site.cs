using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace tests
{
    /// <summary>
    /// A browser of the started site (./start.sh): keeps its cookies, follows no redirect, posts forms back with their hidden fields.
    /// </summary>
    class Site
    {
        public const string Root = "http://127.0.0.1:8080";
        /// <summary>The site's web root on disk.</summary>
        public static readonly string WebRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../003_study/src/"));
        readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });
        public string Html;

        public HttpResponseMessage Get(string path)
        {
            HttpResponseMessage response = client.GetAsync(Root + path).Result;
            Html = response.Content.ReadAsStringAsync().Result;
            return response;
        }

        /// <summary>The page at path, which must open.</summary>
        public string Open(string path)
        {
            HttpResponseMessage response = Get(path);
            Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + response.StatusCode + Html);
            return Html;
        }

        /// <summary>Posts the form of the page last opened back to path with its hidden fields and the given name, value pairs.</summary>
        public HttpResponseMessage PostBack(string path, params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match hidden in Regex.Matches(Html, "name=\"(__\\w+)\"[^>]*value=\"([^\"]*)\""))
            {
                form[hidden.Groups[1].Value] = WebUtility.HtmlDecode(hidden.Groups[2].Value);
            }
            for (int i = 0; i < fields.Length; i += 2)
            {
                form[fields[i]] = fields[i + 1];
            }
            HttpResponseMessage response = client.PostAsync(Root + path, new FormUrlEncodedContent(form)).Result;
            Html = response.Content.ReadAsStringAsync().Result;
            return response;
        }

        public static string Location(HttpResponseMessage response)
        {
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            return WebUtility.UrlDecode(response.Headers.Location.OriginalString);
        }

        /// <summary>A user signed in through the user sign-in page.</summary>
        public static Site User(int uId)
        {
            Site site = new Site();
            site.Open("/signIn.aspx");
            Assert.Equal("/Message/Default.aspx", Location(site.PostBack("/signIn.aspx", "uName", Data.Account(uId), "uPwd", "pw", "submit", "登录")));
            return site;
        }

        /// <summary>The value of the input of that id on the page last opened.</summary>
        public string Value(string id)
        {
            return WebUtility.HtmlDecode(Regex.Match(Html, "<input [^>]*id=\"" + id + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
        }
    }
}
