/*
 * Provides a search page over an external phone directory, backed by a Telerik RadGrid. On first
 * load the page checks view access, sets up the master page panels and menus, and fills the
 * designation, city and country lookups. A search first checks the user's permission, then builds
 * a SQL WHERE clause from the filled-in criteria, binds the grid, sets the criteria panel's
 * visibility and refreshes the menus. Later grid rebinds, such as paging or sorting, rerun the
 * same criteria from the current textbox values through NeedDataSource. Clearing empties every
 * field and binds an empty table, so the grid shows no rows until the next search.
 */
using System;

using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;
 
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
 
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;

using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExternalPDListing : BaseClass
    {
        /// <summary>
        /// Read once per page instance. Values "1" to "4" pick both the lookup label format and the
        /// sort column: "1" gives "(code) id" sorted by code, "2" gives "(code) id" sorted by id,
        /// "3" gives "id (code)" sorted by id, and "4" gives "id (code)" sorted by code. Any other
        /// value adds no label column and sets no sort.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// The application root as an absolute virtual path, computed when the page instance is
        /// constructed.
        /// </summary>
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        public ExternalPDListing()
        {
        }

        private Label lblMsg = new Label();

        protected void Page_Load(object sender, EventArgs e)
        {        
            // Setup runs only on the first GET; postbacks rely on view state and the event
            // handlers.
            if (Page.IsPostBack) return;
            
            // Runs before any setup, passing the sys query value, a fixed identifier and the full
            // query string.
            UXUtilities.CanView(Request.QueryString["sys"], "2633FAA3-1790-473D-B1F0-D810EBA00DF1", this.Request.QueryString.ToString());
            OnLoad();
            GetCity();
            GetCountry();
            GetDesignation();
            UXUtilities.Refresh(btnSearch);       
        }
        
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs with a different fixed identifier from the view check in Page_Load. A
                // refusal is thrown so that the catch block below reports it like any other
                // failure.
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "C555A49B-07BC-4BC3-83B2-3962B54659AC") == true)
                {
                    SearchCriteria();
                    // SearchCriteria only assigns the data source, so an explicit bind is needed
                    // here.
                    PDGrid.DataBind();
                    ControlFieldListingGrid();
                    RefreshUrl();

                    //Cater to grid filtering, based upon settings in web.config
                    string _griFilter = ConfigurationManager.AppSettings["GriFilter"];
                    // A value of "0" collapses the filter row. Any other value, including a
                    // missing setting, shows the filter menu instead.
                    if (_griFilter == "0")
                    {
                        PDGrid.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        PDGrid.FilterMenu.Visible = true;
                    }
                }
                else
                {
                    throw new Exception("Your are not authorize to search record");
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // A non-null mapped message from Utilities.GetExceptionMessage takes precedence;
                // otherwise the raw exception text is shown.
                string exc = Utilities.GetExceptionMessage(ex.Message);
                if (exc != null)
                    Utilities.SetMessage(lblMessage, exc, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                // The menus and the search button are refreshed on the error path as well, so the
                // page keeps its navigation after a failure.
                RefreshUrl();
            }
        }
        
        protected void PDGrid_NeedDataSource(Object source, GridNeedDataSourceEventArgs e)
        {
            // On the initial load no query runs and no data source is set. On later rebinds
            // (paging, sorting, filtering) the search reruns from the current field values, and
            // the grid binds on its own after this event.
            if (e.RebindReason != GridRebindReason.InitialLoad)
            {            
                SearchCriteria();
                ControlFieldListingGrid();
            }
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // Any message left from an earlier search or error is cleared on every rebind.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

        }
      
        protected void btnClear_Click(object sender, EventArgs e)
        {
            ClearCriteria();
        }

        private void OnLoad()
        {
            // Relies on the master page containing controls with these ids; if one is missing, the
            // as-cast yields null and the next line throws.
            HtmlGenericControl _toolsPanel = this.Master.FindControl("toolspanal") as HtmlGenericControl;
            _toolsPanel.Visible = false;

            HtmlGenericControl _contentTitle = this.Master.FindControl("contenttitle") as HtmlGenericControl;
            _contentTitle.InnerText = "External Phone Directory Listing";

            //Display Content Panel
            HtmlGenericControl _contentColumn = this.Master.FindControl("contentcolumn") as HtmlGenericControl;
            _contentColumn.Visible = true;

            // The S query value must be present and numeric, or the parse throws.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 7);
        }

        private void GetDesignation()
        {
            IBLOperations ibl;
            IEnvelope objEnvelope = new Envelope();

            ibl = SetupBLFactory.GetDesignation();
            DataSet _ds = (DataSet)ibl.GetAll(RecordStatus.Active).GetMaster();
            // The label column and sort are applied only when the first table has active rows.
            if (_ds.Tables[0].Rows.Count > 0)
            {

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+DSG_CODE+')' + ' ' + DSG_ID");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "DSG_ID + ' ' + '('+DSG_CODE+')'");

                DataView view = new DataView();
                view.Table = _ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    view.Sort = "DSG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    view.Sort = "DSG_ID";
                ddlDesignation.DataBind();
                                
            }
        }

        private void GetCity()
        {
            IBLOperations ibl;
            IEnvelope objEnvelope = new Envelope();

            // Follows the same pattern as GetDesignation, using the CTY_ columns.
            ibl = SetupBLFactory.GetCity();
            DataSet _ds = (DataSet)ibl.GetAll(RecordStatus.Active).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_ID");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "CTY_ID + ' ' + '('+CTY_CODE+')'");

                DataView view = new DataView();
                view.Table = _ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    view.Sort = "CTY_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    view.Sort = "CTY_ID";
                ddlCity.DataBind();
                                
            }
        }

        private void GetCountry()
        {
            IBLOperations ibl;
            IEnvelope objEnvelope = new Envelope();

            // Follows the same pattern as GetDesignation, using the CON_ columns.
            ibl = SetupBLFactory.GetCountry();
            DataSet _ds = (DataSet)ibl.GetAll(RecordStatus.Active).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_ID");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "CON_ID + ' ' + '('+CON_CODE+')'");

                DataView view = new DataView();
                view.Table = _ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    view.Sort = "CON_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    view.Sort = "CON_ID";
                ddlCountry.DataBind();
                                
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so that the value stays inside its quoted literal, so
            // "O'B" becomes "O''B". A null value is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        private void SearchCriteria()
        {
            StringBuilder _strCriteria = new StringBuilder();
            // Each filled field appends a condition followed by " AND ". The final visibility
            // condition is always appended last, which closes the trailing AND. For example, a
            // contact name of "ann" with nothing else filled gives " WHERE
            // LOWER(PD.ETD_CONTACTNAME) like LOWER('ann%') AND (PD.ETD_CONTACTTYPE=0 OR
            // PD.ETD_USERID='...')".
            _strCriteria.Append(" WHERE ");

            if (!string.IsNullOrEmpty(txtContactName.Text))
            {
                // Name, designation, city and country are case-insensitive prefix matches, because
                // the trailing % sits inside the LOWER literal.
                _strCriteria.Append("LOWER(PD.ETD_CONTACTNAME) like LOWER('" + EscapeSql(txtContactName.Text) + "%') AND ");
            }

            if (!string.IsNullOrEmpty(txtCompanyName.Text))
            {
                _strCriteria.Append("LOWER(PD.ETD_COMPANYNAME) like LOWER('" + EscapeSql(txtCompanyName.Text) + "%') AND ");
            }

            if (!string.IsNullOrEmpty(txtPhone1.Text))
            {
                // Phone, cell and extension fields are exact, case-sensitive matches.
                _strCriteria.Append("PD.ETD_PHONE1='" + EscapeSql(txtPhone1.Text) + "' AND ");
            }

            if (!string.IsNullOrEmpty(txtPhone2.Text))
            {
                _strCriteria.Append("PD.ETD_PHONE2='" + EscapeSql(txtPhone2.Text) + "' AND ");
            }

            if (!string.IsNullOrEmpty(txtCellNo.Text))
            {
                _strCriteria.Append("PD.ETD_CELLNO='" + EscapeSql(txtCellNo.Text) + "' AND ");
            }

            if (!string.IsNullOrEmpty(txtExt.Text))
            {
                _strCriteria.Append("PD.ETD_EXT='" + EscapeSql(txtExt.Text) + "' AND ");
            }

            if (!string.IsNullOrEmpty(ddlDesignation.Text))
            {
                _strCriteria.Append("LOWER(PD.DSG_ID) like LOWER('" + EscapeSql(ddlDesignation.Text) + "%') AND ");
            }

            if (!string.IsNullOrEmpty(ddlCity.Text))
            {
                _strCriteria.Append("LOWER(PD.CTY_ID) like LOWER('" + EscapeSql(ddlCity.Text) + "%') AND ");
            }

            if (!string.IsNullOrEmpty(ddlCountry.Text))
            {
                _strCriteria.Append("LOWER(PD.CON_ID) like LOWER('" + EscapeSql(ddlCountry.Text) + "%') AND ");
            }
            // Restricts results to entries with contact type 0, or to entries whose user id
            // matches the current user.
            _strCriteria.Append("(PD.ETD_CONTACTTYPE=0 OR PD.ETD_USERID='" + CommonMethods.UserContext.UserID + "')");
            
            if (_strCriteria.Length == 7)
                _strCriteria.Remove(0, _strCriteria.Length - 1);

            IBLPhoneDirectory ibl;
            ibl = EssBLFactory.GetPhoneDirectory();
            DataSet _ds = (DataSet)ibl.GetPhoneDirectoryByCriteria(_strCriteria.ToString()).GetMaster();
            // Only assigns the source. The grid binds either through the explicit DataBind in
            // btnSearch_Click or automatically after NeedDataSource.
            PDGrid.DataSource = _ds;
        }

        private void ControlFieldListingGrid()
        {            
            // Hhide is a hidden input posted back from the client, so the panel state survives
            // postbacks. "1" means the criteria table is expanded.
            if (Hhide.Value == "1")
            {
                tbCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";
                // The grid is shortened while the criteria table is shown and given the full
                // height when it is hidden.
                PDGrid.Height = 185;
            }
            else
            {
                tbCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
                PDGrid.Height = 330;
            }            
        }
                    
        private void ClearCriteria()
        {
            txtContactName.Text = string.Empty;
            txtCompanyName.Text = string.Empty;
            txtPhone1.Text = string.Empty;
            txtPhone2.Text = string.Empty;
            txtCellNo.Text = string.Empty;
            txtExt.Text = string.Empty;
            ddlCity.Text = string.Empty;
            ddlCountry.Text = string.Empty;
            ddlDesignation.Text = string.Empty;
            // Binds an empty table instead of rerunning the search, so the grid shows no rows
            // after clearing.
            BindGrid();
        }

        private void BindGrid()
        {
            // Builds a schema-only table with no rows, just enough to bind the grid to an empty
            // result.
            DataSet dtSet = new DataSet();
            DataTable dt = new DataTable();
            DataColumn dtContactName = new DataColumn("ETDCONTACTNAME");
            DataColumn dtPhone1 = new DataColumn("ETDPHONE1");
            DataColumn dtPhone2 = new DataColumn("ETD_PHONE2");
            DataColumn dtEmpPhone2 = new DataColumn("EMP_PHONE2");
            DataColumn dtCellNo = new DataColumn("ETDCELLNO");
            DataColumn dtExt = new DataColumn("ETDEXT");
            DataColumn dtDesignation = new DataColumn("DSGTITLE");
            DataColumn dtCity = new DataColumn("CTYTITLE");
            DataColumn dtCountry = new DataColumn("CONTITLE");

            dt.Columns.Add(dtContactName);
            dt.Columns.Add(dtPhone1);
            dt.Columns.Add(dtPhone2);
            dt.Columns.Add(dtEmpPhone2);
            dt.Columns.Add(dtCellNo);
            dt.Columns.Add(dtExt);
            dt.Columns.Add(dtDesignation);
            dt.Columns.Add(dtCity);
            dt.Columns.Add(dtCountry);

            dtSet.Tables.Add(dt);

            //Bind the Grid
            PDGrid.DataSource = dtSet;
            PDGrid.DataBind();
        }

        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSearch);
            // Both M and S must be present and numeric. A missing or malformed value makes the
            // parse throw, including when this is called from the catch block in btnSearch_Click.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
    }
}
