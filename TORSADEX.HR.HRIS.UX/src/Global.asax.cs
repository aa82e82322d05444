using System;
using System.Threading;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>The web application; its Module numbers are the M query value of the menu links.</summary>
    public class Global : System.Web.HttpApplication
    {
        public static class Module
        {
            public const int JP = 0, REC = 1, PM = 2, TND = 3, CSP = 4, PERS = 5, WF = 6, ESS = 7, Atten = 8, REIM = 9, Disciplinary = 10;
        }

        /// <summary>
        /// Under Mono 6.8 an exception caught on a thread (the dashboard's Page_Load catches one) leaves a mark of how far up
        /// the stack it was caught, and a ThreadAbortException caught below that mark later on the same thread is not raised
        /// again at the end of its catch: a Response.End inside a catch-all try (the CV downloads of ManageCandidate and
        /// CandidateSearch) then went on to render the page after the file. Thread.ResetAbort clears the mark: one abort,
        /// reset, before each handler runs.
        /// </summary>
        protected void Application_PreRequestHandlerExecute(object sender, EventArgs e)
        {
            try { Thread.CurrentThread.Abort(); } catch (ThreadAbortException) { Thread.ResetAbort(); }
        }

        /// <summary>
        /// Under Mono, a Response.Redirect inside a try whose catch takes every exception (NewWorkFlow's save,
        /// TemplateAccessRights') now and then ends its request with the thread's abort still pending, and the abort
        /// then strikes a later request that the host serves on the same thread (an error page). Cleared here.
        /// </summary>
        protected void Application_EndRequest(object sender, EventArgs e)
        {
            if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) != 0) Thread.ResetAbort();
        }
    }
}
