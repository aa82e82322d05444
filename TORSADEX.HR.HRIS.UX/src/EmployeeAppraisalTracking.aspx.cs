/*
 * Runs an appraisal-tracking search page that looks up employees for a chosen assessment form and
 * year, filtered by personal details, lookup lists and date ranges, and shows them in a Telerik
 * grid. On the first request it checks view rights, builds the menus and fills every combo box,
 * then restores the user's earlier selections from CommonMethods.UserContext. Each search goes
 * through SearchCriteria, which builds a SQL WHERE fragment, fetches matching employees, binds
 * them to RadGrid1 and writes the inputs and results back to UserContext. The export buttons reuse
 * the bound grid, and RefreshUrl rebuilds the menus from the M and S query-string values after
 * most actions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmployeeAppraisalTracking : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Read once when the page object is built. Values "1" and "2" show lookup items as "(code)
        /// title", "3" and "4" as "title (code)". "1" and "4" sort by code, "2" and "3" by title.
        /// Example: code "01" and title "North" under "3" show as "North (01)", sorted by title.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Does all setup on the first GET only. Postbacks keep the combo contents through view
        /// state, so refilling them would reset the user's picks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (this.Page.IsPostBack)
                    return;

                // Checks that the session token in the "sys" query value may view this screen,
                // identified by a fixed page identifier. The full query string is passed along
                // with it.
                UXUtilities.CanView(Request.QueryString["sys"], "feb04ffe-5758-4746-87be-27db12c821b1",
                        Request.QueryString.ToString());

                // Must run before the combos are filled, because it sets the master page title and
                // menus. It also parses S, so a missing or non-numeric S ends setup here.
                OnLoad();
                
                UXUtilities.Refresh(new LinkButton[1] { SearchEmployee });
                
                // The lists must be bound before FillAllDropDowns runs, because FillAllDropDowns
                // selects saved values among the items these calls create.
                PopulateForm();
                PopulateYear();
                PopulateForms();
                FillAllDropDowns();
            }
            catch (Exception ex)
            {
                // Any setup failure shows the error icon and message, then still rebuilds the
                // menus so the page stays navigable.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        protected void RadGrid_DeleteRecord(object source, GridCommandEventArgs e)
        {
        }
        /// <summary>
        /// The grid raises this on paging, sorting and similar actions. The data source is not kept
        /// across postbacks, so the search is run again each time.
        /// </summary>
        protected void RadGrid1_NeedDataSource(Object source,
                              GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Skips the query only for an explicit rebind that already has data, such as one
                // after SearchEmployee_Click has set the source. Every other rebind reason re-runs
                // the search.
                if (e.RebindReason != GridRebindReason.ExplicitRebind || RadGrid1.DataSource == null)
                {
                    this.SearchCriteria();
                    // Stores the grid's current page size for this user under the screen name held
                    // in the hidden HScreenName field, so a page-size change is remembered.
                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID,
                       HScreenName.Value, RadGrid1.PageSize);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Runs for every grid item. Only data rows get the edit link; header, footer and pager
        /// items fall through.
        /// </summary>
        protected void EmployeeItemDataBound(object source, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    ImageButton ib = ((ImageButton)e.Item.FindControl("lnkEdit"));
                    // The edit link opens HRAction.aspx for this row's EMP_ID and the currently
                    // selected assessment plan, and carries M, S and the session token. int.Parse
                    // makes a missing or non-numeric S throw, which the catch turns into an
                    // on-page error.
                    if (ib != null)
                        ib.PostBackUrl = "HRAction.aspx?id=" +
                        ((GridEditableItem)item)["EMP_ID"].Text
                        + "&plnId=" + ddl_Form.SelectedValue.ToString()
                        + "&M=" + Request.QueryString["M"]
                        + "&S=" + int.Parse(Request.QueryString["S"].ToString())
                        + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Same form check as SearchCriteria, so nothing is bound without an assessment form. After
        /// the check it rebinds the grid and collapses the criteria panel.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if (ddl_Form.SelectedValue == "0")
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please select assessment form", MessageType.Error);
                    return;
                }
                // Only calls DataBind and sets no data source. The rows come from the search that
                // RadGrid1_NeedDataSource runs.
                this.Refresh();
                RefreshUrl();
                // "0" tells ControlFieldListingGrid to collapse the criteria table after a search.
                Hhide.Value = "0";

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Error text is capped at 60 characters. Example: a 75-character message shows its
                // first 60 characters; a 40-character one is shown whole.
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                RefreshUrl();
            }
        }
        /// <summary>
        /// Opens HRAction.aspx with no employee id, keeping the M and S navigation values and the
        /// session token. Reading the token throws if the session has no "User" dictionary.
        /// </summary>
        protected void NewEmployee_Click(object sender, EventArgs e)
        {
            try
            {
                Response.Redirect("HRAction.aspx?M=" + Request.QueryString["M"] + "&S="
                                               + Request.QueryString["S"] + "&sys="
                                               + ((Dictionary<string, string>)Session["User"])["Token"]);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        protected void ddlForm_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void ddlyear_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Exports are gated on a per-action permission for the session token. An unauthorized
        /// click does nothing and shows no message.
        /// </summary>
        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                        "38E116B2-659C-46E4-B02A-4EC1BCCE0454"))
                {
                    // Filtering, paging, the pager and the Action column are turned off so the
                    // file holds every matching row and only data columns. IgnorePaging and
                    // AllowPaging = false together make the export span all pages.
                    RadGrid1.AllowFilteringByColumn = false;
                    RadGrid1.ExportSettings.IgnorePaging = true;
                    RadGrid1.AllowPaging = false;
                    RadGrid1.MasterTableView.GetColumn("Action").Visible = false;
                    RadGrid1.ExportSettings.OpenInNewWindow = true;
                    RadGrid1.PagerStyle.Visible = false;
                    RadGrid1.AllowPaging = false;
                    RadGrid1.MasterTableView.ExportToWord();
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string str = Utilities.GetExceptionMessage(ex.Message);
                if (str != null)
                    Utilities.SetMessage(lblMessage, str, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Uses the same gating and paging changes as the Word export and adds PDF page settings.
        /// </summary>
        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                        "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62"))
                {
                    RadGrid1.AllowFilteringByColumn = false;
                    RadGrid1.ExportSettings.IgnorePaging = true;
                    // The page is set to 1300 by 700 mm with 10 mm margins on every side, so the
                    // wide grid fits on one page width.
                    RadGrid1.ExportSettings.Pdf.PageWidth = new System.Web.UI.WebControls.Unit(1300, System.Web.UI.WebControls.UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageHeight = new System.Web.UI.WebControls.Unit(700, System.Web.UI.WebControls.UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageLeftMargin = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageRightMargin = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageBottomMargin = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageTopMargin = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Mm);
                    RadGrid1.MasterTableView.GetColumn("Action").Visible = false;
                    RadGrid1.ExportSettings.Pdf.Title = "Employee Inforamtion";
                    RadGrid1.ExportSettings.Pdf.PageTitle = "Employee Inforamtion";
                    RadGrid1.ExportSettings.Pdf.Author = "Northwind Consulting (PVT) LTD.";
                    RadGrid1.AllowPaging = false;
                    RadGrid1.PagerStyle.Visible = false;
                    RadGrid1.ExportSettings.OpenInNewWindow = true;
                    RadGrid1.MasterTableView.ExportToPdf();
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string str = Utilities.GetExceptionMessage(ex.Message);
                if (str != null)
                    Utilities.SetMessage(lblMessage, str, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Excel export, with the same permission check and grid changes as the Word export.
        /// </summary>
        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                        "CD35DFDD-5308-46A7-887A-491FDD0701EF"))
                {
                    RadGrid1.AllowFilteringByColumn = false;
                    RadGrid1.ExportSettings.IgnorePaging = true;
                    RadGrid1.MasterTableView.GetColumn("Action").Visible = false;
                    RadGrid1.ExportSettings.OpenInNewWindow = true;
                    RadGrid1.PagerStyle.Visible = false;
                    RadGrid1.AllowPaging = false;
                    RadGrid1.MasterTableView.ExportToExcel();
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string str = Utilities.GetExceptionMessage(ex.Message);
                if (str != null)
                    Utilities.SetMessage(lblMessage, str, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// CSV export, with the same permission check and grid changes as the Word export.
        /// </summary>
        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                        "D77010D8-FB63-40C6-BEDE-906A1014A102"))
                {
                    RadGrid1.AllowFilteringByColumn = false;
                    RadGrid1.ExportSettings.IgnorePaging = true;
                    RadGrid1.MasterTableView.GetColumn("Action").Visible = false;
                    RadGrid1.ExportSettings.OpenInNewWindow = true;
                    RadGrid1.PagerStyle.Visible = false;
                    RadGrid1.AllowPaging = false;
                    RadGrid1.MasterTableView.ExportToCSV();
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string str = Utilities.GetExceptionMessage(ex.Message);
                if (str != null)
                    Utilities.SetMessage(lblMessage, str, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Unlike the export buttons, a failed permission check here throws. The user therefore
        /// sees a message instead of a silent no-op.
        /// </summary>
        protected void SearchEmployee_Click(object sender, EventArgs e)
        {
            try
            {

                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                      "c4cab2be-edd1-4eb4-a8df-4db99e2a4781"))
                {
                    // SearchCriteria sets RadGrid1.DataSource. The DataBind that follows is what
                    // NeedDataSource sees as a rebind that already has a source.
                    this.SearchCriteria();
                    RadGrid1.DataBind();
                    RefreshUrl();
                }
                else
                {
                    throw new Exception("You are not authorize to search records");
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
            
        }
        /// <summary>
        /// Switches the second-level filter inputs to match the chosen field. The indexes must stay
        /// in step with the index checks in SearchCriteria, because both read the same positions in
        /// ddl_SpeciField.
        /// </summary>
        protected void ddl_SpeciField_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Indexes 1–7 load a lookup list into the shared ddl_ActualData combo, relabel it
                // and hide the date pickers. Each branch differs only in which Get* method fills
                // the list and in the label text.
                if (ddl_SpeciField.SelectedIndex == 1)
                {
                    GetLocation();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Location";
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;

                }
                else if (ddl_SpeciField.SelectedIndex == 2)
                {
                    GetDepartment();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Department";
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;

                }
                else if (ddl_SpeciField.SelectedIndex == 3)
                {
                    GetSection();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Section";
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;

                }
                else if (ddl_SpeciField.SelectedIndex == 4)
                {
                    GetDesignation();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Designation";
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;

                }
                else if (ddl_SpeciField.SelectedIndex == 5)
                {
                    GetGrade();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Grade";
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;

                }
                else if (ddl_SpeciField.SelectedIndex == 6)
                {
                    GetEmployeeType();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Employee Type";
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;

                }
                else if (ddl_SpeciField.SelectedIndex == 7)
                {
                    GetShift();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Shift";
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;

                }
                else if (ddl_SpeciField.SelectedIndex == 8)
                {
                    // Index 8 is a date range, which SearchCriteria applies to the join date. The
                    // combo cell is hidden and the two pickers are shown under "From" and "To".
                    ddlspecified.Style["display"] = "none";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDd2.Visible = true;
                    lblActualDataDdl.Text = "From";
                    lblActualDataDd2.Text = "To";
                    rdpFromDateSearch.Visible = true;
                    rdpToDateSearch.Visible = true;
                    ddl_ActualData.Visible = false;


                }
                else if (ddl_SpeciField.SelectedIndex == 9)
                {
                    // Index 9 uses the same From/To pickers, which SearchCriteria applies to the
                    // leave date.
                    ddlspecified.Style["display"] = "none";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDd2.Visible = true;
                    lblActualDataDdl.Text = "From";
                    lblActualDataDd2.Text = "To";
                    rdpFromDateSearch.Visible = true;
                    rdpToDateSearch.Visible = true;
                    ddl_ActualData.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 0)
                {
                    // Index 0 clears the lookup items and both dates, so a stale value cannot leak
                    // into the next search.
                    ddl_ActualData.Items.Clear();
                    lblActualDataDdl.Visible = false;
                    ddl_ActualData.Visible = false;
                    rdpFromDateSearch.Visible = false;
                    rdpFromDateSearch.Clear();
                    rdpToDateSearch.Clear();
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                // Keeps the criteria panel open after the filter type changes, since the user is
                // still editing criteria.
                Hhide.Value = "1";
                ControlFieldListingGrid();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        #region PrivateMethods

        /// <summary>
        /// Sets the master page title, shows its content column and builds the menus and groups.
        /// The menu group is fixed at 2 and the submenu comes from S, unlike RefreshUrl, which
        /// reads both values from the query string.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl HT = (HtmlGenericControl)Master.FindControl("contenttitle");
            HT.InnerText = "Compensation Detail Search Criteria";
            HtmlGenericControl HC = (HtmlGenericControl)Master.FindControl("contentcolumn");
            HC.Visible = true;

            UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 2);
        }
        /// <summary>
        /// Restores the last selections saved by ChangeDropDownValues into the seven
        /// personal-detail combos. It must run after those combos are bound, or there would be no
        /// items to select.
        /// </summary>
        private void FillAllDropDowns()
        {
            CommonMethods.FillDropDown(ddl_Gender, CommonMethods.UserContext.Gender);
            CommonMethods.FillDropDown(ddl_MaritalStatus, CommonMethods.UserContext.MaritalStatus);
            CommonMethods.FillDropDown(ddl_Religion, CommonMethods.UserContext.Religion);
            CommonMethods.FillDropDown(ddl_City, CommonMethods.UserContext.City);
            CommonMethods.FillDropDown(ddl_Country, CommonMethods.UserContext.Country);
            CommonMethods.FillDropDown(ddl_LeaveGroup, CommonMethods.UserContext.LeaveGroup);
            CommonMethods.FillDropDown(ddl_AccessGroup, CommonMethods.UserContext.AccessGroup);
        }
        /// <summary>
        /// Binds the seven personal-detail combos. Each Get* method fetches all records through the
        /// setup business layer.
        /// </summary>
        private void PopulateForm()
        {
            GetReligion();
            GetCity();
            GetCountry();
            GetLeaveGroup();
            GetAccessGroup();
            GetGender();
            GetMaritalStatus();
        }
        /// <summary>
        /// This pattern repeats for the other personal lookups. Fetch all records in every status,
        /// add a computed "Desc" column formatted by _ddlSortOrder, sort through a DataView, bind
        /// with the *_ID column as value, and put "Please Select" with value "0" at the top.
        /// </summary>
        private void GetReligion()
        {
            IBLOperations bl = SetupBLFactory.GetReligion();
            IEnvelope obj = new Envelope();

            DataSet ds = (DataSet)bl.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.All).GetMaster();
            // When the table is empty nothing is bound, not even the "Please Select" item.
            // SearchCriteria's SelectedIndex > 0 test then adds no clause for this combo.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                // The Desc column is a DataColumn expression, so it is computed from the code and
                // title of each row and needs no loop.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+REL_CODE+')' + ' ' + REL_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "REL_TITLE + ' ' + '('+REL_CODE+')'");
                
                dv.Table = ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "REL_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "REL_TITLE";
                
                ddl_Religion.DataSource = dv;
                ddl_Religion.DataTextField = "Desc";
                ddl_Religion.DataValueField = "REL_ID";
                ddl_Religion.DataBind();
                // Inserted after DataBind so it stays first whatever the sort. SearchCriteria
                // treats index 0 as no filter.
                ddl_Religion.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Same fetch, format, sort and bind steps as GetReligion, using the CTY_* columns.
        /// </summary>
        private void GetCity()
        {
            IBLOperations bl = SetupBLFactory.GetCity();
            IEnvelope obj = new Envelope();

            DataSet ds = (DataSet)bl.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

                dv.Table = ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "CTY_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "CTY_TITLE";

                ddl_City.DataSource = dv;
                ddl_City.DataTextField = "Desc";
                ddl_City.DataValueField = "CTY_ID";
                ddl_City.DataBind();
                ddl_City.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Same steps as GetReligion, using the CON_* columns.
        /// </summary>
        private void GetCountry()
        {

            IBLOperations bl = SetupBLFactory.GetCountry();
            IEnvelope obj = new Envelope();

            DataSet ds = (DataSet)bl.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "CON_TITLE + ' ' + '('+CON_CODE+')'");

                dv.Table = ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "CON_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "CON_TITLE";

                ddl_Country.DataSource = dv;
                ddl_Country.DataTextField = "Desc";
                ddl_Country.DataValueField = "CON_ID";
                ddl_Country.DataBind();
                ddl_Country.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Same steps as GetReligion, using the LVG_* columns.
        /// </summary>
        private void GetLeaveGroup()
        {
            IBLOperations bl = SetupBLFactory.GetLeaveGroup();
            IEnvelope obj = new Envelope();

            DataSet ds = (DataSet)bl.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+LVG_CODE+')' + ' ' + LVG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "LVG_TITLE + ' ' + '('+LVG_CODE+')'");

                dv.Table = ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "LVG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "LVG_TITLE";

                ddl_LeaveGroup.DataSource = dv;
                ddl_LeaveGroup.DataTextField = "Desc";
                ddl_LeaveGroup.DataValueField = "LVG_ID";
                ddl_LeaveGroup.DataBind();
                ddl_LeaveGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Same steps as GetReligion, using the ACG_* columns.
        /// </summary>
        private void GetAccessGroup()
        {
            IBLOperations bl = SetupBLFactory.GetAccessGroup();
            IEnvelope obj = new Envelope();

            DataSet ds = (DataSet)bl.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+ACG_CODE+')' + ' ' + ACG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "ACG_TITLE + ' ' + '('+ACG_CODE+')'");

                dv.Table = ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "ACG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "ACG_TITLE";

                ddl_AccessGroup.DataSource = dv;
                ddl_AccessGroup.DataTextField = "Desc";
                ddl_AccessGroup.DataValueField = "ACG_ID";
                ddl_AccessGroup.DataBind();
                ddl_AccessGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Same steps as GetReligion, using the GEN_* columns.
        /// </summary>
        private void GetGender()
        {
            IBLOperations bl = SetupBLFactory.GetGender();
            IEnvelope obj = new Envelope();

            DataSet ds = (DataSet)bl.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+GEN_CODE+')' + ' ' + GEN_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "GEN_TITLE + ' ' + '('+GEN_CODE+')'");

                dv.Table = ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "GEN_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "GEN_TITLE";

                ddl_Gender.DataSource = dv;
                ddl_Gender.DataTextField = "Desc";
                ddl_Gender.DataValueField = "GEN_ID";
                ddl_Gender.DataBind();
                ddl_Gender.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Same steps as GetReligion, using the MAT_* columns.
        /// </summary>
        private void GetMaritalStatus()
        {
            IBLOperations bl = SetupBLFactory.GetMaritalStatus();
            IEnvelope obj = new Envelope();

            DataSet ds = (DataSet)bl.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+MAT_CODE+')' + ' ' + MAT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(System.String), "MAT_TITLE + ' ' + '('+MAT_CODE+')'");

                dv.Table = ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "MAT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "MAT_TITLE";

                ddl_MaritalStatus.DataSource = dv;
                ddl_MaritalStatus.DataTextField = "Desc";
                ddl_MaritalStatus.DataValueField = "MAT_ID";
                ddl_MaritalStatus.DataBind();
                ddl_MaritalStatus.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Fills the shared ddl_ActualData combo with titles only, in the order the business layer
        /// returns them. There is no _ddlSortOrder formatting and no empty-table check, so "Please
        /// Select" is always added. Binding replaces the earlier items before the insert.
        /// </summary>
        private void GetLocation()
        {
            IBLLocation bl = SetupBLFactory.GetLocation();
            DataSet ds = (DataSet)bl.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.All).GetMaster();

            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "LOC_TITLE";
            ddl_ActualData.DataValueField = "LOC_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Department list for ddl_ActualData, built the same way as GetLocation.
        /// </summary>
        private void GetDepartment()
        {
            IBLDepartment bl = SetupBLFactory.GetDepartment();
            DataSet ds = (DataSet)bl.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.All).GetMaster();

            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "DPT_TITLE";
            ddl_ActualData.DataValueField = "DPT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Designation list for ddl_ActualData, built the same way as GetLocation.
        /// </summary>
        private void GetDesignation()
        {
            IBLDesignation bl = SetupBLFactory.GetDesignation();
            DataSet ds = (DataSet)bl.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.All).GetMaster();

            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "DSG_TITLE";
            ddl_ActualData.DataValueField = "DSG_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Grade list for ddl_ActualData, built the same way as GetLocation.
        /// </summary>
        private void GetGrade()
        {

            IBLOperations bl = SetupBLFactory.GetEmployeeGrade();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();

            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "EMPG_TITLE";
            ddl_ActualData.DataValueField = "EMPG_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Employee type list for ddl_ActualData, built the same way as GetLocation.
        /// </summary>
        private void GetEmployeeType()
        {
            IBLOperations bl = SetupBLFactory.GetEmployeeType();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();

            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "EMT_TITLE";
            ddl_ActualData.DataValueField = "EMT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Shift list for ddl_ActualData, built the same way as GetLocation.
        /// </summary>
        private void GetShift()
        {
            IBLOperations bl = SetupBLFactory.GetShift();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();

            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "SHT_TITLE";
            ddl_ActualData.DataValueField = "SHT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Section list for ddl_ActualData. Its value is matched against PLAC.PL_DIVISION in
        /// SearchCriteria.
        /// </summary>
        private void GetSection()
        {
            IBLOperations bl = SetupBLFactory.GetSection();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();

            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "SEC_TITLE";
            ddl_ActualData.DataValueField = "SEC_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Saves the current personal-detail selections into the user context, which
        /// FillAllDropDowns reads on the next first load of the page.
        /// </summary>
        private void ChangeDropDownValues()
        {
            CommonMethods.UserContext.Gender = ddl_Gender.SelectedValue;
            CommonMethods.UserContext.MaritalStatus = ddl_MaritalStatus.SelectedValue;
            CommonMethods.UserContext.Religion = ddl_Religion.SelectedValue;
            CommonMethods.UserContext.City = ddl_City.SelectedValue;
            CommonMethods.UserContext.Country = ddl_Country.SelectedValue;
            CommonMethods.UserContext.LeaveGroup = ddl_LeaveGroup.SelectedValue;
            CommonMethods.UserContext.AccessGroup = ddl_AccessGroup.SelectedValue;
        }
        /// <summary>
        /// Builds an AND-joined WHERE fragment from every filled input, runs it through the
        /// employee business layer, adjusts the address column, binds the result to the grid and
        /// saves inputs and results in the user context. Callers then call DataBind or let the grid
        /// bind.
        /// </summary>
        private void SearchCriteria()
        {
            String _F_Date = string.Empty;
            String _dateFormat = string.Empty;
            string _S_Date = string.Empty;
            try
            {
                // The return inside try leaves the whole method. With no form chosen, the grid
                // source stays unset and only the message is shown.
                if (ddl_Form.SelectedValue == "0")
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please select assessment form", MessageType.Error);
                    return;
                }

                this.RefreshUrl();
                Hhide.Value = "0";

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                RefreshUrl();
            }
            // Runs before the criteria are built. Selections are therefore remembered even if a
            // later date check throws.
            ChangeDropDownValues();
            StringBuilder sbCriteria = new StringBuilder();
            DateTime dtfr;
            dtfr = new DateTime();

            DateTime dtTo;
            dtTo = new DateTime();

            // SelectedDate is nullable. Convert.ToDateTime turns an empty picker into
            // DateTime.MinValue, which the date-range checks below test for.
            dtfr = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dtTo = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

            //Start DBGeneric Coding
            if (ddl_Form.SelectedValue != "0")
            {
                // Every text value is wrapped in single quotes with inner apostrophes doubled, so
                // a value such as O'Neil stays inside one SQL string literal. Each clause ends in
                // " AND ", which is trimmed off after the last one.
                sbCriteria.Append("Asm.PLN_ID = '" + ddl_Form.SelectedValue.ToString().Replace("'", "''") + "' AND ");
            }
            // "0000" is the ALL item from PopulateYear, so no year clause is added for it.
            if (ddl_Year.SelectedValue != "0000")
            {
                sbCriteria.Append("Asm.ASM_YEAR = '" + ddl_Year.SelectedValue.ToString().Replace("'", "''") + "' AND ");
            }
            //End DBGeneric Coding

            if (!string.IsNullOrEmpty(EMP_CODE.Text))
                sbCriteria.Append(" Emp.EMP_CODE='" + EMP_CODE.Text.Replace("'", "''") + "' AND ");

            // Name filters are case-insensitive prefix matches. Typing "Sa" yields
            // LOWER(Emp.EMP_FIRSTNAME) like LOWER('Sa%').
            if (!string.IsNullOrEmpty(EMP_FIRSTNAME.Text))
                sbCriteria.Append(" LOWER(Emp.EMP_FIRSTNAME) like LOWER('" + EMP_FIRSTNAME.Text.Replace("'", "''") + "%') AND ");

            if (!string.IsNullOrEmpty(EMP_LASTNAME.Text))
                sbCriteria.Append(" LOWER(Emp.EMP_LASTNAME) like LOWER('" + EMP_LASTNAME.Text.Replace("'", "''") + "%') AND ");

            // Index 0 is the "Please Select" item, so only a real choice adds a clause. An unbound
            // combo has index −1 and adds nothing.
            if (ddl_Gender.SelectedIndex > 0)
                sbCriteria.Append(" Emp.GEN_ID='" + ddl_Gender.SelectedValue.Replace("'", "''") + "' AND ");

            if (ddl_MaritalStatus.SelectedIndex > 0)
                sbCriteria.Append(" Emp.MAT_ID='" + ddl_MaritalStatus.SelectedValue.Replace("'", "''") + "' AND ");

            if (ddl_Religion.SelectedIndex > 0)
                sbCriteria.Append(" Emp.REL_ID='" + ddl_Religion.SelectedValue.Replace("'", "''") + "' AND ");

            if (!string.IsNullOrEmpty(txtEmpNic.Text))
                sbCriteria.Append(" Emp.EMP_NIC='" + txtEmpNic.Text.Replace("'", "''") + "' AND ");

            if (ddl_City.SelectedIndex > 0)
                sbCriteria.Append(" Emp.CTY_ID='" + ddl_City.SelectedValue.Replace("'", "''") + "' AND ");

            if (ddl_Country.SelectedIndex > 0)
                sbCriteria.Append(" Emp.CON_ID='" + ddl_Country.SelectedValue.Replace("'", "''") + "' AND ");

            if (ddl_LeaveGroup.SelectedIndex > 0)
                sbCriteria.Append(" Emp.LVG_ID='" + ddl_LeaveGroup.SelectedValue.Replace("'", "''") + "' AND ");

            if (ddl_AccessGroup.SelectedIndex > 0)
                sbCriteria.Append(" Emp.ACG_ID='" + ddl_AccessGroup.SelectedValue.Replace("'", "''") + "' AND ");

            // "0" keeps current employees, meaning those whose leave date is null, empty or equal
            // to GlobalVariableClass.DefaultNullDate. "1" keeps those with any leave date set. Any
            // other value adds no status clause.
            if (ddl_SearchEmployee.SelectedValue == "0")
                sbCriteria.Append("(Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = "
                                  + GlobalVariableClass.DefaultNullDate + " ) AND ");

            if (ddl_SearchEmployee.SelectedValue == "1")
                sbCriteria.Append(" NOT ( Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' ) AND ");

            // Indexes 1–7 filter the PLAC placement columns by the ddl_ActualData value. They
            // apply only when a real item is chosen, and the index-to-column mapping mirrors
            // ddl_SpeciField_SelectedIndexChanged.
            if (ddl_SpeciField.SelectedIndex >= 0)
            {
                if (ddl_SpeciField.SelectedIndex == 1)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        sbCriteria.Append(" PLAC.PL_LOCATION='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddl_SpeciField.SelectedIndex == 2)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        sbCriteria.Append(" PLAC.PL_DEPARTMENT='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddl_SpeciField.SelectedIndex == 3)
                {
                    // Index 3 is labelled Section on screen but compares against PL_DIVISION.
                    if (ddl_ActualData.SelectedIndex > 0)
                        sbCriteria.Append(" PLAC.PL_DIVISION='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddl_SpeciField.SelectedIndex == 4)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        sbCriteria.Append(" PLAC.PL_DESIGNATION='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddl_SpeciField.SelectedIndex == 5)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        sbCriteria.Append(" PLAC.PL_GRADE='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddl_SpeciField.SelectedIndex == 6)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        sbCriteria.Append(" PLAC.PL_EMPLOYEE_TYPE='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddl_SpeciField.SelectedIndex == 7)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        sbCriteria.Append(" PLAC.PL_SHIFT='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                // Join-date range. The dates are formatted with the SQLDateFormat app setting and
                // each is quoted only when it is not the minimum date.
                if (ddl_SpeciField.SelectedIndex == 8)
                {
                    // Passes when From is set and To is later, or when both are equal, which
                    // includes both empty. Example: From at the first of a month and To at the
                    // last passes; To before From throws the message below.
                    if ((dtfr != Convert.ToDateTime("01-01-0001") && dtTo > dtfr) || dtfr == dtTo)
                    {
                        if (!string.IsNullOrEmpty(System.Web.Configuration.WebConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                        {
                            _dateFormat = System.Web.Configuration.WebConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                            if (!string.IsNullOrEmpty(dtfr.ToString("MM/dd/yyyy")))
                            {
                                if (dtfr.ToString("MM/dd/yyyy") != "01/01/0001")
                                {
                                    _F_Date = "'" + dtfr.ToString(_dateFormat) + "'";
                                }
                            }
                            if (!string.IsNullOrEmpty(dtTo.ToString("MM/dd/yyyy")))
                            {
                                if (dtTo.ToString("MM/dd/yyyy") != "01/01/0001")
                                {
                                    _S_Date = "'" + dtTo.ToString(_dateFormat) + "'";
                                }
                            }
                        }

                        // Uses BETWEEN, so both end dates are included.
                        sbCriteria.Append(" emp.EMP_JOINDATE Between " + _F_Date + " AND  " + _S_Date + "  AND ");
                    }
                    else
                    {
                        throw new Exception("To Date should be greater than From Date");
                    }
                }
                // Leave-date range, with the same checks and formatting as the join-date branch
                // but applied to EMP_DATELEAVE.
                if (ddl_SpeciField.SelectedIndex == 9)
                {
                    if ((dtfr != Convert.ToDateTime("01-01-0001") && dtTo > dtfr) || dtfr == dtTo)
                    {
                        if (!string.IsNullOrEmpty(System.Web.Configuration.WebConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                        {
                            _dateFormat = System.Web.Configuration.WebConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                            if (!string.IsNullOrEmpty(dtfr.ToString("MM/dd/yyyy")))
                            {
                                if (dtfr.ToString("MM/dd/yyyy") != "01/01/0001")
                                {
                                    _F_Date = "'" + dtfr.ToString(_dateFormat) + "'";
                                }
                            }
                            if (!string.IsNullOrEmpty(dtTo.ToString("MM/dd/yyyy")))
                            {
                                if (dtTo.ToString("MM/dd/yyyy") != "01/01/0001")
                                {
                                    _S_Date = "'" + dtTo.ToString(_dateFormat) + "'";
                                }
                            }
                        }
                        sbCriteria.Append(" emp.EMP_DATELEAVE Between " + _F_Date + " AND  " + _S_Date + "  AND ");
                    }
                    else
                    {
                        throw new Exception("To Date should be greater than From Date");
                    }
                }
            }

            IBLEmployee bl = SetupBLFactory.GetEmployee();
            IEnvelope obj = new Envelope();
            DataSet ds = new DataSet();

            // Once the form check has passed, the PLN_ID clause is always present, so in practice
            // the criteria branch runs. The unfiltered GetAllDataByTables call is used only when
            // nothing at all was appended.
            if (sbCriteria.Length == 0)
            {
                ds = (DataSet)bl.GetAllDataByTables().GetMaster();
            }
            else if (sbCriteria.Length > 5)
            {
                // Removes 4 characters starting 5 from the end, which drops " AND" from the
                // trailing " AND ". Example: "X='1' AND " becomes "X='1' " with one trailing
                // space.
                sbCriteria = sbCriteria.Remove(sbCriteria.Length - 5, 4);
                obj.SetMaster(sbCriteria.ToString());
                ds = (DataSet)bl.GetEmpByCriteria(obj).GetMaster();
            }

            // for add and permanent address issue
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Rewrites EMP_PRTADDRESS so the grid shows the address the employee mails
                        // to. A mailing flag of "0" keeps the existing value, any other non-empty
                        // flag copies EMP_PEMADDRESS in, and rows with an empty flag are left
                        // unchanged.
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            if (!string.IsNullOrEmpty(row["EMP_MAILINGADDRESS"].ToString()))
                            {
                                if (row["EMP_MAILINGADDRESS"].ToString() == "0")
                                {
                                    row["EMP_PRTADDRESS"] = row["EMP_PRTADDRESS"].ToString();
                                }
                                else
                                {
                                    row["EMP_PRTADDRESS"] = row["EMP_PEMADDRESS"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            // Sets the source without binding. SearchEmployee_Click binds explicitly, while
            // NeedDataSource relies on the grid to bind after the event returns.
            RadGrid1.DataSource = ds;
            divExport.Visible = true;
            // A successful search clears any earlier error and shows the export links.
            lblMessage.Text = string.Empty;
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            RefreshUrl();


            // Stores the result set and every search input in the user context for use outside
            // this request.
            CommonMethods.UserContext.EmpListingDS = ds;
            CommonMethods.UserContext.CodeListing = EMP_CODE.Text;
            CommonMethods.UserContext.FNameListing = EMP_FIRSTNAME.Text;
            CommonMethods.UserContext.LNAMEListing = EMP_LASTNAME.Text;
            CommonMethods.UserContext.GenderListing = ddl_Gender.SelectedValue;
            CommonMethods.UserContext.MatStatusListing = ddl_MaritalStatus.SelectedValue;
            CommonMethods.UserContext.ReligionListing = ddl_Religion.SelectedValue;
            CommonMethods.UserContext.CnicListing = txtEmpNic.Text;
            CommonMethods.UserContext.CityListing = ddl_City.SelectedValue;
            CommonMethods.UserContext.CountryListing = ddl_Country.SelectedValue;
            CommonMethods.UserContext.LeaveGListing = ddl_LeaveGroup.SelectedValue;
            CommonMethods.UserContext.AccessGListing = ddl_AccessGroup.SelectedValue;
            CommonMethods.UserContext.EmpStatusListing = ddl_SearchEmployee.SelectedValue;
            CommonMethods.UserContext.SpeciFieldListing = ddl_SpeciField.SelectedValue;
            CommonMethods.UserContext.ActualDataListing = ddl_ActualData.SelectedValue;

        }
        /// <summary>
        /// Only sets the error message when the form list is empty or unselected. It returns
        /// nothing and does not stop the caller.
        /// </summary>
        private void ValidateData()
        {
            if (ddl_Form.Items.Count == 0 || ddl_Form.SelectedValue == "0")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please Select Assessment Form", MessageType.Error);
            }

        }
        /// <summary>
        /// "ALL" (value "0000") comes first, then one item per year from 2008 through the current
        /// server year. For a current year N that is N − 2007 year items.
        /// </summary>
        private void PopulateYear()
        {
            RadComboBoxItem item = new RadComboBoxItem();
            item.Text = "ALL";
            item.Value = "0000";
            ddl_Year.Items.Add(item);
            for (int i = 2008; i <= DateTime.Now.Year; i++)
            {
                RadComboBoxItem item1 = new RadComboBoxItem();
                item1.Text = i.ToString();
                item1.Value = i.ToString();
                ddl_Year.Items.Add(item1);

            }

            // Defaults to ALL, so no year clause is applied until the user picks a year.
            ddl_Year.SelectedValue = "0000";

        }
        //Start DBGeneric Coding
        private void PopulateForms()
        {
            // Loads only active assessment plans into ddl_Form, with the same _ddlSortOrder
            // formatting and sorting as the personal lookups.
            IBLAssessmentPlan bl = PerformanceBLFactory.GetAssessmentPlan();
            Envelope objenv = new Envelope();
            DataSet dsplans = (DataSet)bl.GetAllActivePlans(objenv).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsplans.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+PLN_CODE+')' + ' ' + PLN_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsplans.Tables[0].Columns.Add("Desc", typeof(System.String), "PLN_TITLE + ' ' + '('+PLN_CODE+')'");


            DataView dv = new DataView();
            dv.Table = dsplans.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "PLN_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "PLN_TITLE";


            ddl_Form.DataTextField = "Desc";
            ddl_Form.DataValueField = "PLN_ID";
            ddl_Form.DataSource = dv;
            ddl_Form.DataBind();
            // The "Select" placeholder (value "0") is added only when plans exist. The searches
            // reject value "0" as no form selected.
            if (dsplans.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = "Select";
                item.Value = "0";
                ddl_Form.Items.Insert(0, item);
                ddl_Form.SelectedValue = "0";
            }
        }
        //End DBGeneric Coding
        private void RefreshUrl()
        {

            // Re-enables the search link and rebuilds the menus and groups from the M and S query
            // values. int.Parse throws if either is missing or non-numeric, so callers inside
            // catch blocks can throw again.
            UXUtilities.Refresh(new LinkButton[1] { SearchEmployee });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));

        }
        private void Refresh()
        {
            RadGrid1.DataBind();
        }
        /// <summary>
        /// Shows or collapses the criteria table from the hidden Hhide value. "1" shows the table
        /// and the hide link, and any other value shows only the show link.
        /// </summary>
        private void ControlFieldListingGrid()
        {
            if (Hhide.Value == "1")
            {
                tbCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";
            }
            else
            {
                tbCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
            }
        }
        /// <summary>
        /// Applies a page size saved for this screen and user. A result of 0 leaves the grid's
        /// current PageSize unchanged.
        /// </summary>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int i = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (i != 0)
                RadGrid1.PageSize = i;
        }
        #endregion

    }
}
