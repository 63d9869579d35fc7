// Replacement for the GJ.Common helper library (not served by any registry): only the members this project calls.
// Real HTTP through HttpWebRequest, so the standard proxy setting applies.
using System.IO;
using System.Net;
using System.Text;
using HtmlAgilityPack;

namespace GJ.Common
{
    public class HttpHelper
    {
        /// <summary>
        /// Sends the request (form data by POST when isPost, the cookies when cookie is not null) and returns the answer.
        /// </summary>
        private HttpWebResponse Request(string url, string postData, bool isPost, CookieContainer cookie, bool redirect)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.AllowAutoRedirect = redirect;
            if (cookie != null)
            {
                request.CookieContainer = cookie;
            }
            if (isPost)
            {
                byte[] data = Encoding.UTF8.GetBytes(postData ?? "");
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            return (HttpWebResponse)request.GetResponse();
        }

        public string GetHtml(string url)
        {
            return GetHtml2(url, null, false, null);
        }

        public string GetHtml2(string url, string postData, bool isPost, CookieContainer cookie)
        {
            using (HttpWebResponse response = Request(url, postData, isPost, cookie, true))
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public HtmlDocument GetHtmlDocument(string url, string postData, bool isPost, CookieContainer cookie)
        {
            HtmlDocument document = new HtmlDocument();
            document.LoadHtml(GetHtml2(url, postData, isPost, cookie));
            return document;
        }

        public HtmlDocument GetHtmlDocument2(string url, CookieContainer cookie)
        {
            return GetHtmlDocument(url, null, false, cookie);
        }

        public HtmlDocument GetHtmlDocument2(string url, string postData, bool isPost, CookieContainer cookie)
        {
            return GetHtmlDocument(url, postData, isPost, cookie);
        }

        /// <summary>
        /// The address that the answer redirects to (not followed), else "".
        /// </summary>
        public string GetDownUrl(string url, CookieContainer cookie)
        {
            using (HttpWebResponse response = Request(url, null, false, cookie, false))
            {
                return response.Headers[HttpResponseHeader.Location] ?? "";
            }
        }
    }
}
