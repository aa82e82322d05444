using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>
    /// A browser for the served site: keeps the session cookie, opens a screen, fills its form and posts
    /// it back with the hidden fields of the page it came from, following redirects.
    /// </summary>
    public class Site
    {
        public const string Root = "http://127.0.0.1:8080/";
        readonly CookieContainer cookies = new CookieContainer();

        public string Html { get; private set; }
        public Uri Url { get; private set; }

        public static int Exec(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }

        /// <summary>
        /// A session signed in as the test user (an employee of the default access group) through the
        /// test sign-in page, which runs Login's own sign-in behind the licence check.
        /// </summary>
        public static Site SignedIn()
        {
            Exec("INSERT IGNORE INTO ADMIN_USERS (USER_ID, USER_FIRST_NAME, USER_LAST_NAME, USER_EMAIL, USER_PASSWORD) VALUES ('uxtester', 'Test', 'User', 'uxtester@example.com', 'secret')");
            Exec("INSERT IGNORE INTO SETUP_ACCESSGROUP (ACG_ID, ACG_CODE, ACG_TITLE, CPY_ID) VALUES ('1', 'ALL', 'All employees', 1)");
            Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, USER_ID, ACG_ID, EMP_EMAIL) VALUES ('UXT1', 'UXT1', 'Test', 'User', 'uxtester', '1', 'uxtester@example.com')");
            Site site = new Site();
            site.Get("tests/TestSignIn.aspx");
            site.PostBack("btnSignIn", "txtLogin", "uxtester", "txtPassword", "secret");
            if (!site.Url.AbsolutePath.EndsWith("/Home/MainIndex.aspx")) throw new InvalidOperationException("sign-in failed: " + site.Text("lblMessage"));
            return site;
        }

        public string Get(string path) { return Send(new Uri(new Uri(Root), path), null, null); }

        /// <summary>Posts the current page back as the control eventTarget would (a link button), with the given fields.</summary>
        public string PostBack(string eventTarget, params string[] nameValues)
        {
            NameValueCollection form = Form(eventTarget, nameValues);
            StringBuilder body = new StringBuilder();
            foreach (string key in form) body.Append(WebUtility.UrlEncode(key)).Append('=').Append(WebUtility.UrlEncode(form[key])).Append('&');
            return Send(Url, Encoding.UTF8.GetBytes(body.ToString()), "application/x-www-form-urlencoded");
        }

        /// <summary>Posts the current page back as PostBack does, with a file chosen in the upload control fileField.</summary>
        public string PostFile(string eventTarget, string fileField, string fileName, string content, params string[] nameValues)
        {
            NameValueCollection form = Form(eventTarget, nameValues);
            string boundary = "----uxtest" + Guid.NewGuid().ToString("N");
            StringBuilder body = new StringBuilder();
            foreach (string key in form) body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + form[key] + "\r\n");
            body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n" + content + "\r\n--" + boundary + "--\r\n");
            return Send(Url, Encoding.UTF8.GetBytes(body.ToString()), "multipart/form-data; boundary=" + boundary);
        }

        /// <summary>Posts the current page back as PostFile does, with a binary file (a workbook) chosen in fileField.</summary>
        public string PostFile(string eventTarget, string fileField, string fileName, byte[] content, params string[] nameValues)
        {
            NameValueCollection form = Form(eventTarget, nameValues);
            string boundary = "----uxtest" + Guid.NewGuid().ToString("N");
            MemoryStream body = new MemoryStream();
            StringBuilder head = new StringBuilder();
            foreach (string key in form) head.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + form[key] + "\r\n");
            head.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            byte[] bytes = Encoding.UTF8.GetBytes(head.ToString());
            body.Write(bytes, 0, bytes.Length);
            body.Write(content, 0, content.Length);
            bytes = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            body.Write(bytes, 0, bytes.Length);
            return Send(Url, body.ToArray(), "multipart/form-data; boundary=" + boundary);
        }

        NameValueCollection Form(string eventTarget, string[] nameValues)
        {
            NameValueCollection form = new NameValueCollection();
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            form["__EVENTTARGET"] = eventTarget;
            form["__EVENTARGUMENT"] = "";
            for (int i = 0; i + 1 < nameValues.Length; i += 2) form[nameValues[i]] = nameValues[i + 1];
            return form;
        }

        /// <summary>The text of the element with the given id (a label's message), HTML-decoded.</summary>
        public string Text(string id)
        {
            Match m = Regex.Match(Html, "id=\"" + id + "\"[^>]*>([^<]*)<");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        string Send(Uri url, byte[] body, string contentType)
        {
            for (int hops = 0; hops < 5; hops++)
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.CookieContainer = cookies;
                request.AllowAutoRedirect = false;
                request.Timeout = 120000;
                if (body != null)
                {
                    request.Method = "POST";
                    request.ContentType = contentType;
                    using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
                }
                HttpWebResponse response;
                try { response = (HttpWebResponse)request.GetResponse(); }
                catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
                using (response)
                {
                    Url = url;
                    using (StreamReader reader = new StreamReader(response.GetResponseStream())) Html = reader.ReadToEnd();
                    if ((int)response.StatusCode / 100 != 3) return Html;
                    url = new Uri(url, response.Headers["Location"]);
                    body = null;
                }
            }
            throw new InvalidOperationException("too many redirects at " + url);
        }
    }
}
