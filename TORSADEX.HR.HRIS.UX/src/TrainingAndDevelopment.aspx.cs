/*
 * On the first request only, sets the master page's side panel title to "Training & Development",
 * hides its content column and shows the menus and groups for module 3 using the numeric "S"
 * query-string value. Postbacks do nothing. A separate helper appends the count of new
 * announcements to a master-page label.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public class TrainingAndDevelopment : BaseClass
    {
        #region Controller Methods
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Setup runs once, on the first GET. The master controls keep their state across
            // postbacks.
            if (Page.IsPostBack)
            {
                return;
            }
            OnLoad();


        }
        #endregion

        #region OnLoad
        private void OnLoad()
        {
            HtmlGenericControl ctrl = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
            ctrl.InnerText = "Training & Development";
            HtmlGenericControl ctrl1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ctrl1.Visible = false;
            // int.Parse throws if "S" is absent or not a number.
            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 3);
        }
        #endregion

        #region Counter
        /// <summary>
        /// Get New Announcements Count
        /// </summary>
        private void GetNewAnnouncementsCount()
        {
            Label lblCount = (Label)Master.FindControl("LnkAnnouncement");
            ESS.CORE.IBLAnnouncement _oIBLAnnouncement = ESS.BUSINESSLOGIC.EssBLFactory.GetAnnouncement();

            // The label lookup may return null. In that case nothing is shown and the count is
            // still fetched.
            if (lblCount != null)
            {
                lblCount.Visible = true;
                lblCount.Text = lblCount.Text + " " + _oIBLAnnouncement.GetCountOfNew().ToString();
            }
        }
        #endregion

        /// <summary>
        /// Application root virtual path, resolved when the page object is created.
        /// </summary>
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
    }
}
