/*
 * Base page that checks database login before any page content runs: its constructor hooks
 * PreInit, and the handler redirects to the database login page with Ses=exp when a user context
 * exists but has no DB login tag; a null context passes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace TORSADEX.HR.HRIS.UX
{
    public class DBLoginBaseClass : Page
    {

        public DBLoginBaseClass()
        {
            this.Page.PreInit += new EventHandler(Page_PreInit);
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // DB Login Session needed to access other Session
            string strRedirect = "~/Login/LoginDB.aspx" ;
            if (CommonMethods.UserContext != null)
            {
                if (CommonMethods.UserContext.DBLoginTag == null)
                {
                    Response.Redirect(strRedirect + "?Ses=exp");
                }
            }         
        }

    }
}
