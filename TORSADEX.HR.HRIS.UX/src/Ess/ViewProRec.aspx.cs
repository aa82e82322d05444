/*
 * Shows promotion recommendation rows from session key "EmpProRec" in a Telerik RadGrid; the page
 * fetches nothing else. OnLoad runs on every request, postbacks included, and sets up the master
 * page: it hides the tools panel, sets the heading, shows the content column and calls ShowGroups
 * with 7. The RadGrid pulls its rows by raising NeedDataSource, which reads that session entry.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using Telerik.Web.UI;
using System.Net.Mail;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class ViewProrec : BaseClass
    {
        #region "events"
        protected void Page_Load(object sender, EventArgs e)
        {
            OnLoad();
        }
        #endregion
        #region methods...

        void OnLoad()
        {              
            // A null result here means the master lacks this control ID, and the next line then
            // throws.
            var ctl = (HtmlGenericControl)Master.FindControl("toolspanal");
            ctl.Visible = false;
            var ctl1 = (HtmlGenericControl)Master.FindControl("contenttitle");
            ctl1.InnerText = "Promotion Recommendation";
            
            var ctl2 = (HtmlGenericControl)Master.FindControl("contentcolumn");            
            ctl2.Visible = true;
            UXUtilities.ShowGroups(Master, 7);            
        }
        #endregion

        #region "gridview"
        protected void gvWF_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            getWFListings();
        }

        private void getWFListings()
        {
            // The cast throws if the session entry holds anything but a DataTable; a missing entry
            // gives null.
            DataTable _DataTable = (DataTable)Session["EmpProRec"];
            if (_DataTable != null)
            {
                gvWF.DataSource = _DataTable;
            }
        }

        protected void gvWF_ItemDataBound(object source, GridItemEventArgs e)
        {
            
        }

        private void RefreshUrl()
        {
            // Needs numeric "M" and "S" query values; a missing or non-numeric one throws.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        
        #endregion

    }
}
