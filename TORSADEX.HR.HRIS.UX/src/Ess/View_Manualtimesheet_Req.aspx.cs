/*
 * Shows the signed-in employee's manual attendance requests in a Telerik grid inside the master
 * page layout. Every Page_Load hides the master tool panel and sets the title and group menu. The
 * grid fetches its rows through gvWF_NeedDataSource, which calls the business layer with the
 * user's employee ID. gvWF_ItemDataBound then turns each row's numeric MT_STATUS code into a word.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE.SchemaClasses;

using Telerik.Web.UI;


namespace TORSADEX.HR.HRIS.UX.Ess
{
    public class View_Manualtimesheet_Req : BaseClass
    {
        protected RadGrid gvWF;

        protected void Page_Load(object sender, EventArgs e)
        {

            OnLoad();
        }

        /// <summary>
        /// Runs on every request, postbacks included, so the master page controls are set again
        /// each time. The casts assume the master page has controls with these IDs; if FindControl
        /// returns null, the property set throws.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl toolspanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanal.Visible = false;
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Manual Time Sheet Requests";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowGroups(Master, 7);
        }

        /// <summary>
        /// Telerik raises this whenever the grid needs rows (first render, paging, sorting,
        /// rebind), so the query runs again each time instead of being cached.
        /// </summary>
        protected void gvWF_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            getAttListings();
        }

        private void getAttListings()
        {
            IBLEmployeeManualAttendance blEmployeeManualAttendance = EssBLFactory.GetEmployeeManualAttendance();
            // Only the master table of the returned envelope is bound, and it is filtered by the
            // current user's employee ID.
            DataSet dsMaster = (DataSet)blEmployeeManualAttendance.GetAttenReqMasterByEmpActID(CommonMethods.UserContext.EmployeeID).GetMaster();
            gvWF.DataSource = dsMaster;
        }

        /// <summary>
        /// Header, footer and pager items are skipped; only data rows carry a status key.
        /// </summary>
        protected void gvWF_ItemDataBound(object source, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                // GetDataKeyValue reads from the grid's data keys, so MT_STATUS must be listed in
                // DataKeyNames. Codes "0" to "3" become Pending, Submitted, Rejected and Approved;
                // any other value keeps its bound text.
                if (item.GetDataKeyValue("MT_STATUS").ToString() == "0")
                {
                    item["MT_STATUS"].Text = "Pending";
                }
                if (item.GetDataKeyValue("MT_STATUS").ToString() == "1")
                {
                    item["MT_STATUS"].Text = "Submitted";
                }
                if (item.GetDataKeyValue("MT_STATUS").ToString() == "2")
                {
                    item["MT_STATUS"].Text = "Rejected";
                }
                if (item.GetDataKeyValue("MT_STATUS").ToString() == "3")
                {
                    item["MT_STATUS"].Text = "Approved";
                }

            }
        }

        private void RefreshUrl()
        {
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

    }

}
