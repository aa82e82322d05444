/*
 * Prepares the recruitment landing page inside its master page. On every request it sets the side
 * panel title, hides the master's content column, and asks UXUtilities to fill the master's menus
 * and groups for the REC module.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Transactions;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public class Recruitment : BaseClass
    {
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // There is no IsPostBack check, so this setup runs on postbacks too.
            OnLoad();
        }

        private void OnLoad()
        {
            // FindControl returns null when the master lacks the id, so the cast and next line
            // would throw.
            HtmlGenericControl divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
            divsidepanelTitle.InnerText = "Recruitment";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = false;
            // Module 1 menus are built from the S query value, when it is present and numeric.
            int s;
            // For example, "3" gives s = 3, while a missing or "abc" value leaves the menus
            // unbuilt.
            if (int.TryParse(Request.QueryString["S"], out s))
                UXUtilities.ShowMenus(Master, Global.Module.REC, s);
            // Groups are shown whatever S holds.
            UXUtilities.ShowGroups(Master, Global.Module.REC);
        }
    }
}
