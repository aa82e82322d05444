/*
 * Lets a user search employees by year, assessment form, department, location and section, edit
 * each employee's proposed compensation in a grid, and move checked rows through submit, approve,
 * reject, hold and return. On first load the filter lists are filled. Search_Click and the grid's
 * NeedDataSource call Retrieve, which limits the result to rows the current user assesses unless
 * the user's job title matches HR or Admin, and stores the result in Utilities.ds. Grid edits go
 * to grdEmployees_UpdateCommand, which derives the increment and final salary and then inserts or
 * edits the record. The status buttons go through UpdateStatus_Click to UpdateStatus, which
 * updates each checked row and writes history through UpdateHistory; on approval it also sends
 * placement and salary changes with sync log entries. Every action ends in RefreshUrl, which needs
 * M and S on the query string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System.Configuration;
using System.Text.RegularExpressions;

using Telerik.Web.UI;


namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class ProposeCompensation : BaseClass
    {
        /// <summary>
        /// Load Controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Page_Load runs before control event handlers, so this reset clears the previous
            // request's message and status images, and a handler in the same request can still set
            // new ones.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (Page.IsPostBack == true)
            {
            }
            else
            {
                // The access check gets a fixed screen identifier, the sys query value and the
                // whole query string. It runs only on the first load, not on postbacks.
                UXUtilities.CanView(Request.QueryString["sys"], "9691b173-193b-4bbc-8b2a-1ea0d3e940b9", Request.QueryString.ToString());
                // OnLoad parses the S query value with int.Parse, so the first load fails unless S
                // is present and numeric.
                OnLoad();

                // Retrieve reads these lists on later postbacks and tests their placeholder
                // values: "000" for year, department, location and section, and "0" for the
                // assessment form. Changing a placeholder here needs the matching change in
                // Retrieve.
                this.PopulateYear();
                this.PopulateAssessForm();
                this.PopulateDepartment();
                this.PopulateLocation();
                this.PopulateSection();
                this.populateUsers();

                UXUtilities.Refresh(btnSearch);
                UXUtilities.Refresh(BTN_SUBMIT, BTN_RETURN, BTN_REJECT, BTN_HOLD, BTN_APPROVE, BTN_MyAction);

                this.SetScreenSettings(this.HScreenName.Value, CommonMethods.UserContext.UserID);
            }
        }
        //new code for spnsorting
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Starts as an empty DataSet for every page instance. Retrieve fills it, and it is handed
        /// to Utilities.ds at the end of Retrieve and of grdEmployees_UpdateCommand.
        /// </summary>
        private DataSet _dsEmployees = new DataSet();
        /// <summary>
        /// Show and Hide filter menu in Grids
        /// </summary>
        private void ShowHideFilter()
        {
            string val;
            // When the GriFilter app setting is "0", the grid's filter row is collapsed. Any other
            // value, including a missing setting, makes the filter menu visible.
            val = ConfigurationManager.AppSettings["GriFilter"];
            if (val == "0")
            {
                grd_Employees.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                grd_Employees.FilterMenu.Visible = true;
        }
        /// <summary>
        /// Build Header
        /// </summary>
        private void OnLoad()
        {
            // The master page must contain contenttitle and contentcolumn. If either is missing,
            // FindControl returns null and setting the property throws NullReferenceException.
            HtmlGenericControl pageTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            pageTitle.InnerText = "Compensations";
            HtmlGenericControl pageBody = (HtmlGenericControl)Master.FindControl("contentcolumn");
            pageBody.Visible = true;

            // On first load the menu and group index is fixed at 2 and only S comes from the query
            // string. RefreshUrl later takes the index from the M query value instead.
            UXUtilities.ShowMenus(Master,2, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 2);
            
        }
        /// <summary>
        /// Populate year from 2008 to 2023
        /// </summary>
        private void PopulateYear()
        {
            // The placeholder "000" is added first, then one item per year from 2008 through the
            // server's current year inclusive, with text and value both the year string. The
            // placeholder stays selected, so Retrieve rejects a search until a real year is
            // picked.
            RadComboBoxItem objItem = new RadComboBoxItem();
            objItem.Text = "-- Select --";
            objItem.Value = "000";
            ddlb_Year.Items.Add(objItem);

            for (int i = 2008; i <= DateTime.Now.Year; i++)
            {
                RadComboBoxItem objItem1 = new RadComboBoxItem();
                objItem1.Text = i.ToString();
                objItem1.Value = i.ToString();
                ddlb_Year.Items.Add(objItem1);
            }
            ddlb_Year.SelectedValue = "000";
        }
        /// <summary>
        /// Populate Assesment Form
        /// </summary>
        private void PopulateAssessForm()
        {
            // The DropDownSortingOrder setting, read into _ddlSortOrder, picks both the label and
            // the order. With "1" the label is "(CODE) TITLE" sorted by code. "2" uses the same
            // label sorted by title. "3" shows "TITLE (CODE)" sorted by title, and "4" uses that
            // label sorted by code. For example, plan code P1 with title Annual shows "(P1)
            // Annual" under "1". Any other value adds no Desc column and leaves the view unsorted.
            // The location, section and department lists use the same scheme.
            IEnvelope env = new Envelope();
            IBLAssessmentPlan blPlan = PerformanceBLFactory.GetAssessmentPlan();
            DataSet ds = (DataSet)blPlan.GetAllActivePlans(env).GetMaster();
            //new code for spnsorting
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+PLN_CODE+')' + ' ' + PLN_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "PLN_TITLE + ' ' + '('+PLN_CODE+')'");
            // The sort is applied to a DataView over the fetched table, so only the bound order
            // changes and the table's row order stays as fetched.
            DataView dv = new DataView();
            dv.Table = ds.Tables[0];
            //new code for spnsorting
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "PLN_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "PLN_TITLE";
            ddlb_AssessmentForm.DataSource = dv;
            ddlb_AssessmentForm.DataTextField = "Desc";
            ddlb_AssessmentForm.DataValueField = "PLN_ID";
            ddlb_AssessmentForm.DataBind();
            // The placeholder "0" is inserted at index 0 after DataBind so that binding does not
            // replace it, and only when at least one plan exists. Retrieve's SelectedIndex == 0
            // test is what rejects a search while this placeholder is still selected.
            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem objItem = new RadComboBoxItem();
                objItem.Text = "-- Select --";
                objItem.Value = "0";
                ddlb_AssessmentForm.Items.Insert(0, objItem);
                ddlb_AssessmentForm.SelectedValue = "0";
            }
        }
        /// <summary>
        /// Populate Location
        /// </summary>
        private void PopulateLocation()
        {
            // Follows the same label and sort scheme as the assessment form list. The value field
            // is LOC_ID and the placeholder value is "000".
            IBLOperations blLocation = SetupBLFactory.GetLocation();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)blLocation.GetAll(RecordStatus.Active).GetMaster();

            //new code for spnsorting
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");
            DataView dv = new DataView();
            dv.Table = ds.Tables[0];

            //new code for spnsorting
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "LOC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "LOC_TITLE";
            ddlb_Location.DataTextField = "Desc";
            ddlb_Location.DataValueField = "LOC_ID";
            ddlb_Location.DataSource = dv;
            ddlb_Location.DataBind();
            // The placeholder is added only when active locations exist, and Retrieve reads "000"
            // as "all locations".
            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem objItem = new RadComboBoxItem();
                objItem.Text = "-- Select --";
                objItem.Value = "000";
                ddlb_Location.Items.Insert(0, objItem);
                ddlb_Location.SelectedValue = "000";
            }
        }

        /// <summary>
        /// Populate Section
        /// </summary>
        private void PopulateSection()
        {
            // Follows the same label and sort scheme, bound on SEC_ID. The placeholder "000" means
            // "all sections" to Retrieve.
            IBLOperations blSection = SetupBLFactory.GetSection();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)blSection.GetAll(RecordStatus.Active).GetMaster();
            //new code for spnsorting
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), " '('+ SEC_CODE + ')' +' ' + SEC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '(' + SEC_CODE+')'");
            DataView dv = new DataView();
            dv.Table = ds.Tables[0];
            //new code for spnsorting
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "SEC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "SEC_TITLE";
            ddlb_Section.DataSource = dv;
            ddlb_Section.DataTextField = "Desc";
            ddlb_Section.DataValueField = "SEC_ID";
            ddlb_Section.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem objItem = new RadComboBoxItem();
                objItem.Text = "-- Select --";
                objItem.Value = "000";
                ddlb_Section.Items.Insert(0, objItem);
                ddlb_Section.SelectedValue = "000";
            }
        }
        /// <summary>
        /// Show Employees with Pending status
        /// </summary>
        private void Approvals()
        {
            // Loads the requests waiting on the current user, in place of the search result, and
            // switches the approval controls to match.
            IBLProposeCompensation blprpcomp = PerformanceBLFactory.GetProposeCompensation();
            DataSet myApproval = new DataSet();


            string userId = CommonMethods.UserContext.UserID;

            string _EmpCode = CommonMethods.UserContext.EmployeeCode;
            string _EmpName = CommonMethods.UserContext.EmployeeName;
            // The user details sent with the user ID depend on the database client. "SqlClient"
            // gives Name + " ( " + Code + " ) ", for example "N ( E01 ) ". Any other client gives
            // "( E01 )  N", with two spaces before the name.
            string _UserDetails = CommonMethods.UserContext.DBClient == "SqlClient" ? _EmpName + " ( " + _EmpCode + " ) " : "(" + " " + _EmpCode + " " + ")" + " " + " " + _EmpName;

            myApproval = blprpcomp.MyApprovals(userId, _UserDetails).GetMaster() as DataSet;
            // Approve and Reject are enabled only when at least one pending row exists. The
            // approval panel tb1 is shown in that case and is not hidden here when there are none;
            // Search_Click hides it.
            if (myApproval.Tables[0].Rows.Count != 0)
            {
                BTN_APPROVE.Enabled = true;
                BTN_REJECT.Enabled = true;
                tb1.Visible = true;
            }
            else
            {
                BTN_APPROVE.Enabled = false;
                BTN_REJECT.Enabled = false;
            }
            // Only the DataSource is set here; the BTN_MyAction case binds the grid afterwards.
            // Any later rebind on a postback goes through grdEmployees_NeedDataSource, which calls
            // Retrieve rather than this method.
            grd_Employees.DataSource = myApproval.Tables[0].DefaultView;
        }
        /// <summary>
        /// Retrieve employees for the selected filters
        /// </summary>
        private void Retrieve()
        {
            // Validates year and assessment form, then builds the filter schema. For each filter
            // an All flag of 1 means "do not filter on this field" and becomes 0 when a real value
            // is chosen. It then fetches employees, fills in current salaries, narrows the rows by
            // assessor, sets the grid's DataSource and stores the set in Utilities.ds.
            IBLProposeCompensation blprpcomp = PerformanceBLFactory.GetProposeCompensation();
            ProposeCompensationSchema sc = new ProposeCompensationSchema();
            IEnvelope env = new Envelope();
            string _Year = "0";
            string _AssessForm = "0";
            string _Dept = "0";
            string _Loc = "0";
            string _Sec = "0";
            int _AllYear = 1;
            int _AllAssessForm = 1;
            int _AllDept = 1;
            int _AllLoc = 1;
            int _AllSec = 1;

            // Year and assessment form are required. If either is missing, an error message is set
            // and the method returns before any query, leaving the grid's DataSource unset.
            if (ddlb_Year.SelectedValue == "000")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please! Select year.", MessageType.Error);
                return;
            }
            else if (ddlb_AssessmentForm.SelectedIndex == 0)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please! Select Assessment.", MessageType.Error);
                return;
            }

            // Each block turns a real selection into a filter. For example, a department left on
            // "000" keeps AllDept 1 and DeptId "0", while choosing department value 12 sets
            // AllDept 0 and DeptId "12".
            if (ddlb_Year.SelectedValue != null && ddlb_Year.SelectedValue.ToString() != "" && ddlb_Year.SelectedValue.ToString() != "000")
            {
                _AllYear = 0;
                _Year = QuoteLiteral(ddlb_Year.SelectedValue.ToString().Trim());
            }
            if (ddlb_AssessmentForm.SelectedValue != null && ddlb_AssessmentForm.SelectedValue.ToString() != "" && ddlb_AssessmentForm.SelectedValue.ToString() != "0")
            {
                _AllAssessForm = 0;
                _AssessForm = QuoteLiteral(ddlb_AssessmentForm.SelectedValue);
            }
            if (ddlb_Department.SelectedValue != null && ddlb_Department.SelectedValue.ToString() != "" && ddlb_Department.SelectedValue.ToString() != "000")
            {
                _AllDept = 0;
                _Dept = QuoteLiteral(ddlb_Department.SelectedValue);
            }
            if (ddlb_Location.SelectedValue != null && ddlb_Location.SelectedValue.ToString() != "" && ddlb_Location.SelectedValue.ToString() != "000")
            {
                _AllLoc = 0;
                _Loc = QuoteLiteral(ddlb_Location.SelectedValue);
            }
            if (ddlb_Section.SelectedValue != null && ddlb_Section.SelectedValue.ToString() != "" && ddlb_Section.SelectedValue.ToString() != "000")
            {
                _AllSec = 0;
                _Sec = QuoteLiteral(ddlb_Section.SelectedValue);
            }

            sc.AllYear = _AllYear;
            sc.YearId = _Year;
            sc.AllAssessForm = _AllAssessForm;
            sc.AssessFormId = _AssessForm;
            sc.AllDept = _AllDept;
            sc.DeptId = _Dept;
            sc.AllLoc = _AllLoc;
            sc.LocId = _Loc;
            sc.AllSec = _AllSec;
            sc.SecId = _Sec;
            // The search sends an empty req_submit and the current user's ID from
            // Utilities.CurrentUserID.
            sc.req_submit = "";
            sc.CurrentUser = Utilities.CurrentUserID;

            env.SetMaster(sc);

            // The result replaces the page's employee set. Every step below assumes the set has a
            // table at index 0.
            _dsEmployees = blprpcomp.GetDataByDeptSecProj(env).GetMaster() as DataSet;

            // get current salary
            for (int i = 0; i < _dsEmployees.Tables[0].Rows.Count; i++)
            {
                // Rows that already have an ACT_ID keep their stored ACT_CURRGROSSSAL. Each row
                // without one gets its current salary looked up by EMP_CODE, with one
                // business-layer call per such row.
                if (_dsEmployees.Tables[0].Rows[i]["ACT_ID"] != null && _dsEmployees.Tables[0].Rows[i]["ACT_ID"].ToString().Trim() != "")
                {
                    continue;
                }
                IEnvelope en = new Envelope();
                string EmpID = _dsEmployees.Tables[0].Rows[i]["EMP_CODE"].ToString();
                en.SetMaster(EmpID);
                _dsEmployees.Tables[0].Rows[i]["ACT_CURRGROSSSAL"] = blprpcomp.GetCurrentSalary(en);
            }

            // The logged-in user's job title decides what is shown. A title matching the regex
            // keeps every row, any other title keeps only the rows the user assesses, and a lookup
            // with no rows or a null result empties the list.
            DataSet dsj = blprpcomp.GetJDTitleBybyEmpID(CommonMethods.UserContext.EmployeeID).GetMaster() as DataSet;
            if (dsj != null)
            {
                if (dsj.Tables[0].Rows.Count > 0)
                {
                    // The \b before the alternatives requires a word start, so "HR Manager" and
                    // "Administrator" match while "CHRO" does not. Only the four listed casings
                    // match, so "Hr Officer" does not.
                    if (Regex.IsMatch(dsj.Tables[0].Rows[0]["JD_TITLE"].ToString(), @"\b(HR|Admin|hr|admin)"))
                    {
                        //Code For Admin And HR                        
                    }
                    else
                    {                        
                        // This table starts with no columns. It stays that way when the result has
                        // no rows or the direct-manager filter matches nothing, so the grid then
                        // binds a column-less table.
                        DataTable dtEmpwithLM_AssessorID = new DataTable();                       
                        if (_dsEmployees.Tables[0].Rows.Count > 0)
                        {
                            // If any row has a dual assessor, the dual rule applies to every row.
                            // Rows are kept when AssesorID_Dual equals the user's employee ID, or
                            // when the row has no dual assessor (null or empty, through ISNULL)
                            // and Assessorid equals the user. For example, with user 7: a row with
                            // dual 7 is kept, a row with dual 9 and assessor 7 is dropped, and a
                            // row with no dual and assessor 7 is kept.
                            var dr = _dsEmployees.Tables[0].Select("AssesorID_Dual <> ''");                            
                            if (dr.ToList().Count > 0)
                            {
                                //For Employee have Dual Supervisor AssessorID_Dual
                                dtEmpwithLM_AssessorID = dr.CopyToDataTable();
                                // The employee ID is placed inside quotes in the filter
                                // expression, so the IDs are compared as strings.
                                dr = _dsEmployees.Tables[0].Select("AssesorID_Dual = '" + CommonMethods.UserContext.EmployeeID + "' OR (ISNULL(AssesorID_Dual, '') = '' AND Assessorid = '" + CommonMethods.UserContext.EmployeeID + "')");
                                if (dr.ToList().Count > 0)
                                {
                                    dtEmpwithLM_AssessorID = dr.CopyToDataTable();
                                    _dsEmployees.Tables.Clear();
                                    _dsEmployees.Tables.Add(dtEmpwithLM_AssessorID);
                                }
                                else
                                {
                                    // When no row matches, the copied table keeps its columns but
                                    // loses its rows, so the grid shows an empty list with the
                                    // original schema.
                                    dtEmpwithLM_AssessorID.Rows.Clear();
                                }
                            }
                            else
                            {
                                //For Employee direct Line Manager
                                dr = _dsEmployees.Tables[0].Select("Assessorid = '" + CommonMethods.UserContext.EmployeeID + "'");
                                // Without any dual assessors, only rows whose Assessorid equals
                                // the user's employee ID remain.
                                if (dr.ToList().Count > 0)
                                {
                                    dtEmpwithLM_AssessorID = dr.CopyToDataTable();
                                    _dsEmployees.Tables.Clear();
                                    _dsEmployees.Tables.Add(dtEmpwithLM_AssessorID);
                                }
                                else
                                {
                                    dtEmpwithLM_AssessorID.Rows.Clear();
                                }
                            }                            
                        }
                        // Whatever branch ran, the data set ends with the filtered table as its
                        // only table. A DataTable can belong to only one DataSet, so clearing
                        // first releases the table before it is added back.
                        _dsEmployees.Tables.Clear();
                        _dsEmployees.Tables.Add(dtEmpwithLM_AssessorID);
                    }
                }
                else//No job profile
                {
                    // A job-title lookup with no rows clears the employee rows instead of showing
                    // them. A null result below does the same.
                    _dsEmployees.Tables[0].Rows.Clear();
                }
            }
            else
            {
                _dsEmployees.Tables[0].Rows.Clear();
            }
            // Only the DataSource is set; the callers call DataBind. The set is also stored in
            // Utilities.ds, which UpdateStatus reads at its start.
            grd_Employees.DataSource = _dsEmployees.Tables[0].DefaultView;
            Utilities.ds = _dsEmployees;
        }
        /// <summary>
        /// The value as the search hands it on: the data layer binds it as a number parameter
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteLiteral(string value)
        {
            // Returns the value trimmed, or an empty string for null, without adding any quotes.
            // For example, " 12 " becomes "12".
            return (value ?? string.Empty).Trim();
        }
        /// <summary>
        /// Populate Department
        /// </summary>
        private void PopulateDepartment()
        {

            // Follows the same label and sort scheme, bound on DPT_ID. The placeholder "000" means
            // "all departments" to Retrieve.
            IBLOperations blDepartment = SetupBLFactory.GetDepartment();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)blDepartment.GetAll(RecordStatus.Active).GetMaster();
            //new code for spnsorting
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
            DataView dv = new DataView();
            dv.Table = ds.Tables[0];
            //new code for spnsorting
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "DPT_TITLE";
            ddlb_Department.DataTextField = "Desc";
            ddlb_Department.DataValueField = "DPT_ID";
            ddlb_Department.DataSource = dv;
            ddlb_Department.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem objItem = new RadComboBoxItem();
                objItem.Text = "-- Select --";
                objItem.Value = "000";
                ddlb_Department.Items.Insert(0, objItem);
                ddlb_Department.SelectedValue = "000";
            }
        }
        /// <summary>
        /// Populate Users
        /// </summary>
        private void populateUsers()
        {
            // Text and value are both FullName, so the submit-to value saved in req_submit and in
            // history is the person's full name. Both sort settings sort by FullName, and the Desc
            // column added here is not used by the binding. The "Please Select" placeholder has
            // the value "0".
            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
            DataSet ds = blEmployee.GetEmployeeFullNameWithUserId().GetMaster() as DataSet;
            //new code for spnsorting
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ FullName + ')'");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc");
            DataView dv = new DataView();
            dv.Table = ds.Tables[0];

            //new code for spnsorting
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "FullName";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "FullName";
            RDC_SUBMITEDTO.DataTextField = "FullName";
            RDC_SUBMITEDTO.DataValueField = "FullName";
            RDC_SUBMITEDTO.DataSource = dv;
            RDC_SUBMITEDTO.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem objItem = new RadComboBoxItem();
                objItem.Text = "Please Select";
                objItem.Value = "0";
                RDC_SUBMITEDTO.Items.Insert(0, objItem);
                RDC_SUBMITEDTO.SelectedValue = "0";
            }
        }
        /// <summary>
        /// Update History when request status changed (Submitted..etc)
        /// </summary>
        /// <param name="_ActId"></param>
        /// <returns></returns>
        private int UpdateHistory(string _ActId)
        {
            // Writes one action-history entry for the given request ID. _ActId must parse as an
            // integer, or Convert.ToInt32 throws into the caller's catch. Submit-to is the chosen
            // user when an entry past the placeholder is selected, otherwise "RH". The comments
            // come from TXT_REQCOMMENTS, and the action code is always 10, whatever the status.
            // Returns 1 when CreateHistory returns 1 or more, otherwise -1; callers compare the
            // result with 1.
            IBLProposeCompensation blpropcomp = PerformanceBLFactory.GetProposeCompensation();

            HRActionHistorySchema scHistory = new HRActionHistorySchema();
            IEnvelope envHistory = new Envelope();
            int vlHistory = 0;

            scHistory.ActionID = Convert.ToInt32(_ActId);
            if (RDC_SUBMITEDTO.SelectedIndex > 0)
                scHistory.ActionSubmitTo = RDC_SUBMITEDTO.SelectedValue;
            else
                scHistory.ActionSubmitTo = "RH";
            scHistory.ActionComments = TXT_REQCOMMENTS.Text;
            scHistory.ActionBy = Utilities.CurrentUserID;
            scHistory.ActionDateTime = DateTime.Now;
            scHistory.Action = 10;
            envHistory.SetDetail(scHistory);

            vlHistory = blpropcomp.CreateHistory(envHistory);

            if (vlHistory < 1)
                return -1;
            else
                return 1;
        }
        /// <summary>
        /// Save Values in DB on submit, approve, rejec, hold, return
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UpdateStatus_Click(object sender, EventArgs e)
        {
            // Only the six button IDs in the switch do anything. If the sender is not a Button,
            // btn is null and btn.ID throws, and the catch below shows that error as the message.
            Button btn = sender as Button;
            try
            {
                switch (btn.ID)
                {
                    case "BTN_SUBMIT":
                        string _submitTo = RDC_SUBMITEDTO.SelectedValue.ToString();
                        string _submitIndex = RDC_SUBMITEDTO.SelectedIndex.ToString();

                        // UpdateStatus already calls RefreshUrl, so each status button refreshes
                        // twice.
                        UpdateStatus(RequestStatus.Submitted);

                        RefreshUrl();

                        break;
                    case "BTN_APPROVE":
                        lblMessage.Visible = true;
                        UpdateStatus(RequestStatus.Approved);
                        RefreshUrl();
                        break;
                    case "BTN_REJECT":
                        lblMessage.Visible = true;
                        UpdateStatus(RequestStatus.Rejected);
                        RefreshUrl();
                        break;
                    case "BTN_HOLD":
                        UpdateStatus(RequestStatus.Hold);
                        RefreshUrl();
                        break;
                    case "BTN_RETURN":
                        UpdateStatus(RequestStatus.Return);
                        RefreshUrl();
                        break;
                    // Switches to approval mode: hides the submit controls and the message, loads
                    // pending approvals instead of search results, binds the grid and applies the
                    // filter setting.
                    case "BTN_MyAction":
                        imgerror.Visible = false;
                        lblMessage.Visible = false;
                        BTN_SUBMIT.Visible = false;
                        RDC_SUBMITEDTO.Visible = false;
                        lbl_SubmitTo.Visible = false;
                        Approvals();
                        grd_Employees.DataBind();
                        ShowHideFilter();
                        break;
                }
            }
            catch (Exception exp)
            {
                // When the trimmed message is 60 characters or longer, the first 60 characters of
                // the untrimmed message are shown. For example, an 85-character message shows only
                // its first 60.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (exp.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, exp.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, exp.Message.ToString(), MessageType.Error);
                }
            }
        }
        /// <summary>
        /// Update request status of the selected employees
        /// </summary>
        /// <param name="_Status"></param>
        private void UpdateStatus(RequestStatus _Status)
        {
            // Applies one status to every checked grid row. Each update is followed by a history
            // entry. On approval the employee's placement and salary are also updated, each with
            // its own sync log entry. The page's message reflects the last checked row only.
            IBLProposeCompensation blpropcomp = PerformanceBLFactory.GetProposeCompensation();
            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
            IBLCalenderPeriod blCalenderPeriod = SetupBLFactory.GetCalenderPeriod();

            ProposeCompensationSchema sc = new ProposeCompensationSchema();
            EmployeePlacementSchema scEmpPlacement = new EmployeePlacementSchema();
            EmployeeSalarySchema scEmpSal = new EmployeeSalarySchema();
            HRMSSynlogSchema scHRMSlog = new HRMSSynlogSchema();

            IEnvelope env = new Envelope();
            IEnvelope envEmpPlacement = new Envelope();
            IEnvelope envEmpSalary = new Envelope();
            DataSet dsCurrentPeriod;
            DataView dv;
            DataSet dsEmployees = new DataSet();
            string _PeriodId = "";
            int vlUpdateStatus = 0;
            int vlUpdateHisorty = 0;
            int count = 0;
            int checkCount = 0;

            try
            {
                dsEmployees = Utilities.ds;
                // The current-period rows are sorted by CLP_ACTIVEPERIOD so that Find("1") can
                // locate the row flagged 1, and its CLP_ID becomes _PeriodId. With no such row
                // _PeriodId stays empty, and the approval path's Convert.ToInt32 then throws into
                // the catch.
                dsCurrentPeriod = (DataSet)blCalenderPeriod.GetCurrentPeriod().GetMaster();
                dv = dsCurrentPeriod.Tables[0].DefaultView;
                if (dv.Count > 0)
                {
                    dv.Sort = "CLP_ACTIVEPERIOD";
                    int index = dv.Find("1");
                    if (index >= 0)
                    {
                        if (dv[index]["CLP_ID"] != null && dv[index]["CLP_ID"].ToString() != "")
                        {
                            _PeriodId = dv[index]["CLP_ID"].ToString();
                        }
                    }
                }

                foreach (GridDataItem Item in grd_Employees.Items)
                {
                    //retrieve the state of the checkbox in the cell of the current row
                    CheckBox chkSave = Item.FindControl("chkStatus") as CheckBox;
                    //if the checkbox is checked
                    if (chkSave.Checked)
                    {
                        checkCount++;
                    }
                }
                // Only checked rows are processed. The same sc object is reused for every row.
                // req_submit is set to the chosen user name for Submitted and to "Finalized/" plus
                // the current user name for Approved or Rejected; Hold and Return never set it.
                foreach (GridDataItem Item in grd_Employees.Items)
                {
                    //retrieve the state of the checkbox in the cell of the current row
                    CheckBox chkSave = Item.FindControl("chkStatus") as CheckBox;
                    //if the checkbox is checked
                    if (chkSave.Checked)
                    {
                        // The ACT_ID cell text identifies the request whose status changes.
                        sc.ActId = Item["ACT_ID"].Text;
                        sc.ActStatus = _Status.ToString();
                        sc.ApprovedBy = Utilities.CurrentUserID;
                        sc.ApprovedWhen = DateTime.Now;
                        sc.PeriodId = _PeriodId;

                        string str = _Status.ToString();
                        if (str == "Submitted")
                        {
                            sc.req_submit = RDC_SUBMITEDTO.SelectedValue;
                        }
                        else if (str == "Approved" || str == "Rejected")
                        {
                            sc.req_submit = "Finalized/" + Utilities.CurrentUserName;
                        }

                        env.SetMaster(sc);

                        vlUpdateStatus = blpropcomp.UpdateStatus(env);

                        // update history
                        if (vlUpdateStatus > 0)
                        {
                            // A history entry is written only when the status update returned a
                            // positive value.
                            vlUpdateHisorty = UpdateHistory(sc.ActId);
                        }
                        // Placement and salary are changed only for Approved, and only when both
                        // the status update and the history write returned exactly 1.
                        if (vlUpdateStatus == 1 && vlUpdateHisorty == 1 && _Status == RequestStatus.Approved)
                        {
                            // update employee placement table
                            scEmpPlacement.ID = Item["EMP_ID"].Text;
                            // Placement takes the revised JD, department, location and section IDs
                            // from the grid cells. The period must be numeric for Convert.ToInt32.
                            scEmpPlacement.Designation = Item["Rev_JD_ID"].Text;
                            scEmpPlacement.Department = Item["Rev_DPT_ID"].Text;
                            scEmpPlacement.Location = Item["Rev_LOC_ID"].Text;
                            scEmpPlacement.SectionDivision = Item["Rev_SEC_ID"].Text;
                            scEmpPlacement.Period = Convert.ToInt32(_PeriodId);


                            // Each sync entry gets a fresh value from getMaxSyncID and the table
                            // ID looked up by table name. The same scHRMSlog object is filled
                            // again for the salary entry after the placement update has been sent.
                            scHRMSlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            scHRMSlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                            scHRMSlog.HSL_sEmployee = ((Dictionary<string, string>)(Session["User"]))["Name"];
                            scHRMSlog.HSL_spkname1 = scEmpPlacement.Code;
                            scHRMSlog.HSL_spkname2 = _PeriodId;
                            scHRMSlog.HSL_spkname3 = "";
                            scHRMSlog.HSL_spkname4 = "";
                            scHRMSlog.HSL_spkname5 = "";
                            scHRMSlog.HSL_spkname6 = "";
                            scHRMSlog.HSL_saction = SyncAction.A.ToString();
                            scHRMSlog.HSL_syncTag = 0;
                            scHRMSlog.HSL_HRMSsyncTag = 0;
                            scHRMSlog.HSL_HRMSsyncMessage = "";

                            envEmpPlacement.SetMaster(scEmpPlacement);
                            envEmpPlacement.SetDetail(scHRMSlog);

                            blEmployee.UpdateActionEmpPlacement(envEmpPlacement);

                            //'update employee salary table
                            scEmpSal.ID = Item["EMP_CODE"].Text;
                            scEmpSal.Gross = Convert.ToDouble(Item["ACT_FINALGROSSSAL"].Text);
                            scEmpSal.Period = Convert.ToInt32(_PeriodId);

                            scHRMSlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            scHRMSlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.PAYROLL_SALMASTER.ToString());
                            scHRMSlog.HSL_sEmployee = ((Dictionary<string, string>)(Session["User"]))["Name"];
                            scHRMSlog.HSL_spkname1 = scEmpSal.Code;
                            scHRMSlog.HSL_spkname2 = _PeriodId;
                            scHRMSlog.HSL_spkname3 = "";
                            scHRMSlog.HSL_spkname4 = "";
                            scHRMSlog.HSL_spkname5 = "";
                            scHRMSlog.HSL_spkname6 = "";
                            scHRMSlog.HSL_saction = SyncAction.A.ToString();
                            scHRMSlog.HSL_syncTag = 0;
                            scHRMSlog.HSL_HRMSsyncTag = 0;
                            scHRMSlog.HSL_HRMSsyncMessage = "";

                            envEmpSalary.SetMaster(scEmpSal);
                            envEmpSalary.SetDetail(scHRMSlog);

                            blEmployee.UpdateActionEmpSalary(envEmpSalary);
                        }
                        count++;
                    }
                }

                // The outcome reflects only the last checked row processed. With no rows checked,
                // both values stay 0 and the page just refreshes without a message.
                if (vlUpdateStatus == 1 && vlUpdateHisorty == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                    RefreshUrl();
                }
                else
                {
                    RefreshUrl();
                }
            }
            catch (Exception exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // The exception text is first passed through Utilities.GetExceptionMessage. If
                // that returns null, the raw message is used. Either way the text is cut to 60
                // characters as in UpdateStatus_Click.
                string msg = Utilities.GetExceptionMessage(exp.Message);
                if (msg != null)
                {
                    if (msg.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, msg.Substring(0, 60), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, msg.ToString(), MessageType.Error);
                    }
                }
                else
                {
                    if (exp.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, exp.Message.Substring(0, 60), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, exp.Message.ToString(), MessageType.Error);
                    }
                }

                RefreshUrl();
            }
        }
        /// <summary>
        /// Get Status of employee
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private string getStatus(string status)
        {
            // Returns the text after the first colon, so "Status:Approved" gives "Approved".
            // Without a colon, IndexOf returns -1 and vlStart is 0, so the whole string comes
            // back. An empty string returns empty, and a null status throws on Length.
            if (status.Length > 0)
            {
                int vlStart = status.IndexOf(":") + 1;
                return status.Remove(0, vlStart);
            }
            else
                return string.Empty;
        }
        /// <summary>
        /// Refresh page after the performed operation
        /// </summary>
        private void RefreshUrl()
        {
            // int.Parse needs numeric M and S query values. If either is missing or not a number,
            // every action that ends here throws.
            UXUtilities.Refresh(btnSearch);
            UXUtilities.Refresh(BTN_SUBMIT, BTN_RETURN, BTN_REJECT, BTN_HOLD, BTN_APPROVE, BTN_MyAction);

            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        private void SetScreenSettings(string _screenName, string _userId)
        {
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {

        }

        protected void btnForward_Click(object sender, EventArgs e)
        {

        }

        protected void btnFinalize_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Perform search function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Search_Click(object sender, EventArgs e)
        {

            // Search mode shows the submit controls and hides the approval panel tb1, the reverse
            // of what the BTN_MyAction case does.
            lblMessage.Visible = true;
            BTN_SUBMIT.Visible = true;
            RDC_SUBMITEDTO.Visible = true;
            lbl_SubmitTo.Visible = true;
            tb1.Visible = false;
            Retrieve();
            grd_Employees.DataBind();
            ShowHideFilter();
        }
        /// <summary>
        /// Evoke ItemCommand of grd_Employees
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grdEmployees_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Edit stores the row's index and the command name in Utilities.Index and
            // Utilities.Title. Select changes nothing, and any other command stores its name and
            // sets Index to -1.
            if (e.CommandName == "Select")
            {
            }
            else if (e.CommandName == "Edit")
            {
                Utilities.Index = e.Item.ItemIndex;
                Utilities.Title = e.CommandName;
            }
            else
            {
                Utilities.Index = -1;
                Utilities.Title = e.CommandName;
            }
        }
        /// <summary>
        /// Populate data grid view from database
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grdEmployees_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {

            // Runs only on postbacks, so the first render has no rows until Search is used. Any
            // rebind on a postback runs Retrieve again with the current filter selections.
            if (Page.IsPostBack)
            {
                Retrieve();
            }
        }
        /// <summary>
        /// Update history and Proposed Compensation for employee
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grdEmployees_UpdateCommand(object source, GridCommandEventArgs e)
        {
            // Saves one edited grid row as a Pending compensation proposal. It derives the
            // increment and final gross from the current salary, edits or inserts depending on
            // whether ACT_ID is filled, then writes a history entry.
            IBLProposeCompensation blpropcomp = PerformanceBLFactory.GetProposeCompensation();
            IBLCalenderPeriod blCalenderPeriod = SetupBLFactory.GetCalenderPeriod();

            ProposeCompensationSchema sc = new ProposeCompensationSchema();
            IEnvelope env = new Envelope();
            DataSet dsCurrentPeriod;
            DataView dv;
            int vlAdd = 0;
            int vlUpdateHisorty = 0;
            int index;
            string _PeriodId = "";
            double _incrPct = 0;
            double _incrAbs = 0;
            double _currGrossSal = 0;
            double _finalGrossSal = 0;
            try
            {
                bool hasAttachedJD = false;

                // Controls are read by column unique name. Each column must render a TextBox or
                // RadNumericTextBox as its first control, otherwise the cast throws into the
                // catch.
                GridEditableItem item = ((GridEditableItem)e.Item); ;
                TextBox _txt1 = ((TextBox)item["ACT_ID"].Controls[0]);
                TextBox _txt2 = ((TextBox)item["EMP_ID"].Controls[0]);
                RadNumericTextBox _txt3 = ((RadNumericTextBox)item["ACT_RATING"].Controls[0]);
                TextBox _txt4 = ((TextBox)item["ACT_YEAR"].Controls[0]);
                TextBox _txt5 = ((TextBox)item["ACT_EFFECTIVEFROM"].Controls[0]);
                TextBox _txt6 = ((TextBox)item["ACT_COMMENTS"].Controls[0]);
                TextBox _txt7 = ((TextBox)item["Exist_JD_ID"].Controls[0]);
                TextBox _txt8 = ((TextBox)item["Exist_DPT_ID"].Controls[0]);
                TextBox _txt9 = ((TextBox)item["Exist_LOC_ID"].Controls[0]);
                TextBox _txt10 = ((TextBox)item["Exist_SEC_ID"].Controls[0]);
                TextBox _txt11 = ((TextBox)item["Rev_JD_ID"].Controls[0]);
                TextBox _txt12 = ((TextBox)item["Rev_DPT_ID"].Controls[0]);
                TextBox _txt13 = ((TextBox)item["Rev_LOC_ID"].Controls[0]);
                TextBox _txt14 = ((TextBox)item["Rev_SEC_ID"].Controls[0]);
                TextBox _txt15 = ((TextBox)item["ACT_CURRGROSSSAL"].Controls[0]);
                RadNumericTextBox _txt16 = ((RadNumericTextBox)item["ACT_INCRRATE"].Controls[0]);
                RadNumericTextBox _txt17 = ((RadNumericTextBox)item["ACT_INCRABSL"].Controls[0]);
                TextBox _txt18 = ((TextBox)item["ACT_FINALGROSSSAL"].Controls[0]);

                // The employee needs an existing job profile (Exist_JD_ID). Without one, the save
                // stops with a message before anything is written.
                if (_txt7.Text == null || _txt7.Text.Trim() == "")
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please! attach job profile with this employee", MessageType.Error);
                    return;
                }

                // Thousand separators are removed so that "50,000" converts to 50000 below.
                _txt15.Text = _txt15.Text.Replace(",", "");
                _txt16.Text = _txt16.Text.Replace(",", "");
                _txt17.Text = _txt17.Text.Replace(",", "");
                _txt18.Text = _txt18.Text.Replace(",", "");

                // Finds the active period the same way UpdateStatus does; _PeriodId stays empty
                // when no row is flagged 1.
                dsCurrentPeriod = (DataSet)blCalenderPeriod.GetCurrentPeriod().GetMaster();
                dv = dsCurrentPeriod.Tables[0].DefaultView;
                if (dv.Count > 0)
                {
                    dv.Sort = "CLP_ACTIVEPERIOD";
                    index = dv.Find("1");
                    if (index >= 0)
                    {
                        if (dv[index]["CLP_ID"] != null && dv[index]["CLP_ID"].ToString() != "")
                        {
                            _PeriodId = dv[index]["CLP_ID"].ToString();
                        }
                    }
                }


                // A blank ACT_ID leaves sc.ActId empty, which later sends the row to Insert
                // instead of Edit.
                if (_txt1.Text != null && _txt1.Text.Trim().ToString() != "")
                {
                    sc.ActId = _txt1.Text;
                }
                else
                {
                    sc.ActId = "";
                }
                // Every save sets the status to Pending and ApprovedBy to empty, whatever the row
                // held before.
                sc.ActDate = DateTime.Today;
                sc.ActStatus = "Pending";
                sc.PeriodId = _PeriodId;
                sc.EmpId = _txt2.Text;

                if (_txt3.Text != null && _txt3.Text.Trim().ToString() != "")
                {
                    sc.AssessRating = _txt3.Text;
                }
                else
                {
                    sc.AssessRating = null;
                }

                // Both branches take the year from ddlb_Year, so the grid's ACT_YEAR value is
                // never saved.
                if (_txt4.Text != null && _txt4.Text.Trim().ToString() != "")
                {
                    sc.ActYear = ddlb_Year.SelectedValue.ToString().Trim();
                }
                else
                {
                    sc.ActYear = ddlb_Year.SelectedValue.ToString().Trim();
                }

                // Convert.ToDateTime parses with the current culture. A blank value defaults to
                // today, and unparseable text throws into the catch.
                if (_txt5.Text != null && _txt5.Text.Trim().ToString() != "")
                {
                    sc.EffFrom = Convert.ToDateTime(_txt5.Text);
                }
                else
                {
                    sc.EffFrom = DateTime.Today;
                }

                if (_txt6.Text != null && _txt6.Text.Trim().ToString() != "")
                {
                    sc.Comments = _txt6.Text;
                }
                else
                {
                    sc.Comments = null;
                }

                sc.ExistJDId = _txt7.Text;
                sc.ExistDptId = _txt8.Text;
                sc.ExistLocId = _txt9.Text;
                sc.ExistSecId = _txt10.Text;

                if (_txt11.Text != null && _txt11.Text.Trim().ToString() != "")
                {
                    sc.NewJDId = _txt11.Text;
                }
                else
                {
                    sc.NewJDId = null;
                }

                if (_txt12.Text != null && _txt12.Text.Trim().ToString() != "")
                {
                    sc.NewDptId = _txt12.Text;
                }
                else
                {
                    sc.NewDptId = null;
                }

                if (_txt13.Text != null && _txt13.Text.Trim().ToString() != "")
                {
                    sc.NewLocId = _txt13.Text;
                }
                else
                {
                    sc.NewLocId = null;
                }

                if (_txt14.Text != null && _txt14.Text.Trim().ToString() != "")
                {
                    sc.NewSecId = _txt14.Text;
                }
                else
                {
                    sc.NewSecId = null;
                }

                // The current salary drives every derived value. When it is blank or 0,
                // _currGrossSal stays 0 and no increment or final gross is computed.
                if (_txt15.Text != null && _txt15.Text.Trim().ToString() != "")
                {
                    _currGrossSal = Convert.ToDouble(_txt15.Text);
                    sc.CurrentSal = _txt15.Text;
                }
                else
                {
                    sc.CurrentSal = null;
                }

                // A filled percentage takes precedence over the absolute field. For example, a
                // current salary of 50000 at 10 percent gives an absolute increment of 5000 and a
                // final of 55000, and the absolute box is overwritten with 5000. With a percentage
                // but no current salary, IncrAbsolute is left unset.
                if (_txt16.Text != null && _txt16.Text.Trim().ToString() != "")
                {
                    if (_currGrossSal > 0)
                    {
                        _incrPct = Convert.ToDouble(_txt16.Text);
                        _incrAbs = _currGrossSal * _incrPct / 100;
                        _finalGrossSal = _currGrossSal + _incrAbs;

                        sc.IncrPercent = _incrPct.ToString();
                        sc.IncrAbsolute = _incrAbs.ToString();
                        _txt17.Text = _incrAbs.ToString();
                    }
                    else
                    {
                        sc.IncrPercent = null;
                    }
                }
                else
                {
                    // Used only when the percentage is blank. For example, a current salary of
                    // 50000 with an absolute increment of 2500 gives 5 percent and a final of
                    // 52500, and the percentage box is filled with 5.
                    sc.IncrPercent = null;
                    if (_txt17.Text != null && _txt17.Text.Trim().ToString() != "")
                    {
                        if (_currGrossSal > 0)
                        {
                            _incrAbs = Convert.ToDouble(_txt17.Text);
                            _incrPct = (_incrAbs / _currGrossSal) * 100;
                            _finalGrossSal = _currGrossSal + _incrAbs;

                            _txt16.Text = _incrPct.ToString();
                            sc.IncrPercent = _incrPct.ToString();
                            sc.IncrAbsolute = _incrAbs.ToString();
                        }
                        else
                        {
                            sc.IncrAbsolute = null;
                        }
                    }
                    else
                    {
                        sc.IncrAbsolute = null;
                    }
                }

                // FinalGrossSal is saved only when a current salary exists. With a salary but both
                // increment fields blank, _finalGrossSal is still 0 and is saved as "0".
                if (_currGrossSal > 0)
                {
                    sc.FinalGrossSal = _finalGrossSal.ToString();
                }
                else
                {
                    sc.FinalGrossSal = null;
                }

                sc.PreparedBy = Utilities.CurrentUserID;
                sc.PreparedWhen = DateTime.Now;
                sc.ApprovedBy = "";
                sc.ApprovedWhen = DateTime.Today;

                env.SetMaster(sc);

                // An existing ACT_ID edits that record; an empty one inserts a new record.
                if (sc.ActId != null && sc.ActId.Trim() != "")
                {
                    vlAdd = blpropcomp.Edit(env);
                }
                else
                {
                    vlAdd = blpropcomp.Insert(env);
                }

                // History is written after every save attempt, using sc.ActId. Success requires
                // both the save and the history write to return 1.
                vlUpdateHisorty = UpdateHistory(sc.ActId);

                if (vlAdd == 1 && vlUpdateHisorty == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                    RefreshUrl();
                }
                else
                {
                    RefreshUrl();
                }
            }
            catch (Exception exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(exp.Message);
                if (msg != null)
                {
                    if (msg.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, msg.Substring(0, 60), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, msg.ToString(), MessageType.Error);
                    }
                }
                else
                {
                    if (exp.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, exp.Message.Substring(0, 60), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, exp.Message.ToString(), MessageType.Error);
                    }
                }

                RefreshUrl();
            }

            // Hands this page instance's employee set to Utilities.ds. It holds whatever Retrieve
            // loaded in this request, or the empty DataSet the field starts with.
            Utilities.ds = _dsEmployees;
        }
        /// <summary>
        /// Adjust grid items while binding grd_Employees
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grdEmployees_Item_DataBound(object source, GridItemEventArgs e)
        {
            // The insert form only gets column widths; no ranges are set here.
            if (e.Item.OwnerTableView.IsItemInserted && e.Item is GridDataInsertItem)
            {
                ((RadNumericTextBox)((GridEditableItem)((GridDataInsertItem)e.Item))["ACT_RATING"].Controls[0]).Width = Unit.Percentage(6);
                ((RadNumericTextBox)((GridEditableItem)((GridDataInsertItem)e.Item))["ACT_INCRABSL"].Controls[0]).Width = Unit.Percentage(10);
                ((RadNumericTextBox)((GridEditableItem)((GridDataInsertItem)e.Item))["ACT_INCRRATE"].Controls[0]).Width = Unit.Percentage(10);
                TextBox t1 = ((TextBox)((GridEditableItem)((GridDataInsertItem)e.Item))["ACT_EFFECTIVEFROM"].Controls[0]);
                t1.Width = Unit.Percentage(12);
            }
            else if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                // SubmittedTo must be one of the grid's data keys. A row that has already been
                // sent to someone hides its Action button, and a blank value shows it again.
                if (!String.IsNullOrWhiteSpace(dataItem.GetDataKeyValue("SubmittedTo").ToString()))
                {
                    ImageButton btn1 = (ImageButton)dataItem["Action"].Controls[0];
                    btn1.Visible = false;
                }
                else
                {
                    ImageButton btn1 = (ImageButton)dataItem["Action"].Controls[0];
                    btn1.Visible = true;
                }
            }
            else if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                // In edit mode the rating maximum is the number of active assessment paper scale
                // rows, so five active rows allow ratings up to 5. With no rows the maximum is 0.
                IBLAssessmentPaperScale blPaperScale = PerformanceBLFactory.GetAssessmentPaperScale();
                DataSet ds = new DataSet();
                int vlMaxValue = 0;

                try
                {
                    ds = blPaperScale.GetAll(RecordStatus.Active).GetMaster() as DataSet;

                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        vlMaxValue = Convert.ToInt32(ds.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is kept when this is rethrown; the original exception type
                    // and stack trace are lost.
                    throw new Exception(ex.Message.ToString());
                }
                ((RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["ACT_RATING"].Controls[0]).Width = Unit.Percentage(100);
                ((RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["ACT_RATING"].Controls[0]).MaxValue = vlMaxValue;

                ((RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["ACT_INCRABSL"].Controls[0]).Width = Unit.Percentage(100);
                ((RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["ACT_INCRABSL"].Controls[0]).MaxLength = 5;

                ((RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["ACT_INCRRATE"].Controls[0]).Width = Unit.Percentage(100);
                ((RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["ACT_INCRRATE"].Controls[0]).MinValue = 0;
                ((RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["ACT_INCRRATE"].Controls[0]).MaxValue = 100;
                ((RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["ACT_INCRRATE"].Controls[0]).MaxLength = 3;

                // The percentage is limited to 0 through 100 with at most 3 characters, and the
                // absolute increment to 5 characters, so values up to 99999 can be entered.
                TextBox t1 = ((TextBox)((GridEditableItem)((GridDataItem)e.Item))["ACT_EFFECTIVEFROM"].Controls[0]);
                t1.Width = Unit.Percentage(100);
            }
        }
    }
}
