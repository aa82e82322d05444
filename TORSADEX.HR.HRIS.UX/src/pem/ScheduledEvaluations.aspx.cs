/*
 * Shows scheduled performance assessments in RadGrid1, filtered by assessment form, department,
 * section, location, year, an own-or-all choice and a checkbox that keeps Final rows. Page_Load
 * restores the filters from a parameter string saved in session, from query-string keys or from
 * cache entries, and the session flag MoveToNextScreen decides between redirecting to
 * Evaluation.aspx and rebinding. BindSechduleConsolGrid queries the schedules, derives a display
 * status and a previous-stage status for each row, keeps the bound table in session and caches the
 * chosen filters. RadGrid1_ItemCommand sends the row keys and those filters onward, and the two
 * bulk buttons reassign assessors to the logged-in administrator.
 */
#region "Using"
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Configuration;
#endregion

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class ScheduledEvaluations : BaseClass
    {
        #region "Declaration"
        /// <summary>
        /// Read from the DropDownSortingOrder app setting when the page instance is created. The
        /// Populate methods use it to pick the label format and the sort key: "1" gives "(code)
        /// title" sorted by code, "2" gives "(code) title" sorted by title, "3" gives "title
        /// (code)" sorted by title, and "4" gives "title (code)" sorted by code. Any other value,
        /// including a missing setting, adds no Desc column and leaves the view in table order.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Decides whether BindSechduleConsolGrid may show "Record Not Found" on a postback. A new
        /// page instance is created for each request, so the flag starts as true every time.
        /// </summary>
        private bool _bolShowMessage = true;
        #endregion

        #region Properties
         /// <summary>
         /// Employee id of the logged-in user, resolved in BindSechduleConsolGrid through
         /// GetEmployeeByUserId. It is kept in ViewState so that it survives postbacks. The
         /// bulk-update buttons pass it as the new assessor, and the Evaluate command copies it
         /// into Session["CandidateName"]. It stays an empty string until the first bind of the
         /// grid.
         /// </summary>
         public string LoginedUserId
        {
            get
            {
                if (ViewState["loginuserid"] != null)
                    return ViewState["loginuserid"].ToString();
                return string.Empty;
            }
            set
            {
                ViewState["loginuserid"] = value;
            }
        }
        //To add a flag to identify Perfomorance Admin Group
         public bool IsPerfomormanceAdminGroup
        {
            // Kept in ViewState and set once, on the first load, from IsPerformanceAdminGroup. A
            // missing entry reads as false. The flag decides whether the grid gets a checkbox1
            // column, whether Evaluate can open the assessor popup, and whether btnRefresh_Click
            // shows the assessor list items.
            get
            {
                if (ViewState["isperfomormanceadmingroup"] != null)
                    return Convert.ToBoolean(ViewState["isperfomormanceadmingroup"]);
                return false;
            }
            set
            {
                ViewState["isperfomormanceadmingroup"] = value;
            }
        }

        //to DataBind RadGrid1 to add checkbox,update change assessor functionality

        public DataTable RadGrid1DataSource
        {
            // Kept in Session rather than ViewState, so the table stays on the server between
            // requests of the same session. It holds exactly the table last bound to RadGrid1,
            // after Final rows were filtered out, and btnAllAssessorBulk_Click reads every row
            // from it. btnRefresh_Click clears it by writing null to the same "RadGrid1" key.
            get
            {
                DataTable g = (DataTable)Session["RadGrid1"];
                if (g != null)
                    return g;
                return null;
            }
            set
            {
                Session["RadGrid1"] = value;
            }

        }

        #endregion

        #region "Event Handlers"
        /// <summary>
        /// Runs on every request in three steps. First it copies filter values into the dropdowns
        /// and checkboxes, from Session["CandidateParameter"] if that is present, otherwise from
        /// the Dep_Code family of query keys. Next the MoveToNextScreen flag chooses one of three
        /// actions: redirect, restore from cache and rebind, or clear the cache. Finally, on the
        /// first load only, it checks permissions, fills the lists, applies the admin visibility
        /// rules and restores the saved page size.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // All six variables come from the parameterless GetCacheManager call, so each refers
            // to the default configured cache manager. The entries are told apart only by the
            // names passed to CommonMethods.CacheKey.
            ICacheManager cacheManager = CacheFactory.GetCacheManager();

            ICacheManager Assessmentformcache = CacheFactory.GetCacheManager();
            ICacheManager Departmentcache = CacheFactory.GetCacheManager();
            ICacheManager Sectioncache = CacheFactory.GetCacheManager();
            ICacheManager Locationcache = CacheFactory.GetCacheManager();
            ICacheManager Yearcache = CacheFactory.GetCacheManager();
            // The parameter string is the query string built by the Evaluate command when an admin
            // opens a row owned by another assessor. Split on '&', fields 10 to 17 are Dep_Code,
            // Loc_Code, Year_Code, Sec_Code, AssForm_Code, MyAss_Code, AllAss_Code and
            // isFinal_Code, in that order.
            if (Session["CandidateParameter"] != null)
            {
                // The catch is empty, so any exception stops the copying and is swallowed. For
                // example, a string with fewer than 18 fields fails at the first missing index,
                // and the fields after that point keep their current state.
                try
                {

                    // Example: with the field "Dep_Code=12", Split('&')[10] gives "Dep_Code=12"
                    // and Split('=')[1] gives "12". Unlike the query-string branch, a value of "0"
                    // is non-empty here and is applied too.
                    if ((Session["CandidateParameter"] != null ? Convert.ToString(Session["CandidateParameter"].ToString().Split('&')[10].Split('=')[1]) : "") != "")
                    {
                        ddlDepartment.SelectedValue = Session["CandidateParameter"] != null ? Session["CandidateParameter"].ToString().Split('&')[10].Split('=')[1] : "";

                    }
                    if ((Session["CandidateParameter"] != null ? Convert.ToString(Session["CandidateParameter"].ToString().Split('&')[11].Split('=')[1]) : "") != "")
                    {
                        ddlLocation.SelectedValue = Session["CandidateParameter"] != null ? Session["CandidateParameter"].ToString().Split('&')[11].Split('=')[1] : "";

                    }
                    if ((Session["CandidateParameter"] != null ? Convert.ToString(Session["CandidateParameter"].ToString().Split('&')[12].Split('=')[1]) : "") != "")
                    {
                        ddl_Year.SelectedValue = Session["CandidateParameter"] != null ? Session["CandidateParameter"].ToString().Split('&')[12].Split('=')[1] : "";

                    }
                    if ((Session["CandidateParameter"] != null ? Convert.ToString(Session["CandidateParameter"].ToString().Split('&')[13].Split('=')[1]) : "") != "")
                    {
                        ddlSection.SelectedValue = Session["CandidateParameter"] != null ? Session["CandidateParameter"].ToString().Split('&')[13].Split('=')[1] : "";

                    }
                    if ((Session["CandidateParameter"] != null ? Convert.ToString(Session["CandidateParameter"].ToString().Split('&')[14].Split('=')[1]) : "") != "")
                    {
                        ddlAssessmentForm.SelectedValue = Session["CandidateParameter"] != null ? Session["CandidateParameter"].ToString().Split('&')[14].Split('=')[1] : "";

                    }
                    if ((Session["CandidateParameter"] != null ? Convert.ToString(Session["CandidateParameter"].ToString().Split('&')[15].Split('=')[1]) : "") != "")
                    {
                        // The field holds bool.ToString() output, so it is "True" or "False". Any
                        // other non-empty text unchecks the button.
                        if ((Session["CandidateParameter"] != null ? Session["CandidateParameter"].ToString().Split('&')[15].Split('=')[1] : "") == "True")
                        {
                            rbMyAssessment.Checked = true;
                        }
                        else
                        {
                            rbMyAssessment.Checked = false;
                        }

                    }

                    if ((Session["CandidateParameter"] != null ? Convert.ToString(Session["CandidateParameter"].ToString().Split('&')[16].Split('=')[1]) : "") != "")
                    {
                        if ((Session["CandidateParameter"] != null ? Session["CandidateParameter"].ToString().Split('&')[16].Split('=')[1] : "") == "True")
                        {
                            rbAllAssessment.Checked = true;
                        }
                        else
                        {
                            rbAllAssessment.Checked = false;
                        }

                    }

                    if ((Session["CandidateParameter"] != null ? Convert.ToString(Session["CandidateParameter"].ToString().Split('&')[17].Split('=')[1]) : "") != "")
                    {
                        if ((Session["CandidateParameter"] != null ? Session["CandidateParameter"].ToString().Split('&')[17].Split('=')[1] : "") == "True")
                        {
                            chkFinal.Checked = true;
                        }
                        else
                        {
                            chkFinal.Checked = false;
                        }

                    }

                }
                catch
                {
                }
                finally
                {
                    // The parameter string is cleared unless MoveToNextScreen is set, because the
                    // redirect branch below still needs the string to build its Evaluation.aspx
                    // URL.
                    if (Session["MoveToNextScreen"] == null)
                        Session["CandidateParameter"] = null;
                }
            }

            else if (Request.QueryString["Dep_Code"] != null)
            {

                // This branch runs when the page is reached through a URL built by the Evaluate
                // command. A value of "0" is the placeholder item and is skipped. Once Dep_Code is
                // present, the other seven keys are read with ToString() and no null check, so all
                // of them must be in the URL.
                if (Request.QueryString["Dep_Code"].ToString() != "0")
                {
                    ddlDepartment.SelectedValue = Request.QueryString["Dep_Code"].ToString();
                }
                if (Request.QueryString["Loc_Code"].ToString() != "0")
                {
                    ddlLocation.SelectedValue = Request.QueryString["Loc_Code"].ToString();
                }

                if (Request.QueryString["Year_Code"].ToString() != "0")
                {
                    ddl_Year.SelectedValue = Request.QueryString["Year_Code"].ToString();
                }
                if (Request.QueryString["Sec_Code"].ToString() != "0")
                {
                    ddlSection.SelectedValue = Request.QueryString["Sec_Code"].ToString();
                }
                if (Request.QueryString["AssForm_Code"].ToString() != "0")
                {
                    ddlAssessmentForm.SelectedValue = Request.QueryString["AssForm_Code"].ToString();
                }
                // The comparison is an exact match on "True", as produced by bool.ToString() when
                // the URL was built. Any other value unchecks.
                if (Request.QueryString["MyAss_Code"].ToString() == "True")
                {
                    rbMyAssessment.Checked = true;
                }
                else
                {
                    rbMyAssessment.Checked = false;
                }
                if (Request.QueryString["AllAss_Code"].ToString() == "True")
                {
                    rbAllAssessment.Checked = true;
                }
                else
                {
                    rbAllAssessment.Checked = false;
                }
                if (Request.QueryString["isFinal_Code"].ToString() == "True")
                {
                    chkFinal.Checked = true;
                }
                else
                {
                    chkFinal.Checked = false;
                }
            }
                // If the flag is true, the cached filters are dropped and the browser goes to
                // Evaluation.aspx with the saved string. If it is false, the filters cached by the
                // last bind are put back and the grid is rebound. If it is absent, the cached
                // filters are cleared.
                if (Session["MoveToNextScreen"] != null)
                {
                    if (Convert.ToBoolean(Session["MoveToNextScreen"]))
                    {

                        // The filter cache is emptied before leaving, so a later visit starts
                        // without these selections.
                        if (cacheManager.Contains(CommonMethods.CacheKey("CurrentUserId"))) cacheManager.Remove(CommonMethods.CacheKey("CurrentUserId"));
                        if (Assessmentformcache.Contains(CommonMethods.CacheKey("AssessmentForm"))) Assessmentformcache.Remove(CommonMethods.CacheKey("AssessmentForm"));
                        if (Departmentcache.Contains(CommonMethods.CacheKey("DepartmentCode"))) Departmentcache.Remove(CommonMethods.CacheKey("DepartmentCode"));
                        if (Sectioncache.Contains(CommonMethods.CacheKey("SectionCode"))) Sectioncache.Remove(CommonMethods.CacheKey("SectionCode"));
                        if (Locationcache.Contains(CommonMethods.CacheKey("LocationCode"))) Locationcache.Remove(CommonMethods.CacheKey("LocationCode"));
                        if (Yearcache.Contains(CommonMethods.CacheKey("SchYear"))) Yearcache.Remove(CommonMethods.CacheKey("SchYear"));
                        string ParametersValues = string.Empty;
                        // The string is read before the two session keys are nulled on the
                        // following lines. Reversing that order would redirect with an empty query
                        // string.
                        ParametersValues = Session["CandidateParameter"] != null ? Session["CandidateParameter"].ToString() : string.Empty;
                        Session["MoveToNextScreen"] = null;
                        Session["CandidateParameter"] = null;

                        // Response.Redirect with one argument ends the response, so the rest of
                        // Page_Load does not run.
                        Response.Redirect("Evaluation.aspx?" + ParametersValues);
                    }
                    else
                    {
                        if (cacheManager.Contains(CommonMethods.CacheKey("CurrentUserId")))
                        {
                            string strUserId = (string)cacheManager.GetData(CommonMethods.CacheKey("CurrentUserId"));
                        }
                        // These values were stored as strings at the end of
                        // BindSechduleConsolGrid, and only for lists whose selected index was
                        // above 0. A filter left on the placeholder therefore has no entry and
                        // keeps its current selection.
                        if (Assessmentformcache.Contains(CommonMethods.CacheKey("AssessmentForm")))
                        {
                            string strPlanId = (string)Assessmentformcache.GetData(CommonMethods.CacheKey("AssessmentForm"));

                            ddlAssessmentForm.SelectedValue = strPlanId;
                        }
                        if (Departmentcache.Contains(CommonMethods.CacheKey("DepartmentCode")))
                        {
                            string strDeptId = (string)Departmentcache.GetData(CommonMethods.CacheKey("DepartmentCode"));

                            ddlDepartment.SelectedValue = strDeptId;
                        }
                        if (Sectioncache.Contains(CommonMethods.CacheKey("SectionCode")))
                        {
                            string strSecId = (string)Sectioncache.GetData(CommonMethods.CacheKey("SectionCode"));

                            ddlSection.SelectedValue = strSecId;
                        }
                        if (Locationcache.Contains(CommonMethods.CacheKey("LocationCode")))
                        {
                            string strLocId = (string)Locationcache.GetData(CommonMethods.CacheKey("LocationCode"));

                            ddlLocation.SelectedValue = strLocId;
                        }
                        if (Yearcache.Contains(CommonMethods.CacheKey("SchYear")))
                        {
                            string strYearId = (string)Yearcache.GetData(CommonMethods.CacheKey("SchYear"));

                            ddl_Year.SelectedValue = strYearId;
                        }

                        // Rebinds with the restored filters, then clears both session keys so the
                        // next load takes the clear-cache branch.
                        BindSechduleConsolGrid();
                        Session["MoveToNextScreen"] = null;
                        Session["CandidateParameter"] = null;
                    }
                }
                else
                {
                    // With no flag, filter values cached by an earlier bind are dropped, so a
                    // normal visit uses the defaults or the values just copied from the session or
                    // the query string.
                    if (cacheManager.Contains(CommonMethods.CacheKey("CurrentUserId"))) cacheManager.Remove(CommonMethods.CacheKey("CurrentUserId"));
                    if (Assessmentformcache.Contains(CommonMethods.CacheKey("AssessmentForm"))) Assessmentformcache.Remove(CommonMethods.CacheKey("AssessmentForm"));
                    if (Departmentcache.Contains(CommonMethods.CacheKey("DepartmentCode"))) Departmentcache.Remove(CommonMethods.CacheKey("DepartmentCode"));
                    if (Sectioncache.Contains(CommonMethods.CacheKey("SectionCode"))) Sectioncache.Remove(CommonMethods.CacheKey("SectionCode"));
                    if (Locationcache.Contains(CommonMethods.CacheKey("LocationCode"))) Locationcache.Remove(CommonMethods.CacheKey("LocationCode"));
                    if (Yearcache.Contains(CommonMethods.CacheKey("SchYear"))) Yearcache.Remove(CommonMethods.CacheKey("SchYear"));

                }

            
            // The message area is reset on every load. Event handlers that run later in the page
            // lifecycle can set it again.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Setup runs only on the first load. Postbacks rely on the event handlers and on
            // RadGrid1_NeedDataSource.
            if (Page.IsPostBack)
            {
            }
            else
            {
                try
                {
                    // Passes the session user's token, a fixed identifier and the raw query string
                    // to UXUtilities.CanView. Any exception raised from here on skips the
                    // remaining setup and goes to the catch below.
                    UXUtilities.CanView(((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"],
                        "FF9D6056-6FC8-426F-B955-5E6B91EEA69F", Request.QueryString.ToString());
                    // OnLoad sets the title, menus and default dates. GetSelectedCandidateSchedule
                    // then binds RadGrid2 for id "0", and after that the five filter lists are
                    // filled.
                    OnLoad();
                    GetSelectedCandidateSchedule("0", 0);
                    PopulateAssessmentForm();
                    PopulateDepartment();
                    PopulateLocation();
                    PopulateSection();
                    GetYears();
                    
                   
                    // Arriving with filter keys in the URL binds the grid at once through the
                    // refresh handler, whose EventArgs argument is not used, and resets employeeID
                    // to "0".
                    if (Request.QueryString["Dep_Code"] != null)
                    {
                        btnRefresh_Click(sender,null);
                        Session["employeeID"] = "0";
                        ShowHideFilter();
                       
                    }


                    // Stored in ViewState, so later postbacks reuse the result without asking the
                    // group service again.
                    IBLEmployeeGroup groupObj = SetupBLFactory.GetEmployeeGroup();
                    IsPerfomormanceAdminGroup = groupObj.IsPerformanceAdminGroup(CommonMethods.UserContext.EmployeeID);

                    // Membership in the general admin group alone decides whether the own/all
                    // radio buttons and the two assessor links are visible. It is checked
                    // separately from the performance-admin flag.
                    if (CheckGeneralAdminGroup(CommonMethods.UserContext.EmployeeID))
                    {
                        rbAllAssessment.Visible = true;
                        rbMyAssessment.Visible = true;
                        liSelectedAssessor.Visible = true;
                        lbtnSelectedAssessor.Visible = true;
                        liAllAssessor.Visible = true;
                        lBtnAllAssessor.Visible = true;
                        
                    }
                    else
                    {
                        rbAllAssessment.Visible = false;
                        rbMyAssessment.Visible = false;
                        liSelectedAssessor.Visible = false;
                        lbtnSelectedAssessor.Visible = false;
                        liAllAssessor.Visible = false;
                        lBtnAllAssessor.Visible = false;
                    }

                    _bolShowMessage = false;

                    _bolShowMessage = true;
                    UXUtilities.Refresh(btnRefresh, lbtnSelectedAssessor, lBtnAllAssessor);
                    // Restores the page size this user last saved for the screen named in the
                    // HScreenName hidden field.
                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                }
                catch (Exception ex)
                {
                    // The error icon is shown with at most the first 60 characters of the message.
                    // For example, a 75-character message shows characters 0 to 59. RefreshUrl
                    // then redraws the menus from the M and S query values.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    if (ex.Message.Trim().ToString().Length < 60)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                    }
                    RefreshUrl();
                }
            }
        }

        /// <summary>
        /// When the GriFilter app setting is "0", the grid's filter row is collapsed. Any other
        /// value, including a missing setting, makes the filter menu visible.
        /// </summary>
        private void ShowHideFilter()
        {
            string filter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
            if (filter == "0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                RadGrid1.FilterMenu.Visible = true;
        }


        /// <summary>
        /// Int32.Parse on the S query value throws if the value is missing or not a number. On the
        /// first load that exception is caught in Page_Load.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Assessments";
            HtmlGenericControl column = (HtmlGenericControl)Master.FindControl("contentcolumn");
            column.Visible = true;
            UXUtilities.ShowMenus(Master, 2, Int32.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 2);

            // Sets the date range from 1 January of the current year to now. "01/01/" reads the
            // same whether the current culture puts the day or the month first.
            dtDateFrom.SelectedDate=dtDateFrom.SelectedDate = Convert.ToDateTime("01/01/" + DateTime.Now.Year);
            dtDateTo.SelectedDate = DateTime.Now;
        }

        /// <summary>
        /// Fills the year list with "-- Select --" (value "0") and then one item for each year from
        /// 2008 to the current year. In 2010, for example, that gives 2008, 2009 and 2010. The
        /// current year is preselected only when the calendar-period table has a first row with a
        /// start date; otherwise "0" is selected.
        /// </summary>
        private void GetYears()
        {           
          

            IBLCalenderPeriod BLObj = SetupBLFactory.GetCalenderPeriod();
            DataSet CP = BLObj.GetCurrentPeriod().GetMaster() as DataSet;
            DataView DV = new DataView();
            DateTime mindate;
            string defaultSelect = "0";
            DV = CP.Tables[0].DefaultView;
            DV.Sort = "CLP_ID";
            if (CP.Tables.Count > 0 && CP.Tables[0].Rows.Count > 0 && DV.Table.Rows[0]["CLP_DATESTART"] != null)
            {
                mindate = Convert.ToDateTime(DV.Table.Rows[0]["CLP_DATESTART"].ToString());
                defaultSelect = DateTime.Now.Year.ToString();
            }


            RadComboBoxItem listItem = new RadComboBoxItem();

            RadComboBoxItem lstitem = new RadComboBoxItem();
            lstitem.Text = "-- Select --";
            lstitem.Value = "0";
            ddl_Year.Items.Add(lstitem);

            for (int yyyy = 2008; yyyy <= DateTime.Now.Year; yyyy++)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = yyyy.ToString();
                item.Value = yyyy.ToString();
                ddl_Year.Items.Add(item);
            }
            ddl_Year.SelectedValue = defaultSelect;
        }


        /// <summary>
        /// Fetches the schedule for the given id through GetByID and binds it to RadGrid2. When
        /// that grid gets any rows, the RadGrid1 row at RowIndex is marked selected. Page_Load
        /// calls it with "0" and 0; the row-click command passes a candidate id and the clicked
        /// index.
        /// </summary>
        private void GetSelectedCandidateSchedule(string _id, Int32 RowIndex)
        {
            IBLOperations blObject;
            IEnvelope reqEnvelope = new Envelope();
            blObject = PerformanceBLFactory.GetScheduleEvaluation();
            reqEnvelope.SetMaster(_id);
            DataSet dsBand = blObject.GetByID(reqEnvelope).GetMaster() as DataSet;
            RadGrid2.DataSource = dsBand;
            RadGrid2.DataBind();
            if (RadGrid2.Items.Count > 0)
            {
                RadGrid1.Items[RowIndex].Selected = true;
            }
        }

        /// <summary>
        /// Desc is a DataColumn expression that the DataTable computes for each row. For example,
        /// code "D01" with title "Finance" shows "(D01) Finance" for sort orders 1 and 2 and
        /// "Finance (D01)" for 3 and 4. The "Please Select" item with value "0" is inserted only
        /// when there are rows. That "0" is the value the other code treats as no filter.
        /// </summary>
        private void PopulateDepartment()
        {
            IBLOperations blObject;
            IEnvelope reqEnvelope = new Envelope();
            blObject = SetupBLFactory.GetDepartment();
            DataSet dsDepartments = blObject.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsDepartments.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsDepartments.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");

            DataView dv = new DataView();
            dv.Table = dsDepartments.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "DPT_TITLE";

            ddlDepartment.DataTextField = "Desc";
            ddlDepartment.DataValueField = "DPT_ID";
            ddlDepartment.DataSource = dv;
            ddlDepartment.DataBind();
            if (dsDepartments.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem li = new RadComboBoxItem();
                li.Text = "Please Select";
                li.Value = "0";
                ddlDepartment.Items.Insert(0, li);
            }
        }
        /// <summary>
        /// Same pattern as PopulateDepartment, over the active sections, using SEC_CODE, SEC_TITLE
        /// and SEC_ID.
        /// </summary>
        private void PopulateSection()
        {
            IBLOperations blObject;
            IEnvelope reqEnvelope = new Envelope();
            blObject = SetupBLFactory.GetSection();
            DataSet dsSection = blObject.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsSection.Tables[0].Columns.Add("Desc", typeof(string), " '('+ SEC_CODE + ')' +' ' + SEC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsSection.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '(' + SEC_CODE+')'");

            DataView dv = new DataView();
            dv.Table = dsSection.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "SEC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "SEC_TITLE";

            ddlSection.DataTextField = "Desc";
            ddlSection.DataValueField = "SEC_ID";
            ddlSection.DataSource = dv;
            ddlSection.DataBind();
            if (dsSection.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem li = new RadComboBoxItem();
                li.Text = "Please Select";
                li.Value = "0";
                ddlSection.Items.Insert(0, li);
            }
        }
        /// <summary>
        /// Same pattern as PopulateDepartment, over the active locations, using LOC_CODE, LOC_TITLE
        /// and LOC_ID.
        /// </summary>
        private void PopulateLocation()
        {
            IBLOperations blObject;
            IEnvelope reqEnvelope = new Envelope();
            blObject = SetupBLFactory.GetLocation();
            DataSet dsLocation = blObject.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsLocation.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsLocation.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");

            DataView dv = new DataView();
            dv.Table = dsLocation.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "LOC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "LOC_TITLE";

            ddlLocation.DataTextField = "Desc";
            ddlLocation.DataValueField = "LOC_ID";
            ddlLocation.DataSource = dv;
            ddlLocation.DataBind();
            if (dsLocation.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem li = new RadComboBoxItem();
                li.Text = "Please Select";
                li.Value = "0";
                ddlLocation.Items.Insert(0, li);
            }
        }
        /// <summary>
        /// Same pattern as PopulateDepartment, except that plans come from GetAllActivePlans with
        /// an empty envelope instead of GetAll(RecordStatus.Active). Items are labelled from
        /// PLN_CODE and PLN_TITLE and take PLN_ID as the value.
        /// </summary>
        private void PopulateAssessmentForm()
        {
            IEnvelope reqEnvelope = new Envelope();
            IBLAssessmentPlan blObject = PerformanceBLFactory.GetAssessmentPlan();
            DataSet dsAssessmentForms = blObject.GetAllActivePlans(reqEnvelope).GetMaster() as DataSet;

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsAssessmentForms.Tables[0].Columns.Add("Desc", typeof(string), "'('+PLN_CODE+')' + ' ' + PLN_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsAssessmentForms.Tables[0].Columns.Add("Desc", typeof(string), "PLN_TITLE + ' ' + '('+PLN_CODE+')'");

            DataView dv = new DataView();
            dv.Table = dsAssessmentForms.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "PLN_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "PLN_TITLE";

            ddlAssessmentForm.DataTextField = "Desc";
            ddlAssessmentForm.DataValueField = "PLN_ID";
            ddlAssessmentForm.DataSource = dv;
            ddlAssessmentForm.DataBind();
            if (dsAssessmentForms.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem li = new RadComboBoxItem();
                li.Text = "Please Select";
                li.Value = "0";
                ddlAssessmentForm.Items.Insert(0, li);
            }
        }

        /// <summary>
        /// Builds the filter schema from the dropdowns and the session, fetches the schedules, and
        /// fills two derived columns for each row, which costs one extra service call per row. It
        /// then removes Final rows unless chkFinal is checked, binds RadGrid1, keeps the bound
        /// table in session and rewrites the filter cache. Any exception shows a message of at most
        /// 60 characters and skips the steps after the failure, including the cache update.
        /// </summary>
        private void BindSechduleConsolGrid()
        {
            #region "variables declaration"
            IBLScheduledEvaluation blObject;
            blObject = PerformanceBLFactory.GetScheduleEvaluation();

            //To get EMP_ID by UserId from table TBL_S_USER
            IBLEmployee BLObjectEMP;
            BLObjectEMP = SetupBLFactory.GetEmployee();

            IEnvelope reqEnvelope = new Envelope();
            IEnvelope reqEnvelope1 = new Envelope();
            IEnvelope reqEnvelopeEmp = new Envelope();
            AssessmentPlanSchema reqMasterSchema = new AssessmentPlanSchema();
            AssessmentPlanSchema reqMasterSchema1 = new AssessmentPlanSchema();
            #endregion
            try
            {
                // Maps the login user id to an employee id. That id becomes the CurrentUserId
                // filter and is also kept in LoginedUserId.
                string UserID = Utilities.CurrentUserID;
                reqEnvelopeEmp.SetMaster(UserID);

                reqMasterSchema.CurrentUserId = BLObjectEMP.GetEmployeeByUserId(reqEnvelopeEmp);
                LoginedUserId = reqMasterSchema.CurrentUserId;
                reqMasterSchema.PlanID = ddlAssessmentForm.SelectedValue;
                reqMasterSchema.DepartmentCode = ddlDepartment.SelectedValue;
                reqMasterSchema.SectionCode = ddlSection.SelectedValue;
                reqMasterSchema.LocationCode = ddlLocation.SelectedValue;
                reqMasterSchema.SchYear = ddl_Year.SelectedValue;
                // Session["employeeID"] must be set before this runs. btnRefresh_Click and the
                // Dep_Code path in Page_Load set it to "0". If it is missing, the exception lands
                // in the catch below and its text is shown.
                reqMasterSchema.employeeidJD = Session["employeeID"].ToString();
                // Session["empId"] is optional. When it is absent, SelectedEmployeesId is left
                // unset.
                if ( Session["empId"]!=null)
                reqMasterSchema.SelectedEmployeesId = Session["empId"].ToString();

                reqEnvelope.SetMaster(reqMasterSchema);
                DataSet dsSchedules = new DataSet();

                // The boolean passed to the query is simply the state of the "my assessments"
                // radio button.
                if (rbMyAssessment.Checked)
                     dsSchedules = blObject.GetSechduleCustomelyConditionedByAssessor(reqEnvelope,true).GetMaster() as DataSet;
                else                  
                     dsSchedules = blObject.GetSechduleCustomelyConditionedByAssessor(reqEnvelope,false).GetMaster() as DataSet;


                // Both derived columns are added to the returned table before the loop fills them.
                // A row skipped by the loop keeps DBNull in both.
                dsSchedules.Tables[0].Columns.Add("ASMNT_STATUS");
                dsSchedules.Tables[0].Columns.Add("PreviousStgStatus");

                for (int ss = 0; ss <= dsSchedules.Tables[0].Rows.Count - 1; ss++)
                {
                    string strcrntstgSts = "",
                        strprevstgSts = "",
                        strCndidateID = "",
                        strCurrStg = "",
                        strPrevStg = "";
                    double dblcrntstgPos = 0,
                        dblprevstgPos = 0;
                    int current_id = 0,
                        prev_id = 0;
                    int currIndex = -1;
                    // A row needs a non-blank PLNSTG_ID and EMP_ID, or it is skipped.
                    // DBNull.ToString() gives "", so the blank test also catches database nulls.
                    if(dsSchedules.Tables[0].Rows[ss]["PLNSTG_ID"] == null ||
                            dsSchedules.Tables[0].Rows[ss]["PLNSTG_ID"].ToString().Trim() == "")
                        continue;
                    
                       current_id = Convert.ToInt32(dsSchedules.Tables[0].Rows[ss]["PLNSTG_ID"].ToString().Trim());

                    if (dsSchedules.Tables[0].Rows[ss]["EMP_ID"] == null ||
                        dsSchedules.Tables[0].Rows[ss]["EMP_ID"].ToString().Trim() == "")
                    {
                        continue; 
                    }
                    else
                        strCndidateID = dsSchedules.Tables[0].Rows[ss]["EMP_ID"].ToString().Trim();



                        #region "Status based on stages with Color"

                        // One schema and one envelope are reused for every row. Each pass
                        // overwrites year, candidate and plan before calling SetMaster, so no
                        // value carries over from the previous row.
                        reqMasterSchema1.SchYear = ddl_Year.SelectedValue;
                        reqMasterSchema1.CurrentUserId = strCndidateID;
                        reqMasterSchema1.PlanID = ddlAssessmentForm.SelectedValue;
                        reqEnvelope1.SetMaster(reqMasterSchema1);

                        DataSet dsStages = blObject.GetPreviousStageStatus(reqEnvelope1).GetMaster() as DataSet;
                        // Sorting by PLNSTG_SORTORDER makes a position in the view equal to the
                        // stage's place in the plan sequence.
                        DataView dv = new DataView(dsStages.Tables[0], "", "PLNSTG_SORTORDER", DataViewRowState.CurrentRows);

                        // Finds the position of this row's stage in the sorted stage list. If the
                        // stage is not found, currIndex stays -1 and the previous status stays "".
                        for (int previd = 0; previd <= dv.Count - 1; previd++)
                        {
                            if (dv[previd]["PLNSTG_ID"] == null ||
                                dv[previd]["PLNSTG_ID"].ToString().Trim() == "")
                                continue;
                            prev_id = Convert.ToInt32(dv[previd]["PLNSTG_ID"].ToString().Trim());
                            if (prev_id == current_id)
                            {
                                if (previd == 0)
                                {
                                    currIndex = 0;
                                    break;
                                }
                                else
                                {
                                    currIndex = previd;
                                    break;
                                }
                            }
                        }
                        // Example: stages sorted S1, S2, S3 with the current stage S3 give
                        // currIndex 2, so the PrevStgStatus of S2's entry at index 1 is used. The
                        // first stage has no predecessor, so it gets "".
                        if (currIndex == 0)
                        {
                            strprevstgSts = "";

                        }
                        else if (currIndex > 0)
                        {
                            if (dv[currIndex - 1]["PrevStgStatus"] == null || dv[currIndex - 1]["PrevStgStatus"].ToString().Trim() == "")
                            {
                                strprevstgSts = "";
                            }
                            else
                            {
                                strprevstgSts = dv[currIndex - 1]["PrevStgStatus"].ToString().Trim();
                            }
                        }



                        // Load assessor related details..

                        if (dsSchedules.Tables[0].Rows[ss]["ASMSTG_STATUS"] == null ||
                            dsSchedules.Tables[0].Rows[ss]["ASMSTG_STATUS"].ToString().Trim() == "")
                        {
                            strcrntstgSts = "";
                        }
                        else
                        {
                            strcrntstgSts = dsSchedules.Tables[0].Rows[ss]["ASMSTG_STATUS"].ToString().Trim();
                        }

                        // A blank status or "Pending" in any letter case is displayed as "Not
                        // Started". Any other status is copied unchanged.
                        if ((strcrntstgSts == null || strcrntstgSts.Trim() == "" || strcrntstgSts.Trim().ToLower() == "Pending".ToLower()) && dblcrntstgPos <= 0)
                        {
                            dsSchedules.Tables[0].Rows[ss]["ASMNT_STATUS"] = "Not Started";
                        }
                        else
                            dsSchedules.Tables[0].Rows[ss]["ASMNT_STATUS"] = strcrntstgSts.ToString();

                        // A blank or "Pending" previous status becomes "Not Started", except in
                        // row 0 of the result table, which gets "".
                        if (( strprevstgSts.Trim() == "" || strprevstgSts.Trim().ToLower() == "Pending".ToLower()) && dblprevstgPos <= 0)
                        {
                            if(ss==0)
                                dsSchedules.Tables[0].Rows[ss]["PreviousStgStatus"] = "";
                            else
                            dsSchedules.Tables[0].Rows[ss]["PreviousStgStatus"] = "Not Started";
                        }
                        else
                            dsSchedules.Tables[0].Rows[ss]["PreviousStgStatus"] = strprevstgSts.ToString();

                        // A row whose scheduled date is before today and whose status is not
                        // "Final" (compared case-insensitively) has its status wrapped in red font
                        // HTML. For example, "Not Started" scheduled for yesterday becomes "<font
                        // color='red'> Not Started </font>". Final rows are never wrapped, so the
                        // 'Final' filter further down still matches them.
                        if (Convert.ToDateTime(dsSchedules.Tables[0].Rows[ss]["ASMSCHDT_DATESCHEDULED"].ToString()) < DateTime.Now.Date
                            && dsSchedules.Tables[0].Rows[ss]["ASMNT_STATUS"].ToString().ToLower() != "Final".ToLower())
                            dsSchedules.Tables[0].Rows[ss]["ASMNT_STATUS"] = "<font color='red'> " + dsSchedules.Tables[0].Rows[ss]["ASMNT_STATUS"].ToString() + " </font>";
                    }
                     #endregion
                

                if (dsSchedules.Tables.Count > 0 && dsSchedules.Tables[0].Rows.Count > 0)
                {
                    // Uses a 500-pixel grid for 7 or more rows and 290 pixels otherwise. With no
                    // rows the height is left unchanged.
                    if (dsSchedules.Tables[0].Rows.Count >= 7)
                        RadGrid1.Height = Unit.Pixel(500);
                    else
                        RadGrid1.Height = Unit.Pixel(290);
                }

                //checkbox visible if the current user has admin rights
                if (IsPerfomormanceAdminGroup)
                {
                    // Only performance admins get the checkbox1 column, and every row starts
                    // unticked.
                    if (dsSchedules != null && dsSchedules.Tables.Count > 0)
                    {

                        dsSchedules.Tables[0].Columns.Add("checkbox1", typeof(bool));
                        for (int i = 0; i < dsSchedules.Tables[0].Rows.Count; i++)
                        {
                            dsSchedules.Tables[0].Rows[i]["checkbox1"] = false;
                        }
                    }
                }

                //final chek
                if (!chkFinal.Checked)
                {
                    DataTable dt = new DataTable();
                    if (dsSchedules.Tables[0].Rows.Count > 0)
                    {

                        DataRow[] drow = dsSchedules.Tables[0].Select("ASMNT_STATUS <> 'Final'");
                        // CopyToDataTable throws on an empty sequence, so it is called only when
                        // at least one row passed the filter. Otherwise the original table is
                        // used. When the result has no rows at all, an empty new DataTable is
                        // bound.
                        if (drow != null && drow.Length > 0)
                        {
                            dt = dsSchedules.Tables[0].Select("ASMNT_STATUS <> 'Final'").CopyToDataTable();
                        }
                        else
                            dt = dsSchedules.Tables[0];
                    }
                    RadGrid1.DataSource = dt;
                    RadGrid1.DataBind();
                    // The session copy is the exact table that was bound, so
                    // btnAllAssessorBulk_Click acts on every row the user can page through, with
                    // Final filtering already applied.
                    RadGrid1DataSource = dt;
                }
                else
                {                    
                    RadGrid1.DataSource = dsSchedules;
                    RadGrid1.DataBind();
                    RadGrid1DataSource = dsSchedules.Tables[0];
                }

                // Saves the grid page size for this user and screen, which SetScreenSettings reads
                // back on the next first load.
                UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);

                // "Record Not Found" appears only on a postback and only while _bolShowMessage is
                // true. The first load stays silent when there are no rows.
                if (dsSchedules.Tables[0].Rows.Count == 0 || RadGrid1.Items.Count == 0)
                {
                       
                    if (Page.IsPostBack)
                    {
                        if (_bolShowMessage)
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(lblMessage, "Record Not Found", MessageType.Error);
                        }
                    }
                 
                }
                       

                    ICacheManager cacheManagerEmployee = CacheFactory.GetCacheManager();
                    ICacheManager AssessmentformcachesearchOrd = CacheFactory.GetCacheManager();
                    ICacheManager DepartmentcachesearchOrd = CacheFactory.GetCacheManager();
                    ICacheManager SectioncachesearchOrd = CacheFactory.GetCacheManager();
                    ICacheManager LocationcachesearchOrd = CacheFactory.GetCacheManager();
                    ICacheManager YearcachesearchOrd = CacheFactory.GetCacheManager();

                   // The old entries are removed first because the Add calls below are skipped for
                   // filters left on the placeholder. Without the removal, an earlier choice would
                   // stay cached and Page_Load would restore it.
                   if (cacheManagerEmployee.Contains(CommonMethods.CacheKey("CurrentUserId"))) cacheManagerEmployee.Remove(CommonMethods.CacheKey("CurrentUserId"));
                    if (AssessmentformcachesearchOrd.Contains(CommonMethods.CacheKey("AssessmentForm"))) AssessmentformcachesearchOrd.Remove(CommonMethods.CacheKey("AssessmentForm"));
                    if (DepartmentcachesearchOrd.Contains(CommonMethods.CacheKey("DepartmentCode"))) DepartmentcachesearchOrd.Remove(CommonMethods.CacheKey("DepartmentCode"));
                    if (SectioncachesearchOrd.Contains(CommonMethods.CacheKey("SectionCode"))) SectioncachesearchOrd.Remove(CommonMethods.CacheKey("SectionCode"));
                    if (LocationcachesearchOrd.Contains(CommonMethods.CacheKey("LocationCode"))) LocationcachesearchOrd.Remove(CommonMethods.CacheKey("LocationCode"));
                    if (YearcachesearchOrd.Contains(CommonMethods.CacheKey("SchYear"))) YearcachesearchOrd.Remove(CommonMethods.CacheKey("SchYear"));

                    if (!string.IsNullOrEmpty(reqMasterSchema.CurrentUserId)) cacheManagerEmployee.Add(CommonMethods.CacheKey("CurrentUserId"), reqMasterSchema.CurrentUserId);
                    // Only real choices, with a selected index above 0, are cached. Page_Load
                    // reads them back when MoveToNextScreen is false.
                    if (ddlAssessmentForm.SelectedIndex > 0) AssessmentformcachesearchOrd.Add(CommonMethods.CacheKey("AssessmentForm"), ddlAssessmentForm.SelectedValue);
                    if (ddlDepartment.SelectedIndex > 0) DepartmentcachesearchOrd.Add(CommonMethods.CacheKey("DepartmentCode"), ddlDepartment.SelectedValue);
                    if (ddlSection.SelectedIndex > 0) SectioncachesearchOrd.Add(CommonMethods.CacheKey("SectionCode"), ddlSection.SelectedValue);
                    if (ddlLocation.SelectedIndex > 0) LocationcachesearchOrd.Add(CommonMethods.CacheKey("LocationCode"), ddlLocation.SelectedValue);
                    if (ddl_Year.SelectedIndex > 0) YearcachesearchOrd.Add(CommonMethods.CacheKey("SchYear"), ddl_Year.SelectedValue);
            }
            catch (Exception exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (exp.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, exp.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, exp.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }

        /// <summary>
        /// Int32.Parse on the M and S query values throws if either is missing or not a number. The
        /// bulk handlers call this method inside their catch blocks as well.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnRefresh, lBtnAllAssessor, lbtnSelectedAssessor);
            UXUtilities.ShowMenus(Master, Int32.Parse(Request.QueryString["M"]), Int32.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, Int32.Parse(Request.QueryString["M"]));
        }


        /// <summary>
        /// A returned size of 0 means nothing is saved, so the page size from the markup stays in
        /// effect.
        /// </summary>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int pageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (pageSize != 0)
            {
                RadGrid1.PageSize = pageSize;
            }
        }

        /// <summary>
        /// When the Hhide hidden field is "1", the criteria table tbCri and the "hide" link are
        /// shown. Any other value hides them and shows the "show" link. btnRefresh_Click sets the
        /// field to "0", so the criteria collapse after each search.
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

        //if true enable assessor change option and view all candidates option
        private bool CheckGeneralAdminGroup(string EMP_ID)
        {
            // Any row returned for the employee counts as membership. Zero rows means the employee
            // is not in the group.
            IBLEmployeeGroup bl = SetupBLFactory.GetEmployeeGroup();
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(EMP_ID);
            DataSet ds = (DataSet)bl.CheckEmpIsGeneralAdminGroup(envelope).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        #endregion

        #region ddl events

        protected void ddl_Year_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void cmbEmployee_SelectedIndexChanged(object o, RadComboBoxSelectedIndexChangedEventArgs e)
        {
        }

        #endregion

        #region grid events

        protected void RadGrid2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The command name chooses the path. "Evaluate" opens the evaluation for the row. An empty
        /// name loads that candidate's schedule into RadGrid2. Any other command simply rebinds the
        /// grid.
        /// </summary>
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName == "Evaluate")
            {
                // A performance admin working on a row that belongs to another assessor gets a
                // popup. Admins on their own rows, and all other users, are redirected to
                // Evaluation.aspx.
                if (IsPerfomormanceAdminGroup)
                {
                    // Compares the current user id with the text of the row's Assessor_UserId
                    // cell.
                    if (CommonMethods.UserContext.UserID != ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["Assessor_UserId"].Text)
                    {
                        // Key order matters here, because Page_Load reads Dep_Code to isFinal_Code
                        // by their positions 10 to 17 after splitting on '&'. M, S and JobTitle
                        // are URL-encoded, so an '&' inside those values cannot shift the
                        // positions. Inserting a key before Dep_Code would move every index that
                        // Page_Load reads.
                        Session["CandidateParameter"] = "MU=PM&M=" + HttpUtility.UrlEncode(Request.QueryString["M"]) + "&S=" + HttpUtility.UrlEncode(Request.QueryString["S"]) +
                                                            "&c=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["AsmSch_CandidateId"].Text +
                                                            "&p=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLN_ID"].Text +
                                                            "&STGID=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLNSTG_ID"].Text +
                                                            "&Year=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["ASMSCH_YEAR"].Text +
                                                            "&JobTitle=" + HttpUtility.UrlEncode(((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["JD_TITLE"].Text) +
                                                            "&PeriodId=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PERIOD_ID"].Text +
                                                            "&FormType=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLN_EFFCTVEMONTHFR"].Text +
                                                      "&Dep_Code=" + ddlDepartment.SelectedValue.ToString() +
                                                                 "&Loc_Code=" + ddlLocation.SelectedValue.ToString() +
                                                                "&Year_Code=" + ddl_Year.SelectedValue.ToString() +
                                                                 "&Sec_Code=" + ddlSection.SelectedValue.ToString() +
                                                                "&AssForm_Code=" + ddlAssessmentForm.SelectedValue.ToString() +
                                                                 "&MyAss_Code=" + rbMyAssessment.Checked.ToString() +
                                                                 "&AllAss_Code=" + rbAllAssessment.Checked.ToString()+
                                                                 "&isFinal_Code=" + chkFinal.Checked.ToString();
                        // A pipe-separated string of SCHASR_ID, the candidate's first name and the
                        // admin's employee id, written to Session["CandidateName"].
                        Session["CandidateName"] = "SCHASR_ID=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["SCHASR_ID"].Text +
                                                    "|CandidateName=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["EMP_FIRSTNAME"].Text +
                                                    "|LoginUserID=" + LoginedUserId;

                        ClientScriptManager cs = Page.ClientScript;
                        Type cstype = this.GetType();
                        String csname1 = "OpenWindow";

                        string assessorBoxUrl =
                            "../pem/AssessorManagementBox.aspx?MU=PM&M=" + HttpUtility.UrlEncode(Request.QueryString["M"]) + "&S="
                            + HttpUtility.UrlEncode(Request.QueryString["S"]) + "&c=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["AsmSch_CandidateId"].Text + "&p="
                            + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLN_ID"].Text + "&STGID=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLNSTG_ID"].Text
                            + "&Year=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["ASMSCH_YEAR"].Text + "&JobTitle=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["JD_TITLE"].Text + "&PeriodId=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PERIOD_ID"].Text
                            + "&FormType=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLN_EFFCTVEMONTHFR"].Text + "&Dep_Code=" + ddlDepartment.SelectedValue.ToString()
                             + "&Loc_Code=" + ddlLocation.SelectedValue.ToString() + "&Year_Code=" + ddl_Year.SelectedValue.ToString()
                             + "&Sec_Code=" + ddlSection.SelectedValue.ToString()
                             + "&AssForm_Code=" + ddlAssessmentForm.SelectedValue.ToString()
                             + "&MyAss_Code=" + rbMyAssessment.Checked.ToString()
                             + "&AllAss_Code=" + rbAllAssessment.Checked.ToString()
                             + "&isFinal_Code=" + chkFinal.Checked.ToString();

                        // JavaScriptStringEncode escapes the URL for the single-quoted JavaScript
                        // literal. The final true argument makes ASP.NET add the script tags, and
                        // the "OpenWindow" key registers the script once per page render.
                        cs.RegisterStartupScript(cstype, csname1,
                            "window.open('" + HttpUtility.JavaScriptStringEncode(assessorBoxUrl)
                            + "','ChangeAssessor'," + "'top=150,left=385, width=600, height=375');", true);

                    }
                    else
                    {
                        // Response.Redirect ends this request. When the user comes back through a
                        // URL like this one, Page_Load's query-string branch restores the filter
                        // keys from it.
                        Response.Redirect("Evaluation.aspx?MU=PM&M=" + HttpUtility.UrlEncode(Request.QueryString["M"]) + "&S=" + HttpUtility.UrlEncode(Request.QueryString["S"]) +
                                                            "&c=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["AsmSch_CandidateId"].Text +
                                                            "&p=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLN_ID"].Text +
                                                            "&STGID=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLNSTG_ID"].Text +
                                                            "&Year=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["ASMSCH_YEAR"].Text +
                                                            "&JobTitle=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["JD_TITLE"].Text +
                                                            "&PeriodId=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PERIOD_ID"].Text +
                                                            "&FormType=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLN_EFFCTVEMONTHFR"].Text +
                                                      "&Dep_Code=" + ddlDepartment.SelectedValue.ToString() +
                                                                 "&Loc_Code=" + ddlLocation.SelectedValue.ToString() +
                                                                "&Year_Code=" + ddl_Year.SelectedValue.ToString() +
                                                                 "&Sec_Code=" + ddlSection.SelectedValue.ToString() +
                                                                "&AssForm_Code=" + ddlAssessmentForm.SelectedValue.ToString() +
                                                                 "&MyAss_Code=" + rbMyAssessment.Checked.ToString() +
                                                                 "&AllAss_Code=" + rbAllAssessment.Checked.ToString() +
                                                                 "&isFinal_Code=" + chkFinal.Checked.ToString());
                    }
                }
                else
                {
                    // Non-admins get the same URL with an extra PlanId key that repeats the p
                    // value.
                    Response.Redirect("Evaluation.aspx?MU=PM&M=" + HttpUtility.UrlEncode(Request.QueryString["M"]) + "&S=" + HttpUtility.UrlEncode(Request.QueryString["S"]) +
                                                        "&c=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["AsmSch_CandidateId"].Text +
                                                        "&p=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLN_ID"].Text +
                                                             "&STGID=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLNSTG_ID"].Text +
                                                             "&Year=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["ASMSCH_YEAR"].Text +
                                                            "&JobTitle=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["JD_TITLE"].Text +
                                                             "&PeriodId=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PERIOD_ID"].Text +
                                                             "&PlanId=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLN_ID"].Text +
                                                            "&FormType=" + ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["PLN_EFFCTVEMONTHFR"].Text +
                                                      "&Dep_Code=" + ddlDepartment.SelectedValue.ToString() +
                                                                 "&Loc_Code=" + ddlLocation.SelectedValue.ToString() +
                                                                "&Year_Code=" + ddl_Year.SelectedValue.ToString() +
                                                                 "&Sec_Code=" + ddlSection.SelectedValue.ToString() +
                                                                "&AssForm_Code=" + ddlAssessmentForm.SelectedValue.ToString() +
                                                                 "&MyAss_Code=" + rbMyAssessment.Checked.ToString() +
                                                                 "&AllAss_Code=" + rbAllAssessment.Checked.ToString() +
                                                                 "&isFinal_Code=" + chkFinal.Checked.ToString());
                }
            }
            else if (e.CommandName == "")
            {
                // Binds RadGrid2 with the clicked row's AsmSch_CandidateId, marks that row
                // selected and saves the page size again.
                GetSelectedCandidateSchedule(((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["AsmSch_CandidateId"].Text, e.Item.ItemIndex);
                UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
            }
            else
            {
                BindSechduleConsolGrid();
            }
        }

        /// <summary>
        /// Initial-load requests are skipped, so a first load binds data only through the explicit
        /// calls in Page_Load. Later rebinds requested by the grid run the full query again. The
        /// criteria panel state and the page size are reapplied on every call.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason != GridRebindReason.InitialLoad)
            {
                BindSechduleConsolGrid();
            }
            ControlFieldListingGrid();
            UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
        }

        #endregion

        #region btn events

        /// <summary>
        /// Clears the session table and sets employeeID to "0", which BindSechduleConsolGrid
        /// requires. It then binds and collapses the criteria panel.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Session["RadGrid1"] = null;
            Session["employeeID"] = "0";
            BindSechduleConsolGrid();
            Hhide.Value = "0";
            ControlFieldListingGrid();
            if (IsPerfomormanceAdminGroup)
            {
                liSelectedAssessor.Visible = true;
                liAllAssessor.Visible = true;
            }
        }

        protected void MyAssessment_OnCheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// RadGrid1.Items holds only the rows on the current grid page, so only ticked rows on that
        /// page are collected. Example: ticks on SCHASR_ID 15 and 22 build ", 15, 22", and
        /// Substring(1) turns it into " 15, 22".
        /// </summary>
        protected void btnSelectedAssessorBulk_Click(object sender, EventArgs e)
        {
            string CndIds = string.Empty;
            try
            {
                //To get list of id's of the selected candidate
                foreach (GridDataItem item in RadGrid1.Items)
                {
                    CheckBox chk = item.FindControl("chkCandidate") as CheckBox;

                    if (chk.Checked)
                        CndIds = CndIds + ", " + item["SCHASR_ID"].Text;
                }

                // With nothing ticked, the thrown message is shown through the catch below and no
                // update is sent.
                if (CndIds.Trim() == string.Empty) throw new Exception("Please select the candidates to apply Bulk Update");

                //remove first comma..
                CndIds = CndIds.Substring(1);
                int res =0;
                IBLScheduleAssessor ud = PerformanceBLFactory.GetScheduleAssessor();
                // Every collected schedule-assessor id is reassigned to LoginedUserId. A result of
                // 0 or less shows no success message, but the menus are still redrawn.
                res = ud.BulkUpdateAssessorByScheduledAssessorId(LoginedUserId,CndIds);
                if (res > 0)
                {
                    lblMessage.Text = "All the selected candidates' Assessors are updated by Current Administrator";
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                }
                RefreshUrl();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                // GetExceptionMessage may give a mapped message for the raw text. When it returns
                // null, the raw exception message is shown.
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    
                RefreshUrl();
            }
        }

        /// <summary>
        /// Takes the ids from the table kept in session by the last bind, not from the grid page.
        /// That covers every row the filters returned, including rows on other pages. With no
        /// stored table, the exception text is shown and nothing is updated.
        /// </summary>
        protected void btnAllAssessorBulk_Click(object sender, EventArgs e)
        {
           
                string CndIds = string.Empty;
                try
                {
                    //To get list of id's of the all candidate
                    DataTable dtCandidates = null;
                    if (RadGrid1DataSource != null)
                    {
                        dtCandidates = RadGrid1DataSource;
                        foreach(DataRow dr in dtCandidates.Rows)
                        {
                            CndIds = CndIds + ", " + dr["SCHASR_ID"];
                        }
                    }
                    else
                    {
                        throw new Exception("There is no assessment Records to update");
                    }

                    //remove first comma..
                    CndIds = CndIds.Substring(1);

                    int res = 0;
                    IBLScheduleAssessor ud = PerformanceBLFactory.GetScheduleAssessor();
                    res = ud.BulkUpdateAssessorByScheduledAssessorId(LoginedUserId, CndIds);
                    if (res > 0)
                    {
                        lblMessage.Text = "All the candidates' Assessors are updated by Current Administrator";
                        imgerror.Visible = false;
                        imgsuccess.Visible = true;
                    }
                    RefreshUrl();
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
        #endregion

        protected bool isVisible()
        {
            // Returns the ViewState-backed performance-admin flag unchanged.
            if (IsPerfomormanceAdminGroup)
                return true;
            else
                return false; 
        }

    }
}
