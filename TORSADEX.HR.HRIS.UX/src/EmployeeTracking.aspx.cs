/*
 * Runs a searchable employee listing. The search panel's combo boxes are filled from active setup
 * records, and a search joins one condition per filled field with ' AND ', passes that text to the
 * employee business layer and shows the rows in RadGrid1. Each search saves its criteria and
 * result set in CommonMethods.UserContext, and a first load with ClickTag=1 reads them back to
 * restore the form and the grid. ddl_SpeciField adds one extra criterion chosen by index: the
 * index decides which ddl_ActualData list or date pickers appear and which condition
 * SearchCriteria adds. Grid rebinds for paging or sorting run the search again, and each export
 * button, after its own right check, sends the whole unpaged grid to Word, PDF, Excel or CSV.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Web.UI.WebControls;
using System.ComponentModel;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using System.Transactions;
using System.Text.RegularExpressions;
using System.Configuration;
namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Description of Employee List.
    /// </summary>
    public partial class EmployeeTracking : BaseClass
    {

        /// <summary>
        /// Hierarchy label set, read once per page instance. The grid header captions and the
        /// ddl_SpeciField entries use these configured names for Location, Department, Section,
        /// Designation, Grade, Employee Type and Shift.
        /// </summary>
        LabelSchema _lbl = (LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();
        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Sets the text and order of the setup combos built in the Get methods. Settings 1 and 2
        /// show '(CODE) TITLE' and settings 3 and 4 show 'TITLE (CODE)'. Settings 1 and 4 sort by
        /// code, and 2 and 3 sort by title.
        /// </summary>
        string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];

        /// <summary>
        /// All setup runs only on the first request. Later postbacks rely on the posted control
        /// state and on the event handlers below. Any exception raised during setup, including a
        /// bad S value in the query string, is caught and shown in lblMessage with the error image.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!Page.IsPostBack)
                {
                    //Authorization : Check visibility of Page for Respective User Right
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "feb04ffe-5758-4746-87be-27db12c821b1", Request.QueryString.ToString());

                    //Search Criteria
                    OnLoad();
                    // The ten fixed entries of ddl_SpeciField are added here, before the restore
                    // path below tries to select a saved value in that combo.
                    UXUtilities.Refresh(new LinkButton[] { SearchEmployee });
                    PopulateSpecField();

                    // The setup lists must be bound before FillAllDropDowns runs and before the
                    // restore path sets SelectedValue, because a value can only be selected once
                    // its item exists in the combo.
                    PopulateForm();
                    FillAllDropDowns();

                    // ClickTag decides what happens to the saved criteria. '1' restores the last
                    // search from UserContext. Any other value clears the saved criteria. No
                    // ClickTag clears only a few fields and replaces the saved result with an
                    // empty DataSet.
                    if (!string.IsNullOrEmpty(Request.QueryString["ClickTag"]))
                    {
                        if (Request.QueryString["ClickTag"].ToString() == "1")
                        {
                            // Text boxes are copied back directly. Each combo is set only when its
                            // saved value is non-empty, so an empty saved value leaves the combo
                            // on its placeholder at index 0.
                            EMP_CODE.Text = CommonMethods.UserContext.CodeListing.ToString();
                            EMP_FIRSTNAME.Text = CommonMethods.UserContext.FNameListing.ToString();
                            EMP_LASTNAME.Text = CommonMethods.UserContext.LNAMEListing.ToString();
                            if (!string.IsNullOrEmpty(CommonMethods.UserContext.GenderListing.ToString()))
                                ddl_Gender.SelectedValue = CommonMethods.UserContext.GenderListing.ToString();
                            if (!string.IsNullOrEmpty(CommonMethods.UserContext.MatStatusListing.ToString()))
                                ddl_MaritalStatus.SelectedValue = CommonMethods.UserContext.MatStatusListing.ToString();
                            if (!string.IsNullOrEmpty(CommonMethods.UserContext.ReligionListing.ToString()))
                                ddl_Religion.SelectedValue = CommonMethods.UserContext.ReligionListing.ToString();
                            txtEmpNic.Text = CommonMethods.UserContext.CnicListing.ToString();
                            if (!string.IsNullOrEmpty(CommonMethods.UserContext.CityListing.ToString()))
                                ddl_City.SelectedValue = CommonMethods.UserContext.CityListing.ToString();
                            if (!string.IsNullOrEmpty(CommonMethods.UserContext.CountryListing.ToString()))
                                ddl_Country.SelectedValue = CommonMethods.UserContext.CountryListing.ToString();
                            if (!string.IsNullOrEmpty(CommonMethods.UserContext.LeaveGListing.ToString()))
                                ddl_LeaveGroup.SelectedValue = CommonMethods.UserContext.LeaveGListing.ToString();
                            if (!string.IsNullOrEmpty(CommonMethods.UserContext.AccessGListing.ToString()))
                                ddl_AccessGroup.SelectedValue = CommonMethods.UserContext.AccessGListing.ToString();
                            if (!string.IsNullOrEmpty(CommonMethods.UserContext.SpeciFieldListing.ToString()))
                                ddl_SpeciField.SelectedValue = CommonMethods.UserContext.SpeciFieldListing.ToString();
                            if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmpStatusListing.ToString()))
                                ddl_SearchEmployee.SelectedValue = CommonMethods.UserContext.EmpStatusListing.ToString();
                            // Replaying the SpeciField change loads ddl_ActualData for the saved
                            // field and shows the matching controls. It must run before ActualData
                            // is selected on the next line, or the saved value would have no item
                            // to match. It also sets Hhide to 1, which opens the criteria panel.
                            if (!string.IsNullOrEmpty(CommonMethods.UserContext.SpeciFieldListing.ToString()))
                                ddl_SpeciField_SelectedIndexChanged(ddl_SpeciField, EventArgs.Empty);
                            if (!string.IsNullOrEmpty(CommonMethods.UserContext.ActualDataListing.ToString()))
                                ddl_ActualData.SelectedValue = CommonMethods.UserContext.ActualDataListing.ToString();

                            // The saved result set is bound again as it is, with no new query. The
                            // page size is applied before DataBind so the first page already has
                            // the user's stored size.
                            DataSet _ds = CommonMethods.UserContext.EmpListingDS;
                            RadGrid1.DataSource = _ds;

                            // Get Rows on Page/Request AgainstScreenName From ScreenSettings Table
                            SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);

                            RadGrid1.DataBind();
                        }
                        else
                        {
                            // Any ClickTag other than 1 empties the saved criteria and moves each
                            // combo back to index 0, the 'Please Select' placeholder that the Get
                            // methods insert.
                            CommonMethods.UserContext.CodeListing = string.Empty;
                            CommonMethods.UserContext.FNameListing = string.Empty;
                            CommonMethods.UserContext.LNAMEListing = string.Empty;
                            CommonMethods.UserContext.GenderListing = string.Empty;
                            ddl_Gender.SelectedIndex = 0;

                            CommonMethods.UserContext.MatStatusListing = string.Empty;
                            ddl_MaritalStatus.SelectedIndex = 0;

                            CommonMethods.UserContext.ReligionListing = string.Empty;
                            ddl_Religion.SelectedIndex = 0;


                            CommonMethods.UserContext.CnicListing = string.Empty;

                            CommonMethods.UserContext.CityListing = string.Empty;
                            ddl_City.SelectedIndex = 0;

                            CommonMethods.UserContext.CountryListing = string.Empty;
                            ddl_Country.SelectedIndex = 0;

                            CommonMethods.UserContext.LeaveGListing = string.Empty;
                            ddl_LeaveGroup.SelectedIndex = 0;

                            CommonMethods.UserContext.AccessGListing = string.Empty;
                            ddl_AccessGroup.SelectedIndex = 0;

                            CommonMethods.UserContext.SpeciFieldListing = string.Empty;
                            ddl_SearchEmployee.SelectedIndex = 0;

                            CommonMethods.UserContext.EmpStatusListing = string.Empty;
                            ddl_SearchEmployee.SelectedIndex = 0;
                        }

                    }
                    else
                    {
                        // With no ClickTag, only code, first name, last name and gender are
                        // cleared from UserContext. The other saved criteria keep their values.
                        CommonMethods.UserContext.CodeListing = string.Empty;
                        CommonMethods.UserContext.FNameListing = string.Empty;
                        CommonMethods.UserContext.LNAMEListing = string.Empty;
                        CommonMethods.UserContext.GenderListing = string.Empty;
                        ddl_Gender.SelectedIndex = 0;

                        // A DataSet with no tables replaces the saved result, so the grid opens
                        // empty. A later ClickTag=1 visit that comes before any new search also
                        // restores this empty set.
                        DataSet _ds = new DataSet();
                        CommonMethods.UserContext.EmpListingDS = _ds;
                        RadGrid1.DataSource = _ds;
                    }

                    // Runs on every first load, even after the restore path has already applied
                    // the page size. RefreshUrl then needs numeric M and S values in the query
                    // string.
                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                    RefreshUrl();

                }
            }
            catch (Exception ex)
            {
                //Error SET MESSAGE  
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Empty handler, so a delete command raised by the grid changes nothing.
        /// </summary>
        protected void RadGrid_DeleteRecord(object source, GridCommandEventArgs e)
        {
        }

        /// <summary>
        /// The first bind is skipped because Page_Load has already set the data source. On paging,
        /// sorting, filtering and other rebinds, the search runs again from the current form
        /// values, which still hold the criteria after a postback. The grid binds itself once this
        /// event returns, so no DataBind call is made here.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {           
            //Radgrid NeedDataSource Events for Implement Common Grid Views Functionalities
            try
            {
                //Perform action only on Filter and Sorting
                if (e.RebindReason != GridRebindReason.InitialLoad)
                {
                    //Search Employees
                    SearchCriteria();

                    // Keeps the criteria panel open or closed across the rebind, following Hhide.
                    ControlFieldListingGrid();
                    // Stores the current RadGrid1.PageSize for this user and screen.
                    // SetScreenSettings reads it back on the next visit, so a page-size change
                    // persists.
                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);

                }


            }
            catch (Exception ex)
            {
                //Error SET MESSAGE  
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Header row: the column captions are replaced with the configured hierarchy labels. The
        /// two reporting-designation columns get ' (Admin)' and ' (Func)' after the label, so a
        /// Designation label 'Role' gives 'Role (Admin)' and 'Role (Func)'.
        /// </summary>
        protected void EmployeeItemDataBound(object source, GridItemEventArgs e)
        {
            //Event EmployeeItemDataBound Call on Item Bound to Grid
            try
            {
                if (e.Item is GridHeaderItem)
                {
                    GridHeaderItem item = e.Item as GridHeaderItem;

                        item["DSG_TITLE"].Text = _lbl.Designation;
                        item["LOC_TITLE"].Text = _lbl.Location;
                        item["DPT_TITLE"].Text = _lbl.Department;
                        item["SEC_TITLE"].Text = _lbl.Section;
                        item["EMPG_TITLE"].Text = _lbl.Grade;
                        item["EMT_TITLE"].Text = _lbl.EmployeeType;
                        item["SHT_TITLE"].Text = _lbl.Shift;
                        item["AdminRepDesig"].Text = _lbl.Designation + " (Admin)";
                        item["FuncRepDesig"].Text = _lbl.Designation + " (Func)";
                    
                }

                // Data rows: the edit button posts to Employee.aspx with this row's EMP_ID cell
                // text, M, S and the session token. S goes through int.Parse, so a missing or
                // non-numeric S throws, and the catch shows the message in place of the link.
                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;

                    ImageButton imgEdit = (ImageButton)e.Item.FindControl("lnkEdit");
                    if (imgEdit != null)
                        imgEdit.PostBackUrl = "Employee.aspx?id=" + dataItem["EMP_ID"].Text + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"] + "";
                }
            }
            catch (Exception ex)
            {
                //Error SET MESSAGE  
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void NewEmployee_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens Employee.aspx without an id. M and S are passed on as raw text, while the
                // edit link parses S first.
                Response.Redirect(@"Employee.aspx?M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"] + "");
            }
            catch (Exception ex)
            {
                //Error SET MESSAGE  
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Word export runs only for users who hold this action right; without it the click does
        /// nothing. Filtering, paging and the pager are switched off and the Action column is
        /// hidden, so the file has plain data columns. IgnorePaging exports every row, not just the
        /// current page.
        /// </summary>
        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "38E116B2-659C-46E4-B02A-4EC1BCCE0454"))
                {


                    RadGrid1.AllowFilteringByColumn = false;
                    RadGrid1.ExportSettings.IgnorePaging = true;
                    RadGrid1.AllowPaging = false;
                    RadGrid1.MasterTableView.GetColumn("Action").Visible = false;
                    RadGrid1.ExportSettings.OpenInNewWindow = true;
                    RadGrid1.PagerStyle.Visible = false;
                    RadGrid1.AllowPaging = false;
                    RadGrid1.MasterTableView.ExportToWord();
                    // Reapplies the search-link refresh and the menu and group display for the
                    // response that carries the export.
                    RefreshUrl();
                }

            }
            catch (Exception ex)
            {

                imgsuccess.Visible = false;
                imgerror.Visible = true;


                // GetExceptionMessage may turn a raw message into display text. When it returns
                // null there is no mapping, and the raw message is shown instead.
                string exceptionMsg = Utilities.GetExceptionMessage(ex.Message);

                if (exceptionMsg != null)
                {
                    Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
                RefreshUrl();
            }

        }

        /// <summary>
        /// Same steps as the Word export, with its own action right and a custom PDF page.
        /// </summary>
        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62"))
                {
                    RadGrid1.AllowFilteringByColumn = false;
                    RadGrid1.ExportSettings.IgnorePaging = true;
                    // The page is 1300 mm wide and 700 mm high. With 10 mm left and right margins,
                    // 1280 mm of width is left for the grid columns.
                    RadGrid1.ExportSettings.Pdf.PageWidth = new Unit(1300, UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageHeight = new Unit(700, UnitType.Mm);

                    RadGrid1.ExportSettings.Pdf.PageLeftMargin = new Unit(10, UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageRightMargin = new Unit(10, UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageBottomMargin = new Unit(10, UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageTopMargin = new Unit(10, UnitType.Mm);
                    RadGrid1.MasterTableView.GetColumn("Action").Visible = false;

                    // Title and page heading written into the PDF. The author value below is also
                    // written into the document properties.
                    RadGrid1.ExportSettings.Pdf.Title = "Employee Inforamtion";
                    RadGrid1.ExportSettings.Pdf.PageTitle = "Employee Inforamtion";
                    RadGrid1.ExportSettings.Pdf.Author = "Example Associates (Pvt) Ltd.";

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


                string exceptionMsg = Utilities.GetExceptionMessage(ex.Message);

                if (exceptionMsg != null)
                {
                    Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
                RefreshUrl();
            }

        }

        /// <summary>
        /// Same steps as the Word export, with its own action right and ExportToExcel.
        /// </summary>
        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "CD35DFDD-5308-46A7-887A-491FDD0701EF"))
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
                string exceptionMsg = Utilities.GetExceptionMessage(ex.Message);

                if (exceptionMsg != null)
                {
                    Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
                RefreshUrl();
            }
        }

        /// <summary>
        /// Same steps as the Word export, with its own action right and ExportToCSV.
        /// </summary>
        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "D77010D8-FB63-40C6-BEDE-906A1014A102"))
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
                string exceptionMsg = Utilities.GetExceptionMessage(ex.Message);

                if (exceptionMsg != null)
                {
                    Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
                RefreshUrl();
            }

        }

        /// <summary>
        /// With the search right, the grid source is rebuilt from the form and the criteria panel
        /// is collapsed by setting Hhide to 0. DataBind is called here because this is not a
        /// NeedDataSource pass. Without the right, the method throws so that the catch shows the
        /// refusal text.
        /// </summary>
        protected void SearchEmployee_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities
                        .IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                                               "c4cab2be-edd1-4eb4-a8df-4db99e2a4781"))
                {
                    SearchCriteria();
                    Hhide.Value = "0";
                    ControlFieldListingGrid();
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
                //Error SET MESSAGE  
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Shows the follow-up control for the criterion chosen in ddl_SpeciField, keyed by the
        /// positions set up in PopulateSpecField. Indexes 1–7 load the matching setup list into
        /// ddl_ActualData with the hierarchy label beside it. Indexes 8 and 9 show the From and To
        /// date pickers, and 0 clears and hides everything. The method always ends with the
        /// criteria panel open.
        /// </summary>
        protected void ddl_SpeciField_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A local copy that hides the field of the same name; both come from the same label
            // hierarchy call.
            LabelSchema _lbl = (LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();

            try
            {
                // Indexes 1 to 7 follow one pattern: load the list, show the ddlspecified cell,
                // the label and ddl_ActualData, and hide the date pickers and their labels.
                if (ddl_SpeciField.SelectedIndex == 1)
                {
                    GetLocation();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = _lbl.Location;
                    ddl_ActualData.Visible = true;
                    //hide 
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
                    lblActualDataDdl.Text = _lbl.Department;
                    ddl_ActualData.Visible = true;
                    //hide 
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
                    lblActualDataDdl.Text = _lbl.Section;
                    ddl_ActualData.Visible = true;
                    //hide 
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
                    lblActualDataDdl.Text = _lbl.Designation;
                    ddl_ActualData.Visible = true;
                    //hide 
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
                    lblActualDataDdl.Text = _lbl.Grade;
                    ddl_ActualData.Visible = true;
                    //hide 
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
                    lblActualDataDdl.Text = _lbl.EmployeeType;
                    ddl_ActualData.Visible = true;
                    //hide 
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
                    lblActualDataDdl.Text = _lbl.Shift;
                    ddl_ActualData.Visible = true;
                    //hide 
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 8)
                {
                    // Join date (8) and resignation date (9) use the same two pickers. The
                    // ddlspecified cell and ddl_ActualData are hidden, so only the date range
                    // applies. SearchCriteria then uses the index to decide which date column the
                    // range filters.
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

                    // The placeholder choice empties the loaded list and both date pickers, so
                    // SearchCriteria finds no leftover value or range.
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
                // Every change opens the criteria panel and reapplies its display styles, because
                // the postback renders the panel again.
                Hhide.Value = "1";
                ControlFieldListingGrid();
            }
            catch (Exception ex)
            {
                //Error SET MESSAGE  
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        #region Methods

        //Control,Title, and Implementation and Right Controls
        private void OnLoad()
        {
            //Main Heading of Menus
            HtmlGenericControl pageheading = (HtmlGenericControl)Master.FindControl("contenttitle");
            // The master page must contain 'contenttitle' and 'contentcolumn'. The casts and
            // property sets here assume both controls are found.
            pageheading.InnerText = "Employee Profile";


            //MenuBar Visibility
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            //Show.Hide Menus,Group, By Id On Page Load
            UXUtilities.ShowMenus(Master, 5,
                                        int.Parse(Request.QueryString["S"].ToString()),
                                        1);
            // Menus above and groups here are shown for module 5, with the submenu taken from S.
            // int.Parse throws if S is missing or not a number.
            UXUtilities.ShowGroups(Master, 5);

            // Starts with an empty success message, so no earlier text is displayed.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);


            //Set Grid Collapse
            RadGrid1.SelectedIndexes.Add(0);
            // The prefix criterion is shown only when ShowPrefixSetup is exactly '1'. A hidden
            // ddl_Prefix stays on its placeholder, so SearchCriteria adds no prefix condition.
            if (WebConfigurationManager.AppSettings["ShowPrefixSetup"].ToString() == "1") 

            {
                ddl_Prefix.Visible = true;
                lbl_Prefix.Visible = true;
            }
            else
            {
                ddl_Prefix.Visible = false;
                lbl_Prefix.Visible = false;
            }
        }

        #region Fill Drop Down

        /// <summary>
        /// Passes each personal-detail combo the last value stored in UserContext, which
        /// ChangeDropDownValues writes on every search. It runs after PopulateForm so the lists
        /// already hold their items.
        /// </summary>
        private void FillAllDropDowns()
        {
            CommonMethods.FillDropDown(ddl_Gender, CommonMethods.UserContext.Gender);
            //Make ddl of Marital Status
            CommonMethods.FillDropDown(ddl_MaritalStatus, CommonMethods.UserContext.MaritalStatus);
            //Make ddl of Religion
            CommonMethods.FillDropDown(ddl_Religion, CommonMethods.UserContext.Religion);
            //Make ddl of City
            CommonMethods.FillDropDown(ddl_City, CommonMethods.UserContext.City);
            //Make ddl of Country
            CommonMethods.FillDropDown(ddl_Country, CommonMethods.UserContext.Country);
            //Make ddl of LeaveGroup
            CommonMethods.FillDropDown(ddl_LeaveGroup, CommonMethods.UserContext.LeaveGroup);
            //Make ddl of AccessGroup
            CommonMethods.FillDropDown(ddl_AccessGroup, CommonMethods.UserContext.AccessGroup);
        }

        /// <summary>
        /// Populate Data in Page 
        /// </summary>
        private void PopulateForm()
        {


            // Binds every personal-detail list from active setup records. The placeholder each
            // method inserts at index 0 is what SearchCriteria treats as no filter.
            GetReligion();
            GetCity();
            GetCountry();
            GetLeaveGroup();
            GetAccessGroup();
            GetGender();
            GetMaritalStatus();
            getPrefix();
        }

        //GET RELIGION
        private void GetReligion()
        {
            // Same pattern as the other setup lists: only active rows are read. With no rows, the
            // combo is left unbound and gets no placeholder.
            IBLOperations _IBLReligion = SetupBLFactory.GetReligion();


            IEnvelope _envelope = new Envelope();
            // GetMaster returns an object. The cast assumes a DataSet with at least one table,
            // because Tables[0] is read next.
            DataSet _ds = (DataSet)_IBLReligion.GetAll(RecordStatus.Active).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                // Desc is a DataTable expression column computed for each row. For code C1 and
                // title Alpha it gives '(C1) Alpha' under settings 1 and 2, and 'Alpha (C1)' under
                // 3 and 4.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+REL_CODE+')' + ' ' + REL_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "REL_TITLE + ' ' + '('+REL_CODE+')'");  

                dv.Table = _ds.Tables[0];
                
                // Sorting uses the raw column, not Desc. Under setting 2 the text reads '(C1)
                // Alpha', but rows are ordered by Alpha.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "REL_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "REL_TITLE"; 

                this.ddl_Religion.DataSource = dv;
                this.ddl_Religion.DataTextField = "Desc";
                this.ddl_Religion.DataValueField = "REL_ID";

                // The placeholder is inserted after DataBind, so it ends up at index 0 with value
                // '0', ahead of the bound rows.
                this.ddl_Religion.DataBind();
                //Add Zero Index
                this.ddl_Religion.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }


        //GET CITY
        private void GetCity()
        {
            // City list built the same way from the CTY_ columns; the value posted back is CTY_ID.
            IBLOperations _IBLCity = SetupBLFactory.GetCity();


            IEnvelope _envelope = new Envelope();
            DataSet _ds = (DataSet)_IBLCity.GetAll(RecordStatus.Active).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();
                                 
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");
                    
                dv.Table = _ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "CTY_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "CTY_TITLE"; 

                this.ddl_City.DataSource = dv;
                this.ddl_City.DataTextField = "Desc";
                this.ddl_City.DataValueField = "CTY_ID";
                this.ddl_City.DataBind();
                //Add Zero Index
                this.ddl_City.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }

        //GET  Country
        private void GetCountry()
        {
            // Country list built the same way from the CON_ columns; the value posted back is
            // CON_ID.
            IBLOperations _IBLCountry = SetupBLFactory.GetCountry();


            IEnvelope _envelope = new Envelope();
            DataSet _ds = (DataSet)_IBLCountry.GetAll(RecordStatus.Active).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");
                dv.Table = _ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "CON_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "CON_TITLE"; 

                this.ddl_Country.DataSource = dv;
                this.ddl_Country.DataTextField = "Desc";
                this.ddl_Country.DataValueField = "CON_ID";
                this.ddl_Country.DataBind();
                //Add Zero Index
                this.ddl_Country.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }

        //GET  LEAVE GROUP
        private void GetLeaveGroup()
        {
            // Leave group list built the same way from the LVG_ columns; the value posted back is
            // LVG_ID.
            IBLOperations _IBLLeaveGroup = SetupBLFactory.GetLeaveGroup();


            IEnvelope _envelope = new Envelope();
            DataSet _ds = (DataSet)_IBLLeaveGroup.GetAll(RecordStatus.Active).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();
                
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LVG_CODE+')' + ' ' + LVG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "LVG_TITLE + ' ' + '('+LVG_CODE+')'");
                dv.Table = _ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "LVG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "LVG_TITLE";
                 
                this.ddl_LeaveGroup.DataSource = dv;
                this.ddl_LeaveGroup.DataTextField = "Desc";
                this.ddl_LeaveGroup.DataValueField = "LVG_ID";
                this.ddl_LeaveGroup.DataBind();
                //Add Zero Index
                this.ddl_LeaveGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }

        //GET  ACCESS GROUP
        private void GetAccessGroup()
        {
            // Access group list built the same way from the ACG_ columns; the value posted back is
            // ACG_ID.
            IBLOperations _IBLAccessGroup = SetupBLFactory.GetAccessGroup();


            IEnvelope _envelope = new Envelope();
            DataSet _ds = (DataSet)_IBLAccessGroup.GetAll(RecordStatus.Active).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ACG_CODE+')' + ' ' + ACG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "ACG_TITLE + ' ' + '('+ACG_CODE+')'");
                dv.Table = _ds.Tables[0]; 

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "ACG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "ACG_TITLE";
 
                this.ddl_AccessGroup.DataSource = dv;
                this.ddl_AccessGroup.DataTextField = "Desc";
                this.ddl_AccessGroup.DataValueField = "ACG_ID";
                this.ddl_AccessGroup.DataBind();
                //Add Zero Index
                this.ddl_AccessGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }

        //GET  GENDER
        private void GetGender()
        {
            // Gender list built the same way from the GEN_ columns; the value posted back is
            // GEN_ID.
            IBLOperations _IBLGender = SetupBLFactory.GetGender();


            IEnvelope _envelope = new Envelope();
            DataSet _ds = (DataSet)_IBLGender.GetAll(RecordStatus.Active).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();
                                
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+GEN_CODE+')' + ' ' + GEN_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "GEN_TITLE + ' ' + '('+GEN_CODE+')'");
                dv.Table = _ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "GEN_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "GEN_TITLE";
                this.ddl_Gender.DataSource = dv;
                this.ddl_Gender.DataTextField = "Desc";
                this.ddl_Gender.DataValueField = "GEN_ID";
                this.ddl_Gender.DataBind();
                //Add Zero Index
                this.ddl_Gender.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }

        //GET  MARIAL STATUS
        private void GetMaritalStatus()
        {
            // Marital status list built the same way from the MAT_ columns; the value posted back
            // is MAT_ID.
            IBLOperations _IBLMaritalStatus = SetupBLFactory.GetMaritalStatus();


            IEnvelope _envelope = new Envelope();
            DataSet _ds = (DataSet)_IBLMaritalStatus.GetAll(RecordStatus.Active).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();
                
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+MAT_CODE+')' + ' ' + MAT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "MAT_TITLE + ' ' + '('+MAT_CODE+')'");

                dv.Table = _ds.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "MAT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "MAT_TITLE"; 

                this.ddl_MaritalStatus.DataSource = dv;
                this.ddl_MaritalStatus.DataTextField = "Desc";
                this.ddl_MaritalStatus.DataValueField = "MAT_ID";
                this.ddl_MaritalStatus.DataBind();
                //Add Zero Index
                this.ddl_MaritalStatus.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }

        //GET LOCATION 
        private void GetLocation()
        {
            // Feeds ddl_ActualData for index 1. Unlike the personal-detail lists, it shows titles
            // only, in source order, and binds even when the table is empty, so the placeholder is
            // always present.
            IBLLocation _IBLLocation = SetupBLFactory.GetLocation();
            //The MAster method Retrieves the Complete DataSet

            DataSet _LocationDS = (DataSet)_IBLLocation.GetAll(RecordStatus.Active).GetMaster();
            this.ddl_ActualData.DataSource = _LocationDS.Tables[0];
            this.ddl_ActualData.DataTextField = "LOC_TITLE";
            this.ddl_ActualData.DataValueField = "LOC_ID";
            this.ddl_ActualData.DataBind();
            //Add Zero Index
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        // Get Department
        private void GetDepartment()
        {
            // Feeds ddl_ActualData for index 2, which SearchCriteria matches against
            // PLAC.PL_DEPARTMENT.
            IBLDepartment _IBLDepartment = SetupBLFactory.GetDepartment();
            //The MAster method Retrieves the Complete DataSet

            DataSet _DepartmentDS = (DataSet)_IBLDepartment.GetAll(RecordStatus.Active).GetMaster();
            this.ddl_ActualData.DataSource = _DepartmentDS.Tables[0];
            this.ddl_ActualData.DataTextField = "DPT_TITLE";
            this.ddl_ActualData.DataValueField = "DPT_ID";
            this.ddl_ActualData.DataBind();
            //Add Zero Index
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Feeds ddl_ActualData for index 4, which SearchCriteria matches against
        /// PLAC.PL_DESIGNATION.
        /// </summary>
        private void GetDesignation()
        {
            IBLDesignation _IBLDesignation = SetupBLFactory.GetDesignation();
            //The MAster method Retrieves the Complete DataSet

            DataSet _DesignationDS = (DataSet)_IBLDesignation.GetAll(RecordStatus.Active).GetMaster();
            this.ddl_ActualData.DataSource = _DesignationDS.Tables[0];
            this.ddl_ActualData.DataTextField = "DSG_TITLE";
            this.ddl_ActualData.DataValueField = "DSG_ID";
            this.ddl_ActualData.DataBind();
            //Add Zero Index
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        // Get Grade
        private void GetGrade()
        {
            // Feeds ddl_ActualData for index 5, which SearchCriteria matches against
            // PLAC.PL_GRADE.
            IBLOperations _IBLGrade = SetupBLFactory.GetEmployeeGrade();
            //The MAster method Retrieves the Complete DataSet

            DataSet _GradeDS = (DataSet)_IBLGrade.GetAll(RecordStatus.Active).GetMaster();
            this.ddl_ActualData.DataSource = _GradeDS.Tables[0];
            this.ddl_ActualData.DataTextField = "EMPG_TITLE";
            this.ddl_ActualData.DataValueField = "EMPG_ID";
            this.ddl_ActualData.DataBind();
            //Add Zero Index
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        // Get EmployeeType

        private void GetEmployeeType()
        {
            // Feeds ddl_ActualData for index 6, which SearchCriteria matches against
            // PLAC.PL_EMPLOYEE_TYPE.
            IBLOperations _IBLEmployeeType = SetupBLFactory.GetEmployeeType();
            //The MAster method Retrieves the Complete DataSet

            DataSet _EmployeeTypeDS = (DataSet)_IBLEmployeeType.GetAll(RecordStatus.Active).GetMaster();
            this.ddl_ActualData.DataSource = _EmployeeTypeDS.Tables[0];
            this.ddl_ActualData.DataTextField = "EMT_TITLE";
            this.ddl_ActualData.DataValueField = "EMT_ID";
            this.ddl_ActualData.DataBind();
            //Add Zero Index
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        // Glt Shift Employee
        private void GetShift()
        {
            // Feeds ddl_ActualData for index 7, which SearchCriteria matches against
            // PLAC.PL_SHIFT.
            IBLOperations _IBLShift = SetupBLFactory.GetShift();
            //The MAster method Retrieves the Complete DataSet

            DataSet _ShiftDS = (DataSet)_IBLShift.GetAll(RecordStatus.Active).GetMaster();
            this.ddl_ActualData.DataSource = _ShiftDS.Tables[0];
            this.ddl_ActualData.DataTextField = "SHT_TITLE";
            this.ddl_ActualData.DataValueField = "SHT_ID";
            this.ddl_ActualData.DataBind();
            //Add Zero Index
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        // Get Section of Employee
        private void GetSection()
        {
            // Feeds ddl_ActualData for index 3. SearchCriteria compares the chosen SEC_ID with
            // PLAC.PL_DIVISION.
            IBLOperations _IBLSection = SetupBLFactory.GetSection();
            //The MAster method Retrieves the Complete DataSet

            DataSet _SectionDS = (DataSet)_IBLSection.GetAll(RecordStatus.Active).GetMaster();
            this.ddl_ActualData.DataSource = _SectionDS.Tables[0];
            this.ddl_ActualData.DataTextField = "SEC_TITLE";
            this.ddl_ActualData.DataValueField = "SEC_ID";
            this.ddl_ActualData.DataBind();
            //Add Zero Index
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Function for Getting Prefix
        /// </summary>
        private void getPrefix()
        {
            // The prefix list is always bound, with a 'Select Prefix' placeholder. SearchCriteria
            // filters on the selected item's text (PFX_NAME), not on its PFX_ID value.
            IBLSETUPPREFIX blprefix = RecruitmentBLFactory.getPrefix();
            DataSet ds = (DataSet)blprefix.GetAll(RecordStatus.Active).GetMaster(); ;
            ddl_Prefix.DataSource = ds.Tables[0];
            ddl_Prefix.DataTextField = "PFX_NAME";
            ddl_Prefix.DataValueField = "PFX_ID";
            ddl_Prefix.DataBind();
            ddl_Prefix.Items.Insert(0, new RadComboBoxItem("Select Prefix", "0"));
        }




        #endregion Fill Drop Down

        #region SearchCriteria

        //Method To Change ValueOf DropDown
        private void ChangeDropDownValues()
        {
            // Copies the current selections into UserContext before the query is built.
            // FillAllDropDowns hands them back on the next first load, so they carry over between
            // visits.
            CommonMethods.UserContext.Gender = ddl_Gender.SelectedValue;
            CommonMethods.UserContext.MaritalStatus = ddl_MaritalStatus.SelectedValue;
            CommonMethods.UserContext.Religion = ddl_Religion.SelectedValue;
            CommonMethods.UserContext.City = ddl_City.SelectedValue;
            CommonMethods.UserContext.Country = ddl_Country.SelectedValue;
            CommonMethods.UserContext.LeaveGroup = ddl_LeaveGroup.SelectedValue;
            CommonMethods.UserContext.AccessGroup = ddl_AccessGroup.SelectedValue;
        }

        //Doubles single quotes so a value can be placed inside a SQL literal
        private static string EscapeSql(string value)
        {
            // Doubling quotes keeps a value inside its quoted literal: O'Neil becomes O''Neil and
            // reads as one string. A null input is returned as null, which string concatenation
            // then treats as empty.
            return value == null ? null : value.Replace("'", "''");
        }


        //Method for Search Criteria
        private void SearchCriteria()
        {
            // Each filled field appends a condition ending in ' AND '. The last AND is trimmed,
            // and the text goes to GetEmpByCriterias inside an envelope; with no conditions at
            // all, GetAllDataByTables is used. The rows are adjusted for the address column, set
            // as RadGrid1's source without binding, and saved with the criteria in UserContext.
            // The default database is created only to read its provider type for the
            // leaving-status condition.
            Database _dbEMP =
                    DatabaseFactory.CreateDatabase();
            //Storing the SP Format Of data format for LEAVE Dates
            string _dateFormat = string.Empty;
            string _FdateSP = string.Empty;
            string _TdateSP = string.Empty;

            // Selections are stored first. A date-range exception further down therefore still
            // leaves them saved, but the grid source and the saved result are left unchanged.
            ChangeDropDownValues();

            //Making the Query for Search Filters
            StringBuilder _SearchQuery = new StringBuilder();
            DateTime _dtpFromD;
            _dtpFromD =new DateTime();
            DateTime _dtpToD; 
            _dtpToD = new DateTime();
            // An unset picker has a null SelectedDate, which Convert.ToDateTime turns into
            // DateTime.MinValue. The range checks below treat that value as 'no date'.
            _dtpFromD = Convert.ToDateTime(rdpFromDateSearch.SelectedDate); 
            _dtpToD = Convert.ToDateTime(rdpToDateSearch.SelectedDate); 

            // RFID and employee code are exact matches and are skipped when their boxes are empty.
            if (!string.IsNullOrEmpty(EMP_RFID.Text))
                _SearchQuery.Append(" Emp.EMP_RFID_NO='" + EscapeSql(this.EMP_RFID.Text) + "' AND ");

            if (!string.IsNullOrEmpty(EMP_CODE.Text))
                _SearchQuery.Append(" Emp.EMP_CODE='" + EscapeSql(this.EMP_CODE.Text) + "' AND ");

            // Names match as a case-insensitive prefix: 'al' becomes LOWER(Emp.EMP_FIRSTNAME) like
            // LOWER('al%').
            if (!string.IsNullOrEmpty(EMP_FIRSTNAME.Text))
                _SearchQuery.Append(" LOWER(Emp.EMP_FIRSTNAME) like LOWER('" + EscapeSql(this.EMP_FIRSTNAME.Text) + "%') AND ");

            if (!string.IsNullOrEmpty(EMP_LASTNAME.Text))
                _SearchQuery.Append(" LOWER(Emp.EMP_LASTNAME) like LOWER('" + EscapeSql(this.EMP_LASTNAME.Text) + "%') AND ");
            //Fields of ddl_Gender
            if (ddl_Gender.SelectedIndex > 0)
                _SearchQuery.Append(" Emp.GEN_ID='" + EscapeSql(this.ddl_Gender.SelectedValue) + "' AND ");

            //Fields of ddl_MaritalStatus
            if (ddl_MaritalStatus.SelectedIndex > 0)
                _SearchQuery.Append(" Emp.MAT_ID='" + EscapeSql(this.ddl_MaritalStatus.SelectedValue) + "' AND ");

            //Fields of ddl_Religion
            if (ddl_Religion.SelectedIndex > 0)
                _SearchQuery.Append(" Emp.REL_ID='" + EscapeSql(this.ddl_Religion.SelectedValue) + "' AND ");

            //Fields of txtEmpNic
            if (!string.IsNullOrEmpty(txtEmpNic.Text))
                _SearchQuery.Append(" Emp.EMP_NIC='" + EscapeSql(this.txtEmpNic.Text) + "' AND ");

            //Fields of ddl_City
            if (ddl_City.SelectedIndex > 0)
                _SearchQuery.Append(" Emp.CTY_ID='" + EscapeSql(this.ddl_City.SelectedValue) + "' AND ");

            //Fields of ddl_Country
            if (ddl_Country.SelectedIndex > 0)
                _SearchQuery.Append(" Emp.CON_ID='" + EscapeSql(this.ddl_Country.SelectedValue) + "' AND ");

            //Fields of ddl_LeaveGroup
            if (ddl_LeaveGroup.SelectedIndex > 0)
                _SearchQuery.Append(" Emp.LVG_ID='" + EscapeSql(this.ddl_LeaveGroup.SelectedValue) + "' AND ");

            //Fields of ddl_AccessGroup
            if (ddl_AccessGroup.SelectedIndex > 0)
                _SearchQuery.Append(" Emp.ACG_ID='" + EscapeSql(this.ddl_AccessGroup.SelectedValue) + "' AND ");

            //Fields of ddl_Prefix
            if (ddl_Prefix.SelectedIndex > 0)
            {
                // Prefix matches on display text, so the stored EMP_PREFIX must equal the PFX_NAME
                // shown in the list.
                RadComboBoxItem selectedItem = ddl_Prefix.SelectedItem;
                _SearchQuery.Append("EMP.EMP_PREFIX='" + EscapeSql(selectedItem.Text) + "' AND ");
            }
            //Fields of ddl_SearchEmployee
            if (ddl_SearchEmployee.SelectedValue == "0")
                _SearchQuery.Append("(Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + " ) AND ");
            // Status '0' keeps employees with no leaving date, meaning null, empty or
            // GlobalVariableClass.DefaultNullDate. Status '1' keeps only employees that have a
            // leaving date. Any other status value adds no condition.
            if (ddl_SearchEmployee.SelectedValue == "1")
            {
                // Oracle is detected from the provider factory's type name. The Oracle form leaves
                // out the comparison with an empty string; otherwise the two clauses are the same.
                if (_dbEMP.DbProviderFactory.ToString().Contains("OracleClient"))
                    _SearchQuery.Append(" NOT ( Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + " ) AND ");
                else
                    _SearchQuery.Append(" NOT ( Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + " ) AND ");
            }


            // dates
            if (ddl_SpeciField.SelectedIndex >= 0)
            {
                //Fields of ddl_ddlLocation
                if (ddl_SpeciField.SelectedIndex == 1)
                {
                    // Indexes 1–7 each add one PLAC condition, and only when an item other than
                    // the placeholder is chosen in ddl_ActualData.
                    if (ddl_ActualData.SelectedIndex > 0)
                        _SearchQuery.Append(" PLAC.PL_LOCATION='" + EscapeSql(this.ddl_ActualData.SelectedValue) + "' AND ");
                }

                //Fields of ddl_ddlDepartment
                if (ddl_SpeciField.SelectedIndex == 2)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        _SearchQuery.Append(" PLAC.PL_DEPARTMENT='" + EscapeSql(this.ddl_ActualData.SelectedValue) + "' AND ");
                }


                //Fields of ddl_ddlDivision
                if (ddl_SpeciField.SelectedIndex == 3)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        _SearchQuery.Append(" PLAC.PL_DIVISION='" + EscapeSql(this.ddl_ActualData.SelectedValue) + "' AND ");
                }



                //Fields of ddl_ddlDesignation
                if (ddl_SpeciField.SelectedIndex == 4)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        _SearchQuery.Append(" PLAC.PL_DESIGNATION='" + EscapeSql(this.ddl_ActualData.SelectedValue) + "' AND ");
                }

                //Fields of ddl_ddlGrade
                if (ddl_SpeciField.SelectedIndex == 5)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        _SearchQuery.Append(" PLAC.PL_GRADE='" + EscapeSql(this.ddl_ActualData.SelectedValue) + "' AND ");
                }
                //Fields of ddl_ddlEmployeeType
                if (ddl_SpeciField.SelectedIndex == 6)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        _SearchQuery.Append(" PLAC.PL_EMPLOYEE_TYPE='" + EscapeSql(this.ddl_ActualData.SelectedValue) + "' AND ");
                }

                //Fields of ddl_ddlShift
                if (ddl_SpeciField.SelectedIndex == 7)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        _SearchQuery.Append(" PLAC.PL_SHIFT='" + EscapeSql(this.ddl_ActualData.SelectedValue) + "' AND ");
                }


                //Fields of DateofJoin
                if (ddl_SpeciField.SelectedIndex == 8)
                {
                    // && binds tighter than ||. The range passes when From is set and To is later,
                    // or whenever both dates are equal, including both unset. With From on the 5th
                    // and To on the 3rd, the first part fails and the dates differ, so the
                    // exception is raised. It is also raised when From is unset and To is set.
                    if (_dtpFromD != Convert.ToDateTime("01-01-0001") && _dtpToD > _dtpFromD || _dtpFromD == _dtpToD)
                    {
                        //Converting Pick Dates to DataBase Save Format
                        if (!string.IsNullOrEmpty(WebConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                        {
                            // SQLDateFormat sets the text written into each quoted literal. A date
                            // that formats as 01/01/0001 is left out, so its literal stays empty.
                            _dateFormat = WebConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                            if (!string.IsNullOrEmpty(_dtpFromD.ToString("MM/dd/yyyy")))
                            {
                                if (_dtpFromD.ToString("MM/dd/yyyy") != "01/01/0001")
                                {
                                    _FdateSP = "'" + _dtpFromD.ToString(_dateFormat) + "'";
                                }
                            }
                            if (!string.IsNullOrEmpty(_dtpToD.ToString("MM/dd/yyyy")))
                            {
                                if (_dtpToD.ToString("MM/dd/yyyy") != "01/01/0001")
                                {
                                    _TdateSP = "'" + _dtpToD.ToString(_dateFormat) + "'";
                                }
                            }
                        }

                        // When BackEnd is 'oracle' (any case), each literal is wrapped in to_date
                        // with a fixed month/day/year 12-hour pattern, so SQLDateFormat must
                        // produce that layout. Other back ends compare the quoted literals
                        // directly with BETWEEN.
                        if (WebConfigurationManager.AppSettings["BackEnd"].ToString().ToLower() == "oracle")
                        {
                            _SearchQuery.Append(
                                " emp.EMP_JOINDATE Between to_date(" + _FdateSP + ",'MM/dd/yyyy HH:MI:SS AM') AND  to_date(" +
                                _TdateSP + ",'MM/dd/yyyy HH:MI:SS AM')  AND ");
                        }
                        else
                        {
                            _SearchQuery.Append(" emp.EMP_JOINDATE Between " + _FdateSP + " AND  " + _TdateSP + "  AND ");
                        }

                    }
                    else
                    {
                        // Reaches the caller's catch. The grid source and the saved result are not
                        // touched, because both are set only further down.
                        throw new Exception("To Date should be greater than From Date");
                    }
                }
                // The resignation range uses the same checks, formats and back-end switch as the
                // join range, applied to EMP_DATELEAVE.
                if (ddl_SpeciField.SelectedIndex == 9)
                {
                    if (_dtpFromD != Convert.ToDateTime("01-01-0001") && _dtpToD > _dtpFromD || _dtpFromD == _dtpToD)
                    {
                        //Converting Pick Dates to DataBase Save Format
                        if (!string.IsNullOrEmpty(WebConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                        {
                            _dateFormat = WebConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                            if (!string.IsNullOrEmpty(_dtpFromD.ToString("MM/dd/yyyy")))
                            {
                                if (_dtpFromD.ToString("MM/dd/yyyy") != "01/01/0001")
                                {
                                    _FdateSP = "'" + _dtpFromD.ToString(_dateFormat) + "'";
                                }
                            }
                            if (!string.IsNullOrEmpty(_dtpToD.ToString("MM/dd/yyyy")))
                            {
                                if (_dtpToD.ToString("MM/dd/yyyy") != "01/01/0001")
                                {
                                    _TdateSP = "'" + _dtpToD.ToString(_dateFormat) + "'";
                                }
                            }
                        }

                        if (WebConfigurationManager.AppSettings["BackEnd"].ToString().ToLower() == "oracle")
                        {
                            _SearchQuery.Append(
                                " emp.EMP_DATELEAVE Between to_date(" + _FdateSP + ",'MM/dd/yyyy HH:MI:SS AM') AND  to_date(" +
                                _TdateSP + ",'MM/dd/yyyy HH:MI:SS AM')  AND ");
                        }
                        else
                        {
                            _SearchQuery.Append(" emp.EMP_DATELEAVE Between " + _FdateSP + " AND  " + _TdateSP + "  AND ");
                        }
                    }
                    else
                    {
                        throw new Exception("To Date should be greater than From Date");
                    }
                }

            }

            IBLEmployee _IBLEmp = SetupBLFactory.GetEmployee();//

            IEnvelope _iEnvelopeEmp = new Envelope();

            DataSet _dsddl_Gender = new DataSet();

            // Length 0 means no conditions. Every condition ends in ' AND ' (5 characters), and
            // Remove(Length - 5, 4) drops ' AND' but keeps the final space: " Emp.EMP_CODE='E1'
            // AND " becomes " Emp.EMP_CODE='E1' ". A text of 1–5 characters would leave the empty
            // DataSet, but every fragment here is longer than that.
            if (_SearchQuery.Length == 0)
                //Here Getting All the Records
                _dsddl_Gender = (DataSet)_IBLEmp.GetAllDataByTables().GetMaster();
            else if (_SearchQuery.Length > 5)
            {
                //Remove the last AND from the Query
                _SearchQuery = _SearchQuery.Remove(_SearchQuery.Length - 5, 4);


                // The criteria text is carried as the envelope's master payload.
                _iEnvelopeEmp.SetMaster(_SearchQuery.ToString());
                _dsddl_Gender = (DataSet)_IBLEmp.GetEmpByCriterias(_iEnvelopeEmp).GetMaster();
            
            }

            // A null result, a DataSet with no tables or an empty first table all skip the address
            // pass; that result is still shown and saved.
            if (_dsddl_Gender != null)
            {
                if (_dsddl_Gender.Tables.Count > 0)
                {
                    if (_dsddl_Gender.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in _dsddl_Gender.Tables[0].Rows)
                        {
                            /**********EMPLOYEE ADDRESS CONDITION PRESENT OR PREMENET 180221 ( START ) **********/
                            
                            if (!string.IsNullOrEmpty(dr["EMP_MAILINGADDRESS"].ToString()))
                            {
                                // A mailing flag of '0' keeps EMP_PRTADDRESS as it is. Any other
                                // non-empty flag copies EMP_PEMADDRESS into EMP_PRTADDRESS, so a
                                // single grid column follows the flag. Only the in-memory row
                                // changes, and an empty flag leaves the row untouched.
                                if (dr["EMP_MAILINGADDRESS"].ToString() == "0")
                                {
                                    dr["EMP_PRTADDRESS"] = dr["EMP_PRTADDRESS"].ToString();
                                }
                                else
                                {

                                    dr["EMP_PRTADDRESS"] = dr["EMP_PEMADDRESS"].ToString();
                                }
                            }
                             
                            /**********EMPLOYEE ADDRESS CONDITION PRESENT OR PREMENET 180221 ( END ) **********/
                        }
                    }
                }
            }

            // Sets the source only. SearchEmployee_Click calls DataBind itself, and during
            // NeedDataSource the grid binds on its own.
            RadGrid1.DataSource = _dsddl_Gender;

            // The export links become visible once a search has run.
            divExport.Visible = true;

            //For Maintainig Search Criteria
            CommonMethods.UserContext.EmpListingDS = _dsddl_Gender;
            // Saved so that a ClickTag=1 visit can restore the form and the grid. RFID, prefix and
            // the two date pickers are not saved, so they come back empty.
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
            // ddl_SpeciField's values equal their positions, so saving by value and restoring by
            // value selects the same criterion again.
            CommonMethods.UserContext.SpeciFieldListing = ddl_SpeciField.SelectedValue;

            // Saved after the SpeciField value, which the restore path applies first so that this
            // ActualData value exists in the reloaded list.
            CommonMethods.UserContext.ActualDataListing = ddl_ActualData.SelectedValue;
        }

        #endregion SearchCriteria

        /// <summary>
        /// Refresh DataGrid In Every Request
        /// </summary>
        private void RefreshUrl()
        {
            // Refreshes the search link and reapplies menus and groups from M and S. Both go
            // through int.Parse, so they must be present and numeric in the query string or this
            // throws.
            UXUtilities.Refresh(new LinkButton[] { SearchEmployee });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        //grid search criteria to control
        private void ControlFieldListingGrid()
        {
            // Hhide carries the panel state between client and server. '1' shows the criteria
            // table and the hide link; any other value collapses the table and shows the show
            // link. A search sets it to '0' and a SpeciField change sets it to '1'.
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

        //Function Used For Setting the Radgrid PageSize Through its Screen Name
        private void SetScreenSettings(string _screenName, string _userId)
        {
            // Zero means no size is stored for this screen and user, so the grid keeps its markup
            // page size. NeedDataSource writes the size back after later rebinds.
            int _pageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (_pageSize != 0)
            {
                RadGrid1.PageSize = _pageSize;
            }
        }

        //Specified FIeld
        private void PopulateSpecField()
        {
            // Values equal positions 0–9. The SpeciField handler and SearchCriteria branch on
            // SelectedIndex, so inserting or reordering an item would shift every criterion.
            // Labels for 1–7 come from the hierarchy, and the two date entries are fixed text.
            ddl_SpeciField.Items.Add(new RadComboBoxItem("Please Select", "0"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Location, "1"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Department, "2"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Section, "3"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Designation, "4"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Grade, "5"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.EmployeeType, "6"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Shift, "7"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem("Date Of Join", "8"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem("Resignation Date", "9"));
        }
        #endregion
    }
}
