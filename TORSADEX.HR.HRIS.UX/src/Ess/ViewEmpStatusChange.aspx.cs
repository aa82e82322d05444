/*
 * Shows employee status change rows from session key "EmpStatusChange" in a Telerik RadGrid,
 * reading no other data store. Each request, postbacks included, runs OnLoad to set up the master
 * page: it hides the tools panel, sets the title, shows the content column and calls ShowGroups
 * with 7. The grid gets its rows only when it raises NeedDataSource.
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
    public partial class ViewEmpStatusChange : BaseClass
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
            // FindControl returns null if the master has no control with this ID, and setting a
            // property on it then throws; each lookup below works the same way.
            var ctl = (HtmlGenericControl)Master.FindControl("toolspanal");
            ctl.Visible = false;
            var ctl1 = (HtmlGenericControl)Master.FindControl("contenttitle");
            ctl1.InnerText = "Employee Status Change";

            var ctl2 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ctl2.Visible = true;
            UXUtilities.ShowGroups(Master, 7);
        }
        #endregion

        #region "gridview"
        protected void gvWF1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            getWFListings1();
        }

        private void getWFListings1()
        {
            DataTable _DataTable = (DataTable)Session["EmpStatusChange"];
            // If no table is in session, DataSource stays unset rather than being cleared.
            if (_DataTable != null)
            {
                gvWF1.DataSource = _DataTable;
            }
        }

        protected void gvWF1_ItemDataBound(object source, GridItemEventArgs e)
        {
            
        }

        private void RefreshUrl1()
        {
            // Both "M" and "S" must be present and whole numbers, or int.Parse or ToString throws.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #endregion

    }


}
