/*
 * Builds the landing page for a signed-in user. On every load it points the seven module links at
 * paths under the application root and shows the configured project name as both label and page
 * title. It then shows the current user name, reveals only the module menus listed in the
 * session's authorization data, and appends the new-announcement count. Menu visibility depends on
 * Session["AuthorizedItems"], a DataSet whose Menu table is read row by row. Sign-out clears that
 * key and Session["User"], abandons the session, marks the response uncacheable and redirects to
 * the login page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;


using System.Data;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class HomeIndex : BaseClass
    {
        /// <summary>
        /// Gets the new announcements count.
        /// </summary>
        private void GetNewAnnouncementsCount()
        {
            // Gets the announcement business object from the factory; the count itself is read
            // below only when the label exists.
            IBLAnnouncement oIBLAnnouncement = EssBLFactory.GetAnnouncement();

            if (LnkAnnouncement != null)
            {
                LnkAnnouncement.Visible = true;
                // Appends a space and the count of new announcements to whatever text the label
                // holds now, so "Announcements" becomes "Announcements 4" when four are new.
                LnkAnnouncement.Text = LnkAnnouncement.Text + " " + oIBLAnnouncement.GetCountOfNew();
            }
        }
        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Resolves the application's virtual root so the menu links work whether the site sits
            // at the server root or under a virtual directory.
            string Url = System.Web.VirtualPathUtility.ToAbsolute("~");
            // The two branches differ only in the slash they add, so a root of "/hris/" and a root
            // of "/hris" both give "/hris/Home/HomeIndex.aspx".
            if (Url.EndsWith("/"))
            {
                homelink.HRef = Url + "Home/HomeIndex.aspx";
                // Each module link passes its own M value, from 0 to 6, together with S=0.
                joblink.HRef = Url + "jp/index.aspx?M=0&S=0";
                hrlink.HRef = Url + "rec/DashBoard.aspx?M=1&S=0";
                pmlink.HRef = Url + "pem/index.aspx?M=2&S=0";
                tndlink.HRef = Url + "tnd/index.aspx?M=3&S=0";
                csplink.HRef = Url + "csp/index.aspx?M=4&S=0";
                personnelLink.HRef = Url + "pers/PersonnelIndex.aspx?M=5&S=0";
                workflowLink.HRef = Url + "WF/index.aspx?M=6&S=0";
            }
            else
            {
                homelink.HRef = Url + "/Home/HomeIndex.aspx";
                joblink.HRef = Url + "/jp/index.aspx?M=0&S=0";
                hrlink.HRef = Url + "/rec/DashBoard.aspx?M=1&S=0";
                pmlink.HRef = Url + "/pem/index.aspx?M=2&S=0";
                tndlink.HRef = Url + "/tnd/index.aspx?M=3&S=0";
                csplink.HRef = Url + "/csp/index.aspx?M=4&S=0";
                personnelLink.HRef = Url + "/pers/PersonnelIndex.aspx?M=5&S=0";
                workflowLink.HRef = Url + "/WF/index.aspx?M=6&S=0";
            }
            // The ProjectName app setting must exist: a missing key yields null, and ToString then
            // throws before the labels are set.
            string projectName = ConfigurationManager.AppSettings["ProjectName"].ToString();
            lblProjectName.Text = projectName;
            this.Page.Title = projectName;
            
            // With no current user name, the label falls back to the text Administrator.
            if (!string.IsNullOrEmpty(Utilities.CurrentUserName))
                lblUser.Text = Utilities.CurrentUserName;
            else
                lblUser.Text = "Administrator";

            // These calls run on every request, postbacks included, so menu visibility is
            // recomputed from the session each time.
            MenuSetting();
            GetNewAnnouncementsCount();
        }


        /// <summary>
        /// Menus the setting.
        /// </summary>
        private void MenuSetting()
        {
            
            // All seven module menus start hidden, so a user with no session data, no Menu table
            // or no rows sees none of them.
            mnuJobProfile.Visible = false;
            mnuRecruitment.Visible = false;
            mnuPerformance.Visible = false;
            mnuTraining.Visible = false;
            mnuCorrespondance.Visible = false;
            mnuPersonnel.Visible = false;
            mnuWorkFlow.Visible = false;
            if (Session["AuthorizedItems"] != null)
            {
                // The session value is cast to DataSet here, so any other type stored under
                // AuthorizedItems makes the cast throw.
                if (((DataSet)Session["AuthorizedItems"]).Tables.Contains("Menu"))
                {
                    DataTable dtMenu = ((DataSet)Session["AuthorizedItems"]).Tables["Menu"];
                    if (dtMenu != null)
                        if (dtMenu.Rows.Count > 0)
                        {
                            foreach (DataRow row in dtMenu.Rows)
                            {
                                // A DBNull value passes this check, but its ToString gives an
                                // empty string, which matches no case and shows nothing; unknown
                                // names and repeated rows are equally harmless.
                                if (row["MNU_PHYSICALNAME"] != null)
                                {
                                    switch (row["MNU_PHYSICALNAME"].ToString())
                                    {
                                        case "mnuPersonnel":
                                            mnuPersonnel.Visible = true;
                                            break;
                                        case "mnuJobProfile":
                                            mnuJobProfile.Visible = true;
                                            break;
                                        case "mnuRecruitment":
                                            mnuRecruitment.Visible = true;
                                            break;
                                        case "mnuPerformance":
                                            mnuPerformance.Visible = true;
                                            break;
                                        case "mnuTraining":
                                            mnuTraining.Visible = true;
                                            break;
                                        case "mnuCorrespondance":
                                            mnuCorrespondance.Visible = true;
                                            break;
                                        case "mnuWorkFlow":
                                            mnuWorkFlow.Visible = true;
                                            break;
                                        // A row naming mnuReim sets that element hidden; it is not
                                        // reset at the top, so without such a row it keeps the
                                        // visibility it already had.
                                        case "mnuReim":

                                            mnuReim.Visible = false;
                                            break;
                                    }
                                }
                            }
                        }
                }
            }
        }


        /// <summary>
        /// Handles the Click event of the lnkSignOut control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void lnkSignOut_Click(object sender, EventArgs e)
        {
            // Logs out through the shared helper before the session is discarded.
            UXUtilities.LogOut();
            Session.Abandon();

            // These settings mark the sign-out response uncacheable, expired an hour ago and kept
            // out of browser history, so going back does not show a stored signed-in page.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Cache.SetExpires(DateTime.Now - new TimeSpan(1, 0, 0));
            Response.Cache.SetLastModified(DateTime.Now);
            Response.Cache.SetAllowResponseInBrowserHistory(false);
            // Abandon takes effect only when the request ends, so the user and authorization keys
            // are also cleared for the rest of this request.
            Session["User"] = null;
            Session["AuthorizedItems"] = null;
            // The tilde path sends the user to the login page relative to the application root.
            Response.Redirect("~/Login/Login.aspx");
        }
    }
}
