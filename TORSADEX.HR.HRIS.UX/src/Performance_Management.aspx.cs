/*
 * Sets up the performance area of the master page: it titles the side panel, hides the content
 * column and builds menu group 2 for the S query value. There is no IsPostBack check, so this
 * setup runs on every request. GetNewAnnouncementsCount adds the number of new announcements to a
 * label on the master page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;




namespace TORSADEX.HR.HRIS.UX
{
    public class PerformanceManagement : BaseClass
    {
        #region Variables
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        #endregion

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl divsidePanel = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
            divsidePanel.InnerText = "Performance";


            //Control not to visible
            HtmlGenericControl masterSubMenu = (HtmlGenericControl)Master.FindControl("contentcolumn");
            masterSubMenu.Visible = false;

            //Print Menu
            UXUtilities.ShowMenus(Master, 2, Int32.Parse(Request.QueryString["S"].ToString()));

            //Print Sub Menu
            UXUtilities.ShowGroups(Master, 2);

        }

        #endregion
        #region Methods
        private void GetNewAnnouncementsCount()
        {
            Label lresult = (Label)Master.FindControl("LnkAnnouncement");
            IBLAnnouncement bo = EssBLFactory.GetAnnouncement();
            if (lresult != null)
            {
                lresult.Visible = true;
                // The count is appended to the label's current text, so each call adds another
                // number after whatever the label already shows.
                lresult.Text = lresult.Text + " " + bo.GetCountOfNew().ToString();
            }
        }
        #endregion
    }
}
