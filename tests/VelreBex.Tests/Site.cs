using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace VelreBex.Tests
{
    /// <summary>
    /// A browser of the running site (scripts/test.sh starts it on 127.0.0.1:8080): keeps cookies,
    /// and posts a form back with the __VIEWSTATE and __EVENTVALIDATION of the page it last read.
    /// </summary>
    public class Site
    {
        public const string Root = "http://127.0.0.1:8080";
        /// <summary>The web root on disk, beside the test assembly's build folder.</summary>
        public static readonly string WebRoot = System.IO.Path.GetFullPath(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../../VelreBex.WebGame.Web/src"));
        public readonly CookieContainer Cookies = new CookieContainer();
        readonly HttpClient client;
        string lastPage = "";
        public HttpResponseMessage Last;

        /// <summary>A name no other test uses, so that records put in by the tests don't meet.</summary>
        public static string Marker()
        {
            return "t" + System.Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        public Site()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies });
        }

        public string Get(string path)
        {
            Last = client.GetAsync(Root + path).Result;
            return lastPage = Last.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Posts the fields of the page last read, changed by the ones given, with the button's name.</summary>
        public string PostBack(string path, string button, Dictionary<string, string> fields)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(lastPage, "<input[^>]*name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\""))
                if (!Regex.IsMatch(m.Value, "type=\"(submit|checkbox|radio)\""))
                    form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            foreach (var field in fields)
                form[field.Key] = field.Value;
            form[button] = "submit";
            Last = client.PostAsync(Root + path, new FormUrlEncodedContent(form)).Result;
            return lastPage = Last.Content.ReadAsStringAsync().Result;
        }
    }
}
