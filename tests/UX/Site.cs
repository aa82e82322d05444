using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

// The site keeps the signed-in user's access groups in a static (GlobalVariableClass.SessionAccesGroupsId) that a
// sign-in empties and refills: a request running beside another session's sign-in builds "IN()" SQL. One at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORSADEX.HR.HRIS.UX.Tests
{
    /// <summary>
    /// A browser for the served site: keeps the session cookie, opens a screen, fills its form and posts
    /// it back with every field of the page it came from, as a browser does, following redirects.
    /// </summary>
    public class Site
    {
        public const string Root = "http://127.0.0.1:8080/";
        readonly CookieContainer cookies = new CookieContainer();
        // What the page's script changed since it came (ClickTab): field values, and disabled boxes it unlocked.
        readonly Dictionary<string, string> scripted = new Dictionary<string, string>();
        readonly HashSet<string> unlocked = new HashSet<string>();

        public string Html { get; private set; }
        public Uri Url { get; private set; }

        /// <summary>The prefix of the names the content page's controls post under.</summary>
        public const string P = "ctl00$ContentPlaceHolder1$";

        public static int Exec(string sql) { return DatabaseFactory.CreateDatabase().ExecuteNonQuery(CommandType.Text, sql); }

        public static object Scalar(string sql) { return DatabaseFactory.CreateDatabase().ExecuteScalar(CommandType.Text, sql); }

        /// <summary>A fresh code for a record a test makes.</summary>
        public static string NewKey() { return "UX" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper(); }

        /// <summary>The message the content page shows in its label.</summary>
        public static string Message(Site site) { return site.Text("ctl00_ContentPlaceHolder1_lblMessage"); }

        /// <summary>
        /// A session signed in as the test user (an employee of the default access group) through the
        /// test sign-in page, which runs Login's own sign-in behind the licence check.
        /// </summary>
        public static Site SignedIn()
        {
            Exec("INSERT IGNORE INTO ADMIN_USERS (USER_ID, USER_FIRST_NAME, USER_LAST_NAME, USER_EMAIL, USER_PASSWORD) VALUES ('uxtester', 'Test', 'User', 'uxtester@example.com', 'secret')");
            Exec("INSERT IGNORE INTO SETUP_ACCESSGROUP (ACG_ID, ACG_CODE, ACG_TITLE, CPY_ID) VALUES ('1', 'ALL', 'All employees', 1)");
            Exec("INSERT IGNORE INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, USER_ID, ACG_ID, EMP_EMAIL) VALUES ('UXT1', 'UXT1', 'Test', 'User', 'uxtester', '1', 'uxtester@example.com')");
            Site site = SignedIn("uxtester");
            if (!site.Url.AbsolutePath.EndsWith("/Home/MainIndex.aspx")) throw new InvalidOperationException("sign-in failed: " + site.Text("lblMessage"));
            return site;
        }

        /// <summary>A session of the given user through the test sign-in page, as SignedIn (the user's rows made by the caller).</summary>
        public static Site SignedIn(string user, string password = "secret")
        {
            Site site = new Site();
            site.Get("tests/TestSignIn.aspx");
            site.PostBack("btnSignIn", "txtLogin", user, "txtPassword", password);
            return site;
        }

        /// <summary>A signed-in session (as the test user, or as user with an employee of its own) and the token (sys) its menu links carry.</summary>
        public static Site SignedIn(out string token, string user = null)
        {
            Site site;
            if (user == null) site = SignedIn();
            else
            {
                Exec("INSERT IGNORE INTO SETUP_ACCESSGROUP (ACG_ID, ACG_CODE, ACG_TITLE, CPY_ID) VALUES ('1', 'ALL', 'All employees', 1)");
                Exec("INSERT INTO ADMIN_USERS (USER_ID, USER_FIRST_NAME, USER_LAST_NAME, USER_EMAIL, USER_PASSWORD) VALUES ('" + user + "', 'Per', 'Sonal', '" + user + "@example.com', 'secret')");
                Exec("INSERT INTO SETUP_EMPLOYEE (EMP_ID, EMP_CODE, EMP_FIRSTNAME, EMP_LASTNAME, USER_ID, ACG_ID, EMP_EMAIL, EMP_FATHERNAME) VALUES ('" + user + "', '" + user + "', 'Per', 'Sonal', '" + user + "', '1', '" + user + "@example.com', 'Old Father')");
                site = SignedIn(user);
            }
            token = Token(site);
            return site;
        }

        /// <summary>The token (sys) the session's menu links carry, which the screens check.</summary>
        public static string Token(Site site)
        {
            site.Get("Pers/DashBoardPersonal.aspx?M=5&S=0");
            return Regex.Match(site.Html, "sys=([0-9a-f]{32})").Groups[1].Value;
        }

        /// <summary>A signed-in session (the test user's when none is given) at the screen, with the token as the menus give it.</summary>
        public static Site Open(string path, Site site = null)
        {
            site = site ?? SignedIn();
            site.Get(path, Token(site));
            return site;
        }

        /// <summary>Opens the screen with the session's token and checks that it showed: no error page, no sign-in or validation page sent instead.</summary>
        public static string Opened(Site site, string path, string token = null)
        {
            string html = site.Get(path, token ?? Token(site)), at = site.Url.AbsolutePath.ToLower();
            int error = Math.Max(0, Math.Max(html.IndexOf("Exception"), html.IndexOf("Server Error")) - 300);
            Assert.True(!html.Contains("Server Error") && !html.Contains("Exception") && !html.Contains("<title>Error") && !at.EndsWith("login.aspx")
                && !(at.Contains("/login/") && !path.ToLower().StartsWith("login/")) && !at.Contains("validationmessage"),
                path + " -> " + site.Url + "\n" + html.Substring(error, Math.Min(3000, html.Length - error)));
            return html;
        }

        /// <summary>The value the page shows in the box of that name.</summary>
        public static string Box(Site site, string name)
        {
            string tag = Regex.Match(site.Html, "<input[^>]*name=\"" + Regex.Escape(P + name) + "\"[^>]*>").Value;
            return WebUtility.HtmlDecode(Regex.Match(tag, "value=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>The value of the option showing the given text in the list named name.</summary>
        public static string Option(Site site, string name, string text)
        {
            string list = Regex.Match(site.Html, "<select name=\"" + Regex.Escape(name) + "\".*?</select>", RegexOptions.Singleline).Value;
            return Regex.Match(list, "<option[^>]*value=\"([^\"]*)\"[^>]*>\\s*" + Regex.Escape(text) + "\\s*</option>").Groups[1].Value;
        }

        /// <summary>The post-back name of the control of the grid's footer (add row) whose id ends so.</summary>
        public static string Footer(Site site, string grid, string id)
        {
            return Regex.Match(site.Html, "(ctl00\\$ContentPlaceHolder1\\$" + grid + "\\$ctl\\d+\\$" + id + ")[\"&]").Groups[1].Value;
        }

        /// <summary>The page a pop-up script of the current page opens.</summary>
        public static string PopUp(Site site, string page)
        {
            return WebUtility.HtmlDecode(Regex.Match(site.Html, "window.open\\('(?:\\.\\./)?([^']*" + page + "[^']*)'").Groups[1].Value);
        }

        public string Get(string path) { return Send(new Uri(new Uri(Root), path), null, null); }

        /// <summary>Opens the path with the token (sys) as the menu links pass it.</summary>
        public string Get(string path, string token) { return Get(path + (path.Contains("?") ? "&" : "?") + "sys=" + token); }

        /// <summary>Posts the current page back as the control eventTarget would (a link button), with its fields and the given ones.</summary>
        public string PostBack(string eventTarget, params string[] nameValues) { return PostBackTo(Url.AbsoluteUri, eventTarget, nameValues); }

        /// <summary>Posts the current page as PostBack does to the page a control's PostBackUrl names (its WebForm_DoPostback).</summary>
        public string PostBackTo(string url, string eventTarget, params string[] nameValues)
        {
            NameValueCollection form = Form(eventTarget, nameValues);
            StringBuilder body = new StringBuilder();
            foreach (string key in form) body.Append(WebUtility.UrlEncode(key)).Append('=').Append(WebUtility.UrlEncode(form[key])).Append('&');
            return Send(new Uri(Url, url), Encoding.UTF8.GetBytes(body.ToString()), "application/x-www-form-urlencoded");
        }

        /// <summary>Posts the current page back as PostBack does, with a file chosen in the upload control fileField.</summary>
        public string PostFile(string eventTarget, string fileField, string fileName, string content, params string[] nameValues)
        {
            return PostFile(eventTarget, fileField, fileName, Encoding.UTF8.GetBytes(content), nameValues);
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

        /// <summary>Clicks the grid row that shows the given text, as its onclick posts back (a row of a grid with row selection).</summary>
        public string ClickRow(string text)
        {
            foreach (Match row in Regex.Matches(Html, "<tr[^>]*onclick=\"([^\"]*)\"[^>]*>(.*?)</tr>", RegexOptions.Singleline))
            {
                if (!row.Groups[2].Value.Contains(">" + WebUtility.HtmlEncode(text) + "<")) continue;
                Match call = Regex.Match(WebUtility.HtmlDecode(row.Groups[1].Value), "__doPostBack\\('([^']*)','([^']*)'\\)");
                return PostBack(call.Groups[1].Value, "__EVENTARGUMENT", call.Groups[2].Value);
            }
            throw new InvalidOperationException("no row to click shows " + text);
        }

        /// <summary>
        /// Clicks the tab of that text as the tab strip's script does in the browser: the strip's hidden field takes the
        /// tab's index and, where the strip names MainPage.Master's MasterTabSelected, the Add New tab (index 1) empties
        /// the page's text boxes but the *_PREFIX ones and unlocks the *_CODE box unless HEnabledCodeTextBox is "1" (then
        /// it shows HAutoCode), while Detail (0) gives them back; the page posts back only when the tab does (AutoPostBack).
        /// </summary>
        public string ClickTab(string text)
        {
            foreach (Match strip in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*_index\"[^>]*>(.*?)</span>", RegexOptions.Singleline))
            {
                Match tab = Regex.Match(WebUtility.HtmlDecode(strip.Groups[2].Value), "onclick=\"RadTabStrip_select\\(this, (\\d+), '[^']*', '([^']*)'\\); ([^\"]*)\"[^>]*>" + Regex.Escape(text) + "</a>");
                if (!tab.Success) continue;
                scripted.Clear();
                unlocked.Clear();
                scripted[strip.Groups[1].Value] = tab.Groups[1].Value;
                if (tab.Groups[2].Value == "MasterTabSelected" && tab.Groups[1].Value == "1") MasterBoxes(true);
                Match call = Regex.Match(tab.Groups[3].Value, "__doPostBack\\('([^']*)','([^']*)'\\)");
                return call.Success ? PostBack(call.Groups[1].Value, "__EVENTARGUMENT", call.Groups[2].Value) : Html;
            }
            throw new InvalidOperationException("no tab to click reads " + text);
        }

        /// <summary>MasterBoxes of MainPage.Master, also run when a master comes back on its Add New tab (not emptying then).</summary>
        void MasterBoxes(bool empty)
        {
            bool auto = Regex.IsMatch(Html, "name=\"ctl00\\$ContentPlaceHolder1\\$HEnabledCodeTextBox\"[^>]*value=\"1\"");
            foreach (Match box in Regex.Matches(Html, "<(?:input|textarea)\\b[^>]*name=\"(ctl00\\$ContentPlaceHolder1\\$\\w+)\"[^>]*>"))
            {
                string name = box.Groups[1].Value, type;
                if (name.EndsWith("_PREFIX") || !box.Value.StartsWith("<textarea") && Attributes(box.Value).TryGetValue("type", out type) && type != "text") continue;
                bool code = name.EndsWith("_CODE", StringComparison.OrdinalIgnoreCase);
                if (empty) scripted[name] = code && auto ? Regex.Match(Html, "name=\"ctl00\\$ContentPlaceHolder1\\$HAutoCode\"[^>]*value=\"([^\"]*)\"").Groups[1].Value : "";
                if (code && !auto) unlocked.Add(name);
            }
        }

        /// <summary>
        /// The form as the browser posts it: each field that is not disabled with its current value (text boxes, text
        /// areas, hidden fields, the chosen option of each list, the first of a drop-down when none is chosen, checked boxes only),
        /// with what the page's script changed (ClickTab), then the event target and the fields the test types or clicks;
        /// a box the page shows disabled cannot be typed into on a set-up master (whose script ClickTab mirrors; other
        /// pages' scripts that enable boxes are not mirrored, so there the box typed into is posted).
        /// </summary>
        NameValueCollection Form(string eventTarget, string[] nameValues)
        {
            NameValueCollection form = new NameValueCollection();
            HashSet<string> disabled = new HashSet<string>();
            foreach (Match m in Regex.Matches(Html, "<(input|textarea|select)\\b([^>]*)>(?:(?<=<textarea\\b[^>]*>)(.*?)</textarea>|(?<=<select\\b[^>]*>)(.*?)</select>)?", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                Dictionary<string, string> a = Attributes(m.Groups[2].Value);
                string name, type;
                if (!a.TryGetValue("name", out name)) continue;
                if (a.ContainsKey("disabled") && !unlocked.Contains(name)) { disabled.Add(name); continue; }
                a.TryGetValue("type", out type);
                type = (type ?? "text").ToLowerInvariant();
                switch (m.Groups[1].Value.ToLowerInvariant())
                {
                    case "textarea":
                        form.Add(name, WebUtility.HtmlDecode(Regex.Replace(m.Groups[3].Value, "^\\r?\\n", "")));
                        break;
                    case "select":
                        List<string> chosen = new List<string>(), all = new List<string>();
                        foreach (Match o in Regex.Matches(m.Groups[4].Value, "<option\\b([^>]*)>([^<]*)", RegexOptions.IgnoreCase))
                        {
                            Dictionary<string, string> oa = Attributes(o.Groups[1].Value);
                            string value;
                            if (!oa.TryGetValue("value", out value)) value = o.Groups[2].Value.Trim();
                            all.Add(WebUtility.HtmlDecode(value));
                            if (oa.ContainsKey("selected")) chosen.Add(WebUtility.HtmlDecode(value));
                        }
                        string size;
                        if (chosen.Count == 0 && !a.ContainsKey("multiple") && (!a.TryGetValue("size", out size) || size == "1") && all.Count > 0) chosen.Add(all[0]);
                        foreach (string value in chosen) form.Add(name, value);
                        break;
                    default:
                        if (type == "submit" || type == "button" || type == "image" || type == "reset" || type == "file") break;
                        if ((type == "checkbox" || type == "radio") && !a.ContainsKey("checked")) break;
                        string v;
                        form.Add(name, a.TryGetValue("value", out v) ? WebUtility.HtmlDecode(v) : (type == "checkbox" || type == "radio" ? "on" : ""));
                        break;
                }
            }
            foreach (KeyValuePair<string, string> field in scripted) form[field.Key] = field.Value;
            form["__EVENTTARGET"] = eventTarget;
            form["__EVENTARGUMENT"] = "";
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                if (disabled.Contains(nameValues[i]) && Html.Contains("&#39;MasterTabSelected&#39;")) throw new InvalidOperationException(nameValues[i] + " is disabled on the page");
                form[nameValues[i]] = nameValues[i + 1];
            }
            return form;
        }

        /// <summary>Runs the page's script callback (a field's processText calling callserver) with the argument, as the browser
        /// does: the form posted with __CALLBACKID and __CALLBACKPARAM; the page stays as it was. Returns the callback's answer.</summary>
        public string Callback(string argument)
        {
            string html = Html;
            Uri url = Url;
            string answer = PostBack("", "__CALLBACKID", "__Page", "__CALLBACKPARAM", argument);
            Html = html;
            Url = url;
            return answer;
        }

        static Dictionary<string, string> Attributes(string text)
        {
            Dictionary<string, string> a = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in Regex.Matches(text, "([\\w:-]+)(?:\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)'|([^\\s>]+)))?"))
                a[m.Groups[1].Value] = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
            return a;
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
                    scripted.Clear();
                    unlocked.Clear();
                    using (StreamReader reader = new StreamReader(response.GetResponseStream())) Html = reader.ReadToEnd();
                    if ((int)response.StatusCode / 100 != 3)
                    {
                        if (Regex.IsMatch(Html, "id=\"ctl00_ContentPlaceHolder1_RadTabStrip1_index\" value=\"1\" /><a [^>]*&#39;MasterTabSelected&#39;")) MasterBoxes(false);
                        return Html;
                    }
                    url = new Uri(url, response.Headers["Location"]);
                    body = null;
                }
            }
            throw new InvalidOperationException("too many redirects at " + url);
        }
    }
}
