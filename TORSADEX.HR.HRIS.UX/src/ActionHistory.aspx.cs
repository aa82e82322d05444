/*
 * Shows the action history of one recruitment request in a Telerik RadGrid, using the request id
 * from the "id" query string. On the first request, Page_Load sets the modal title, shows the
 * modal column and calls BindDetailData, which loads the request's detail rows, adds a readable
 * ACTION label for each numeric REQ_ACTION code, sorts newest first and binds the grid. Later grid
 * rebinds go through rGridActionHistory_NeedDataSource and FetchRequest, which repeat the same
 * load and mapping but leave the binding to the grid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Action history of a recruitment request
    /// </summary>
    public partial class ActionHistory : BaseClass
    {
        /// <summary>
        /// Page_Load event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this setup, and the grid then gets its data through
            // rGridActionHistory_NeedDataSource instead of an explicit bind.
            if (this.Page.IsPostBack) return;

            this.OnLoad();

            // A missing id gives null, which passes this test, but BindDetailData returns early on
            // null or empty.
            if (Request.QueryString["id"] != string.Empty)
            {
                this.BindDetailData(Request.QueryString["id"]);
            }
        }

        /// <summary>
        /// Method to load document
        /// </summary>
        private void OnLoad()
        {
            this.contenttitle.InnerText = "Action History";
            this.contentcolumnModal.Visible = true;
        }

        /// <summary>
        /// Gets the request's detail rows from the recruitment business layer, labels each row and
        /// binds the grid directly.
        /// </summary>
        private void BindDetailData(string id)
        {
            if (String.IsNullOrEmpty(id)) return;

            IBLRequest iBl = RecruitmentBLFactory.GetRequest();
            IEnvelope envl = new Envelope();
            // The request id travels as the envelope's master value, and the result's master is
            // cast to a DataSet whose first table holds one row per action.
            envl.SetMaster(id);
            DataSet ds = (DataSet)iBl.GetDetailByID(envl).GetMaster();

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // ACTION is a new column, so the grid can show a label while REQ_ACTION
                        // keeps the raw code.
                        ds.Tables[0].Columns.Add("ACTION");
                        
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Codes 0 to 10 map to labels: a row with REQ_ACTION 3 gets
                            // "Approved", and any code outside that range leaves ACTION empty.
                            switch (Convert.ToInt16(dr["REQ_ACTION"]))
                            {
                                case 0:
                                    dr["ACTION"] = "Drafted";
                                    break;
                                case 1:
                                    dr["ACTION"] = "Submited";
                                    break;
                                case 2:
                                    dr["ACTION"] = "Hold";
                                    break;
                                case 3:
                                    dr["ACTION"] = "Approved";
                                    break;
                                case 4:
                                    dr["ACTION"] = "Rejected";
                                    break;
                                case 5:
                                    dr["ACTION"] = "Return";
                                    break;
                                case 6:
                                    dr["ACTION"] = "In Process";
                                    break;
                                case 7:
                                    dr["ACTION"] = "Published";
                                    break;
                                case 8:
                                    dr["ACTION"] = "Closed";
                                    break;
                                case 9:
                                    dr["ACTION"] = "Created";
                                    break;
                                case 10:
                                    dr["ACTION"] = "Updated";
                                    break;
                            }
                        }

                    }
                }
            }

            DataView dv = ds.Tables[0].DefaultView;
            // Sorting the default view orders the display only, so actions logged at 14:00 and
            // 09:00 show the 14:00 row first.
            dv.Sort = "REQ_ACTION_DATETIME DESC";

            this.rGridActionHistory.DataSource = dv;
            // An explicit DataBind is needed here because the NeedDataSource handler ignores the
            // initial load.
            this.rGridActionHistory.DataBind();
        }

        /// <summary>
        /// Event handler when rad grid needs data source
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void rGridActionHistory_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Page_Load has already bound the initial load, so only later rebinds such as paging
            // or sorting fetch again.
            if (e.RebindReason == GridRebindReason.InitialLoad) return;
            if (Request.QueryString["id"] == null) return;
            this.FetchRequest(Request.QueryString["id"]);
        }

        /// <summary>
        /// Repeats the load and labelling of BindDetailData for grid rebinds, so the code-to-label
        /// mappings in both methods must change together.
        /// </summary>
        private void FetchRequest(string requestId)
        {
            IBLRequest iBl = RecruitmentBLFactory.GetRequest();
            IEnvelope envl = new Envelope();
            envl.SetMaster(requestId);
            DataSet ds = (DataSet)iBl.GetDetailByID(envl).GetMaster();

            // The label column is added first and then filled row by row below, as in
            // BindDetailData.
            ds.Tables[0].Columns.Add("ACTION");

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            switch (Convert.ToInt16(dr["REQ_ACTION"]))
                            {
                                case 0:
                                    dr["ACTION"] = "Drafted";
                                    break;
                                case 1:
                                    dr["ACTION"] = "Submited";
                                    break;
                                case 2:
                                    dr["ACTION"] = "Hold";
                                    break;
                                case 3:
                                    dr["ACTION"] = "Approved";
                                    break;
                                case 4:
                                    dr["ACTION"] = "Rejected";
                                    break;
                                case 5:
                                    dr["ACTION"] = "Return";
                                    break;
                                case 6:
                                    dr["ACTION"] = "In Process";
                                    break;
                                case 7:
                                    dr["ACTION"] = "Published";
                                    break;
                                case 8:
                                    dr["ACTION"] = "Closed";
                                    break;
                                case 9:
                                    dr["ACTION"] = "Created";
                                    break;
                                case 10:
                                    dr["ACTION"] = "Updated";
                                    break;
                            }
                        }

                    }
                }
            }

            DataView dv = ds.Tables[0].DefaultView;
            dv.Sort = "REQ_ACTION_DATETIME DESC";

            // Inside NeedDataSource the RadGrid binds itself to the assigned source after the
            // handler returns, so no DataBind call is made.
            this.rGridActionHistory.DataSource = dv;

        }

        #region << properties >>

        /// <summary>
        /// Resolved once per page instance from the application's virtual root, for example "/"
        /// when the application sits at the site root.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");

        #endregion << properties >>
    }
}
