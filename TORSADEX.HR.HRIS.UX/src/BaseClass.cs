using System;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DataAccess = Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using CacheManager = Microsoft.Practices.EnterpriseLibrary.Caching.CacheManager;
using System.Transactions;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Base page for screens that require a signed-in user; pages inherit from it so the session
    /// check runs without code in each page.
    /// </summary>
    public class BaseClass : System.Web.UI.Page
    {
        /// <summary>
        /// Hooking PreInit here means every derived page gets the check before its own Load
        /// handlers run.
        /// </summary>
        public BaseClass()
        {
            //this needs to be injected as Class Constructor instead of 
            //writing it in each page i.e. inheritation in other words
            base.PreInit += new EventHandler(
            Page_PreInit);
        }
        /// <summary>
        /// Runs before any derived page's Load, so an expired session is redirected before page
        /// code touches the user context.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            //Security Checking is performed in the Base Class
            //Checking the session
            string strUrl = "~/Login/Login.aspx";
            if (CommonMethods.UserContext == null)
            {
                // Sign-out and session abandonment both happen before the redirect, because
                // Response.Redirect ends the response and nothing after it runs.
                UXUtilities.LogOut();
                Session.Abandon();
                //these methods shall clear browser cache so that user can't get
                //content after sign out using back button
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                // Expiry is set an hour in the past so a browser or proxy treats any cached copy
                // as already stale.
                Response.Cache.SetExpires(DateTime.Now - new TimeSpan(1, 0, 0));
                Response.Cache.SetLastModified(DateTime.Now);
                // Keeps the page out of browser history, so Back after sign-out does not show
                // cached content.
                Response.Cache.SetAllowResponseInBrowserHistory(false);
                Session["User"] = null;
                Session["AuthorizedItems"] = null;
                // The Ses=exp query value lets the login page tell an expired session apart from a
                // normal visit.
                Response.Redirect(strUrl + "?Ses=exp");
            }
        }
    }
}
