/*
 * Code-behind for a page that collects filters for an evaluation summary report and opens that
 * report in a new browser window. On first load it fills the assessment plan, department, job
 * position and year lists, then decides from the logged-in employee's groups and teams which
 * candidates and panels to show. Change events on the plan, department and team radio buttons
 * reload the dependent stage or candidate lists. The preview button turns the selections into a
 * filter text. That text is stored in the shared user context for the report page to read, and the
 * year and detail mode go in the report URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;
using System.Configuration;
using Telerik.Web.UI;

using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.Common;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public class Assessment : BaseClass
    {
        /// <summary>
        /// Page controls; ASP.NET assigns these protected fields from the server controls with
        /// matching IDs in the markup.
        /// </summary>
        protected Label lblHeading;
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected LinkButton btn_preview;
        protected Panel AsmntPlanPanel;
        protected Label Label1;
        protected RadComboBox ddl_AsmntPlan;
        protected Panel StagePanel;
        protected Label lbl_Stage;
        protected RadComboBox ddl_Stage;
        protected Panel YearPanel;
        protected Label lbl_Year;
        protected RadComboBox ddl_Year;
        protected Panel DepartmentPanel;
        protected Label lbl_Department;
        protected RadComboBox ddl_Department;
        protected Panel TeamPanel;
        protected Label Label2;
        protected Label Label12;
        protected RadioButton rdbFunc;
        protected Label Label3;
        protected RadioButton rdbAdmin;
        protected Panel CandidatePanel;
        protected Label lbl_Candidate;
        protected RadComboBox ddl_Candidate;
        protected Panel JobPositionPanel;
        protected Label lbl_JobPosition;
        protected RadComboBox ddl_JobPosition;
        protected Panel Panel1;
        protected Label Label5;
        protected RadioButton rdbSummary;
        protected RadioButton rdbDetail;

        /// <summary>
        /// Read from appSettings on each page instance. Values 1 and 2 put the code first in list
        /// text, and 3 and 4 put the title first. Values 1 and 4 sort by code, and 2 and 3 sort by
        /// title. Any other value, or a missing key, adds no text column and sets no sort.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Lists are filled only on the first request, so postbacks keep the user's current
                // selections.
                if (Page.IsPostBack)
                    return;

                // Query string value S must be present and numeric; otherwise parsing throws and
                // the catch below shows the error.
                UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()), 0);
                UXUtilities.ShowGroups(Master, 2);
                UXUtilities.Refresh(new LinkButton[] { btn_preview });
                HtmlGenericControl _title = (HtmlGenericControl)(Master.FindControl("contenttitle"));
                _title.InnerText = "Evaluation Summary";
                HtmlGenericControl _data = (HtmlGenericControl)(Master.FindControl("contentcolumn"));
                _data.Visible = true;
                GetAssessmentForm();
                GetDepartments();
                GetJobPositions();
                GetYears();
                // Runs last because it may replace the candidate list and change panel visibility
                // after the other lists are bound. If the user matches none of its three checks,
                // no panel visibility is changed here.
                CheckLoginUserHasTeamToShowAttendance();
            }
            catch (Exception ex)
            {
                // A mapped message is shown when the helper returns one; when it returns null, the
                // raw exception text is shown instead.
                string _message = Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Index 0 is the inserted "All" item, so choosing it reloads every active employee rather
        /// than one department's staff.
        /// </summary>
        protected void ddlDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Reset alert
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            lblMessage.Text = string.Empty;
            if (ddl_Department.SelectedIndex > 0)
                GetEmpByDptId();
            else
                GetCandidates();
        }
        protected void ddlReview_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            //Reset alert
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            lblMessage.Text = string.Empty;
            // Choosing the "Please Select" placeholder at index 0 does not reload stages, so the
            // stage list keeps what was loaded before.
            if (ddl_AsmntPlan.SelectedIndex > 0)
                GetAssessmentSteps(ddl_AsmntPlan.SelectedValue);
        }

        /// <summary>
        /// Binds active departments with a computed "Desc" text column. With sort setting 1 and
        /// code HR, title Payroll, the text is "(HR) Payroll"; with setting 3 it is "Payroll (HR)".
        /// </summary>
        private void GetDepartments()
        {
            IBLOperations _bl = SetupBLFactory.GetDepartment();
            IEnvelope _env = new Envelope();
            DataSet _dsDepartment = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();
            //Adding new column Description
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _dsDepartment.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _dsDepartment.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
            DataView _dv = new DataView();
            _dv.Table = _dsDepartment.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _dv.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _dv.Sort = "DPT_TITLE";
            ddl_Department.DataSource = _dv;
            ddl_Department.DataTextField = "Desc";
            ddl_Department.DataValueField = "DPT_ID";
            ddl_Department.DataBind();
            // The "All" item with value 0 is inserted after binding, so it always sits at index 0;
            // the SelectedIndex > 0 checks elsewhere rely on this.
            ddl_Department.Items.Insert(0, new RadComboBoxItem("All", "0"));
        }

        /// <summary>
        /// Same pattern as the department list, using the job description code, title and ID
        /// columns.
        /// </summary>
        private void GetJobPositions()
        {
            IBLOperations _bl = ProfileBLFactory.GetJobDescription();
            IEnvelope _env = new Envelope();

            DataSet _JD = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();
            //Adding new column Description
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _JD.Tables[0].Columns.Add("Desc", typeof(string), "'('+ JD_CODE + ')'+ ' ' + JD_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _JD.Tables[0].Columns.Add("Desc", typeof(string), "JD_TITLE + ' ' + '('+ JD_CODE +')'");
            DataView _dv = new DataView();
            _dv.Table = _JD.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _dv.Sort = "JD_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _dv.Sort = "JD_TITLE";
            ddl_JobPosition.DataSource = _dv;
            ddl_JobPosition.DataTextField = "Desc";
            ddl_JobPosition.DataValueField = "JD_ID";
            ddl_JobPosition.DataBind();
            ddl_JobPosition.Items.Insert(0, new RadComboBoxItem("All", "0"));
        }
        /// <summary>
        /// Loads all active employees as candidates, labelled by full name and keyed by employee
        /// ID, with "All" at index 0.
        /// </summary>
        private void GetCandidates()
        {
            IBLOperations _bl = SetupBLFactory.GetEmployee();
            IEnvelope _env = new Envelope();
            DataSet _dsEmployee = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();
            ddl_Candidate.DataSource = _dsEmployee; ;
            ddl_Candidate.DataTextField = "EMPFULLNAME";
            ddl_Candidate.DataValueField = "EMP_ID";
            ddl_Candidate.DataBind();
            ddl_Candidate.Items.Insert(0, new RadComboBoxItem("All", "0"));
        }
        /// <summary>
        /// Fills the plan list the same way as departments. Here the first item is "Please Select",
        /// because a plan is mandatory for the report.
        /// </summary>
        private void GetAssessmentForm()
        {
            IBLOperations _bl = PerformanceBLFactory.GetAssessmentPlan();
            IEnvelope _env = new Envelope();
            DataSet _dsForm = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();
            //Adding new column Description
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _dsForm.Tables[0].Columns.Add("Desc", typeof(string), "'('+ PLN_CODE + ')'+ ' ' + PLN_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _dsForm.Tables[0].Columns.Add("Desc", typeof(string), "PLN_TITLE + ' ' + '('+ PLN_CODE +')'");
            DataView _dv = new DataView();
            _dv.Table = _dsForm.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _dv.Sort = "PLN_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _dv.Sort = "PLN_TITLE";
            ddl_AsmntPlan.DataTextField = "Desc";
            ddl_AsmntPlan.DataValueField = "PLN_ID";
            ddl_AsmntPlan.DataSource = _dv;
            ddl_AsmntPlan.DataBind();
            ddl_AsmntPlan.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Binds the calendar years. The current-year selection made in the loop is overridden when
        /// rows exist: the placeholder is inserted at index 0 and selected, so the user must pick a
        /// year before preview. With no rows, no placeholder is added.
        /// </summary>
        private void GetYears()
        {
            IBLCalenderPeriod _clObj = SetupBLFactory.GetCalenderPeriod();
            DataSet _ds = (DataSet)_clObj.GetAllYear().GetMaster();
            
            int thisYear = DateTime.Now.Year;
            
            ddl_Year.DataSource = _ds.Tables[0];
            ddl_Year.DataTextField = "COLYEAR";
            ddl_Year.DataValueField = "COLYEAR";
            foreach (DataRow row in _ds.Tables[0].Rows)
            {
                if (row["COLYEAR"].ToString() == thisYear.ToString())
                {
                    // Set selection of DropDownList  
                    ddl_Year.SelectedValue = row["COLYEAR"].ToString();
                }
            }
            ddl_Year.DataBind();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _item = new RadComboBoxItem();
                _item.Text = "Please Select";
                _item.Value = "0";

                ddl_Year.Items.Insert(0, _item);
                ddl_Year.SelectedValue = "0";
            }
        }
        private void GetAssessmentSteps(string _PlnId)
        {
            IBLAssessmentPlanStage _bl = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope _env = new Envelope();

            _env.SetMaster(_PlnId);
            DataSet _ds = (DataSet)_bl.GetStagesByPlanID(_env).GetMaster();
            // Cleared first so the list holds only the stages of the chosen plan, plus the "All"
            // item at index 0.
            ddl_Stage.Items.Clear();
            ddl_Stage.DataTextField = "PLNSTG_TITLE";
            ddl_Stage.DataValueField = "PLNSTG_ID";
            ddl_Stage.DataSource = _ds.Tables[0];
            ddl_Stage.DataBind();
            ddl_Stage.Items.Insert(0, new RadComboBoxItem("All", "0"));
        }

        /// <summary>
        /// Uses the selected department ID, despite the variable name, to load that department's
        /// employees into the candidate list.
        /// </summary>
        private void GetEmpByDptId()
        {
            string _EmpId = ddl_Department.SelectedValue;
            IBLDepartment _bl = SetupBLFactory.GetDepartment();
            DataSet _ds = (DataSet)_bl.GetEmpByDptId(_EmpId).GetMaster();
            ddl_Candidate.DataSource = _ds;
            ddl_Candidate.DataTextField = "EMPFULLNAME";
            ddl_Candidate.DataValueField = "EMP_ID";
            ddl_Candidate.DataBind();
            ddl_Candidate.Items.Insert(0, new RadComboBoxItem("All", "0"));
        }
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; for example
        /// O'Neil becomes O''Neil. Null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// Builds a filter of ANDed conditions using table aliases SCH, SCHDT and PLC. Plan and
        /// year are required and throw with a user-facing message when missing. Stage, job
        /// position, department and candidate are added only when something other than "All" is
        /// chosen.
        /// </summary>
        private void ReportCriteria()
        {
            StringBuilder _sb = new StringBuilder();
            int _tempMode=0;
            if (ddl_AsmntPlan.SelectedIndex > 0)
            {
                _sb.Append("SCH.PLN_ID = '" + EscapeSql(ddl_AsmntPlan.SelectedValue) + "' AND ");
            }
            else
                throw new Exception("Please Select Assessment Plan");

            int _year;
            if (ddl_Year.SelectedIndex > 0 && int.TryParse(ddl_Year.SelectedValue, out _year))
            {
                // Year and stage are parsed to numbers and appended unquoted; the other IDs are
                // appended as quoted, escaped strings.
                _sb.Append("SCH.ASMSCH_YEAR = " + _year + " AND ");
            }
            else
                throw new Exception("Please Select Year");
            long _stageId;
            if (ddl_Stage.SelectedIndex > 0 && long.TryParse(ddl_Stage.SelectedValue, out _stageId))
            {
                _sb.Append("SCHDT.PLNSTG_ID = " + _stageId + " AND ");
            }
            if (ddl_JobPosition.SelectedIndex > 0)
            {
                _sb.Append("PLC.JD_ID = '" + EscapeSql(ddl_JobPosition.SelectedValue) + "' AND ");
            }
            if (ddl_Department.SelectedIndex > 0)
            {
                _sb.Append("PLC.PL_DEPARTMENT = '" + EscapeSql(ddl_Department.SelectedValue) + "' AND ");
            }
            if (ddl_Candidate.SelectedIndex > 0)
            {
                _sb.Append("SCH.ASMSCH_CANDIDATEID = '" + EscapeSql(ddl_Candidate.SelectedValue) + "' AND ");
            }
            // Mode 1 means the detail layout; any other choice sends 0.
            if (rdbDetail.Checked)
                _tempMode = 1;
            else
                _tempMode = 0;
            // Removes the last " AND" but keeps the final space. For example, "SCH.PLN_ID = '7'
            // AND " (21 chars) loses 4 chars from index 16, leaving "SCH.PLN_ID = '7' ".
            if (_sb.Length != 0)
                _sb = _sb.Remove(_sb.Length - 5, 4);
            // The filter goes through the user context, not the URL; only the year and mode are
            // passed in the query string.
            CommonMethods.UserContext.EvalutionSummeryReportCriteria = _sb.ToString();
            ClientScriptManager cs = Page.ClientScript;
            // Registers a script block that opens the report viewer in a popup; the final true
            // makes ASP.NET wrap it in script tags.
            cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptEvalutionSummery&year=" + _year + "&reportmode=" + _tempMode + "','EvalutionSummery','scroll=1,resizable=1,top=0,left=130,right=100,width=1024,height=700,scrollbars=yes');", true);
        }
        /// <summary>
        /// True when the admin-group lookup returns at least one row for this employee.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup _bl = SetupBLFactory.GetEmployeeGroup();
            IEnvelope _env = new Envelope();
            _env.SetMaster(EMP_ID);
            DataSet _ds = (DataSet)_bl.GetAdminGroupEmployeeByID(_env).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// True when the employee has at least one functional team member; it uses the same query
        /// that fills the team list below.
        /// </summary>
        private bool CheckFunctionalTeam(string EMP_ID)
        {
            IBLEmployee _bl = SetupBLFactory.GetEmployee();
            IEnvelope _env = new Envelope();
            _env.SetMaster(EMP_ID);
            DataSet _ds = (DataSet)_bl.GetSelectFunctionalToTeam(_env).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// True when the employee has at least one administrative team member.
        /// </summary>
        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            IBLEmployee _bl = SetupBLFactory.GetEmployee();
            IEnvelope _env = new Envelope();
            _env.SetMaster(EMP_ID);
            DataSet _ds = (DataSet)_bl.GetSelectAdminstrativeToTeam(_env).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// The checks run in priority order and the first match wins. Admin group members get the
        /// department filter and all employees. Functional or administrative team leads get the
        /// team panel and only their own team members, with the department filter hidden.
        /// </summary>
        private void CheckLoginUserHasTeamToShowAttendance()
        {
            if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
            {
                DepartmentPanel.Visible = true;
                CandidatePanel.Visible = true;
                GetCandidates();
            }
            else if (CheckFunctionalTeam(CommonMethods.UserContext.EmployeeID))
            {
                DepartmentPanel.Visible = false;
                CandidatePanel.Visible = true;
                TeamPanel.Visible = true;
                PopulateFunctionalTeamMember();
            }
            else if (CheckAdmintratorTeam(CommonMethods.UserContext.EmployeeID))
            {
                DepartmentPanel.Visible = false;
                CandidatePanel.Visible = true;
                TeamPanel.Visible = true;
                PopulateAdministrativeTeamMember();
            }
        }
        /// <summary>
        /// Binds the user's functional team, then adds the user by first name. Items.Insert(1) runs
        /// only when the team has rows, which keeps index 1 inside the list.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            IBLEmployee _bl = SetupBLFactory.GetEmployee();
            IEnvelope _env = new Envelope();
            _env.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _ds = (DataSet)_bl.GetSelectFunctionalToTeam(_env).GetMaster();
            ddl_Candidate.DataSource = _ds.Tables[0];
            ddl_Candidate.DataTextField = "EMPFULLNAME";
            ddl_Candidate.DataValueField = "EMP_ID";
            ddl_Candidate.DataBind();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                DataSet _dsLoginUser = (DataSet)_bl.GetEmpFullNameById(_env).GetMaster();
                if (_dsLoginUser.Tables[0].Rows.Count > 0)
                {
                    ddl_Candidate.Items.Insert(1, new RadComboBoxItem(_dsLoginUser.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString(), _dsLoginUser.Tables[0].Rows[0]["EMP_ID"].ToString()));
                }
            }
            // Inserting "All" at 0 pushes the rest down. Team [A, B] becomes [A, User, B] and then
            // [All, A, User, B], so the user appears after the first member.
            ddl_Candidate.Items.Insert(0, new RadComboBoxItem("All", "0"));
        }
        /// <summary>
        /// Same as the functional version, but built from the administrative team query.
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {
            IBLEmployee _bl = SetupBLFactory.GetEmployee();
            IEnvelope _env = new Envelope();
            _env.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _ds = (DataSet)_bl.GetSelectAdminstrativeToTeam(_env).GetMaster();
            ddl_Candidate.DataSource = _ds.Tables[0];
            ddl_Candidate.DataTextField = "EMPFULLNAME";
            ddl_Candidate.DataValueField = "EMP_ID";
            ddl_Candidate.DataBind();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                DataSet _dsLoginUser = (DataSet)_bl.GetEmpFullNameById(_env).GetMaster();
                if (_dsLoginUser.Tables[0].Rows.Count > 0)
                {
                    ddl_Candidate.Items.Insert(1, new RadComboBoxItem(_dsLoginUser.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString(), _dsLoginUser.Tables[0].Rows[0]["EMP_ID"].ToString()));
                }
            }
            ddl_Candidate.Items.Insert(0, new RadComboBoxItem("All", "0"));
        }
        /// <summary>
        /// ReportCriteria throws for a missing plan or year, so the error text and icon are cleared
        /// only after it succeeds.
        /// </summary>
        protected void btn_preview_Click(object sender, EventArgs e)
        {
            try
            {
                ReportCriteria();
                imgerror.Visible = false;
                lblMessage.Text = "";
            }
            catch (Exception ex)
            {
                string _message = Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Both radio buttons live in the team panel. Unchecking the other one by hand keeps them
        /// exclusive and ensures only one team's members are listed.
        /// </summary>
        protected void rdbFunc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbAdmin.Checked)
                    rdbAdmin.Checked = false;
                PopulateFunctionalTeamMember();
            }
            catch (Exception ex)
            {
                string _message = Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Mirror of the functional handler: clears the functional choice and lists the
        /// administrative team.
        /// </summary>
        protected void rdbAdmin_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbFunc.Checked)
                    rdbFunc.Checked = false;
                PopulateAdministrativeTeamMember();
            }
            catch (Exception ex)
            {
                string _message = Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
    }
}
