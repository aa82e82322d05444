/*
 * Sets up the personnel landing page on the first request. It puts a title on the master page's
 * side panel, hides the content column and shows menu group 5. It then appends the number of new
 * announcements to the master page's announcement link. Postbacks skip all of this.
 */
#region Directives 
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.CORE;
#endregion 
namespace TORSADEX.HR.HRIS.UX
{
    public partial class PersonnelIndex : BaseClass
    {
        private String root = VirtualPathUtility.ToAbsolute("~");

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack != true)
            {
                OnLoad();
                GetNewAnnouncementsCount();
            }
        }

        private void OnLoad()
        {
            HtmlGenericControl divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
            divsidepanelTitle.InnerText = "Personnel";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = false;
            // A missing or non-numeric "S" query value throws here.
            UXUtilities.ShowMenus(Master, 5, Int32.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 5);
        }

        private void GetNewAnnouncementsCount() {
            LinkButton linkButtonAnnouncement = (LinkButton)Master.FindControl("LnkAnnouncement");
            IBLAnnouncement blAnnouncement = EssBLFactory.GetAnnouncement();
            // The count is fetched only when the master page has the link. For example,
            // "Announcements" with 3 new items becomes "Announcements 3".
            if (linkButtonAnnouncement != null)
            {
                linkButtonAnnouncement.Visible = true;
                linkButtonAnnouncement.Text = linkButtonAnnouncement.Text + " " + blAnnouncement.GetCountOfNew().ToString();
            }
        }
    }
}
