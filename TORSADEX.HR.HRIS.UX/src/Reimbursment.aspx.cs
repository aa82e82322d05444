/*
 * Sets up the reimbursement page inside its master page: Page_Load titles the master's side panel,
 * hides the master's content column and shows the reimbursement module's menus and groups. The
 * private helper appends the number of new announcements to a label on the master page.
 */
using System;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using System.Runtime.CompilerServices;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using System.Web;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class Reimbursment : BaseClass
    {
        /// <summary>
        /// Absolute virtual path of the application root, such as "/" or "/AppName/".
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl _Div = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
            _Div.InnerText = "Reimbursment";
            HtmlGenericControl _contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
          
            _contentcolumn.Visible = false;
            // The "S" query value must be present and numeric: a missing key throws on ToString,
            // and a non-numeric value makes int.Parse throw FormatException.
            UXUtilities.ShowMenus(Master, Global.Module.REIM, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, Global.Module.REIM);

           
        }
        private void GetNewAnnouncementsCount()
        {
            Label _lblannouncement = (Label)Master.FindControl("LnkAnnouncement");
            IBLAnnouncement _iblannouncement = EssBLFactory.GetAnnouncement();
            // FindControl returns null when the master has no such control, so the label is
            // changed only if it exists. The count is appended to the label's existing text, so
            // "Announcements" with 3 new becomes "Announcements 3".
            if (_lblannouncement != null)
            {
                _lblannouncement.Visible = true;
                _lblannouncement.Text = _lblannouncement.Text + " " + _iblannouncement.GetCountOfNew().ToString();
            }
           
        }
    }
}
