/*
 * Code-behind for the job profile page. Each request, postbacks included, sets the side-panel
 * title, hides the content column and shows the menus and groups for section 0 using the S query
 * value. It then appends the count of new announcements to the master page's announcement label.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class JobProfiling : BaseClass
    {
        #region Constructor
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl ctlTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
            ctlTitle.InnerText = "Job Profile";
            HtmlGenericControl msgPanel = (HtmlGenericControl)Master.FindControl("contentcolumn");
            msgPanel.Visible = false;
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 0);
            GetNewAnnouncementsCount();
        }
        #endregion

        #region Method

        /// <summary>
        /// Appends rather than replaces, so the count follows whatever text the label already
        /// holds. If the master page has no such label, nothing is shown, although the announcement
        /// business object is still created.
        /// </summary>
        private void GetNewAnnouncementsCount()
        {
            Label lbl = (Label)Master.FindControl("LnkAnnouncement");
            IBLAnnouncement cont = ESS.BUSINESSLOGIC.EssBLFactory.GetAnnouncement();

            if (lbl != null)
            {
                lbl.Visible = true;
                lbl.Text = lbl.Text + " " + cont.GetCountOfNew().ToString();
            }

        }


        #endregion
    }
}
