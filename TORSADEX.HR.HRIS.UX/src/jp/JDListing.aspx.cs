/*
 * Lists job descriptions in a Telerik grid filtered by department, section, functional area, job
 * title, status, location and code, with delete and with Word, PDF, Excel and CSV export.
 * Page_Load does its work only on the first request: it checks view rights and fills the combo
 * boxes. It then restores cached criteria, rows and page index when ClickTag is 1, or clears those
 * cache entries when ClickTag is absent. Every data load goes through getJDSearchCriteria, which
 * saves the selections to CommonMethods.UserContext, builds a WHERE clause and sets the grid's
 * DataSource. Search, NeedDataSource and successful deletes all call it, and most handlers parse
 * the M and S query values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class JDListing : BaseClass
    {
        /// <summary>
        /// Absolute virtual path of the application root as resolved by VirtualPathUtility, for
        /// example "/" when the site runs at the host root.
        /// </summary>
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Read from AppSettings "DropDownSortingOrder" when the page instance is created. The Get*
        /// methods label items as "(code) title" for "1" and "2" and as "title (code)" for "3" and
        /// "4". They sort by code for "1" and "4" and by title for "2" and "3".
        /// </summary>
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];

        protected void Page_Load(object sender, EventArgs e)
        {
            // All setup below runs only on the initial GET. On postbacks the combo boxes, text box
            // and grid keep their contents through view state, so the user's current selections
            // are not rebuilt and overwritten.
            if (Page.IsPostBack) return;


            // Checks view rights from the session token, this page's GUID and the raw query
            // string. Session["User"] must hold a Dictionary<string, string> with a "Token" entry,
            // or the cast or the lookup throws.
            UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "f722e93a-7f8d-4115-8915-5025428dc245", Request.QueryString.ToString());

            UXUtilities.Refresh(btnSearch, NewJD);
            OnLoad();
            // The combo boxes are bound before FillAllDropDowns and the cache restore below touch
            // their selections, because a SelectedValue can only match an item already in the
            // list. The cache restore runs last, so cached selections replace anything set
            // earlier.
            GetDepartments();
            GetFunctionalArea();
            GetJobTitle();
            GetSections();
            GetLocation();
            FillAllDropDowns();

            // All nine handles come from the parameterless GetCacheManager, which resolves the
            // application's default cache manager. Entries are therefore kept apart only by the
            // CommonMethods.CacheKey names, not by the variables.
            Microsoft.Practices.EnterpriseLibrary.Caching.ICacheManager datacache = Microsoft.Practices.EnterpriseLibrary.Caching.CacheFactory.GetCacheManager();
            Microsoft.Practices.EnterpriseLibrary.Caching.ICacheManager pageindex = Microsoft.Practices.EnterpriseLibrary.Caching.CacheFactory.GetCacheManager();
            Microsoft.Practices.EnterpriseLibrary.Caching.ICacheManager Dpt = Microsoft.Practices.EnterpriseLibrary.Caching.CacheFactory.GetCacheManager();
            Microsoft.Practices.EnterpriseLibrary.Caching.ICacheManager Sec = Microsoft.Practices.EnterpriseLibrary.Caching.CacheFactory.GetCacheManager();
            Microsoft.Practices.EnterpriseLibrary.Caching.ICacheManager FuncA = Microsoft.Practices.EnterpriseLibrary.Caching.CacheFactory.GetCacheManager();
            Microsoft.Practices.EnterpriseLibrary.Caching.ICacheManager JobTitle = Microsoft.Practices.EnterpriseLibrary.Caching.CacheFactory.GetCacheManager();
            Microsoft.Practices.EnterpriseLibrary.Caching.ICacheManager JobStatus = Microsoft.Practices.EnterpriseLibrary.Caching.CacheFactory.GetCacheManager();
            Microsoft.Practices.EnterpriseLibrary.Caching.ICacheManager Loc = Microsoft.Practices.EnterpriseLibrary.Caching.CacheFactory.GetCacheManager();
            Microsoft.Practices.EnterpriseLibrary.Caching.ICacheManager code = Microsoft.Practices.EnterpriseLibrary.Caching.CacheFactory.GetCacheManager();
            // ClickTag=1 restores the previous search state: code text, each combo selection, the
            // result DataSet and the page index. Any other non-empty ClickTag changes nothing, and
            // a missing ClickTag clears all nine entries.
            if (!string.IsNullOrEmpty(Request.QueryString["ClickTag"]))
            {
                if (Request.QueryString["ClickTag"].ToString() == "1")
                {
                    if (code.Contains(CommonMethods.CacheKey("Code")))
                    {
                        string strcode = code.GetData(CommonMethods.CacheKey("Code")).ToString();
                        txtJDCode.Text = strcode;
                    }

                    if (Dpt.Contains(CommonMethods.CacheKey("Dpt")))
                    {
                        string Departments = Dpt.GetData(CommonMethods.CacheKey("Dpt")).ToString();
                        ddlDepartments.SelectedValue = Departments;
                    }

                    if (Sec.Contains(CommonMethods.CacheKey("Sec")))
                    {
                        string section = Sec.GetData(CommonMethods.CacheKey("Sec")).ToString();
                        ddlSection.SelectedValue = section;
                    }
                    if (FuncA.Contains(CommonMethods.CacheKey("FuncA")))
                    {
                        string FunctionalAra = FuncA.GetData(CommonMethods.CacheKey("FuncA")).ToString();
                        ddlFunctionalArea.SelectedValue = FunctionalAra;
                    }
                    if (JobTitle.Contains(CommonMethods.CacheKey("JobTitle")))
                    {
                        string Jobtitle = JobTitle.GetData(CommonMethods.CacheKey("JobTitle")).ToString();
                        ddlJobTitle.SelectedValue = Jobtitle;
                    }
                    if (JobStatus.Contains(CommonMethods.CacheKey("JobStatus")))
                    {
                        string jobstatus = JobStatus.GetData(CommonMethods.CacheKey("JobStatus")).ToString();
                        ddlJDStatus.SelectedValue = jobstatus;
                    }
                    if (Loc.Contains(CommonMethods.CacheKey("Loc")))
                    {
                        string Location = Loc.GetData(CommonMethods.CacheKey("Loc")).ToString();
                        ddlLocation.SelectedValue = Location;
                    }
                    // The cached DataSet is bound directly, so the earlier rows reappear without
                    // running a new search.
                    if (datacache.Contains(CommonMethods.CacheKey("DS")))
                    {
                        DataSet dsdatacache = (DataSet)datacache.GetData(CommonMethods.CacheKey("DS"));
                        RadGrid1.DataSource = dsdatacache;

                        // The page index is unboxed with an int cast and applied before DataBind,
                        // so the grid opens on the page the user left. The index is zero-based: a
                        // stored 2 shows the third page.
                        if (pageindex.GetData(CommonMethods.CacheKey("PI")) != null)
                            RadGrid1.MasterTableView.CurrentPageIndex = (int)(pageindex.GetData(CommonMethods.CacheKey("PI")));

                        RadGrid1.DataBind();
                    }
                }
            }
            else
            {
                // Without ClickTag, every entry this page restores is removed so a fresh visit
                // starts with empty criteria. Each Remove is guarded by Contains, so an absent key
                // is simply skipped.
                if (datacache.Contains(CommonMethods.CacheKey("DS")))
                    datacache.Remove(CommonMethods.CacheKey("DS"));
                if (code.Contains(CommonMethods.CacheKey("Code")))
                    code.Remove(CommonMethods.CacheKey("Code"));
                if (Dpt.Contains(CommonMethods.CacheKey("Dpt")))
                    Dpt.Remove(CommonMethods.CacheKey("Dpt"));
                if (Sec.Contains(CommonMethods.CacheKey("Sec")))
                    Sec.Remove(CommonMethods.CacheKey("Sec"));
                if (FuncA.Contains(CommonMethods.CacheKey("FuncA")))
                    FuncA.Remove(CommonMethods.CacheKey("FuncA"));
                if (JobTitle.Contains(CommonMethods.CacheKey("JobTitle")))
                    JobTitle.Remove(CommonMethods.CacheKey("JobTitle"));
                if (JobStatus.Contains(CommonMethods.CacheKey("JobStatus")))
                    JobStatus.Remove(CommonMethods.CacheKey("JobStatus"));
                if (Loc.Contains(CommonMethods.CacheKey("Loc")))
                    Loc.Remove(CommonMethods.CacheKey("Loc"));
                if (pageindex.Contains(CommonMethods.CacheKey("PI")))
                    pageindex.Remove(CommonMethods.CacheKey("PI"));
            }

        }


        /// <summary>
        /// Hands each combo box and the value last saved by ChangeDropDownValues to
        /// CommonMethods.FillDropDown. ddlJDStatus and txtJDCode are not included, so only the
        /// cache restore brings those back.
        /// </summary>
        private void FillAllDropDowns()
        {
            CommonMethods.FillDropDown(ddlDepartments, CommonMethods.UserContext.Department);
            CommonMethods.FillDropDown(ddlSection, CommonMethods.UserContext.Section);
            CommonMethods.FillDropDown(ddlFunctionalArea, CommonMethods.UserContext.FunctionalArea);
            CommonMethods.FillDropDown(ddlJobTitle, CommonMethods.UserContext.JobTitle);
            CommonMethods.FillDropDown(ddlLocation, CommonMethods.UserContext.Location);
        }

        /// <summary>
        /// Prepares the master page for this screen: hides the tools panel, sets the content title
        /// and shows the content column. The FindControl results are cast without checks, so the
        /// master must contain toolspanal, contenttitle and contentcolumn as HtmlGenericControls.
        /// The query string must also carry a numeric S.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl toolsetting = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolsetting.Visible = false;
            HtmlGenericControl toolheader = (HtmlGenericControl)Master.FindControl("contenttitle");
            toolheader.InnerText = "Job Position Listing";

            HtmlGenericControl generalDivision = (HtmlGenericControl)Master.FindControl("contentcolumn");
            generalDivision.Visible = true;

            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 0);
        }

        /// <summary>
        /// Loads active departments and adds a computed "Desc" column whose text depends on
        /// _ddlSortOrder, then sorts through a DataView and binds it. With sort order "3", a row
        /// with code HR and title Human Resources shows as "Human Resources (HR)", and the list is
        /// ordered by DPT_TITLE.
        /// </summary>
        private void GetDepartments()
        {
            IBLOperations bl = SetupBLFactory.GetDepartment();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

            // Desc is an expression column evaluated by the DataTable itself, so every row gets
            // its label from DPT_CODE and DPT_TITLE without a loop.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+DPT_CODE+')' + ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+DPT_CODE+')'");

            DataView DataView;
            DataView = new DataView();
            DataView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                DataView.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                DataView.Sort = "DPT_TITLE";
            ddlDepartments.DataSource = DataView;
            ddlDepartments.DataTextField = "Desc";
            ddlDepartments.DataValueField = "DPT_ID";
            ddlDepartments.DataBind();

            // The "Please Select" item with value "0" is inserted after DataBind, because binding
            // rebuilds the item list. getJDSearchCriteria treats index 0 as no filter, since it
            // only adds a condition when SelectedIndex is above 0.
            ddlDepartments.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Same steps as GetDepartments for active locations, using LOC_CODE, LOC_TITLE and LOC_ID.
        /// </summary>
        private void GetLocation()
        {
            IBLOperations bl = SetupBLFactory.GetLocation();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");

            DataView DataView;
            DataView = new DataView();
            DataView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                DataView.Sort = "LOC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                DataView.Sort = "LOC_TITLE";
            ddlLocation.DataSource = DataView;
            ddlLocation.DataTextField = "Desc";
            ddlLocation.DataValueField = "LOC_ID";
            ddlLocation.DataBind();

            ddlLocation.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Same steps for active functional areas, using FNA_CODE, FNA_TITLE and FNA_ID.
        /// </summary>
        private void GetFunctionalArea()
        {
            IBLOperations bl = SetupBLFactory.GetFunctionalArea();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+FNA_CODE+')' + ' ' + FNA_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "FNA_TITLE + ' ' + '('+FNA_CODE+')'");

            DataView DataViewfna;
            DataViewfna = new DataView();
            DataViewfna.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                DataViewfna.Sort = "FNA_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                DataViewfna.Sort = "FNA_TITLE";

            ddlFunctionalArea.DataSource = DataViewfna;
            ddlFunctionalArea.DataTextField = "Desc";
            ddlFunctionalArea.DataValueField = "FNA_ID";
            ddlFunctionalArea.DataBind();

            ddlFunctionalArea.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Same steps for active job titles, using JBT_CODE, JBT_TITLE and JBT_ID.
        /// </summary>
        private void GetJobTitle()
        {
            IBLOperations bl = SetupBLFactory.GetJobTitle();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+JBT_CODE+')' + ' ' + JBT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "JBT_TITLE + ' ' + '('+JBT_CODE+')'");

            DataView DataView;
            DataView = new DataView();
            DataView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                DataView.Sort = "JBT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                DataView.Sort = "JBT_TITLE";
            ddlJobTitle.DataSource = DataView;
            ddlJobTitle.DataTextField = "Desc";
            ddlJobTitle.DataValueField = "JBT_ID";
            ddlJobTitle.DataBind();

            ddlJobTitle.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Same steps for active sections, using SEC_CODE, SEC_TITLE and SEC_ID.
        /// </summary>
        private void GetSections()
        {
            IBLOperations bl = SetupBLFactory.GetSection();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), " '('+ SEC_CODE + ')' +' ' + SEC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '(' + SEC_CODE+')'");

            DataView DataView;
            DataView = new DataView();
            DataView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                DataView.Sort = "SEC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                DataView.Sort = "SEC_TITLE";
            ddlSection.DataSource = DataView;
            ddlSection.DataTextField = "Desc";
            ddlSection.DataValueField = "SEC_ID";
            ddlSection.DataBind();

            ddlSection.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Each export format is checked against its own action GUID, so a user may be
                // allowed one format and not another. When the check fails, the handler does
                // nothing and shows no message.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "38E116B2-659C-46E4-B02A-4EC1BCCE0454"))
                {
                    // Filtering, paging and the pager are switched off and IgnorePaging is set, so
                    // the document holds every matching row rather than only the current page. The
                    // Action column, which holds the row buttons, is hidden from the output.
                    RadGrid1.AllowFilteringByColumn = false;
                    RadGrid1.ExportSettings.IgnorePaging = true;
                    RadGrid1.AllowPaging = false;
                    RadGrid1.MasterTableView.GetColumn("Action").Visible = false;

                    RadGrid1.ExportSettings.OpenInNewWindow = true;
                    RadGrid1.PagerStyle.Visible = false;
                    RadGrid1.AllowPaging = false;
                    RadGrid1.MasterTableView.ExportToWord();

                    // After the export, RefreshUrl applies the search-button refresh and shows
                    // menus and groups from the M and S query values.
                    RefreshUrl();
                }
            
            }
            catch (Exception ex)
            {
                // On failure the success image is hidden and the error image shown.
                // GetExceptionMessage may map the raw message to other text; when it returns null,
                // the raw exception message is shown instead.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }


        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62"))
                {
                    

                    RadGrid1.AllowFilteringByColumn = false;
                    RadGrid1.ExportSettings.IgnorePaging = true;
                    // The PDF page is 1300 by 700 mm with 10 mm margins on every side, which
                    // leaves 1280 by 680 mm for the grid.
                    RadGrid1.ExportSettings.Pdf.PageWidth = new System.Web.UI.WebControls.Unit(1300, UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageHeight = new System.Web.UI.WebControls.Unit(700, UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageLeftMargin = new System.Web.UI.WebControls.Unit(10, UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageRightMargin = new System.Web.UI.WebControls.Unit(10, UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageBottomMargin = new System.Web.UI.WebControls.Unit(10, UnitType.Mm);
                    RadGrid1.ExportSettings.Pdf.PageTopMargin = new System.Web.UI.WebControls.Unit(10, UnitType.Mm);
                    RadGrid1.MasterTableView.GetColumn("Action").Visible = false;

                    // Title and Author go into the PDF document properties, and PageTitle is
                    // printed on the pages; all three are used exactly as written.
                    RadGrid1.ExportSettings.Pdf.Title = "Employee Inforamtion";
                    RadGrid1.ExportSettings.Pdf.PageTitle = "Employee Inforamtion";
                    RadGrid1.ExportSettings.Pdf.Author = "Example Systems Company";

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
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }
        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Same steps as the Word export, writing the grid through ExportToExcel without
                // the PDF page setup.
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
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }

        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Same steps as the Word export, writing the grid through ExportToCSV.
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
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }


        /// <summary>
        /// Applies UXUtilities.Refresh to the search button and shows menus and groups using M and
        /// S from the query string. int.Parse throws when either value is missing or not numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSearch);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }


        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Searches only when the user is authorised for the search action. The refresh and
            // menu calls at the end run either way, with the menu index fixed at 0 rather than
            // taken from M.
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "aac75695-8761-4b66-b02b-f8edec423d0c"))
            {
                getJDSearchCriteria();
                RadGrid1.DataBind();
                // With "GriFilter" set to "0" the grid's filter row is collapsed. Any other value,
                // including a missing key, makes the filter menu visible instead.
                string FlagFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                if (FlagFilter == "0")
                {
                    RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                {
                    RadGrid1.FilterMenu.Visible = true;
                }

            }
            UXUtilities.Refresh(btnSearch, NewJD);
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 0);
        }

        protected void RadGrid_DeleteRecord(object source, GridCommandEventArgs e)
        {
            try
            {

                // Deletes the clicked row's job description by sending one envelope to the
                // business layer's Remove. The master is a JobDescriptionSchema carrying only the
                // JD_ID. The detail list holds experience, language, qualification, skills and
                // section-detail schemas keyed by the same ID, plus a sync log entry.
                List<object> details = new List<object>();
                IEnvelope jobdetail = new Envelope();

                // If the command came from an item that is not a GridDataItem, item is null and
                // the exception on the next lines is handled by the catch below. The grid must
                // have JD_ID and JD_CODE columns, whose cell text is used as given.
                GridDataItem item = e.Item as GridDataItem;
                string JDID;
                string JDCode;
                JDID = item["JD_ID"].Text;
                JDCode = item["JD_CODE"].Text;

                IBLJobDescription BLJobDescription = ProfileBLFactory.GetJobDescription();

                JobDescriptionSchema BJobDescription1 = new JobDescriptionSchema();
                BJobDescription1.JobDescriptionID = JDID;
                jobdetail.SetMaster(BJobDescription1);

                JDExperienceSchema BExperience1New = new JDExperienceSchema();
                BExperience1New.JobDescriptionID = JDID;
                details.Add(BExperience1New);

                JDLanguageSchema BLanguageNew = new JDLanguageSchema();
                BLanguageNew.JobDescriptionID = JDID;
                details.Add(BLanguageNew);

                JDQualificationSchema BQualificactionNew = new JDQualificationSchema();
                BQualificactionNew.JobDescriptionID = JDID;
                details.Add(BQualificactionNew);

                JDSkillsSchema BSkillsNew = new JDSkillsSchema();
                BSkillsNew.JobDescriptionID = JDID;
                details.Add(BSkillsNew);

                JDSectionDetailSchema BDetailNew = new JDSectionDetailSchema();
                BDetailNew.JobDescriptionID = JDID;
                details.Add(BDetailNew);

                // The sync log entry records action D, the table ID looked up by the JPFL_JD table
                // name, and the deleting user's name from the session. The JD code is its first
                // key and the other five keys are empty.
                SETUP.CORE.HRMSSynlogSchema BSynLog1 = new SETUP.CORE.HRMSSynlogSchema();
                BSynLog1.HSL_Isyncid = CommonMethods.getMaxSyncID();
                BSynLog1.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.JPFL_JD.ToString());
                BSynLog1.HSL_sEmployee = Convert.ToString(((Dictionary<string, string>)Session["User"])["Name"]);
                BSynLog1.HSL_spkname1 = JDCode;
                BSynLog1.HSL_spkname2 = string.Empty;
                BSynLog1.HSL_spkname3 = string.Empty;
                BSynLog1.HSL_spkname4 = string.Empty;
                BSynLog1.HSL_spkname5 = string.Empty;
                BSynLog1.HSL_spkname6 = string.Empty;
                BSynLog1.HSL_saction = TORSADEX.HR.HRIS.CORE.SyncAction.D.ToString();
                BSynLog1.HSL_syncTag = 0;
                BSynLog1.HSL_HRMSsyncTag = 0;
                BSynLog1.HSL_HRMSsyncMessage = string.Empty;
                BSynLog1.HSL_Verify = "Y";
                BSynLog1.HSL_Approve = 1;
                BSynLog1.HSL_Reject = 0;
                details.Add(BSynLog1);

                jobdetail.SetDetail(details);

                // Convert.ToInt32 turns a null result into 0. Only exactly 1 counts as success;
                // any other value leaves the message label and images as they were.
                int res = Convert.ToInt32(BLJobDescription.Remove(jobdetail));

                if (res == 1)
                {
                    // Reloading the criteria after success replaces the grid's DataSource, so the
                    // deleted row is absent the next time the grid binds.
                    getJDSearchCriteria();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    CORE.Utilities.SetMessage(lblMessage, "Record Deleted Successfully", CORE.MessageType.Success);
                }

            }
            catch (Exception ex)
            {
                // Error text is cut to its first 60 characters after SetMessage has set it, so a
                // 75-character message shows only characters 0 to 59. Only the mapped-message
                // branch switches the images and calls RefreshUrl.
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, message,
                                              MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                    RefreshUrl();
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
         

        }

        /// <summary>
        /// Saves the five combo selections into CommonMethods.UserContext so FillAllDropDowns can
        /// hand them back on a later first load. The status combo and the code text are not saved.
        /// </summary>
        private void ChangeDropDownValues()
        {
            CommonMethods.UserContext.Department = ddlDepartments.SelectedValue;
            CommonMethods.UserContext.Section = ddlSection.SelectedValue;
            CommonMethods.UserContext.FunctionalArea = ddlFunctionalArea.SelectedValue;
            CommonMethods.UserContext.JobTitle = ddlJobTitle.SelectedValue;
            CommonMethods.UserContext.Location = ddlLocation.SelectedValue;
        }

        /// <summary>
        /// Every selected combo (SelectedIndex above 0) adds an equality test on the JD alias, and
        /// a non-empty code adds an exact JD_CODE match. Each value is put between single quotes
        /// with any quote inside it doubled, and every condition ends in " AND ".
        /// </summary>
        private void getJDSearchCriteria()
        {
            // Because every reload passes through here, paging or sorting also writes the current
            // selections into UserContext.
            ChangeDropDownValues();
            StringBuilder strQuery = new StringBuilder();

            strQuery.Append(" WHERE ");
            if (ddlDepartments.SelectedIndex > 0)
            {
                strQuery.Append("JD.DPT_ID='" + ddlDepartments.SelectedValue.Replace("'", "''") + "' AND ");
            }
            if (ddlSection.SelectedIndex > 0)
            {
                strQuery.Append("JD.SEC_ID='" + ddlSection.SelectedValue.Replace("'", "''") + "' AND ");
            }
            if (ddlFunctionalArea.SelectedIndex > 0)
            {
                strQuery.Append("JD.FNA_ID='" + ddlFunctionalArea.SelectedValue.Replace("'", "''") + "' AND ");
            }
            if (ddlJobTitle.SelectedIndex > 0)
            {
                strQuery.Append("JD.JBT_ID='" + ddlJobTitle.SelectedValue.Replace("'", "''") + "' AND ");
            }
            if (ddlJDStatus.SelectedIndex > 0)
            {
                strQuery.Append("JD.JD_Status='" + ddlJDStatus.SelectedValue.Replace("'", "''") + "' AND ");
            }
            if (ddlLocation.SelectedIndex > 0)
            {
                strQuery.Append("JD.LOC_ID='" + ddlLocation.SelectedValue.Replace("'", "''") + "' AND ");
            }
            if (!string.IsNullOrEmpty(txtJDCode.Text))
            {
                strQuery.Append("JD.JD_CODE='" + txtJDCode.Text.Replace("'", "''") + "' AND ");
            }
            // " WHERE " is 7 characters. With no conditions, Remove(0, 6) leaves a single space,
            // so the search gets no WHERE at all. Otherwise the text ends in " AND ", and
            // Remove(Length - 5, 4) cuts " AND" but keeps the final space. For example, " WHERE
            // JD.DPT_ID='5' AND " (25 characters) loses positions 20 to 23 and becomes " WHERE
            // JD.DPT_ID='5' ".
            if (strQuery.Length == 7)
                strQuery.Remove(0, strQuery.Length - 1);
            if (strQuery.Length > 7)
                    strQuery = strQuery.Remove((strQuery.Length - 5), 4);


            // The clause travels to the business layer as the envelope's master, and the rows come
            // back in the first table of the returned master DataSet.
            IBLJobDescription BLJobDescription = ProfileBLFactory.GetJobDescription();
            IEnvelope objEnvelope1 = new Envelope();
            objEnvelope1.SetMaster(strQuery.ToString());
            DataSet ds = (DataSet)BLJobDescription.GetJDBySearch(objEnvelope1).GetMaster();

            // The grid shows a text Status derived from JD_STATUS: "1" becomes Active, and
            // anything else becomes In-active. That includes DBNull, whose ToString is empty.
            ds.Tables[0].Columns.Add("Status");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (dr["JD_STATUS"].ToString() == "1")
                    dr["Status"] = "Active";
                else
                    dr["Status"] = "In-active";
            }

            // Only DataSource is set here; binding is left to the caller, such as the DataBind in
            // btnSearch_Click, or to the grid after NeedDataSource.
            RadGrid1.DataSource = ds;
        }

        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {

            // Every rebind reloads from the current selections. For reasons other than an explicit
            // Rebind call, such as paging, sorting or the first bind, it also runs
            // ControlFieldListingGrid. It then passes the user ID, "Sample" and the grid's page
            // size to UXUtilities.InsertScreenSettings.
            if (e.RebindReason != GridRebindReason.ExplicitRebind)
            {
                getJDSearchCriteria();
                ControlFieldListingGrid();
                UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, "Sample", RadGrid1.PageSize);
            }
            else
            {
                getJDSearchCriteria();
            }
        }

        protected void RadGrid1_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {

            // For the grid's filter row, adds an onkeyup attribute to each listed column's filter
            // text box that calls the client function fireFilterCommand with that column name and
            // a Contains match. Each column must exist in the grid, and its filter cell's first
            // control must be a TextBox, or this handler throws.
            if (e.Item is GridFilteringItem)
            {
                GridFilteringItem filteringItem = e.Item as GridFilteringItem;
                TextBox txtBox = filteringItem["JD_CODE"].Controls[0] as TextBox;
                txtBox.Attributes.Add("onkeyup", "fireFilterCommand('JD_CODE','Contains',this, event)");

                GridFilteringItem filteringItem1 = e.Item as GridFilteringItem;
                TextBox txtBox1 = filteringItem1["JD_TITLE"].Controls[0] as TextBox;
                txtBox1.Attributes.Add("onkeyup", "fireFilterCommand('JD_TITLE','Contains',this, event)");

                GridFilteringItem filteringItem2 = e.Item as GridFilteringItem;
                TextBox txtBox2 = filteringItem2["JBT_TITLE"].Controls[0] as TextBox;
                txtBox2.Attributes.Add("onkeyup", "fireFilterCommand('JBT_TITLE','Contains',this, event)");


                GridFilteringItem filteringItem3 = e.Item as GridFilteringItem;
                TextBox txtBox3 = filteringItem3["DPT_TITLE"].Controls[0] as TextBox;
                txtBox3.Attributes.Add("onkeyup", "fireFilterCommand('DPT_TITLE','Contains',this, event)");


                GridFilteringItem filteringItem4 = e.Item as GridFilteringItem;
                TextBox txtBox4 = filteringItem4["LOC_TITLE"].Controls[0] as TextBox;
                txtBox4.Attributes.Add("onkeyup", "fireFilterCommand('LOC_TITLE','Contains',this, event)");


                GridFilteringItem filteringItem5 = e.Item as GridFilteringItem;
                TextBox txtBox5 = filteringItem5["FNA_TITLE"].Controls[0] as TextBox;
                txtBox5.Attributes.Add("onkeyup", "fireFilterCommand('FNA_TITLE','Contains',this, event)");


                GridFilteringItem filteringItem6 = e.Item as GridFilteringItem;
                TextBox txtBox6 = filteringItem6["Adm_rep"].Controls[0] as TextBox;
                txtBox6.Attributes.Add("onkeyup", "fireFilterCommand('Adm_rep','Contains',this, event)");


                GridFilteringItem filteringItem7 = e.Item as GridFilteringItem;
                TextBox txtBox7 = filteringItem7["Fun_rep"].Controls[0] as TextBox;
                txtBox7.Attributes.Add("onkeyup", "fireFilterCommand('Fun_rep','Contains',this, event)");


                // This filter matches the "Active" and "In-active" text added in
                // getJDSearchCriteria, not the numeric JD_STATUS.
                GridFilteringItem filteringItem8 = e.Item as GridFilteringItem;
                TextBox txtBox8 = filteringItem8["Status"].Controls[0] as TextBox;
                txtBox8.Attributes.Add("onkeyup", "fireFilterCommand('Status','Contains',this, event)");


            }
        }

        private void ControlFieldListingGrid()
        {
        }



        protected void NewJPClick(object source, EventArgs e)
        {
            // Opens NewJD.aspx with id=0, M=0, S=1 and the session token as sys. Response.Redirect
            // ends the current response at this call.
            Response.Redirect("~/jp/NewJD.aspx?M=0&S=1&sys=" + ((Dictionary<string, string>)Session["User"])["Token"] + "&id=0");
        }

      
        protected void JDListingItemDataBound(object source, GridItemEventArgs e)
        {
            // For each data row, the edit button posts to NewJD.aspx with the row's JD_ID, the
            // current M and S and the session token. The copy button posts to the same page with
            // M=1 and Copyto=Copy added. Because these are PostBackUrl values, clicking posts the
            // form to NewJD.aspx rather than back to this page. S is parsed with int.Parse, so a
            // non-numeric S throws during binding.
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton btnedit = (ImageButton)e.Item.FindControl("lnkEdit");
                if (btnedit != null)
                    btnedit.PostBackUrl = "NewJD.aspx?id=" + ((GridEditableItem)item)["JD_ID"].Text + "&M=" +
                                          Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];

                ImageButton btncopy = (ImageButton)e.Item.FindControl("lnkCopy");
                if (btncopy != null)
                    btncopy.PostBackUrl = "NewJD.aspx?id=" + ((GridEditableItem)item)["JD_ID"].Text + "&M=1&s=" +
                                        int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"] + "&Copyto=Copy";

            }
        }



    }

}
