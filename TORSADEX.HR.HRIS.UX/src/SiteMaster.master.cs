/*
 * Master page code-behind whose click handler swaps in a fresh shared user context, clears its
 * database login tag, then redirects to the database login page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using TORSADEX.HR.HRIS.ESS.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class SiteMaster : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
                 
        }
        protected void a_Click(object sender, EventArgs e)
        {
            // Replaced before the tag is cleared, so the null assignment targets the new context.
            CommonMethods.UserContext = new CurrentUserContext();
            CommonMethods.UserContext.DBLoginTag = null;

            Response.Redirect("~/login/LoginDB.aspx");
        }
    }
}
