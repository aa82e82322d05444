/*
 * Reads whole files as text and works on HTML strings, splicing a new body onto an old head and
 * stripping or escaping tags. Save returns an empty string and does not touch FileAddress.
 */
using System;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;


namespace TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC
{
    class FileBase : IBLFileBase
    {

        #region Constants

        private const int OpenFileForReading = 1;
        private const int OpenFileForWriting = 2;
        private const int OpenFileForAppending = 8;


        #endregion

        #region Public Methods

        public string Open(string FileAddress)
        {
            string ret;

            // The reader is created outside the try, so a missing file throws to the caller.
            // Errors during ReadToEnd are instead returned as the result text, joined as message
            // "<BR>" stack trace.
            System.IO.StreamReader myFile = new System.IO.StreamReader(FileAddress);
            try
            {
                ret = myFile.ReadToEnd();

            }
            catch (Exception ex)
            {
                ret = ex.Message + "<BR>" + ex.StackTrace;
            }
            finally
            {
                myFile.Close();
            }
            return ret;

        }

        public string Save(string FileAddress, string OrigionalText, string NewText)
        {
            return "";
        }

        public string AssembleHTML(string OrigionalText, string NewText)
        {
            
            // Keeps the original up to, but not including, the first "<div class=", matched
            // ignoring case. If there is no such div, "?" is returned.
            int divIndex = OrigionalText.ToLower().IndexOf("<div class=");
            if (divIndex < 0)
                return "?";
            string head = OrigionalText.Substring(0, divIndex);
            if (head == "" || head.Trim().Length == 0)
                return "?";
            // The new text is kept from its own first "<div class=" onward. If it has none,
            // IndexOf gives -1 and Substring throws ArgumentOutOfRangeException.
            string body = NewText.Substring(NewText.ToLower().IndexOf("<div class="));
            if (body == "" || body.Trim().Length == 0)
                return "?";
            NewText = head + " " + body + "  </body> </html> ";
            return NewText;
        }

        public string ClearHTMLTags(string strHTML, int intWorkFlow)
        {
            string ret = strHTML;
            System.Text.RegularExpressions.Regex mask;

            // For "a<b>c": workflow 1 only escapes, giving "a&lt;b&gt;c". Workflow 2 strips the
            // tags and then escapes any stray brackets, giving "ac". Zero, negative values and 3
            // or above only strip, also giving "ac".
            if (intWorkFlow != 1)
            {
                mask = new System.Text.RegularExpressions.Regex("<[^>]*>");
                ret = mask.Replace(ret, "");
            }


            if (intWorkFlow > 0 && intWorkFlow < 3)
            {
                mask = new System.Text.RegularExpressions.Regex("[<]");
                ret = mask.Replace(ret, "&lt;");
                mask = null;

                mask = new System.Text.RegularExpressions.Regex("[>]");
                ret = mask.Replace(ret, "&gt;");

            }

            mask = null;
            return ret;
        }

        #endregion
    }
}
