/*
 * Shows a page where the user enters a code. On a first request it sets the master page's title,
 * content column, menus and groups, and shows an error when the query string has a non-blank "cd".
 * On submit, the trimmed code is AES-encrypted, Base64-encoded and URL-encoded, then passed on to
 * EmailConfigSetup.aspx along with the incoming M and S values and the session user's token.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;

namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class EmailConfig : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request, so postbacks such as Submit skip it.
            if (IsPostBack) return;

            OnLoad();
            if (!string.IsNullOrWhiteSpace(Request.QueryString["cd"])) {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                CORE.Utilities.SetMessage(this.lblMessage, "Invalid Code", CORE.MessageType.Error);
            }
        }

        protected void Submit(object sender, EventArgs e)
        {
            var code = HttpUtility.UrlEncode(this.Encrypt(txt_code.Text.Trim()));
            // Throws if the session lacks a "User" dictionary or that dictionary has no "Token"
            // key.
            var token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
            Response.Redirect(string.Format("EmailConfigSetup.aspx?code=" + code + "&M=" + HttpUtility.UrlEncode(Request.QueryString["M"]) + "&S=" + HttpUtility.UrlEncode(Request.QueryString["S"]) + "&sys=" + token + ""));
        }

        private string Encrypt(string clearText)
        {
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
                // The key and IV come from successive reads of one derivation: the key is the
                // first 32 bytes and the IV the next 16. The same code therefore always gives the
                // same ciphertext.
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        // Closing flushes the final padded block into ms, which must happen before
                        // ToArray or the output is cut short.
                        cs.Close();
                    }
                    clearText = Convert.ToBase64String(ms.ToArray());
                }
            }
            return clearText;
        }

        private void OnLoad()
        {
            HtmlGenericControl _genCon = (HtmlGenericControl)Master.FindControl("contenttitle");
            _genCon.InnerText = "Email Configuration Code";

            HtmlGenericControl _conCon = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _conCon.Visible = true;

            UXUtilities.ShowMenus(Master, 5, 0, 21);
            UXUtilities.ShowGroups(Master, 5);
        }
    }
}
