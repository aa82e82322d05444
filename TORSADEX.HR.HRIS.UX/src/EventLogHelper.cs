/*
 * Writes diagnostic entries to the Windows event log, using ApplicationName as the event source
 * and a block of labelled context lines as the message body. A caller sets the context through the
 * four-argument constructor or the properties, optionally sets Message, then calls one of the
 * create methods. Each create method builds its text through compileCompleteMessage and reports
 * the outcome as 1 or -1 instead of throwing. Dispose clears every context value, so entries
 * written after it carry empty labels.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Diagnostics;

namespace TORSADEX.HR.HRIS.UX
{
    public class EventLogHelper : IDisposable
    {
        #region "Local Variables"
        
        /// <summary>
        /// Each field starts with placeholder text that stays until a caller assigns a value, so an
        /// unset field shows up in the log entry rather than appearing blank.
        /// </summary>
        private string sApplicationName = "Application Name is undefine";
        private string sPageName = "Page Name is undefine";
        private string sNameSpace = "Namespace is undefine";
        private string sMethodName = "Method Name is undefine";
        private string sMessage = "Message is undefine";
        private bool isDisposed = false;

        #endregion

        #region "Properties"

        public string ApplicationName
        {
            get { return sApplicationName; }
            set { sApplicationName = value; }
        }

        public string PageName { get { return sPageName; } set { sPageName = value; } }
        public string NameSpace { get { return sNameSpace; } set { sNameSpace = value; } }
        public string MethodName { get { return sMethodName; } set { sMethodName = value; } }
        public string Message { get { return sMessage; } set { sMessage = value; } }

        #endregion

        #region "Constructor"

        public EventLogHelper()
        {}

        public EventLogHelper(string getApplicationName, string getPageName, string getNameSpace, string getMethodName)
        {
            ApplicationName = getApplicationName;
            PageName = getPageName;
            NameSpace = getNameSpace;
            MethodName = getMethodName;
        }

        #endregion

        #region "Function"
        /// <summary>
        /// Builds four "Label :: value" lines, each ending in a newline. ApplicationName is left
        /// out because it is passed separately as the event source. A null value is formatted as an
        /// empty string, so after Dispose the result is "Page Name :: " followed by the other empty
        /// labels.
        /// </summary>
        public string compileCompleteMessage()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Page Name :: {0}", sPageName).AppendLine()
                  .AppendFormat("NameSpace :: {0}", NameSpace).AppendLine()
                  .AppendFormat("Method Name :: {0}", MethodName).AppendLine()
                  .AppendFormat("Message :: {0}", Message).AppendLine();
            return sb.ToString();
        }

        /// <summary>
        /// Returns 1 once the entry is written. Any exception from building or writing the entry is
        /// caught and returned as -1, so callers must check the result to know whether anything was
        /// logged.
        /// </summary>
        public int createEventLogForInformation()
        {
            try
            {
                string completeMessage = compileCompleteMessage();
                EventLog.WriteEntry(ApplicationName, completeMessage, EventLogEntryType.Information);
                return 1;
            }
            catch
            {
                return -1;
            }
        }

        public int createEventLogForError(Exception ex)
        {
            try
            {
                string completeMessage = compileCompleteMessage();
                StringBuilder sb = new StringBuilder(completeMessage);
                // The stack trace line has no trailing newline because it ends the entry. If ex is
                // null, reading ex.Source throws and the method returns -1 without writing
                // anything.
                sb.AppendFormat("Exception Source :: {0}", ex.Source).AppendLine()
                  .AppendFormat("Exception Message :: {0}", ex.Message).AppendLine()
                  .AppendFormat("Exception StackTrace :: {0}", ex.StackTrace);
                EventLog.WriteEntry(ApplicationName, sb.ToString(), EventLogEntryType.Error);
                sb = null;
                return 1;
            }
            catch
            {
                return -1;
            }
        }

        public int createEventLogForError(string _msg)
        {
            try
            {
                string completeMessage = compileCompleteMessage();
                StringBuilder sb = new StringBuilder(completeMessage);
                // The source line always carries the same fixed text, whoever the caller is, and
                // the caller's text goes in as the exception message.
                sb.AppendFormat("Exception Source :: {0}", "Candidate Sync Service").AppendLine()
                  .AppendFormat("Exception Message :: {0}", _msg);
                EventLog.WriteEntry(ApplicationName, sb.ToString(), EventLogEntryType.Error);
                sb = null;
                return 1;
            }
            catch
            {
                return -1;
            }
        }

        #endregion

        #region "Dispose"

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The clearing block runs only once, because isDisposed is set afterwards and repeat calls
        /// then skip it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                try
                {
                    ApplicationName = null;
                    NameSpace = null;
                    MethodName = null;
                    PageName = null;
                    Message = null;
                    sApplicationName = null;
                    sNameSpace = null;
                    sMethodName = null;
                    sPageName = null;
                    sMessage = null;

                }
                catch { }
            }
            isDisposed = true;
        }

        #endregion
    }
}
