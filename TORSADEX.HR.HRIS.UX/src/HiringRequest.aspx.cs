/*
 * Runs the hiring request page: it creates, edits and moves one request through a staged approval
 * workflow, then publishes it to a job portal and closes it. The first request fills the lookup
 * dropdowns, loads the request named by the "id" query value into the controls, and then sets
 * which buttons and fields are usable. It does this first from the request status, through Action
 * and the status methods, and then from the workflow stage and the current user, through
 * CheckWorkFlow. Each button postback saves through the recruitment business layer, reloads the
 * record with BindData and applies the same rules again. State that must outlive a postback sits
 * in view state properties and in labels and hidden fields that BindData fills, so that load has
 * to run before the workflow checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using System.Configuration;
using System.Transactions;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using System.Web.UI.WebControls;
using System.Web.UI;
using Telerik.Web.UI;
using System.Web.UI.HtmlControls;

namespace TORSADEX.HR.HRIS.UX
{
/// <summary>
/// A Web Forms page class built on BaseClass. Its handlers share the controls below as working
/// state: the labels and hidden fields written by BindData and CheckWorkFlow are read later by the
/// save, status, email and publish code, on this request or on a later postback.
/// </summary>
public class HiringRequest : BaseClass
{
    #region Controls

    /// <summary>
    /// Holds REQ_ACTION_BY of the loaded request. CheckWorkFlow and GetUsersForSubmit look up this
    /// user's immediate boss when a stage's actors are "0", and every workflow email passes it on.
    /// BindData clears it to an empty string when the column is absent.
    /// </summary>
    protected HtmlInputHidden HActionBy;
    protected Label lblHeading;
    protected System.Web.UI.WebControls.Image imgerror;
    protected System.Web.UI.WebControls.Image imgsuccess;
    protected Label lblMessage;
    /// <summary>
    /// Workflow id copied from WF_ID by BindData. GetUsersForSubmit does nothing while it is empty,
    /// and it is passed to every notification email.
    /// </summary>
    protected Label lblWF_Id;
    /// <summary>
    /// Holds whatever id BindData was last given, including an empty string for a new request. The
    /// email calls and MarkJobRequestAsHired convert it with Convert.ToInt32, so they depend on a
    /// load of an existing request having run first.
    /// </summary>
    protected Label lblReq_id;
    /// <summary>
    /// Job description id of the loaded request, set only when JD_ID is not empty, and sent with
    /// the notification emails.
    /// </summary>
    protected Label lblJd_id;
    /// <summary>
    /// Copy of WF_EMAILINTIMATION that CheckWorkFlow writes. Emails go out only when it reads "1",
    /// so CheckWorkFlow must have run, in this request or an earlier one whose label text survived
    /// in view state, before any send check.
    /// </summary>
    protected Label lblEmailIntimation;
    /// <summary>
    /// Current workflow stage number as text. BindData sets it from REQ_CURRENTSTAGE and falls back
    /// to "1". CheckWorkFlow, GetUsersForSubmit, UpdateStatus and UpdateStatusPublish all parse it
    /// with Convert.ToInt32.
    /// </summary>
    protected Label lblCurrStage;
    /// <summary>
    /// Numeric REQ_STATUS of the loaded request. CheckWorkFlow compares it with "8", which is
    /// Request_Status.Closed.
    /// </summary>
    protected HtmlInputHidden hStatus;
    protected Button SaveChanges;
    protected Button btn_ActionHistory;
    /// <summary>
    /// Shows "Status : " followed by the Request_Status member name. getStatus strips the prefix so
    /// that Action, enableControls and UpdateStatus can compare plain names.
    /// </summary>
    protected Label LBL_REQSTATUS;
    /// <summary>
    /// Holds "Auto" until the request has been saved, and the numeric request id after that. Every
    /// write path reads this text to choose between insert and edit.
    /// </summary>
    protected TextBox TXT_REQUESTID;
    /// <summary>
    /// Display copy of the id, passed through an integer round trip so that a value such as "007"
    /// shows as "7".
    /// </summary>
    protected TextBox txtReqID;
    protected Label lblReqDate;
    protected RadDatePicker RDP_REQDATE;
    protected CheckBox chkActive;
    protected Label lbl_JobDescription;
    protected RadComboBox ddlJobPostions;
    protected Label lbl_Department;
    protected RadComboBox RDC_DEPARTMENTS;
    protected Label lbl_Location;
    protected RadComboBox RDC_LOCATION;
    protected Label Label6;
    protected RadComboBox ddlCountry;
    protected Label Label4;
    protected RadComboBox ddlCity;
    protected Label lbl_Section;
    protected RadComboBox RDC_SECTION;
    protected Label lbl_EmployeeType;
    protected RadComboBox RDC_EMPLOYEETYPE;
    protected Label lbl_ExpJoining;
    protected RadDatePicker RDP_EXPJOINING;
    protected Label lbl_Closure;
    protected RadDateTimePicker RDP_CLOSURE;
    protected Label lbl_NoJobs;
    protected RadNumericTextBox TXT_REQJOBS;
    protected Label lblWorkFlow;
    protected Label Label2;
    protected RadComboBox ddlWorkFlow;
    protected Label Label1;
    protected Label lbl_ExpSalaryRange;
    protected RadNumericTextBox TXT_EXPSALARYFROM;
    protected Label lbl_SalaryRangeTo;
    protected RadNumericTextBox TXT_EXPSALARYTO;
    protected Label lbl_Remarks;
    protected RadEditor TXT_REMARKS;
    protected Label Label3;
    protected TextBox txt_PreRequestComments;
    protected Label lbl_SubmitTo;
    /// <summary>
    /// Index 0 is the "Please Select" placeholder with value "0". Whenever nothing beyond it is
    /// chosen, the saved detail record receives "RH" as its submit-to value.
    /// </summary>
    protected RadComboBox RDC_SUBMITEDTO;
    /// <summary>
    /// The Text of BTN_SUBMIT and of the other workflow buttons must equal the WAC_TITLE strings
    /// and the case labels in UpdateStatus, because the code matches on them. Each button's ID
    /// selects the case in GetStatus.
    /// </summary>
    protected Button BTN_SUBMIT;
    protected Label lbl_Comments;
    /// <summary>
    /// Comments saved with each action's detail record and sent in the workflow emails. The status
    /// methods mostly leave the box editable.
    /// </summary>
    protected TextBox TXT_REQCOMMENTS;
    protected Button BTN_APPROVE;
    protected Button BTN_REJECT;
    protected Button BTN_HOLD;
    protected Button BTN_RETURN;
    protected Button btnPublishToWJ;
    protected Button BTN_CLOSE;

    #endregion
    #region Properties.

    /// <summary>
    /// jobs dataset
    /// </summary>
    public DataSet dsJobs
    {
        get
        {
            // Returns null when nothing has been cached under "dsJobs". PopulateDropDowns then
            // loads the job list from the business layer, and the job change handler fetches it
            // again.
            if (ViewState["dsJobs"] != null)
                return (DataSet)ViewState["dsJobs"];
            else
                return null;
        }
        set
        {
            ViewState["dsJobs"] = value;
        }
    }
    /// <summary>
    /// Status codes stored in REQ_STATUS and in each detail record's action field. The member names
    /// are also displayed via ToString and compared as strings by Action, enableControls and
    /// UpdateStatus, so renaming a member changes which branches match.
    /// </summary>
    private enum Request_Status : int
    {
        Drafted = 0,
        Submitted = 1,
        Hold = 2,
        Approved = 3,
        Rejected = 4,
        Return = 5,
        InProcess = 6,
        Published = 7,
        Closed = 8,
        Created = 9,
        Updated = 10
    }

    /// <summary>
    /// The action titles of the current stage, rebuilt by WfAuthrization during CheckWorkFlow and
    /// read by UpdateStatus to decide the next stage. The list lives in view state, so a button
    /// postback sees what the previous render computed. The list stays null until WfAuthrization
    /// has run.
    /// </summary>
    public List<String> CurrentStageActions
    {
        get
        {
            return (List<String>)ViewState["CurrentStageActions"];
        }
        set
        {
            ViewState["CurrentStageActions"] = value;
        }
    }

    /// <summary>
    /// Number of stages in the request's workflow, written by CheckWorkFlow and GetUsersForSubmit.
    /// The getter unboxes the view-state entry directly, so it must only be read after one of them
    /// has stored a value.
    /// </summary>
    public int HMaxStageNo{
        get {
            return (Int32)ViewState["HMaxStageNo"];
        }
        set {
            ViewState["HMaxStageNo"] = value;
        }
    }

    #endregion
    #region Events

    /// <summary>
    /// All setup runs only on the first GET. On a postback the controls come back from view state,
    /// and each button handler reloads and re-applies rules on its own.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if ( Page.IsPostBack )
        {
            /// Do Nothing
        }
        else
        {
            try
            {
                // Sets the master page title and menus, and clears the message label. It parses
                // the "S" query value, so that value must be present.
                OnLoad();
                // Fills the lookup dropdowns before BindData, because BindData selects items by
                // value and can only pick items that already exist.
                PopulateDropDowns();
                // A missing "id" makes BindData show a blank new-request form with "Auto" as the
                // id. An existing id loads that request and its status, stage and workflow labels.
                BindData(Request.QueryString["id"]);
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    TXT_REQUESTID.Text = Request.QueryString["id"].ToString();
                    // Action enables buttons from the status and the security permissions.
                    // CheckWorkFlow then runs DisableWFActions and re-enables only what the
                    // current stage allows this user, so the workflow result wins for the workflow
                    // buttons.
                    Action();
                    CheckWorkFlow(Int32.Parse(TXT_REQUESTID.Text));
                    // Fills the submit-to list from the actors of the next stage. It needs
                    // lblWF_Id and lblCurrStage that BindData just set.
                    GetUsersForSubmit();
                }
                else
                {
                    // Only a new request runs this page-level view check, passing the session
                    // token, a page identifier and the raw query string.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "1ac9a541-756a-466b-8f4d-919b4a100291", Request.QueryString.ToString());
                    // Hands the action buttons to UXUtilities.Refresh for a new request. The same
                    // call is repeated by RefreshUrl after each action.
                    UXUtilities.Refresh(new Button[] { SaveChanges, BTN_SUBMIT, BTN_RETURN, BTN_REJECT, btnPublishToWJ, BTN_HOLD, BTN_CLOSE, BTN_APPROVE });
                }
                // Worked case: a stored id of "0042" parses to 42 and displays as "42". The "Auto"
                // placeholder and an empty box are skipped because they would not parse.
                if (TXT_REQUESTID.Text != "Auto" && !string.IsNullOrEmpty(TXT_REQUESTID.Text))
                    txtReqID.Text = Convert.ToString(Convert.ToInt32(TXT_REQUESTID.Text));
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // GetExceptionMessage maps a raw exception message to display text. A null result
                // means no mapping, and the raw message is shown instead.
                string m = Utilities.GetExceptionMessage(ex.Message);
                if (m != null)
                    Utilities.SetMessage(lblMessage, m, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }

        }

    }
    /// <summary>
    /// Saves the form. The "Auto" id chooses insert, any other id chooses edit, and each path
    /// checks its own action permission first. On success the record is reloaded, the drafted
    /// layout and workflow rules are reapplied, and a draft email may be queued. Every failure,
    /// from a failed permission, parse, budget or date check, ends in the single catch that shows
    /// the message.
    /// </summary>
    protected void SaveChanges_Click(object sender, EventArgs e)
    {
        IBLRequest objBLRequest = RecruitmentBLFactory.GetRequest();
        RequestSchema Data = new RequestSchema();
        IEnvelope env = new Envelope();
        int Result = 0;
        try
        {
            // A real id in the box means the request already exists, so the edit path runs and the
            // detail record is marked Updated.
            if (!TXT_REQUESTID.Text.Equals("Auto"))
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "cc801691-f3c0-4411-bab7-5986d3592911"))
                {
                    // edit mode
                    if (chkActive.Checked) Data.RequestActive = 1; else Data.RequestActive = 0;
                    // Within this branch the text is never "Auto", so the id is parsed from the
                    // box. Int32.Parse throws on non-numeric text and the catch reports it.
                    if (TXT_REQUESTID.Text.Equals("Auto")) { Data.RequestID = objBLRequest.GetNextRequestNumber(); }
                    else {  Data.RequestID = Int32.Parse(TXT_REQUESTID.Text); }

                    // An empty picker leaves RequestDate at whatever value RequestSchema starts
                    // with. The expected joining date and the closure date below follow the same
                    // rule.
                    if (RDP_REQDATE.SelectedDate.HasValue)
                        Data.RequestDate = (DateTime)RDP_REQDATE.SelectedDate;

                    // SelectedIndex 0 is the "Please Select" placeholder, so only a real pick is
                    // sent. Otherwise the id is an empty string rather than the placeholder value
                    // "0".
                    if (RDC_DEPARTMENTS.SelectedIndex > 0)
                        Data.DepartmentID = RDC_DEPARTMENTS.SelectedValue;
                    else
                        Data.DepartmentID = string.Empty;

                    if (RDC_SECTION.SelectedIndex > 0)
                        Data.SectionID = RDC_SECTION.SelectedValue;
                    else
                        Data.SectionID = string.Empty;

                    if (ddlJobPostions.SelectedIndex > 0)
                        Data.JobID = ddlJobPostions.SelectedValue;
                    else
                        Data.JobID = string.Empty;

                    if (RDC_LOCATION.SelectedIndex > 0)
                        Data.LocationID = RDC_LOCATION.SelectedValue;
                    else
                        Data.LocationID = string.Empty;

                    if (RDC_EMPLOYEETYPE.SelectedIndex > 0)
                        Data.EmployeeID = RDC_EMPLOYEETYPE.SelectedValue;
                    else
                        Data.EmployeeID = string.Empty;

                    // The job count, salary from and salary to fields fall back to 0 when empty.
                    // Text that does not parse throws FormatException, which the catch turns into
                    // an error message.
                    if (!string.IsNullOrEmpty(TXT_REQJOBS.Text))
                        Data.RequestJobs = Int32.Parse(TXT_REQJOBS.Text);
                    else
                        Data.RequestJobs = 0;

                    if (!string.IsNullOrEmpty(TXT_EXPSALARYFROM.Text))
                        Data.RequestExpectedSalaryFrom = double.Parse(TXT_EXPSALARYFROM.Text);
                    else
                        Data.RequestExpectedSalaryFrom = 0;

                    if (!string.IsNullOrEmpty(TXT_EXPSALARYTO.Text))
                        Data.RequestExpectedSalaryTO = double.Parse(TXT_EXPSALARYTO.Text);
                    else
                        Data.RequestExpectedSalaryTO = 0;

                    if (RDP_EXPJOINING.SelectedDate.HasValue)
                        Data.RequestExpectedJoining = (DateTime)RDP_EXPJOINING.SelectedDate;

                    // The closure is pushed to the end of the picked day. A date at midnight
                    // becomes 23:59:00 and 55 milliseconds of that same day.
                    if (RDP_CLOSURE.SelectedDate.HasValue)
                    {
                        Data.RequestClosure = (DateTime)RDP_CLOSURE.SelectedDate;
                        Data.RequestClosure = Data.RequestClosure.AddHours(23);
                        Data.RequestClosure = Data.RequestClosure.AddMinutes(59);
                        Data.RequestClosure = Data.RequestClosure.AddMilliseconds(55);
                    }

                    // Every save sends status code 0, which is Drafted in Request_Status.
                    Data.RequestStatusID = 0;
                    Data.RequestRemarks = TXT_REMARKS.Content;
                    Data.PreRequestComments = txt_PreRequestComments.Text;
                    // Whatever workflow is selected is stored with no placeholder check. City and
                    // country below are set only for a real pick and are otherwise left unset.
                    Data.WorkFlowID = ddlWorkFlow.SelectedValue;
                    if(ddlCity.SelectedIndex > 0)
                        Data.CityID = ddlCity.SelectedValue;
                    if (ddlCountry.SelectedIndex > 0)
                        Data.CountryID = ddlCountry.SelectedValue;

                    // Each write carries a detail record for the request's action history: who
                    // acted, when, the comments, the submit-to user and the action code.
                    RequestDetailSchema detail = new RequestDetailSchema();
                    detail.RequestID = Data.RequestID;
                    if (RDC_SUBMITEDTO.SelectedIndex > 0)
                        detail.RequestSubmitTo = RDC_SUBMITEDTO.SelectedValue;
                    else
                        detail.RequestSubmitTo = "RH";
                    detail.RequestComments = TXT_REQCOMMENTS.Text;
                    detail.RequestActionBy = Utilities.CurrentUserID;
                    detail.RequestActionDateTime = System.DateTime.Now;
                    // Action code 10, Updated, marks an edit in the history, while an insert uses
                    // 9, Created.
                    detail.RequestAction = (Int32)Request_Status.Updated;
                    env.SetDetail(detail);

                    env.SetMaster(Data);
                    // Edit is expected to return 1 on success. Any other value skips the reload
                    // and the success message without raising an error.
                    Result = objBLRequest.Edit(env);
                    TXT_REQUESTID.ReadOnly = false;

                }
                else
                    throw new Exception("You are not authorize to update record");
            }
            else
            {
                // The insert path has its own permission, separate from the one for editing.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "79c098ee-3295-4f30-a3eb-d9aa3b4b4f9a"))
                {
                    //Insert Mode
                    if (TXT_REQUESTID.Text.Equals("Auto")) { Data.RequestID = objBLRequest.GetNextRequestNumber(); }
                    else { Data.RequestID = Int32.Parse(TXT_REQUESTID.Text); }
                    if (chkActive.Checked) Data.RequestActive = 1; else Data.RequestActive = 0;

                    if (RDP_REQDATE.SelectedDate.HasValue)
                        Data.RequestDate = (DateTime)RDP_REQDATE.SelectedDate;
                    if (RDC_DEPARTMENTS.SelectedIndex > 0)
                        Data.DepartmentID = RDC_DEPARTMENTS.SelectedValue;
                    else
                        Data.DepartmentID = string.Empty;

                    if (RDC_SECTION.SelectedIndex > 0)
                        Data.SectionID = RDC_SECTION.SelectedValue;
                    else
                        Data.SectionID = string.Empty;

                    if (ddlJobPostions.SelectedIndex > 0)
                        Data.JobID = ddlJobPostions.SelectedValue;
                    else
                        Data.JobID = string.Empty;

                    if (RDC_LOCATION.SelectedIndex > 0)
                        Data.LocationID = RDC_LOCATION.SelectedValue;
                    else
                        Data.LocationID = string.Empty;

                    if (RDC_EMPLOYEETYPE.SelectedIndex > 0)
                        Data.EmployeeID = RDC_EMPLOYEETYPE.SelectedValue;
                    else
                        Data.EmployeeID = string.Empty;

                    if (!string.IsNullOrEmpty(TXT_REQJOBS.Text))
                        Data.RequestJobs = Int32.Parse(TXT_REQJOBS.Text);
                    else
                        Data.RequestJobs = 0;

                    if (!string.IsNullOrEmpty(TXT_EXPSALARYFROM.Text))
                        Data.RequestExpectedSalaryFrom = double.Parse(TXT_EXPSALARYFROM.Text);
                    else
                        Data.RequestExpectedSalaryFrom = 0;

                    if (!string.IsNullOrEmpty(TXT_EXPSALARYTO.Text))
                        Data.RequestExpectedSalaryTO = double.Parse(TXT_EXPSALARYTO.Text);
                    else
                        Data.RequestExpectedSalaryTO = 0;

                    if (RDP_EXPJOINING.SelectedDate.HasValue)
                        Data.RequestExpectedJoining = (DateTime)RDP_EXPJOINING.SelectedDate;

                    if (RDP_CLOSURE.SelectedDate.HasValue)
                    {
                        Data.RequestClosure = (DateTime)RDP_CLOSURE.SelectedDate;
                        Data.RequestClosure = Data.RequestClosure.AddHours(23);
                        Data.RequestClosure = Data.RequestClosure.AddMinutes(59);
                        Data.RequestClosure = Data.RequestClosure.AddMilliseconds(59);
                    }

                    Data.RequestStatusID = 0;
                    Data.RequestRemarks = TXT_REMARKS.Content;
                    Data.PreRequestComments = txt_PreRequestComments.Text;
                    // New requests start at workflow stage 1. The edit path does not send a stage,
                    // so editing does not move the stage.
                    Data.RequestCurrentStage = 1;
                    Data.WorkFlowID = ddlWorkFlow.SelectedValue;
                    if (ddlCity.SelectedIndex > 0)
                        Data.CityID = ddlCity.SelectedValue;
                    if (ddlCountry.SelectedIndex > 0)
                        Data.CountryID = ddlCountry.SelectedValue;
                    RequestDetailSchema detail = new RequestDetailSchema();
                    detail.RequestID = Data.RequestID;
                    if (RDC_SUBMITEDTO.SelectedIndex > 0)
                        detail.RequestSubmitTo = RDC_SUBMITEDTO.SelectedValue;
                    else
                        detail.RequestSubmitTo = "RH";
                    detail.RequestComments = TXT_REQCOMMENTS.Text;
                    detail.RequestActionBy = Utilities.CurrentUserID;
                    detail.RequestActionDateTime = System.DateTime.Now;
                    // Action code 9, Created, is recorded for the first history entry.
                    detail.RequestAction = (Int32)Request_Status.Created;
                    env.SetDetail(detail);

                    // -- Check Budgeted Positions Auth , And JD , Department , Location , joined emp && Not terminated emp Can not add request
                    if (ConfigurationManager.AppSettings["BudgetedPositions"] != null)
                    {
                        if (ConfigurationManager.AppSettings["BudgetedPositions"].ToString() == "1")
                        {
                            IBLOperations objBLJobDescription = ProfileBLFactory.GetJobDescription();
                            IEnvelope envJobDescription = new Envelope();
                            string locID = string.Empty;
                            string deptID = string.Empty;
                            // Index 0 is the "Please Select" item, so a job description is
                            // mandatory when budgeting is on.
                            if (ddlJobPostions.SelectedIndex == 0)
                                throw new Exception("Job Description Can Not Be Empty");
                            envJobDescription.SetMaster(ddlJobPostions.SelectedValue);
                            // Loads the chosen job description to get the department and location
                            // that the position counts are keyed on.
                            DataSet dsJP = (DataSet)objBLJobDescription.GetByID(envJobDescription).GetMaster();
                            if (dsJP.Tables[0].Rows.Count > 0)
                            {
                                // Both LOC_ID and DPT_ID must be set on the job description. If
                                // the lookup returns no row, both stay empty strings and the
                                // counts below run with empty keys.
                                if (string.IsNullOrWhiteSpace(dsJP.Tables[0].Rows[0]["LOC_ID"].ToString()))
                                    throw new Exception("Location not Defined For Selected Job Description");
                                else
                                    locID = dsJP.Tables[0].Rows[0]["LOC_ID"].ToString();
                                if (string.IsNullOrWhiteSpace(dsJP.Tables[0].Rows[0]["DPT_ID"].ToString()))
                                    throw new Exception("Department not Defined For Selected Job Description");
                                else
                                    deptID = dsJP.Tables[0].Rows[0]["DPT_ID"].ToString();
                            }
                            // Check Joining Date and Request Date
                            if (RDP_EXPJOINING.SelectedDate < RDP_REQDATE.SelectedDate)
                                throw new Exception("Joining Date must be greater or equal to Request Date");

                            // Counts active employees and reads the budgeted positions for the
                            // same job, department and location.
                            int hiredEmployees = UXUtilities.GetAllActiveEmployeesByJDID(ddlJobPostions.SelectedValue.ToString(), deptID, locID);
                            string BudgetedPositions = UXUtilities.GetJDPositionsByCriteria(ddlJobPostions.SelectedValue.ToString(), deptID, locID);
                            // The literal text "Null" means no budget is defined, and the insert
                            // is refused.
                            if (BudgetedPositions != "Null")
                            {
                                // Worked cases: a budget of "5" with 3 hired passes, and a budget
                                // of "5" with 5 hired throws. A budget of "0" always passes.
                                // Convert.ToInt32 throws on text that is not numeric.
                                if ((Convert.ToInt32(BudgetedPositions) > hiredEmployees) || (Convert.ToInt32(BudgetedPositions) == 0))
                                { //  Otherwise throw Exception
                                }
                                else
                                {
                                    throw new Exception("Cannot Add New Hiring Request for selected Job Description, Hired Employees : " + hiredEmployees +" Budgeted positions : "+ BudgetedPositions);                            
                                }
                            }
                            else
                                throw new Exception("Cannot Add New Hiring Request, Please Define Budgeted Positions for Selected Job Description");
                        }
                    }
                    // The envelope's master is set only after every check has passed, so a failed
                    // check never reaches Insert.
                    env.SetMaster(Data);
                    Result = objBLRequest.Insert(env);
                }
                else
                    throw new Exception("You are not authorize to add record");
            }

            // Only a result of exactly 1 counts as saved. Other values leave the form as it was
            // and show no message.
            if (Result == 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                int RequestID = 0;
                // An edit reached through the URL reloads from the query id. A fresh insert has no
                // id in the URL, so the id is recovered below.
                if (Request.QueryString["id"] != null)
                {
                    RequestID = Int32.Parse(Request.QueryString["id"].ToString());
                    BindData(Request.QueryString["id"].ToString());
                }
                else
                {

                    // The new id is taken as the next number minus one. For example, if the next
                    // number is 42, the request just inserted is taken to be 41. This assumes no
                    // other insert took a number between the two calls.
                    int tempID = objBLRequest.GetNextRequestNumber();
                    RequestID = tempID - 1;
                    TXT_REQUESTID.Text = RequestID.ToString();
                    BindData(RequestID.ToString());
                }

                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                // Drafted unlocks the form fields. Action, then CheckWorkFlow, then
                // GetUsersForSubmit apply the status, workflow and submit-to rules in the same
                // order as Page_Load.
                Drafted();
                Action();
                CheckWorkFlow(RequestID);
                GetUsersForSubmit();
                // Sending notification email to workflow users
                if (lblEmailIntimation.Text == "1")
                    CommonMethods.CheckWorkFlowForSendingEmail(Convert.ToInt32(lblReq_id.Text), lblJd_id.Text, lblWF_Id.Text, 1, "Draft", HActionBy.Value, txt_PreRequestComments.Text);
                // Re-applies the button refresh and the menus using the "M" and "S" query values.
                RefreshUrl();
            }
        }
        catch (Exception ex)
        {

            imgsuccess.Visible = false;
            imgerror.Visible = true;
            string m = Utilities.GetExceptionMessage(ex.Message);
            if (m != null)
                Utilities.SetMessage(lblMessage, m, MessageType.Error);
            else
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            // The error path refreshes too, so the buttons and menus are shown the same way after
            // a failure.
            RefreshUrl();
        }


    }

    /// <summary>
    /// Shared handler for the Submit, Approve, Reject, Hold, Return and Close buttons. The sender's
    /// control ID selects the action in GetStatus.
    /// </summary>
    protected void UpdateStatus_Click(object sender, EventArgs e)
    {
        Button btnResult = sender as Button;
        try
        {
            // GetStatus handles its own errors and may reload the record. The steps below reload
            // again and recompute the workflow buttons from the saved stage.
            GetStatus(btnResult.ID);
            BindData(TXT_REQUESTID.Text);
            // TXT_REQUESTID must hold a numeric id here. On a new request it reads "Auto",
            // Int32.Parse throws, and the catch below shows the error.
            CheckWorkFlow(Int32.Parse(TXT_REQUESTID.Text));
        }
        catch (Exception ex)
        {
            string m = Utilities.GetExceptionMessage(ex.Message);
            if (m != null)
                Utilities.SetMessage(lblMessage, m, MessageType.Error);
            else
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }
    /// <summary>
    /// When a job description is picked, the department and location dropdowns are set from that
    /// job's row. Picking the placeholder resets them.
    /// </summary>
    protected void ddlJobPostions_SelectedIndexChanged(object o, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
    {
        IBLJobDescription objBLJD = ProfileBLFactory.GetJobDescription();

        if (ddlJobPostions.SelectedIndex > 0)
        {
            if (dsJobs != null)
            {
                // Finds the row for the selected JD_ID in the cached job set. Select returns an
                // empty array, never null, when nothing matches, so the length test decides.
                DataRow[] rows = dsJobs.Tables[0].Select("JD_ID='" + ddlJobPostions.SelectedValue + "'");
                if(rows != null)
                    if (rows.Length > 0)
                    {
                        populateJobInfo(rows[0]);
                    }
            }
            else
            {
                // With no cache, the job list with departments is fetched again for this single
                // lookup.
                DataSet dsJP = (DataSet)objBLJD.GetAllJDWithDepartments(RecordStatus.All).GetMaster();
                DataRow[] rows = dsJP.Tables[0].Select("JD_ID='" + ddlJobPostions.SelectedValue + "'");
                if (rows != null)
                    if (rows.Length > 0)
                    {
                        populateJobInfo(rows[0]);
                    }
            }
        }
        else
        {
            // Passing null sends populateJobInfo down its reset path, which puts department,
            // location and section back on their placeholders.
            populateJobInfo(null);
        }

    }
    /// <summary>
    /// Publishes an approved request to the job portal and marks it Published, with both steps in
    /// one transaction. It requires the publish permission and a closure date of today or later.
    /// </summary>
    protected void btnPublishToWJ_Click(object sender, EventArgs e)
    {
        try
        {
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "f6a43dfe-d9e0-4754-962b-989ec2dc666a"))
            {
                // An empty closure picker makes this lifted comparison false, so the request is
                // refused with the expired message. A closure of today passes.
                if (RDP_CLOSURE.SelectedDate >= System.DateTime.Now.Date)
                {
                    RequestSchema schema = new RequestSchema();
                    schema.RequestClosure = schema.RequestClosure.AddHours(23);
                    schema.RequestClosure = schema.RequestClosure.AddMinutes(59);
                    schema.RequestClosure = schema.RequestClosure.AddMilliseconds(50);

                    // PublishToWJ stores the posting flag and the returned value, and
                    // UpdateStatusPublish sets the status. The scope completes only when both
                    // return more than 0. Leaving it without Complete rolls back whatever enlisted
                    // in it.
                    using (TransactionScope scope = new TransactionScope())
                    {
                        if (PublishToWJ() > 0)
                        {
                            if (UpdateStatusPublish(Request_Status.Published) > 0)
                            {
                                scope.Complete();
                                scope.Dispose();
                            }
                        }
                        scope.Dispose();
                    }
                }
                else
                    throw new Exception("This job can not published becaues it is expried now.");
                // Runs after both publish steps. The error path below calls it as well.
                RefreshUrl();
            }
            else
                throw new Exception("You are not authorize to publish request");
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            RefreshUrl();
        }
    }

    #endregion
    #region Methods
    /// <summary>
    /// Binds the workflow dropdown to the workflows that the workflow business layer returns for
    /// entity id 1, with WF_TITLE shown and WF_ID as the value. No placeholder item is added.
    /// </summary>
    private void GetWorkFlow()
    {
        IBLWF objWFBL = WFBLFactory.GetWF();
        DataSet ds = objWFBL.GetWFByEntityID(1).GetMaster() as DataSet;
        ddlWorkFlow.DataSource = ds;
        ddlWorkFlow.DataTextField = "WF_TITLE";
        ddlWorkFlow.DataValueField = "WF_ID";
        ddlWorkFlow.DataBind();
    }

    /// <summary>
    /// Sets the master page heading, shows the content column, and draws menus and groups for
    /// module 1 with the submenu taken from the "S" query value. A missing "S" makes Parse throw,
    /// which Page_Load reports.
    /// </summary>
    private void OnLoad()
    {
        HtmlGenericControl ctr = (HtmlGenericControl)Master.FindControl("contenttitle");
        ctr.InnerText = "Hiring Request";

        HtmlGenericControl cct = (HtmlGenericControl)Master.FindControl("contentcolumn");
        cct.Visible = true;

        UXUtilities.ShowMenus(Master, 1, Int32.Parse(Request.QueryString["S"].ToString()), 0);
        UXUtilities.ShowGroups(Master, 1);

        // Starts each first load with an empty message.
        Utilities.SetMessage(lblMessage, "", MessageType.Success);
    }

    /// <summary>
    /// Fills the city dropdown from all cities, using the shared sort setting to build the label
    /// and the order.
    /// </summary>
    private void GetCity()
    {
        IBLOperations objCityBL = SetupBLFactory.GetCity();
            IEnvelope envcity = new Envelope();
            DataSet ds;


            ds = (DataSet)objCityBL.GetAll(RecordStatus.All).GetMaster();
            // Settings "1" and "2" label a city as "(code) title", for example "(A1) North", and
            // settings "3" and "4" as "title (code)". For any other value no Desc column is added.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
            {
                ds.Tables[0].Columns.Add("Desc", typeof(String), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
            }
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                ds.Tables[0].Columns.Add("Desc", typeof(String), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");
            }
            DataView dv = new DataView();
            dv.Table = ds.Tables[0];
            // Settings "1" and "4" sort by code, and "2" and "3" sort by title, so each label
            // style can appear in either order.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
            {
                dv.Sort = "CTY_CODE";
            }
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
            {
                dv.Sort = "CTY_TITLE";
            }
            ddlCity.DataSource = dv;
            ddlCity.DataTextField = "Desc";
            ddlCity.DataValueField = "CTY_ID";
            ddlCity.DataBind();
            // The placeholder goes at index 0 after binding. That is why the save code treats
            // SelectedIndex greater than 0 as a real pick.
            ddlCity.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
    }
    /// <summary>
    /// Same label and sort scheme as GetCity, applied to countries with CON_CODE, CON_TITLE and
    /// CON_ID.
    /// </summary>
    private void GetCountry()
    {
        IBLOperations objCurrbl = SetupBLFactory.GetCountry();
        IEnvelope envcit = new Envelope();
        DataSet ds;


        ds = (DataSet)objCurrbl.GetAll(RecordStatus.All).GetMaster();
        if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
        {
            ds.Tables[0].Columns.Add("Desc", typeof(String), "'('+CON_CODE+')' + ' ' + CON_TITLE");
        }
        else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
        {
            ds.Tables[0].Columns.Add("Desc", typeof(String), "CON_TITLE + ' ' + '('+CON_CODE+')'");
        }
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
        {
            dv.Sort = "CON_CODE";
        }
        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
        {
            dv.Sort = "CON_TITLE";
        }
        ddlCountry.DataSource = dv;
        ddlCountry.DataTextField = "Desc";
        ddlCountry.DataValueField = "CON_ID";
        ddlCountry.DataBind();
        ddlCountry.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
    }

    /// <summary>
    /// Sets the workflow buttons for the current user from the request's workflow stage. It first
    /// records the permission flags in button Tag attributes and disables every workflow button.
    /// Then, depending on who the stage's actors are, WfAuthrization re-enables the buttons whose
    /// action titles the stage lists for a matching user. It also writes lblEmailIntimation,
    /// HMaxStageNo and CurrentStageActions for later steps.
    /// </summary>
    private void CheckWorkFlow(Int32 _requestID)
    {

        //Check Work Flow Here.

        Int32 intCurrentStageNo = Convert.ToInt32(lblCurrStage.Text);
        //Set Buttons Property , for Current stage , Show or Hide Buttons
        AuthorizeWFActionsBySecurityShell(); // Check Authority on security shell
        // Starts from all workflow buttons disabled. Anything not re-enabled below stays off,
        // which also overrides what Action enabled earlier.
        DisableWFActions();  // Set Default Properties for Buttons Disable

        //Get WF ID  , By Request ID
        IBLRequest objBL = RecruitmentBLFactory.GetRequest();

        // Takes the workflow id stored on the request rather than the dropdown selection. A null
        // or empty id leaves every workflow button disabled.
        string WfId = objBL.GetWFByRequestID(_requestID);
        if (WfId != null && WfId != string.Empty)
        {
            //Get Work Flow By WFID
            DataSet dsWF = CommonMethods.GetWorkFlowByID(WfId);
            if (dsWF.Tables[0].Rows.Count > 0)
            {
                //Set Label INTIMATION EMAIL
                lblEmailIntimation.Text = dsWF.Tables[0].Rows[0]["WF_EMAILINTIMATION"].ToString();
                HMaxStageNo = Convert.ToInt32(dsWF.Tables[0].Rows[0]["WF_NOOFSTAGES"]);

                // If Exceed Max Stage
                if (intCurrentStageNo > HMaxStageNo)
                {
                    return;
                }

                // If Status  Closed
                if (hStatus.Value == "8")
                {
                    //Stop Now Work Flow Iteration
                    CloseStatus();
                    return;
                }


                //Get WF STAGE DETAIL - Get Row Where WF_ID =  WfId and WSG_STAGE == current Stage
                DataSet dsWFStage = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(WfId, intCurrentStageNo);
                if (dsWFStage.Tables[0].Rows.Count > 0)
                {
                    string WsgID = dsWFStage.Tables[0].Rows[0]["WSG_ID"].ToString();
                    // The actions this stage allows. Their WAC_TITLE values are matched against
                    // the button texts.
                    DataSet dsWFStageActions = CommonMethods.GetWorkFlowStageActionByStageID(WsgID);

                    //Based on users , Hide Show Buttons
                    switch (dsWFStage.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                    {
                        case "0"://Authorities / Immediate Boss
                            //Get Current WF User Boss ID
                            DataSet dsImmediateBoss = CommonMethods.GetImmediateBossByUserID(HActionBy.Value);
                            // With no actions defined the buttons stay disabled. With actions
                            // defined, only the boss of the request's last actor (HActionBy) can
                            // get enabled buttons, because EnableWFActions compares the current
                            // user to that id.
                            if (dsWFStageActions.Tables[0].Rows.Count > 0)
                            {
                                if (dsImmediateBoss.Tables[0].Rows.Count > 0)
                                {
                                    string BossUserID = dsImmediateBoss.Tables[0].Rows[0]["USER_ID"].ToString();
                                    WfAuthrization(dsWFStageActions, BossUserID);
                                }
                                else
                                {
                                    //Apply Default Hidden buttons
                                    DisableWFActions();
                                }
                                break;
                            }
                            break;
                        case "1"://Specific Employee
                            DataSet dSpecificEmpUsers = CommonMethods.GetSpecificEmployee(WsgID);
                            if (dsWFStageActions.Tables[0].Rows.Count > 0)
                            {
                                if (dSpecificEmpUsers.Tables[0].Rows.Count > 0)
                                {
                                    // The current user must appear among the stage's specific
                                    // employees. If not, nothing is enabled. The id passed on is
                                    // the current user's own id taken from the matched row, so the
                                    // user comparison in EnableWFActions then matches.
                                    if (dSpecificEmpUsers.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0)
                                    {
                                        DataRow specificEmp = (dSpecificEmpUsers.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'"))[0];
                                        if (specificEmp != null)
                                        {
                                            String EmpUserID = specificEmp["USER_ID"].ToString();
                                            WfAuthrization(dsWFStageActions, EmpUserID);
                                        }
                                        else
                                        {
                                            DisableWFActions();
                                        }
                                    }
                                }
                                else
                                {
                                    //Apply Default Hidden buttons
                                    DisableWFActions();
                                }
                                break;
                            }
                            break;
                        case "2"://Any Of Assigned Users
                            // The role members are resolved for this stage, this request id and
                            // the "HiringRequest" context. From here the flow is the same as for
                            // specific employees.
                            DataSet dsSpecificRoleUsers = CommonMethods.GetSpecificRoles(WsgID, _requestID.ToString(), "HiringRequest");
                            if (dsWFStageActions.Tables[0].Rows.Count > 0)
                            {
                                if (dsSpecificRoleUsers.Tables[0].Rows.Count > 0)
                                {
                                    if (dsSpecificRoleUsers.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0)
                                    {
                                        DataRow specificRoleUsers = (dsSpecificRoleUsers.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'"))[0];
                                        if (specificRoleUsers != null)
                                        {
                                            String specificRoleUsreID = specificRoleUsers["USER_ID"].ToString();
                                            WfAuthrization(dsWFStageActions, specificRoleUsreID);
                                        }
                                        else
                                        {
                                            DisableWFActions();
                                        }
                                    }
                                }
                                else
                                {
                                    //Apply Default Hidden buttons
                                    DisableWFActions();
                                }
                                break;
                            }
                            break;
                    }

                }
            }
        }
    }
    /// <summary>
    /// Fills the submit-to dropdown with the users who act at the stage after the current one. The
    /// request must already have a workflow and a stage from BindData.
    /// </summary>
    private void GetUsersForSubmit()
    {
        //get Current Stage Users to Submit
        Int32 intCurrentStageNo = Convert.ToInt32(lblCurrStage.Text);
        if (lblWF_Id.Text != "")
        {
            //Get Work Flow By WFID
            DataSet dsWF = CommonMethods.GetWorkFlowByID(lblWF_Id.Text);
            if (dsWF.Tables[0].Rows.Count > 0)
            {
                HMaxStageNo = Int32.Parse(dsWF.Tables[0].Rows[0]["WF_NOOFSTAGES"].ToString());
                // Nothing is listed once the stage is past the workflow's stage count, and the
                // existing items are kept.
                if (intCurrentStageNo > HMaxStageNo)
                {
                    return;
                }
                // Users are taken from the next stage. Worked case: at stage 2 the list comes from
                // stage 3. At the last stage the next stage number has no row, so the list is not
                // rebuilt.
                intCurrentStageNo++;
                //Get WF STAGE DETAIL - Get Row Where WF_ID =  lblWF_Id.Text and WSG_STAGE == current Stage
                DataSet dsWFStage = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(lblWF_Id.Text, intCurrentStageNo);
                if (dsWFStage.Tables[0].Rows.Count > 0)
                {
                    string WsgID = dsWFStage.Tables[0].Rows[0]["WSG_ID"].ToString();
                    //Based on users , fill the submit list
                    RDC_SUBMITEDTO.Items.Clear();
                    RDC_SUBMITEDTO.Items.Add(new RadComboBoxItem("Please Select", "0"));
                    switch (dsWFStage.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                    {
                        // Lists the immediate boss of HActionBy, shown by EMP_FIRSTNAME with
                        // USER_ID as the value.
                        case "0"://Authorities / Immediate Boss
                            //Get Current WF User Boss ID
                            DataSet dsImmediateBoss = CommonMethods.GetImmediateBossByUserID(HActionBy.Value);
                            foreach (DataRow dr in dsImmediateBoss.Tables[0].Rows)
                            {
                                RDC_SUBMITEDTO.Items.Add(new RadComboBoxItem(dr["EMP_FIRSTNAME"].ToString(), dr["USER_ID"].ToString()));
                            }
                            break;
                        case "1"://Specific Employee
                            // Lists every specific employee configured for the next stage. The
                            // current-user lookup inside does not change which users are added.
                            DataSet dSpecificEmpUsers = CommonMethods.GetSpecificEmployee(WsgID);
                            if (dSpecificEmpUsers.Tables[0].Rows.Count > 0)
                            {
                                if (dSpecificEmpUsers.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0)
                                {
                                    DataRow specificEmp = (dSpecificEmpUsers.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'"))[0];
                                }
                                foreach (DataRow dr in dSpecificEmpUsers.Tables[0].Rows)
                                {
                                    RDC_SUBMITEDTO.Items.Add(new RadComboBoxItem(dr["EMP_FIRSTNAME"].ToString(), dr["USER_ID"].ToString()));
                                }
                            }
                            break;
                        case "2"://Any Of Assigned Users
                            // Lists every user resolved for the next stage's roles in this
                            // request's context, using TXT_REQUESTID as the request id.
                            DataSet dsSpecificRoleUsers = CommonMethods.GetSpecificRoles(WsgID, TXT_REQUESTID.Text, "HiringRequest");
                            if (dsSpecificRoleUsers.Tables[0].Rows.Count > 0)
                            {
                                if (dsSpecificRoleUsers.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0)
                                {
                                    DataRow specificRoleUsers = (dsSpecificRoleUsers.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'"))[0];
                                }
                                foreach (DataRow dr in dsSpecificRoleUsers.Tables[0].Rows)
                                {
                                    RDC_SUBMITEDTO.Items.Add(new RadComboBoxItem(dr["EMP_FIRSTNAME"].ToString(), dr["USER_ID"].ToString()));
                                }
                            }
                            break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Records the stage's action titles in CurrentStageActions and tries each title against the
    /// buttons in a fixed order: Submit, Approve, Reject, Hold, Return, publish, Close. A title can
    /// enable at most one button. Every enabling branch except Submit also makes the comments box
    /// editable.
    /// </summary>
    private void WfAuthrization(DataSet _dsWFStageActions, String _user_ID)
    {
        // A new list on each call, so the stored actions always describe the last stage that was
        // evaluated.
        CurrentStageActions = new List<string>();
        foreach (DataRow dr in _dsWFStageActions.Tables[0].Rows)
        {
            CurrentStageActions.Add(dr["WAC_TITLE"].ToString());
            // EnableWFActions returns true only for a matching title, a matching user and a Tag of
            // "1". Submit needs no extra step because EnableWFActions already unlocks the
            // submit-to list.
            if (EnableWFActions(dr["WAC_TITLE"].ToString(),_user_ID , BTN_SUBMIT))
            { }
            //check if his action can Approve
            else if (EnableWFActions(dr["WAC_TITLE"].ToString(), _user_ID, BTN_APPROVE ))
            {
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            //check if his action can Reject
                else if (EnableWFActions(dr["WAC_TITLE"].ToString(), _user_ID, BTN_REJECT ))
                {
                TXT_REQCOMMENTS.ReadOnly = false;
                }
                //check if his action can Hold
            else if (EnableWFActions(dr["WAC_TITLE"].ToString(), _user_ID, BTN_HOLD ))
                {
                TXT_REQCOMMENTS.ReadOnly = false;
                }
                //check if his action can Return
            else if (EnableWFActions(dr["WAC_TITLE"].ToString(), _user_ID, BTN_RETURN ))
                {
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            //check if his action can publish to WJ

            else if (EnableWFActions(dr["WAC_TITLE"].ToString(), _user_ID, btnPublishToWJ))
            {
                TXT_REQCOMMENTS.ReadOnly = false;
            }

            //check if his action can Close
            else if (EnableWFActions(dr["WAC_TITLE"].ToString(), _user_ID, BTN_CLOSE))
            {
                TXT_REQCOMMENTS.ReadOnly = false;
            } else
            {
               
            }

        }
    }

    /// <summary>
    /// Enables the button when three things hold: the action title equals the button text, the
    /// current user equals the given user id (ignoring case), and the button's Tag is "1". When the
    /// title matches but the other checks fail, the button is disabled. When the title does not
    /// match, the button is left untouched.
    /// </summary>
    private bool EnableWFActions(string _currentAction , string _userID , Button btn_Current)
    {
        //check if his action matches the button
        if (_currentAction == btn_Current.Text.Trim())
        {
            // Both ids are lowered before comparing, so differently cased copies of the same id
            // still match.
            if (CommonMethods.UserContext.UserID.ToLower() == _userID.ToLower()) // current user can take the action
            {

                //Set Property Tag if user is self of not
                //tag == 0 not self , tag == 1 if self , and he is adder for editing

                if (btn_Current.Attributes["Tag"].ToString() == "1")
                {
                    // Enabling Submit also unlocks the submit-to list so the user can choose who
                    // receives the request.
                    if (btn_Current.Text.Trim() == "Submit")
                        RDC_SUBMITEDTO.Enabled = true;
                    btn_Current.Enabled = true;
                    return true;
                }
                else
                    btn_Current.Enabled = false;
            }
            else
            {
                btn_Current.Enabled = false;
            }
        }
        // Reached on every path except a full enable, so the caller goes on to try the next
        // button.
        return false;
    }
    /// <summary>
    /// Switches off every workflow button and the submit-to list. The comments box is still left
    /// editable. SaveChanges is not touched.
    /// </summary>
    private void DisableWFActions()
    {
        BTN_SUBMIT.Enabled = false;
        RDC_SUBMITEDTO.Enabled = false;

        BTN_APPROVE.Enabled = false;
        TXT_REQCOMMENTS.ReadOnly = false;

        BTN_REJECT.Enabled = false;

        BTN_HOLD.Enabled = false;

        BTN_RETURN.Enabled = false;

        btnPublishToWJ.Enabled = false;

        BTN_CLOSE.Enabled = false;
    }
    /// <summary>
    /// Records each workflow button's security permission as a Tag attribute, "1" when allowed and
    /// "0" when not. Each button is checked with the same action identifier that GetStatus or the
    /// publish handler tests before carrying out that action. EnableWFActions reads these tags.
    /// </summary>
    private void AuthorizeWFActionsBySecurityShell()
    {
        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "e72bc3cb-bd32-44ee-b661-e0c45ee0af75"))
            BTN_SUBMIT.Attributes.Add("Tag", "1");
        else
            BTN_SUBMIT.Attributes.Add("Tag", "0");

        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "bd44cd98-76ea-408a-a8cc-8b96fc76cf0b"))
            BTN_APPROVE.Attributes.Add("Tag", "1");
        else
            BTN_APPROVE.Attributes.Add("Tag", "0");

        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "39dc4406-45f4-416e-ae4a-d654413441b7"))
            BTN_REJECT.Attributes.Add("Tag", "1");
        else
            BTN_REJECT.Attributes.Add("Tag", "0");

        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "2d1c72bd-99a6-4da0-bc4c-552e841b3a2b"))
            BTN_HOLD.Attributes.Add("Tag", "1");
        else
            BTN_HOLD.Attributes.Add("Tag", "0");

        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "a2a0085e-9b35-4edc-ad1e-b1c92a3da4ec"))
            BTN_RETURN.Attributes.Add("Tag", "1");
        else
            BTN_RETURN.Attributes.Add("Tag", "0");

        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "f6a43dfe-d9e0-4754-962b-989ec2dc666a"))
            btnPublishToWJ.Attributes.Add("Tag", "1");
        else
            btnPublishToWJ.Attributes.Add("Tag", "0");

        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "450d1689-f7e5-45c0-98c7-a0f8747d3fd9"))
            BTN_CLOSE.Attributes.Add("Tag", "1");
        else
            BTN_CLOSE.Attributes.Add("Tag", "0");
    }

    /// <summary>
    /// Enables buttons from the displayed status and the user's permissions, then calls the
    /// matching status method, which locks or unlocks the form fields. Draft has no status method,
    /// so its field state comes from BindData or Drafted. An unrecognised status changes nothing.
    /// </summary>
    private void Action()
    {
        // getStatus turns "Status : Drafted" into " Drafted", and Trim removes the leading space
        // before the comparison.
        if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Drafted"))
        {
            //Enable Rights
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "e72bc3cb-bd32-44ee-b661-e0c45ee0af75"))
            {
                BTN_SUBMIT.Enabled = true;
                RDC_SUBMITEDTO.Enabled = true;
            }
            else
                BTN_SUBMIT.Enabled = false;

            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "bd44cd98-76ea-408a-a8cc-8b96fc76cf0b"))
            {
                BTN_APPROVE.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            else
            {
                BTN_APPROVE.Enabled = false;
                TXT_REQCOMMENTS.ReadOnly = true;
            }

            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "39dc4406-45f4-416e-ae4a-d654413441b7"))
            {
                BTN_REJECT.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            else
                BTN_REJECT.Enabled = false;

            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "2d1c72bd-99a6-4da0-bc4c-552e841b3a2b"))
            {
                BTN_HOLD.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            else
                BTN_HOLD.Enabled = false;

            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "a2a0085e-9b35-4edc-ad1e-b1c92a3da4ec"))
            {
                BTN_RETURN.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            else
                BTN_RETURN.Enabled = false;

        }
        else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Submitted"))
        {
            //Enable Rights
            string auth = string.Empty;



            // For a submitted request, Submit stays available only to the user it was addressed
            // to. The list itself always ends up disabled in this branch.
            if (RDC_SUBMITEDTO.SelectedIndex > 0)
            {
                auth = RDC_SUBMITEDTO.SelectedValue;
                if (auth.ToLower() == Utilities.CurrentUserID.ToLower())
                {
                    BTN_SUBMIT.Enabled = true;
                    RDC_SUBMITEDTO.Enabled = true;
                }
                else
                    BTN_SUBMIT.Enabled = false;

                RDC_SUBMITEDTO.Enabled = false;

            }

            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "bd44cd98-76ea-408a-a8cc-8b96fc76cf0b"))
            {
                BTN_APPROVE.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            else
            {
                BTN_APPROVE.Enabled = false;
                TXT_REQCOMMENTS.ReadOnly = true;
            }

            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "39dc4406-45f4-416e-ae4a-d654413441b7"))
            {
                BTN_REJECT.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            else
                BTN_REJECT.Enabled = false;


            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "2d1c72bd-99a6-4da0-bc4c-552e841b3a2b"))
            {
                BTN_HOLD.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            else
                BTN_HOLD.Enabled = false;


            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "a2a0085e-9b35-4edc-ad1e-b1c92a3da4ec"))
            {
                BTN_RETURN.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            else
                BTN_RETURN.Enabled = false;
            // Locks the form fields for a submitted request and checks the addressee once more for
            // the Submit button.
            SubmitStatus();
        }
        else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Approved"))
        {
            //Enable Rights
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "f6a43dfe-d9e0-4754-962b-989ec2dc666a"))
                btnPublishToWJ.Enabled = true;
            else
                btnPublishToWJ.Enabled = false;

            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "450d1689-f7e5-45c0-98c7-a0f8747d3fd9"))
                BTN_CLOSE.Enabled = true;
            else
                BTN_CLOSE.Enabled = false;
            // Approved requests offer only publish and close, depending on permission, and
            // everything else is locked.
            ApproveStatus();
        }
        else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Return"))
        {
            //Enable Rights
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "e72bc3cb-bd32-44ee-b661-e0c45ee0af75"))
            {
                BTN_SUBMIT.Enabled = true;
                RDC_SUBMITEDTO.Enabled = true;
            }
            else
                BTN_SUBMIT.Enabled = false;
            // A returned request can be resubmitted by anyone with the submit permission, and
            // ReturnStatus reopens the form for editing.
            ReturnStatus();
        }
        else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Hold"))
        {
            //Enable Rights
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "bd44cd98-76ea-408a-a8cc-8b96fc76cf0b"))
            {
                BTN_APPROVE.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            else
            {
                BTN_APPROVE.Enabled = false;
                TXT_REQCOMMENTS.ReadOnly = true;
            }

            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "39dc4406-45f4-416e-ae4a-d654413441b7"))
            {
                BTN_REJECT.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            else
                BTN_REJECT.Enabled = false;

            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "a2a0085e-9b35-4edc-ad1e-b1c92a3da4ec"))
            {
                BTN_RETURN.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
            }
            else
                BTN_RETURN.Enabled = false;

            // On hold, approve, reject and return stay available by permission, and the form
            // fields are locked.
            HoldStatus();
        }
        else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Rejected"))
        {
            // A rejected request gets no permission checks. RejectStatus leaves only Close
            // enabled.
            RejectStatus();
            
        }
        else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Published"))
        {
            //Enable Rights
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "450d1689-f7e5-45c0-98c7-a0f8747d3fd9"))
                BTN_CLOSE.Enabled = true;
            else
                BTN_CLOSE.Enabled = false;
            // A published request can only be closed, if the user has the close permission.
            PublishStatus();
        }
        else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Closed"))
        {
            // A closed request has every button and field disabled.
            CloseStatus();
        }
    }
    /// <summary>
    /// Enables Submit, Approve, Reject, Hold, Return and publish purely from the security
    /// permissions, without looking at the status or the workflow stage.
    /// </summary>
    private void Rights()
    {
        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "e72bc3cb-bd32-44ee-b661-e0c45ee0af75"))
        {
            BTN_SUBMIT.Enabled = true;
            RDC_SUBMITEDTO.Enabled = true;
        }
        else
            BTN_SUBMIT.Enabled = false;

        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "bd44cd98-76ea-408a-a8cc-8b96fc76cf0b"))
        {
            BTN_APPROVE.Enabled = true;
            TXT_REQCOMMENTS.ReadOnly = false;
        }
        else
            BTN_APPROVE.Enabled = false;


        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "39dc4406-45f4-416e-ae4a-d654413441b7"))
        {
            BTN_REJECT.Enabled = true;
            TXT_REQCOMMENTS.ReadOnly = false;
        }
        else
            BTN_REJECT.Enabled = false;

        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "2d1c72bd-99a6-4da0-bc4c-552e841b3a2b"))
        {
            BTN_HOLD.Enabled = true;
            TXT_REQCOMMENTS.ReadOnly = false;
        }
        else
            BTN_HOLD.Enabled = false;

        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "a2a0085e-9b35-4edc-ad1e-b1c92a3da4ec"))
        {
            BTN_RETURN.Enabled = true;
            TXT_REQCOMMENTS.ReadOnly = false;
        }
        else
            BTN_RETURN.Enabled = false;

        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "f6a43dfe-d9e0-4754-962b-989ec2dc666a"))
            btnPublishToWJ.Enabled = true;
        else
            btnPublishToWJ.Enabled = false;

    }
    /// <summary>
    /// Loads one request into the form, or sets up a blank new-request form when the id is null or
    /// empty. It writes the labels and hidden fields that CheckWorkFlow, GetUsersForSubmit and the
    /// email calls read: the stage, the status, the workflow, the job description and the last
    /// actor. The dropdowns must already be filled.
    /// </summary>
    private void BindData(string id)
        {
            // Written before the lookup, so lblReq_id is empty for a new request.
            lblReq_id.Text = id;
            IBLRequest objRequestBL = RecruitmentBLFactory.GetRequest();
            IEnvelope envReq = new Envelope();
            if (!string.IsNullOrEmpty(id))
            {
                lblHeading.Text = "Edit Hiring Request";
                SaveChanges.Text = "Save";
                envReq.SetMaster(id);
                DataSet dsResult = (DataSet)objRequestBL.GetByID(envReq).GetMaster();
                // If no table or row comes back, the heading reads "Edit Hiring Request" but the
                // other controls keep their current values.
                if (dsResult != null)
                    if (dsResult.Tables.Count > 0)
                        if (dsResult.Tables[0].Rows.Count > 0)
                        {
                        TXT_REQUESTID.Text = dsResult.Tables[0].Rows[0]["REQ_ID"].ToString();
                        // A loaded id cannot be retyped, so later saves go down the edit path with
                        // this id.
                        TXT_REQUESTID.ReadOnly = true;
                        // Only "1" checks the box. Any other non-empty value unchecks it, and an
                        // empty value leaves the box as it was.
                        if ((dsResult.Tables[0].Rows[0]["REQ_ACTIVE"].ToString() != null) && dsResult.Tables[0].Rows[0]["REQ_ACTIVE"].ToString() != string.Empty)
                        {
                            if (dsResult.Tables[0].Rows[0]["REQ_ACTIVE"].ToString() == "1")
                                chkActive.Checked = true;
                            else
                                chkActive.Checked = false;
                        }
                        if (!string.IsNullOrEmpty(dsResult.Tables[0].Rows[0]["REQ_JOBS"].ToString()))
                            TXT_REQJOBS.Text = dsResult.Tables[0].Rows[0]["REQ_JOBS"].ToString();

                        // Each stored date fills its picker only when its MM/dd/yyyy form differs
                        // from the fixed value compared here. Otherwise the picker keeps its
                        // current value. Convert.ToDateTime fails on DBNull, so these columns must
                        // hold dates.
                        if (Convert.ToDateTime(dsResult.Tables[0].Rows[0]["REQ_DATE"]).ToString("MM/dd/yyyy") != "01/01/1900")
                            RDP_REQDATE.SelectedDate = (DateTime)dsResult.Tables[0].Rows[0]["REQ_DATE"];
                        if (Convert.ToDateTime(dsResult.Tables[0].Rows[0]["Req_CLOSURE"]).ToString("MM/dd/yyyy") != "01/01/1900")
                        {
                            RDP_CLOSURE.SelectedDate = (DateTime)dsResult.Tables[0].Rows[0]["Req_CLOSURE"];
                        }

                        if (Convert.ToDateTime(dsResult.Tables[0].Rows[0]["REQ_EXP_JOINING"]).ToString("MM/dd/yyyy") != "01/01/1900")
                            RDP_EXPJOINING.SelectedDate = (DateTime)dsResult.Tables[0].Rows[0]["REQ_EXP_JOINING"];

                        if (!string.IsNullOrEmpty(dsResult.Tables[0].Rows[0]["JD_ID"].ToString()))
                            ddlJobPostions.SelectedValue = dsResult.Tables[0].Rows[0]["JD_ID"].ToString();
                        if (!string.IsNullOrEmpty(dsResult.Tables[0].Rows[0]["JD_ID"].ToString()))
                            lblJd_id.Text = dsResult.Tables[0].Rows[0]["JD_ID"].ToString();
                        if (!string.IsNullOrEmpty(dsResult.Tables[0].Rows[0]["LOC_ID"].ToString()))
                            RDC_LOCATION.SelectedValue = dsResult.Tables[0].Rows[0]["LOC_ID"].ToString();
                        if (!string.IsNullOrEmpty(dsResult.Tables[0].Rows[0]["DPT_ID"].ToString()))
                            RDC_DEPARTMENTS.SelectedValue = dsResult.Tables[0].Rows[0]["DPT_ID"].ToString();
                        if (!string.IsNullOrEmpty(dsResult.Tables[0].Rows[0]["SEC_ID"].ToString()))
                            RDC_SECTION.SelectedValue = dsResult.Tables[0].Rows[0]["SEC_ID"].ToString();
                        if (!string.IsNullOrEmpty(dsResult.Tables[0].Rows[0]["EMT_ID"].ToString()))
                            RDC_EMPLOYEETYPE.SelectedValue = dsResult.Tables[0].Rows[0]["EMT_ID"].ToString();
                        if (!string.IsNullOrEmpty(dsResult.Tables[0].Rows[0]["REQ_EXP_SALARY_FROM"].ToString()))
                            TXT_EXPSALARYFROM.Text = dsResult.Tables[0].Rows[0]["REQ_EXP_SALARY_FROM"].ToString();
                        if (!string.IsNullOrEmpty(dsResult.Tables[0].Rows[0]["REQ_EXP_SALARY_TO"].ToString()))
                            TXT_EXPSALARYTO.Text = dsResult.Tables[0].Rows[0]["REQ_EXP_SALARY_TO"].ToString();
                        // Worked case: REQ_STATUS 3 shows "Status : Approved" and sets hStatus to
                        // "3". A null status leaves both as they were.
                        if (!(dsResult.Tables[0].Rows[0]["REQ_STATUS"] == DBNull.Value))
                        {
                            LBL_REQSTATUS.Text = "Status : " + ((Request_Status)(Int32.Parse(dsResult.Tables[0].Rows[0]["REQ_STATUS"].ToString()))).ToString();
                            hStatus.Value = dsResult.Tables[0].Rows[0]["REQ_STATUS"].ToString();
                        }
                        if (!string.IsNullOrEmpty(dsResult.Tables[0].Rows[0]["REQ_REMARKS"].ToString()))
                            TXT_REMARKS.Content = dsResult.Tables[0].Rows[0]["REQ_REMARKS"].ToString();

                        if (!string.IsNullOrEmpty(dsResult.Tables[0].Rows[0]["REQ_PRECOMMENTS"].ToString()))
                            txt_PreRequestComments.Text = dsResult.Tables[0].Rows[0]["REQ_PRECOMMENTS"].ToString();

                    // When the column is present its value is selected. When it is absent the list
                    // goes back to the placeholder.
                    if (dsResult.Tables[0].Columns.Contains("REQ_SUBMIT_TO"))
                        RDC_SUBMITEDTO.SelectedValue = dsResult.Tables[0].Rows[0]["REQ_SUBMIT_TO"].ToString();
                        else
                            RDC_SUBMITEDTO.SelectedIndex = 0;

                        if (dsResult.Tables[0].Columns.Contains("REQ_COMMENTS"))
                            TXT_REQCOMMENTS.Text = dsResult.Tables[0].Rows[0]["REQ_COMMENTS"].ToString();
                        else
                            TXT_REQCOMMENTS.Text = string.Empty;

                        // A missing column or an empty value starts the request at stage 1, so
                        // lblCurrStage always parses afterwards.
                        if (dsResult.Tables[0].Columns.Contains("REQ_CURRENTSTAGE"))
                            if (dsResult.Tables[0].Rows[0]["REQ_CURRENTSTAGE"].ToString() != string.Empty)
                                lblCurrStage.Text = dsResult.Tables[0].Rows[0]["REQ_CURRENTSTAGE"].ToString();
                            else
                                lblCurrStage.Text = "1";
                        else
                            lblCurrStage.Text = "1";

                        // The last actor is kept in the hidden field, and stage "0" actors are
                        // resolved through this user's boss.
                        if (dsResult.Tables[0].Columns.Contains("REQ_ACTION_BY"))
                            HActionBy.Value = dsResult.Tables[0].Rows[0]["REQ_ACTION_BY"].ToString();
                        else
                            HActionBy.Value = string.Empty;
                        // The workflow id drives both the dropdown and lblWF_Id. When the column
                        // is absent, lblWF_Id keeps its previous text.
                        if (dsResult.Tables[0].Columns.Contains("WF_ID"))
                        {
                            ddlWorkFlow.SelectedValue = dsResult.Tables[0].Rows[0]["WF_ID"].ToString();
                            lblWF_Id.Text = dsResult.Tables[0].Rows[0]["WF_ID"].ToString();
                        }

                        if (dsResult.Tables[0].Columns.Contains("CTY_ID"))
                            ddlCity.SelectedValue = dsResult.Tables[0].Rows[0]["CTY_ID"].ToString();
                        if (dsResult.Tables[0].Columns.Contains("CON_ID"))
                            ddlCountry.SelectedValue = dsResult.Tables[0].Rows[0]["CON_ID"].ToString();
                    }
            }
            else
            {
                // A new request starts with every workflow button off and only Save enabled.
                disableControls();
                lblHeading.Text = "New Hiring Request";
                RDP_REQDATE.SelectedDate = DateTime.Now;
                RDP_CLOSURE.SelectedDate = DateTime.Now;
                // All three dates default to now, and the salaries and job count to "0".
                RDP_EXPJOINING.SelectedDate = DateTime.Now;
                TXT_EXPSALARYFROM.Text = "0";
                TXT_EXPSALARYTO.Text = "0";
                TXT_REQJOBS.Text = "0";
                // "Auto" tells SaveChanges_Click to insert and to draw a new number from the
                // business layer.
                TXT_REQUESTID.Text = "Auto";
                TXT_REQUESTID.ReadOnly = true;
            }
        }
    /// <summary>
    /// Fills the department, employee type, location, section and job description dropdowns, then
    /// the workflow, city and country dropdowns. The four setup lists use the same label and sort
    /// rules as GetCity, and each gets a "0" placeholder at index 0.
    /// </summary>
    private void PopulateDropDowns()
        {
            IBLOperations objDept = SetupBLFactory.GetDepartment();
            IEnvelope env = new Envelope();
            DataSet ds;
            ds = (DataSet)objDept.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
            {
                // With sort setting "1" or "2" a department shows as "(code) title". With "3" or
                // "4" it shows as "title (code)". The employee type, location and section lists
                // follow the same pattern.
                ds.Tables[0].Columns.Add("Desc", typeof(String), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            }
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                ds.Tables[0].Columns.Add("Desc", typeof(String), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
            }
            DataView dv = new DataView();
            dv.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
            {
                dv.Sort = "DPT_CODE";
            }
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
            {
                dv.Sort = "DPT_TITLE";
            }
            RDC_DEPARTMENTS.DataSource = dv;
            RDC_DEPARTMENTS.DataValueField = "DPT_ID";
            RDC_DEPARTMENTS.DataTextField = "Desc";
            RDC_DEPARTMENTS.DataBind();
            RDC_DEPARTMENTS.Items.Insert(0, new RadComboBoxItem("Please Select","0"));

            objDept = SetupBLFactory.GetEmployeeType();
            env = new Envelope();
            ds = (DataSet)objDept.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
            {
                ds.Tables[0].Columns.Add("Desc", typeof(String), "'('+ EMT_CODE +')' + ' ' + EMT_TITLE");
            }
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                ds.Tables[0].Columns.Add("Desc", typeof(String), "EMT_TITLE + ' ' + '('+ EMT_CODE +')'");
            }
            dv = new DataView();
            dv.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
            {
                dv.Sort = "EMT_CODE";
            }
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
            {
                dv.Sort = "EMT_TITLE";
            }
            RDC_EMPLOYEETYPE.DataSource = dv;
            RDC_EMPLOYEETYPE.DataTextField = "Desc";
            RDC_EMPLOYEETYPE.DataValueField = "EMT_ID";
            RDC_EMPLOYEETYPE.DataBind();
            RDC_EMPLOYEETYPE.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            objDept = SetupBLFactory.GetLocation();
            env = new Envelope();
            ds = (DataSet)objDept.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
            {
                ds.Tables[0].Columns.Add("Desc", typeof(String), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
            }
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                ds.Tables[0].Columns.Add("Desc", typeof(String), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");
            }

            dv = new DataView();
            dv.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
            {
                dv.Sort = "LOC_CODE";
            }
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
            {
                dv.Sort = "LOC_TITLE";
            }
            RDC_LOCATION.DataSource = dv;
            RDC_LOCATION.DataTextField = "Desc";
            RDC_LOCATION.DataValueField = "LOC_ID";
            RDC_LOCATION.DataBind();
            RDC_LOCATION.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            objDept = SetupBLFactory.GetSection();
            env = new Envelope();
            ds = (DataSet)objDept.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
            {
                ds.Tables[0].Columns.Add("Desc", typeof(String), " '('+ SEC_CODE + ')' +' ' + SEC_TITLE");
            }
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                ds.Tables[0].Columns.Add("Desc", typeof(String), "SEC_TITLE + ' ' + '(' + SEC_CODE+')'");
            }
            dv = new DataView();
            dv.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
            {
                dv.Sort = "SEC_CODE";
            }
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
            {
                dv.Sort = "SEC_TITLE";
            }
            RDC_SECTION.DataSource = dv;
            RDC_SECTION.DataValueField = "SEC_ID";
            RDC_SECTION.DataTextField = "Desc";
            RDC_SECTION.DataBind();
            RDC_SECTION.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
           
            IBLJobDescription objBLJobDescription = ProfileBLFactory.GetJobDescription();
            env = new Envelope();
            // The job list is built only when no job set is cached in view state.
            if(dsJobs == null)
            {
                DataSet dsJP = (DataSet)objBLJobDescription.GetAllJDWithDepartments(RecordStatus.All).GetMaster();
                dsJP.Tables[0].Columns.Add("JobPosition");
                foreach (DataRow row in dsJP.Tables[0].Rows)
                {
                    // Worked case: title Analyst, department Finance and no location give "Analyst
                    // (Finance) - Not Defined". With location Main the label is "Analyst (Finance)
                    // - Main".
                    if (string.IsNullOrWhiteSpace(row["LOC_TITLE"].ToString()))
                        row["JobPosition"] = row["JD_TITLE"] + " (" + row["DPT_TITLE"]+ ") - Not Defined";
                    else
                        row["JobPosition"] = row["JD_TITLE"] + " (" + row["DPT_TITLE"] + ") - " + row["LOC_TITLE"];
                }
                ddlJobPostions.DataSource = dsJP.Tables[0];
                ddlJobPostions.DataTextField = "JobPosition";
                ddlJobPostions.DataValueField = "JD_ID";
                ddlJobPostions.DataBind();
                // This placeholder's value is "-1" rather than "0", but the code checks the index,
                // not the value, to find the placeholder.
                ddlJobPostions.Items.Insert(0, new RadComboBoxItem("Please Select", "-1"));
            }

            GetWorkFlow();
            GetCity();
            GetCountry();
        }
        /// <summary>
        /// Refills the submit-to list with every user returned by the user web service, labelled by
        /// UST_FULLNAME with USR_ID as the value, after a "Please Select" entry. A null or empty
        /// result leaves only the placeholder.
        /// </summary>
        private void PopulateSubmitUsers()
        {
            UserService.UserService oUserService = new TORSADEX.HR.HRIS.UX.UserService.UserService();
            if (oUserService == null) return;
            DataSet ds = oUserService.GetAllUsers();
            RDC_SUBMITEDTO.DataSource = ds;
            RDC_SUBMITEDTO.Items.Clear();
            RDC_SUBMITEDTO.Items.Add(new RadComboBoxItem("Please Select", "0"));
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                            RDC_SUBMITEDTO.Items.Add(new RadComboBoxItem(dr["UST_FULLNAME"].ToString(), dr["USR_ID"].ToString()));
                    }
        }
        /// <summary>
        /// Sets buttons and field locks for each status in one method. It starts with Submit and
        /// Save enabled. Submitted, Hold, Rejected, Approved, Closed and Published lock the fields,
        /// while Return and any other status leave them editable. For Submitted, Submit comes back
        /// only for the user the request was addressed to.
        /// </summary>
        private void enableControls()
        {
            BTN_APPROVE.Enabled = false;
            RDC_SUBMITEDTO.Enabled = true;
            TXT_REQCOMMENTS.ReadOnly = false;
            BTN_HOLD.Enabled = false;
            BTN_REJECT.Enabled = false;
            BTN_RETURN.Enabled = false;
            BTN_SUBMIT.Enabled = true;
            SaveChanges.Enabled = true;
            if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Submitted"))
            {
                string auth = string.Empty;
                BTN_APPROVE.Enabled = true;
                BTN_HOLD.Enabled = true;
                BTN_REJECT.Enabled = true;
                BTN_RETURN.Enabled = true;
                BTN_SUBMIT.Enabled = false;
                SaveChanges.Enabled = false;
                btnPublishToWJ.Enabled = false;
                BTN_CLOSE.Enabled = false;

                RDC_SUBMITEDTO.Enabled = false;
                TXT_REQCOMMENTS.ReadOnly = false;
                TXT_REMARKS.Enabled = false;
                txt_PreRequestComments.Enabled = false;

                TXT_REQJOBS.ReadOnly = true;
                TXT_EXPSALARYTO.ReadOnly = true; ;
                TXT_EXPSALARYFROM.ReadOnly = true;
                RDC_DEPARTMENTS.Enabled = false;
                RDC_EMPLOYEETYPE.Enabled = false;
                ddlJobPostions.Enabled = false;
                RDC_LOCATION.Enabled = false;
                RDC_SECTION.Enabled = false;
                RDP_CLOSURE.Enabled = false;
                RDP_REQDATE.Enabled = false;
                RDP_EXPJOINING.Enabled = false;
                ddlCity.Enabled = false;
                ddlCountry.Enabled = false;



                if (RDC_SUBMITEDTO.SelectedIndex > 0)
                {
                    auth = RDC_SUBMITEDTO.SelectedValue;
                    if (auth.ToLower() == Utilities.CurrentUserID.ToLower())
                    {
                        BTN_SUBMIT.Enabled = true;
                        RDC_SUBMITEDTO.Enabled = true;
                    }
                }


            }
            else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Hold"))
            {
                BTN_APPROVE.Enabled = true;
                BTN_HOLD.Enabled = true;
                BTN_REJECT.Enabled = true;
                BTN_RETURN.Enabled = true;
                BTN_SUBMIT.Enabled = false;
                SaveChanges.Enabled = false;
                btnPublishToWJ.Enabled = false;
                BTN_CLOSE.Enabled = false;

                RDC_SUBMITEDTO.Enabled = false;
                TXT_REQCOMMENTS.ReadOnly = false;
                TXT_REMARKS.Enabled = false;
                
                txt_PreRequestComments.Enabled = false;

                TXT_REQJOBS.ReadOnly = true;
                TXT_EXPSALARYTO.ReadOnly = true; ;
                TXT_EXPSALARYFROM.ReadOnly = true;
                RDC_DEPARTMENTS.Enabled = false;
                RDC_EMPLOYEETYPE.Enabled = false;
                ddlJobPostions.Enabled = false;
                RDC_LOCATION.Enabled = false;
                RDC_SECTION.Enabled = false;
                RDP_CLOSURE.Enabled = false;
                RDP_REQDATE.Enabled = false;
                RDP_EXPJOINING.Enabled = false;
                ddlCity.Enabled = false;
                ddlCountry.Enabled = false;


            }
            else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Rejected"))
            {
                BTN_APPROVE.Enabled = false;
                BTN_HOLD.Enabled = false;
                BTN_REJECT.Enabled = false;
                BTN_RETURN.Enabled = false;
                BTN_SUBMIT.Enabled = false;
                SaveChanges.Enabled = false;
                btnPublishToWJ.Enabled = false;
                BTN_CLOSE.Enabled = true;

                RDC_SUBMITEDTO.Enabled = false;
                TXT_REQCOMMENTS.ReadOnly = false;
                TXT_REMARKS.Enabled = false;
                txt_PreRequestComments.Enabled = false;

                TXT_REQJOBS.ReadOnly = true;
                TXT_EXPSALARYTO.ReadOnly = true; ;
                TXT_EXPSALARYFROM.ReadOnly = true;
                RDC_DEPARTMENTS.Enabled = false;
                RDC_EMPLOYEETYPE.Enabled = false;
                ddlJobPostions.Enabled = false;
                RDC_LOCATION.Enabled = false;
                RDC_SECTION.Enabled = false;
                RDP_CLOSURE.Enabled = false;
                RDP_REQDATE.Enabled = false;
                RDP_EXPJOINING.Enabled = false;
                ddlCity.Enabled = false;
                ddlCountry.Enabled = false;
            }
            else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Return"))
            {
                BTN_SUBMIT.Enabled = true;
                SaveChanges.Enabled = true;

                RDC_SUBMITEDTO.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
                TXT_REMARKS.Enabled = true;
                txt_PreRequestComments.Enabled = true;

                TXT_REQJOBS.ReadOnly = true;
                TXT_EXPSALARYTO.ReadOnly = false;
                TXT_EXPSALARYFROM.ReadOnly = false;
                RDC_DEPARTMENTS.Enabled = true;
                RDC_EMPLOYEETYPE.Enabled = true;
                ddlJobPostions.Enabled = true;
                RDC_LOCATION.Enabled = true;
                RDC_SECTION.Enabled = true;
                RDP_CLOSURE.Enabled = true;
                RDP_REQDATE.Enabled = true;
                RDP_EXPJOINING.Enabled = true;
                BTN_CLOSE.Enabled = false;
                btnPublishToWJ.Enabled = false;
                ddlCity.Enabled = false;
                ddlCountry.Enabled = false;
            }
            else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Approved"))
            {
                BTN_APPROVE.Enabled = false;
                BTN_CLOSE.Enabled = true;
                BTN_HOLD.Enabled = false;
                btnPublishToWJ.Enabled = true;
                BTN_REJECT.Enabled = false;
                BTN_RETURN.Enabled = false;
                BTN_SUBMIT.Enabled = false;
                SaveChanges.Enabled = false;

                RDC_SUBMITEDTO.Enabled = false;
                TXT_REQCOMMENTS.ReadOnly = false;
                TXT_REMARKS.Enabled = false;
                txt_PreRequestComments.Enabled = false;

                TXT_REQJOBS.ReadOnly = true;
                TXT_EXPSALARYTO.ReadOnly = true; ;
                TXT_EXPSALARYFROM.ReadOnly = true;
                RDC_DEPARTMENTS.Enabled = false;
                RDC_EMPLOYEETYPE.Enabled = false;
                ddlJobPostions.Enabled = false;
                RDC_LOCATION.Enabled = false;
                RDC_SECTION.Enabled = false;
                RDP_CLOSURE.Enabled = false;
                RDP_REQDATE.Enabled = false;
                RDP_EXPJOINING.Enabled = false;
                ddlCity.Enabled = false;
                ddlCountry.Enabled = false;
            }
            else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Closed"))
            {
                BTN_APPROVE.Enabled = false;
                BTN_CLOSE.Enabled = false;
                BTN_HOLD.Enabled = false;
                btnPublishToWJ.Enabled = false;
                BTN_REJECT.Enabled = false;
                BTN_RETURN.Enabled = false;
                BTN_SUBMIT.Enabled = false;
                SaveChanges.Enabled = false;

                RDC_SUBMITEDTO.Enabled = false;
                TXT_REQCOMMENTS.ReadOnly = false;
                TXT_REMARKS.Enabled = false;
                txt_PreRequestComments.Enabled = false;

                TXT_REQJOBS.ReadOnly = true;
                TXT_EXPSALARYTO.ReadOnly = true; ;
                TXT_EXPSALARYFROM.ReadOnly = true;
                RDC_DEPARTMENTS.Enabled = false;
                RDC_EMPLOYEETYPE.Enabled = false;
                ddlJobPostions.Enabled = false;
                RDC_LOCATION.Enabled = false;
                RDC_SECTION.Enabled = false;
                RDP_CLOSURE.Enabled = false;
                RDP_REQDATE.Enabled = false;
                RDP_EXPJOINING.Enabled = false;
                ddlCity.Enabled = false;
                ddlCountry.Enabled = false;
            }
            else if (getStatus(LBL_REQSTATUS.Text).Trim().Equals("Published"))
            {
                BTN_APPROVE.Enabled = false;
                BTN_CLOSE.Enabled = true;
                BTN_HOLD.Enabled = false;
                btnPublishToWJ.Enabled = true;
                BTN_REJECT.Enabled = false;
                BTN_RETURN.Enabled = false;
                BTN_SUBMIT.Enabled = false;
                SaveChanges.Enabled = false;

                RDC_SUBMITEDTO.Enabled = false;
                TXT_REQCOMMENTS.ReadOnly = false;
                TXT_REMARKS.Enabled = false;
                txt_PreRequestComments.Enabled = false;

                TXT_REQJOBS.ReadOnly = true;
                TXT_EXPSALARYTO.ReadOnly = true; ;
                TXT_EXPSALARYFROM.ReadOnly = true;
                RDC_DEPARTMENTS.Enabled = false;
                RDC_EMPLOYEETYPE.Enabled = false;
                ddlJobPostions.Enabled = false;
                RDC_LOCATION.Enabled = false;
                RDC_SECTION.Enabled = false;
                RDP_CLOSURE.Enabled = false;
                RDP_REQDATE.Enabled = false;
                RDP_EXPJOINING.Enabled = false;
                ddlCity.Enabled = false;
                ddlCountry.Enabled = false;
            }
            else
            {
                BTN_SUBMIT.Enabled = true;
                SaveChanges.Enabled = true;

                RDC_SUBMITEDTO.Enabled = true;
                TXT_REQCOMMENTS.ReadOnly = false;
                TXT_REMARKS.Enabled = true;
                txt_PreRequestComments.Enabled = true;

                TXT_REQJOBS.ReadOnly = true;
                TXT_EXPSALARYTO.ReadOnly = false;
                TXT_EXPSALARYFROM.ReadOnly = false;
                RDC_DEPARTMENTS.Enabled = true;
                RDC_EMPLOYEETYPE.Enabled = true;
                ddlJobPostions.Enabled = true;
                RDC_LOCATION.Enabled = true;
                RDC_SECTION.Enabled = true;
                RDP_CLOSURE.Enabled = true;
                RDP_REQDATE.Enabled = true;
                RDP_EXPJOINING.Enabled = true;
                BTN_CLOSE.Enabled = false;
                btnPublishToWJ.Enabled = false;
                ddlCity.Enabled = true;
                ddlCountry.Enabled = true;
            }

        }

        /// <summary>
        /// Locks the form for an approved request: the workflow choice, all edit fields and the
        /// approval-stage buttons are disabled. Publish and close are left as Action set them.
        /// </summary>
        private void ApproveStatus()
        {
            ddlWorkFlow.Enabled = false;

            BTN_APPROVE.Enabled = false;
            BTN_HOLD.Enabled = false;
            BTN_REJECT.Enabled = false;
            BTN_RETURN.Enabled = false;
            BTN_SUBMIT.Enabled = false;
            SaveChanges.Enabled = false;

            RDC_SUBMITEDTO.Enabled = false;
            TXT_REQCOMMENTS.ReadOnly = false;
            TXT_REMARKS.Enabled = false;
            txt_PreRequestComments.Enabled = false;

            TXT_REQJOBS.ReadOnly = true;
            TXT_EXPSALARYTO.ReadOnly = true; ;
            TXT_EXPSALARYFROM.ReadOnly = true;
            RDC_DEPARTMENTS.Enabled = false;
            RDC_EMPLOYEETYPE.Enabled = false;
            ddlJobPostions.Enabled = false;
            RDC_LOCATION.Enabled = false;
            RDC_SECTION.Enabled = false;
            RDP_CLOSURE.Enabled = false;
            RDP_REQDATE.Enabled = false;
            RDP_EXPJOINING.Enabled = false;
            ddlCity.Enabled = false;
            ddlCountry.Enabled = false;
        }
        /// <summary>
        /// Reopens the form for editing a draft. Save and the data fields are enabled, while close
        /// and publish are switched off and the comments box is made read-only. The other workflow
        /// buttons are left as they are.
        /// </summary>
        private void Drafted()
        {

            SaveChanges.Enabled = true;

            TXT_REQCOMMENTS.ReadOnly = true;
            TXT_REMARKS.Enabled = true;
            txt_PreRequestComments.Enabled = true;

            TXT_REQJOBS.ReadOnly = true;
            TXT_EXPSALARYTO.ReadOnly = false;
            TXT_EXPSALARYFROM.ReadOnly = false;
            RDC_DEPARTMENTS.Enabled = true;
            RDC_EMPLOYEETYPE.Enabled = true;
            ddlJobPostions.Enabled = true;
            RDC_LOCATION.Enabled = true;
            RDC_SECTION.Enabled = true;
            RDP_CLOSURE.Enabled = true;
            RDP_REQDATE.Enabled = true;
            RDP_EXPJOINING.Enabled = true;
            BTN_CLOSE.Enabled = false;
            btnPublishToWJ.Enabled = false;
            ddlCity.Enabled = true;
            ddlCountry.Enabled = true;
        }
        /// <summary>
        /// Locks the form for a submitted request. It disables Submit and then re-enables it, along
        /// with the submit-to list, only when the selected addressee is the current user.
        /// </summary>
        private void SubmitStatus()
        {
            String auth = string.Empty;
            ddlWorkFlow.Enabled = false;

            BTN_SUBMIT.Enabled = false;
            SaveChanges.Enabled = false;
            btnPublishToWJ.Enabled = false;
            BTN_CLOSE.Enabled = false;

            RDC_SUBMITEDTO.Enabled = false;
            TXT_REQCOMMENTS.ReadOnly = false;
            TXT_REMARKS.Enabled = false;
            txt_PreRequestComments.Enabled = false;

            TXT_REQJOBS.ReadOnly = true;
            TXT_EXPSALARYTO.ReadOnly = true; ;
            TXT_EXPSALARYFROM.ReadOnly = true;
            RDC_DEPARTMENTS.Enabled = false;
            RDC_EMPLOYEETYPE.Enabled = false;
            ddlJobPostions.Enabled = false;
            RDC_LOCATION.Enabled = false;
            RDC_SECTION.Enabled = false;
            RDP_CLOSURE.Enabled = false;
            RDP_REQDATE.Enabled = false;
            RDP_EXPJOINING.Enabled = false;
            ddlCity.Enabled = false;
            ddlCountry.Enabled = false;
            if (RDC_SUBMITEDTO.SelectedIndex > 0)
            {
                auth = RDC_SUBMITEDTO.SelectedValue;
                if (auth.ToLower() == Utilities.CurrentUserID.ToLower())
                {
                    BTN_SUBMIT.Enabled = true;
                    RDC_SUBMITEDTO.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Locks every field and action of a rejected request except Close.
        /// </summary>
        private void RejectStatus()
        {
            ddlWorkFlow.Enabled = false;
            BTN_APPROVE.Enabled = false;
            BTN_HOLD.Enabled = false;
            BTN_REJECT.Enabled = false;
            BTN_RETURN.Enabled = false;
            BTN_SUBMIT.Enabled = false;
            SaveChanges.Enabled = false;
            btnPublishToWJ.Enabled = false;
            BTN_CLOSE.Enabled = true;

            RDC_SUBMITEDTO.Enabled = false;
            TXT_REQCOMMENTS.ReadOnly = false;
            TXT_REMARKS.Enabled = false;
            txt_PreRequestComments.Enabled = false;

            TXT_REQJOBS.ReadOnly = true;
            TXT_EXPSALARYTO.ReadOnly = true; ;
            TXT_EXPSALARYFROM.ReadOnly = true;
            RDC_DEPARTMENTS.Enabled = false;
            RDC_EMPLOYEETYPE.Enabled = false;
            ddlJobPostions.Enabled = false;
            RDC_LOCATION.Enabled = false;
            RDC_SECTION.Enabled = false;
            RDP_CLOSURE.Enabled = false;
            RDP_REQDATE.Enabled = false;
            RDP_EXPJOINING.Enabled = false;
            ddlCity.Enabled = false;
            ddlCountry.Enabled = false;
        }
        /// <summary>
        /// Reopens a returned request for editing: the fields, the workflow choice and Save are
        /// enabled again. Approve, Reject, Hold, publish and Close are turned off, and Submit and
        /// Return are left as Action set them.
        /// </summary>
        private void ReturnStatus()
        {
            ddlWorkFlow.Enabled = true;
            SaveChanges.Enabled = true;

            TXT_REQCOMMENTS.ReadOnly = false;
            TXT_REMARKS.Enabled = true;

            TXT_REQJOBS.ReadOnly = true;
            txt_PreRequestComments.Enabled = true;
            TXT_EXPSALARYTO.ReadOnly = false;
            TXT_EXPSALARYFROM.ReadOnly = false;
            RDC_DEPARTMENTS.Enabled = true;
            RDC_EMPLOYEETYPE.Enabled = true;
            ddlJobPostions.Enabled = true;
            RDC_LOCATION.Enabled = true;
            RDC_SECTION.Enabled = true;
            RDP_CLOSURE.Enabled = true;
            RDP_REQDATE.Enabled = true;
            RDP_EXPJOINING.Enabled = true;
            BTN_CLOSE.Enabled = false;
            btnPublishToWJ.Enabled = false;
            BTN_APPROVE.Enabled = false;
            BTN_REJECT.Enabled = false;
            BTN_HOLD.Enabled = false;
            ddlCity.Enabled = true;
            ddlCountry.Enabled = true;

        }
        /// <summary>
        /// Locks the fields of a held request and turns off Hold, Submit, Save, publish and Close.
        /// Approve, Reject and Return keep the state Action gave them.
        /// </summary>
        private void HoldStatus()
        {
            ddlWorkFlow.Enabled = false;
            BTN_HOLD.Enabled = false;
            BTN_SUBMIT.Enabled = false;
            SaveChanges.Enabled = false;
            btnPublishToWJ.Enabled = false;
            BTN_CLOSE.Enabled = false;

            RDC_SUBMITEDTO.Enabled = false;
            TXT_REQCOMMENTS.ReadOnly = false;
            TXT_REMARKS.Enabled = false;
            txt_PreRequestComments.Enabled = false;

            TXT_REQJOBS.ReadOnly = true;
            TXT_EXPSALARYTO.ReadOnly = true; ;
            TXT_EXPSALARYFROM.ReadOnly = true;
            RDC_DEPARTMENTS.Enabled = false;
            RDC_EMPLOYEETYPE.Enabled = false;
            ddlJobPostions.Enabled = false;
            RDC_LOCATION.Enabled = false;
            RDC_SECTION.Enabled = false;
            RDP_CLOSURE.Enabled = false;
            RDP_REQDATE.Enabled = false;
            RDP_EXPJOINING.Enabled = false;
            ddlCity.Enabled = false;
            ddlCountry.Enabled = false;
        }
        /// <summary>
        /// Turns off every button and field, leaving only the comments box editable.
        /// </summary>
        private void CloseStatus()
        {
            ddlWorkFlow.Enabled = false;
            BTN_APPROVE.Enabled = false;
            BTN_CLOSE.Enabled = false;
            BTN_HOLD.Enabled = false;
            btnPublishToWJ.Enabled = false;
            BTN_REJECT.Enabled = false;
            BTN_RETURN.Enabled = false;
            BTN_SUBMIT.Enabled = false;
            SaveChanges.Enabled = false;

            RDC_SUBMITEDTO.Enabled = false;
            TXT_REQCOMMENTS.ReadOnly = false;
            TXT_REMARKS.Enabled = false;
            txt_PreRequestComments.Enabled = false;

            TXT_REQJOBS.ReadOnly = true;
            TXT_EXPSALARYTO.ReadOnly = true; ;
            TXT_EXPSALARYFROM.ReadOnly = true;
            RDC_DEPARTMENTS.Enabled = false;
            RDC_EMPLOYEETYPE.Enabled = false;
            ddlJobPostions.Enabled = false;
            RDC_LOCATION.Enabled = false;
            RDC_SECTION.Enabled = false;
            RDP_CLOSURE.Enabled = false;
            RDP_REQDATE.Enabled = false;
            RDP_EXPJOINING.Enabled = false;
            ddlCity.Enabled = false;
            ddlCountry.Enabled = false;
        }
        /// <summary>
        /// Locks the form of a published request, leaving Close enabled and turning publish off so
        /// the request is not published twice.
        /// </summary>
        private void PublishStatus()
        {
            ddlWorkFlow.Enabled = false;
            BTN_APPROVE.Enabled = false;
            BTN_CLOSE.Enabled = true;
            BTN_HOLD.Enabled = false;
            btnPublishToWJ.Enabled = false;
            BTN_REJECT.Enabled = false;
            BTN_RETURN.Enabled = false;
            BTN_SUBMIT.Enabled = false;
            SaveChanges.Enabled = false;

            RDC_SUBMITEDTO.Enabled = false;
            TXT_REQCOMMENTS.ReadOnly = false;
            TXT_REMARKS.Enabled = false;
            txt_PreRequestComments.Enabled = false;

            TXT_REQJOBS.ReadOnly = true;
            TXT_EXPSALARYTO.ReadOnly = true; ;
            TXT_EXPSALARYFROM.ReadOnly = true;
            RDC_DEPARTMENTS.Enabled = false;
            RDC_EMPLOYEETYPE.Enabled = false;
            ddlJobPostions.Enabled = false;
            RDC_LOCATION.Enabled = false;
            RDC_SECTION.Enabled = false;
            RDP_CLOSURE.Enabled = false;
            RDP_REQDATE.Enabled = false;
            RDP_EXPJOINING.Enabled = false;
            ddlCity.Enabled = false;
            ddlCountry.Enabled = false;
        }
        /// <summary>
        /// Starting state for a new request: every workflow button and the submit-to list are off,
        /// and only Save is on.
        /// </summary>
        private void disableControls()
        {

            BTN_APPROVE.Enabled = false;
            BTN_CLOSE.Enabled = false;
            BTN_HOLD.Enabled = false;
            btnPublishToWJ.Enabled = false;
            BTN_REJECT.Enabled = false;
            BTN_RETURN.Enabled = false;
            BTN_SUBMIT.Enabled = false;
            RDC_SUBMITEDTO.Enabled = false;
            SaveChanges.Enabled = true;
        }
        /// <summary>
        /// Returns the text after the first colon. Worked case: in "Status : Approved" the colon is
        /// at index 7, so eight characters are removed and " Approved" is left for the caller to
        /// trim. Text without a colon is returned whole, and empty text returns empty.
        /// </summary>
        private string getStatus(string status)
        {
            if (status.Length > 0)
            {
                int i = status.IndexOf(":") + 1;
                return status.Remove(0, i);
            }
            else
                return string.Empty;
        }
        /// <summary>
        /// Clears the text fields, resets the dropdowns to their placeholders, sets the request
        /// date to now, and sets the closure and expected joining dates to six months from now.
        /// </summary>
        private void ResetForm()
        {
            TXT_REMARKS.Content = string.Empty;
            txt_PreRequestComments.Text = string.Empty;
            LBL_REQSTATUS.Text = string.Empty;
            TXT_EXPSALARYFROM.Text = string.Empty;
            TXT_EXPSALARYTO.Text = string.Empty;
            TXT_REQCOMMENTS.Text = string.Empty;
            TXT_REQJOBS.Text = string.Empty;
            TXT_REQUESTID.Text = string.Empty;
            TXT_REQCOMMENTS.Text = string.Empty;
            RDP_CLOSURE.SelectedDate = DateTime.Now.AddMonths(6);
            RDP_REQDATE.SelectedDate = DateTime.Now;
            RDP_EXPJOINING.SelectedDate = DateTime.Now.AddMonths(6);
            if (RDC_DEPARTMENTS.Items.Count > 0)
                RDC_DEPARTMENTS.SelectedIndex = 0;
            if (RDC_SUBMITEDTO.Items.Count > 0)
                RDC_SUBMITEDTO.SelectedIndex = 0;
            if (RDC_LOCATION.Items.Count > 0)
                RDC_LOCATION.SelectedIndex = 0;
            if (ddlJobPostions.Items.Count > 0)
                ddlJobPostions.SelectedIndex = 0;
            if (RDC_SECTION.Items.Count > 0)
                RDC_SECTION.SelectedIndex = 0;
            if (RDC_EMPLOYEETYPE.Items.Count > 0)
                RDC_EMPLOYEETYPE.SelectedIndex = 0;

        }
        /// <summary>
        /// Carries out the workflow action for the clicked button's ID. Each case checks its
        /// permission identifier, calls UpdateStatus with the target status and the button text,
        /// and on success may queue an email and reapply Action. Errors are shown here and do not
        /// reach UpdateStatus_Click.
        /// </summary>
        private void GetStatus(string actionId)
        {
            int result = 0;
            string message = string.Empty;
            string title = string.Empty;
            switch (actionId)
            {
                case "BTN_SUBMIT":
                    try
                    {
                        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "e72bc3cb-bd32-44ee-b661-e0c45ee0af75"))
                        {
                            // A submit must name an addressee. The placeholder at index 0 is
                            // refused with a message.
                            if (RDC_SUBMITEDTO.SelectedIndex > 0 )
                                result = UpdateStatus(Request_Status.Submitted, BTN_SUBMIT.Text);
                            else
                                throw new Exception("Please Select Submitter.");
                            RefreshUrl();
                        }
                        else
                            throw new Exception("You are not authorize to submit request");
                    }
                    catch (Exception ex)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        RefreshUrl();
                    }
                    // result stays 0 on any failure, so the email and Action run only after a
                    // saved change. The email sends the stage from lblCurrStage, which
                    // UpdateStatus's reload has already advanced.
                    if (result == 1)
                    {
                        if (lblEmailIntimation.Text == "1") CommonMethods.CheckWorkFlowForSendingEmail(Convert.ToInt32(lblReq_id.Text), lblJd_id.Text, lblWF_Id.Text, Convert.ToInt32(lblCurrStage.Text), "Submit", HActionBy.Value, TXT_REQCOMMENTS.Text);
                        Action();
                    }
                    break;
                case "BTN_APPROVE":
                    try
                    {
                        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "bd44cd98-76ea-408a-a8cc-8b96fc76cf0b"))
                        {
                            result = UpdateStatus(Request_Status.Approved, BTN_APPROVE.Text);
                            RefreshUrl();
                        }
                        else
                            throw new Exception("You are not authorize to approve request");
                    }
                    catch (Exception ex)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        RefreshUrl();
                    }
                    if (result == 1)
                    {
                        if (lblEmailIntimation.Text == "1") CommonMethods.CheckWorkFlowForSendingEmail(Convert.ToInt32(lblReq_id.Text), lblJd_id.Text, lblWF_Id.Text, Convert.ToInt32(lblCurrStage.Text), "Approve", HActionBy.Value, TXT_REQCOMMENTS.Text);
                        Action();
                    }
                    break;
                case "BTN_REJECT":
                    try
                    {
                        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "39dc4406-45f4-416e-ae4a-d654413441b7"))
                        {
                            result = UpdateStatus(Request_Status.Rejected, BTN_REJECT.Text);
                            RefreshUrl();
                        }
                        else
                            throw new Exception("You are not authorize to reject request");
                    }
                    catch (Exception ex)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        RefreshUrl();
                    }
                    if (result == 1)
                    {
                        if (lblEmailIntimation.Text == "1") CommonMethods.CheckWorkFlowForSendingEmail(Convert.ToInt32(lblReq_id.Text), lblJd_id.Text, lblWF_Id.Text, Convert.ToInt32(lblCurrStage.Text), "Reject", HActionBy.Value, TXT_REQCOMMENTS.Text);
                        Action();
                    }
                    break;
                case "BTN_HOLD":
                    try
                    {
                        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "2d1c72bd-99a6-4da0-bc4c-552e841b3a2b"))
                        {
                            result = UpdateStatus(Request_Status.Hold, BTN_HOLD.Text);
                            RefreshUrl();
                        }
                        else
                            throw new Exception("You are not authorize to hold request");
                    }
                    catch (Exception ex)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        RefreshUrl();
                    }
                    if (result == 1)
                    {
                        if (lblEmailIntimation.Text == "1") CommonMethods.CheckWorkFlowForSendingEmail(Convert.ToInt32(lblReq_id.Text), lblJd_id.Text, lblWF_Id.Text, Convert.ToInt32(lblCurrStage.Text), "Hold", HActionBy.Value, TXT_REQCOMMENTS.Text);
                        Action();
                    }
                    break;
                case "BTN_RETURN":
                    try
                    {
                        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "a2a0085e-9b35-4edc-ad1e-b1c92a3da4ec"))
                        {
                            result = UpdateStatus(Request_Status.Return, BTN_RETURN.Text);
                            RefreshUrl();
                        }
                        else
                            throw new Exception("You are not authorize to return request");
                    }
                    catch (Exception ex)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        RefreshUrl();
                    }
                    if (result == 1)
                    {
                        if (lblEmailIntimation.Text == "1") CommonMethods.CheckWorkFlowForSendingEmail(Convert.ToInt32(lblReq_id.Text), lblJd_id.Text, lblWF_Id.Text, Convert.ToInt32(lblCurrStage.Text), "Return", HActionBy.Value, TXT_REQCOMMENTS.Text);
                        Action();
                    }
                    break;
                case "BTN_CLOSE":
                    try
                    {
                        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "450d1689-f7e5-45c0-98c7-a0f8747d3fd9"))
                        {
                            // Records whether the request has hired employees before closing it.
                            // If that call throws, the close status is not written.
                            MarkJobRequestAsHired(lblReq_id.Text);
                            result = UpdateStatus(Request_Status.Closed, BTN_CLOSE.Text);
                            RefreshUrl();
                        }
                        else
                            throw new Exception("You are not authorize to close request");
                    }
                    catch (Exception ex)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        RefreshUrl();
                    }
                    if (result == 1)
                    {
                        if (lblEmailIntimation.Text == "1") CommonMethods.CheckWorkFlowForSendingEmail(Convert.ToInt32(lblReq_id.Text), lblJd_id.Text, lblWF_Id.Text, Convert.ToInt32(lblCurrStage.Text), "Close", HActionBy.Value, TXT_REQCOMMENTS.Text);
                        Action();
                    }
                    break;
            }
        }
        /// <summary>
        /// Queues a "Pending" mail from the session user's email address to the selected addressee,
        /// or to the current user when no addressee is chosen, and returns the queue insert result.
        /// The address lookup runs before the session check, and a missing session redirects to the
        /// login page.
        /// </summary>
        private int SendEmail(string Subject, string Message)
        {
            string submitTo;
            TORSADEX.HR.HRIS.UX.UserService.UserService oUserService = new TORSADEX.HR.HRIS.UX.UserService.UserService();
            if (RDC_SUBMITEDTO.SelectedIndex == 0)
                submitTo = oUserService.GetMailByUserId(Utilities.CurrentUserID);
            else
                submitTo = oUserService.GetMailByUserId(RDC_SUBMITEDTO.SelectedValue);

            int result = 0;
            if (Session["User"] == null)
                Response.Redirect("~/login/Login.aspx");
            IBLOperations objMailQueueBL = AdminBLFactory.GetAdminMailQueue();
            AdminMailQueueSchema Data = new AdminMailQueueSchema();
            IEnvelope enplocumstatus = new Envelope();
            Data.MailQueueStatus = "Pending";
            Data.MailQueueRecipent = submitTo;
            Data.MailQueueSubject = Subject;
            Data.MailQueueBody = Message;
            Data.MailQueueEnteredBy = Session["CurrentUserID"].ToString();
            Data.MailQueueFrom = ((Dictionary<string, string>)Session["User"])["Email"];
            enplocumstatus.SetMaster(Data);
            result = objMailQueueBL.Insert(enplocumstatus);
            return result;
        }

        /// <summary>
        /// Saves the form with a new status and the next workflow stage, and adds a history detail
        /// record for the action. The stage moves only when the action is one of the current
        /// stage's actions in CurrentStageActions. On success the request is reloaded. It returns
        /// the business-layer result, or 0 for an unsaved request or any error, which is shown
        /// here.
        /// </summary>
        private int UpdateStatus(Request_Status Status, string _currentAction)
        {
            int result = 0;
            try
            {
                string sstatus=getStatus(LBL_REQSTATUS.Text).Trim();
                // Publishing requires the displayed status to be Approved. Closing is allowed from
                // any status.
                if (!sstatus.Equals("Approved") &&  (Status == Request_Status.Published || Status == Request_Status.Closed))
                {
                    if(Status == Request_Status.Published)
                        throw new Exception ("Can not be Published; Current Request is not Approved yet");
                }

                IBLRequest objBLRequest = RecruitmentBLFactory.GetRequest();
                RequestSchema Data = new RequestSchema();
                IEnvelope env = new Envelope();
                // Only a saved request can change status. An "Auto" id returns 0 without writing
                // anything.
                if (!TXT_REQUESTID.Text.Equals("Auto"))
                {
                    Data.RequestID = Int32.Parse(TXT_REQUESTID.Text);
                    if(chkActive.Checked) Data.RequestActive = 1; else Data.RequestActive = 0;

                    if (RDC_DEPARTMENTS.SelectedIndex > 0)
                        Data.DepartmentID = RDC_DEPARTMENTS.SelectedValue;
                    else
                        Data.DepartmentID = string.Empty;

                    if (RDC_SECTION.SelectedIndex > 0)
                        Data.SectionID = RDC_SECTION.SelectedValue;
                    else
                        Data.SectionID = string.Empty;

                    if (ddlJobPostions.SelectedIndex > 0)
                        Data.JobID = ddlJobPostions.SelectedValue;
                    else
                        Data.JobID = string.Empty;

                    if (RDC_LOCATION.SelectedIndex > 0)
                        Data.LocationID = RDC_LOCATION.SelectedValue;
                    else
                        Data.LocationID = string.Empty;

                    if (RDC_EMPLOYEETYPE.SelectedIndex > 0)
                        Data.EmployeeID = RDC_EMPLOYEETYPE.SelectedValue;
                    else
                        Data.EmployeeID = string.Empty;

                    if (!string.IsNullOrEmpty(TXT_REQJOBS.Text))
                        Data.RequestJobs = Int32.Parse(TXT_REQJOBS.Text);
                    else
                        Data.RequestJobs = 0;

                    if (!string.IsNullOrEmpty(TXT_EXPSALARYFROM.Text))
                        Data.RequestExpectedSalaryFrom = double.Parse(TXT_EXPSALARYFROM.Text);
                    else
                        Data.RequestExpectedSalaryFrom = 0;

                    if (!string.IsNullOrEmpty(TXT_EXPSALARYTO.Text))
                        Data.RequestExpectedSalaryTO = double.Parse(TXT_EXPSALARYTO.Text);
                    else
                        Data.RequestExpectedSalaryTO = 0;

                    if (RDP_EXPJOINING.SelectedDate.HasValue)
                        Data.RequestExpectedJoining = (DateTime)RDP_EXPJOINING.SelectedDate;

                    if (RDP_CLOSURE.SelectedDate.HasValue)
                    {
                        Data.RequestClosure = (DateTime)RDP_CLOSURE.SelectedDate;
                        Data.RequestClosure = Data.RequestClosure.AddHours(23);
                        Data.RequestClosure = Data.RequestClosure.AddMinutes(59);
                        Data.RequestClosure = Data.RequestClosure.AddMilliseconds(50);
                    }

                    if (RDP_REQDATE.SelectedDate.HasValue)
                        Data.RequestDate = (DateTime)RDP_REQDATE.SelectedDate;

                    Data.RequestRemarks = TXT_REMARKS.Content;
                    Data.PreRequestComments = txt_PreRequestComments.Text;
                    Data.RequestStatusID = (int)Status;
                    Int32 currStage = Convert.ToInt32(lblCurrStage.Text);

                    // The loop needs CurrentStageActions from an earlier CheckWorkFlow. When no
                    // entry matches the button text, this method does not set the stage.
                    foreach (string i in CurrentStageActions.ToArray())
                    {
                        if (i.Trim() == _currentAction.Trim())
                        {
                            switch (_currentAction.Trim())
                            {
                                case "Approve":
                                    // Approve and Submit move forward one stage, for example from
                                    // 2 to 3. Reject, Close and Hold keep the stage.
                                    Data.RequestCurrentStage = currStage + 1;
                                    break;
                                case "Reject":
                                    Data.RequestCurrentStage = currStage;
                                    break;
                                case "Return":
                                    // Return goes back one stage, for example from 3 to 2, but
                                    // never below stage 1.
                                    if(currStage == 1)
                                        Data.RequestCurrentStage = currStage;
                                    else
                                        Data.RequestCurrentStage = currStage - 1;

                                    break;
                                case "Close":
                                    Data.RequestCurrentStage = currStage;
                                    break;
                                case "Submit":
                                    Data.RequestCurrentStage = currStage+1;
                                    break;
                                case "Hold":
                                    Data.RequestCurrentStage = currStage;
                                    break;
                                default:
                                    break;
                            }

                        }
                    }

                    RequestDetailSchema detail = new RequestDetailSchema();
                    detail.RequestID = Data.RequestID;
                    // The detail record takes the selected addressee, or "RH" when none is chosen.
                    if (RDC_SUBMITEDTO.SelectedIndex > 0)
                        detail.RequestSubmitTo = RDC_SUBMITEDTO.SelectedValue;
                    else
                        detail.RequestSubmitTo = "RH";
                    detail.RequestComments = TXT_REQCOMMENTS.Text;
                    detail.RequestActionBy = Utilities.CurrentUserID;
                    detail.RequestActionDateTime = System.DateTime.Now;
                    detail.RequestAction = (Int32)Status;
                    env.SetDetail(detail);

                    env.SetMaster(Data);
                    result = objBLRequest.UpdateStatus(env);

                    if (result == 1)
                    {
                        // Reloads from the URL id, or from the id box when the URL has none, so
                        // that the labels show the new status and stage.
                        string id = Request.QueryString["id"];
                        if (string.IsNullOrEmpty(id))
                            id = TXT_REQUESTID.Text;
                        BindData(id);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Status updated Successfully", MessageType.Success);
                    }
                }
                else
                {
                    //Insert Mode
                    return 0;
                }

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
            return result;
        }




        /// <summary>
        /// Applies a job description row to the department and location dropdowns, using the
        /// placeholder when a column is DBNull. A null row resets department, location and section.
        /// </summary>
        private void populateJobInfo(DataRow dr)
        {
            if (dr == null)
            {
                RDC_DEPARTMENTS.SelectedIndex = 0;
                RDC_LOCATION.SelectedIndex = 0;
                RDC_SECTION.SelectedIndex = 0;
            }
            else
            {
                if (dr["DPT_ID"] != DBNull.Value)
                    RDC_DEPARTMENTS.SelectedValue = dr["DPT_ID"].ToString();
                else
                    RDC_DEPARTMENTS.SelectedIndex = 0;
                if (dr["LOC_ID"] != DBNull.Value)
                    RDC_LOCATION.SelectedValue = dr["LOC_ID"].ToString();
                else
                    RDC_LOCATION.SelectedIndex = 0;
            }

        }
        /// <summary>
        /// Re-applies the button refresh and draws the menus and groups from the "M" and "S" query
        /// values. int.Parse throws if either value is missing.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new Button[] { SaveChanges, BTN_SUBMIT, BTN_RETURN, BTN_REJECT, BTN_HOLD, btnPublishToWJ, BTN_CLOSE, BTN_APPROVE });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Builds the posting data for the current request and sends it through PostHRMSJobToWJ. It
        /// returns 1 only when that post succeeds. An empty id, a missing row, an earlier posting
        /// or a failed post all return 0.
        /// </summary>
        private int PublishToWJ()
        {
            if (string.IsNullOrEmpty(TXT_REQUESTID.Text))

                return 0;
            else
            {
                IBLOperations objBLOperations = SetupBLFactory.GetWJCompany();
                IBLRequest objBLRequest = RecruitmentBLFactory.GetRequest();
                IBLJDSkills objBLJDSkills = ProfileBLFactory.GetJDSkills();
                IBLSkills objBLSkills = (IBLSkills)SetupBLFactory.GetSkills();
                IBLJDQualification objBLJDQualification = ProfileBLFactory.GetJDQualification();
                IBLJDLanguage objBLJDLanguage = (IBLJDLanguage)ProfileBLFactory.GetJDLanguage();
                IBLJDSection objBLJDSectionDetail = ProfileBLFactory.GetJDSection();
                int returnResult = 0;

                string remarks = string.Empty;
                IEnvelope env = new Envelope();
                env.SetMaster(TXT_REQUESTID.Text);
                DataSet dsJobRequest = (DataSet)objBLRequest.GetRequestForWJ(env).GetMaster();
                // The table names (JobPost, Company, JobPostSkills, JobPostQualification,
                // JobPostLanguage and JobPostJDSectionDetail) are part of the dataset sent to the
                // portal service.
                dsJobRequest.Tables[0].TableName = "JobPost";

                if (dsJobRequest.Tables[0].Rows.Count > 0)
                {
                    // An REQ_POSTTOWJ of "0" or empty means the request has not been posted yet.
                    // Any other value ends in the already-published message.
                    if (dsJobRequest.Tables[0].Rows[0]["REQ_POSTTOWJ"].ToString() == "0" || dsJobRequest.Tables[0].Rows[0]["REQ_POSTTOWJ"].ToString() == null || dsJobRequest.Tables[0].Rows[0]["REQ_POSTTOWJ"].ToString() == string.Empty)
                    {
                        // Combines the job description's purpose text and the request remarks into
                        // one HTML block. When JD_REMARKS is empty, only the remarks section is
                        // built.
                        if (dsJobRequest.Tables[0].Rows[0]["JD_REMARKS"].ToString() != string.Empty && dsJobRequest.Tables[0].Rows[0]["JD_REMARKS"] != null)
                            remarks = "<BR><U><B>Role/Purpose</B></U><BR>" + dsJobRequest.Tables[0].Rows[0]["JD_REMARKS"].ToString()+ "<BR><BR><U><B>Remarks</B></U><BR>" + dsJobRequest.Tables[0].Rows[0]["REQ_REMARKS"].ToString();
                        else
                            remarks = "<BR><U><B>Remarks</B></U><BR>" + dsJobRequest.Tables[0].Rows[0]["REQ_REMARKS"].ToString();
                        dsJobRequest.Tables[0].Rows[0]["REQ_REMARKS"] = remarks;
                        DataSet dsCompany = (DataSet)objBLOperations.GetAll(RecordStatus.All).GetMaster();
                        dsCompany.Tables[0].TableName = "Company";
                        DataSet dsJDSkills = (DataSet)objBLJDSkills.GetALLJDSkills(dsJobRequest.Tables[0].Rows[0]["JD_ID"].ToString()).GetMaster();
                        dsJDSkills.Tables[0].TableName = "JobPostSkills";
                        // Fills each skill row's description by looking up its SKL_ID one row at a
                        // time.
                        for (int i = 0; i < dsJDSkills.Tables[0].Rows.Count; i++)
                        {
                            dsJDSkills.Tables[0].Rows[i]["SKL_DESCRIPTION"] = objBLSkills.SelectSkillDescriptionByID(dsJDSkills.Tables[0].Rows[i]["SKL_ID"].ToString());
                        }

                        DataSet dsJDQualification = (DataSet)objBLJDQualification.GetALLJDQualification(dsJobRequest.Tables[0].Rows[0]["JD_ID"].ToString()).GetMaster();
                        dsJDQualification.Tables[0].TableName = "JobPostQualification";
                        DataSet dsJDLanguages = (DataSet)objBLJDLanguage.GetALLJDLanguage(dsJobRequest.Tables[0].Rows[0]["JD_ID"].ToString()).GetMaster();
                        dsJDLanguages.Tables[0].TableName = "JobPostLanguage";
                        DataSet dsJDSectionDetail = (DataSet)objBLJDSectionDetail.GetAllJDSectionDetail(dsJobRequest.Tables[0].Rows[0]["JD_ID"].ToString()).GetMaster();
                        dsJDSectionDetail.Tables[0].TableName = "JobPostJDSectionDetail";

                        // Copies each related table into the request dataset, so the service
                        // receives one dataset holding all the tables.
                        if (dsCompany.Tables.Count > 0)
                            dsJobRequest.Tables.Add(dsCompany.Tables[0].Copy());

                        if (dsJDSkills.Tables.Count > 0)
                            dsJobRequest.Tables.Add(dsJDSkills.Tables[0].Copy());

                        if (dsJDQualification.Tables.Count > 0)
                            dsJobRequest.Tables.Add(dsJDQualification.Tables[0].Copy());

                        if (dsJDLanguages.Tables.Count > 0)
                            dsJobRequest.Tables.Add(dsJDLanguages.Tables[0].Copy());

                        if (dsJDSectionDetail.Tables.Count > 0)
                            dsJobRequest.Tables.Add(dsJDSectionDetail.Tables[0].Copy());

                        // The request id in the first row is passed as well, so that the posting
                        // result is stored against it.
                        returnResult = PostHRMSJobToWJ(dsJobRequest, true, Int32.Parse(dsJobRequest.Tables[0].Rows[0]["REQ_ID"].ToString()));
                        if (returnResult == 1)
                            return returnResult;
                    }
                    else
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, " Job already published on Web", MessageType.Error);
                        RefreshUrl();
                        return 0;
                    }
                }
            }

            return 0;
        }
        /// <summary>
        /// Sends the dataset to the job portal service when the "IsJobPortalActive" setting is not
        /// "0". It then stores the posted flag and the returned value on the request. It returns 1
        /// only when that update succeeds, and 0 after a rejected post or a failed update.
        /// </summary>
        private int PostHRMSJobToWJ(DataSet _ds, bool Status, int ReqID)
        {

           string url = System.Web.Configuration.WebConfigurationManager.AppSettings["IsJobPortalActive"].ToString();
           string retVal;
           if (url != "0")
           {
               PostJobFromHRMS.PostJobFromHRMS oPostJob = new TORSADEX.HR.HRIS.UX.PostJobFromHRMS.PostJobFromHRMS();
               oPostJob.Credentials = System.Net.CredentialCache.DefaultCredentials;
               // The service call uses the process's default credentials and returns text. "0"
               // means failure, and any other value is stored as the posted URL.
               retVal = oPostJob.PostHRMSJobToWJ("<job-portal-key>", _ds);
           }
           else
           {
               retVal = "1"; //Job portal inactive: mark as published without sending
           }
                // With the portal inactive, retVal is "1", so the flag is saved and that "1"
                // becomes the stored URL.
                if (retVal != "0")
                {
                    IBLRequest objRequestBL = RecruitmentBLFactory.GetRequest();
                    RequestSchema Data = new RequestSchema();
                    IEnvelope env = new Envelope();
                    int i = 0;

                    Data.RequestID = ReqID;
                    Data.PostToWJ = Status;
                    Data.PostedURL = retVal;
                    env.SetMaster(Data);
                    i = objRequestBL.UpdatePostToWJStatus(env);
                    if (i == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // The success message differs depending on whether the job was actually
                        // sent or only marked as published.
                        if (url != "0")
                        {
                            retVal = "Job Published on web Successfully";
                        }
                        else
                        {
                            retVal = "Job Marked as Published";
                        }
                        Utilities.SetMessage(lblMessage, retVal, MessageType.Success);
                        return 1;
                    }
                    RefreshUrl();
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // On failure the value returned by the service is shown as the error text.
                    Utilities.SetMessage(lblMessage, retVal, MessageType.Error);
                }
            

            return 0;
        }
        /// <summary>
        /// Saves the form with the given status and always advances the stage by one, without
        /// checking CurrentStageActions. On success it reloads the request, locks it as published,
        /// re-runs the workflow checks and may queue a "Published" email. An "Auto" id returns 0.
        /// </summary>
        private int UpdateStatusPublish(Request_Status Status)
        {
            int result = 0;
            Int32 currStage;
            IBLRequest objBLRequest = RecruitmentBLFactory.GetRequest();
            RequestSchema Data = new RequestSchema();
            IEnvelope env = new Envelope();
            if (TXT_REQUESTID.Text.Equals("Auto"))
            {
                return 0;
            }
            else
            {
                if (!string.IsNullOrEmpty(TXT_REQUESTID.Text))
                    Data.RequestID = Convert.ToInt32(TXT_REQUESTID.Text);
                if (chkActive.Checked) Data.RequestActive = 1; else Data.RequestActive = 0;

                if (RDC_DEPARTMENTS.SelectedIndex > 0)
                {
                    Data.DepartmentID = RDC_DEPARTMENTS.SelectedValue;
                }
                else
                {
                    Data.DepartmentID = string.Empty;
                }

                if (RDC_SECTION.SelectedIndex > 0)
                    Data.SectionID = RDC_SECTION.SelectedValue;
                else
                    Data.SectionID = string.Empty;

                if (ddlJobPostions.SelectedIndex > 0)
                    Data.JobID = ddlJobPostions.SelectedValue;
                else
                    Data.JobID = string.Empty;

                if (RDC_LOCATION.SelectedIndex > 0)
                    Data.LocationID = RDC_LOCATION.SelectedValue;
                else
                    Data.LocationID = string.Empty;

                if (RDC_EMPLOYEETYPE.SelectedIndex > 0)
                    Data.EmployeeID = RDC_EMPLOYEETYPE.SelectedValue;
                else
                    Data.EmployeeID = string.Empty;

                if (!string.IsNullOrEmpty(TXT_REQJOBS.Text))
                    Data.RequestJobs = Convert.ToInt32(TXT_REQJOBS.Text);
                else
                    Data.RequestJobs = 0;

                if (!string.IsNullOrEmpty(TXT_EXPSALARYFROM.Text))
                    Data.RequestExpectedSalaryFrom = Convert.ToDouble(TXT_EXPSALARYFROM.Text);
                else
                    Data.RequestExpectedSalaryFrom = 0;

                if (!string.IsNullOrEmpty(TXT_EXPSALARYTO.Text))
                    Data.RequestExpectedSalaryTO = Convert.ToDouble(TXT_EXPSALARYTO.Text);
                else
                    Data.RequestExpectedSalaryTO = 0;

                if (RDP_EXPJOINING.SelectedDate.HasValue)
                    Data.RequestExpectedJoining = (DateTime)RDP_EXPJOINING.SelectedDate;

                if (RDP_CLOSURE.SelectedDate.HasValue)
                {
                    Data.RequestClosure = (DateTime)RDP_CLOSURE.SelectedDate;
                    Data.RequestClosure = Data.RequestClosure.AddHours(23);
                    Data.RequestClosure = Data.RequestClosure.AddMinutes(59);
                    Data.RequestClosure = Data.RequestClosure.AddMilliseconds(50);
                }

                if (RDP_REQDATE.SelectedDate.HasValue)
                    Data.RequestDate = (DateTime)RDP_REQDATE.SelectedDate;

                Data.RequestRemarks = TXT_REMARKS.Content;
                Data.PreRequestComments = txt_PreRequestComments.Text;
                Data.RequestStatusID = (int)Status;
                currStage = Convert.ToInt32(lblCurrStage.Text);
                // Worked case: a request at stage 3 is saved at stage 4.
                Data.RequestCurrentStage = currStage + 1;

                RequestDetailSchema detail = new RequestDetailSchema();
                detail.RequestID = Data.RequestID;
                if (RDC_SUBMITEDTO.SelectedIndex > 0)
                    detail.RequestSubmitTo = RDC_SUBMITEDTO.SelectedValue;
                else
                    detail.RequestSubmitTo = "RH";
                detail.RequestComments = TXT_REQCOMMENTS.Text;
                detail.RequestActionBy = Utilities.CurrentUserID;
                detail.RequestActionDateTime = System.DateTime.Now;
                detail.RequestAction = (Int32)Status;
                env.SetDetail(detail);

                env.SetMaster(Data);
                result = objBLRequest.UpdateStatusPublish(env);

                if (result == 1)
                {
                    string id = Request.QueryString["id"];
                    if (string.IsNullOrEmpty(id))
                        id = TXT_REQUESTID.Text;
                    // The reload comes before PublishStatus and CheckWorkFlow so that they read
                    // the new status and stage.
                    BindData(id);
                    // Update Controls As Per Review Stage .
                    PublishStatus();
                    CheckWorkFlow(Int32.Parse(TXT_REQUESTID.Text));

                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Job Published on web Successfully.", MessageType.Success);
                    if (lblEmailIntimation.Text == "1") CommonMethods.CheckWorkFlowForSendingEmail(Convert.ToInt32(lblReq_id.Text), lblJd_id.Text, lblWF_Id.Text, Convert.ToInt32(lblCurrStage.Text), "Published", HActionBy.Value, TXT_REQCOMMENTS.Text);
                }
            }
            return result;
        }

        /// <summary>
        /// Sets HiredEmpTag to 1 when the request has any hired-employee rows and to 0 otherwise,
        /// then saves the tag through MarkHiredByReqId. An empty id skips all of this.
        /// </summary>
        private void MarkJobRequestAsHired(string _reqId)
        {
            int result = 0;
            IBLRequest objBLRequest = RecruitmentBLFactory.GetRequest();
            RequestSchema Data = new RequestSchema();
            IEnvelope env = new Envelope();
            Int32 hiredStatus = 0;
            if (!string.IsNullOrEmpty(_reqId))
            {
                DataSet dsResult = (DataSet)objBLRequest.GetHiredEmpByReqID(Convert.ToInt32(_reqId)).GetMaster();
                if (dsResult.Tables[0].Rows.Count > 0)
                    hiredStatus = 1;
                Data.HiredEmpTag = hiredStatus;
                Data.RequestID = Convert.ToInt32(_reqId);
                env.SetMaster(Data);
                result = objBLRequest.MarkHiredByReqId(env);

            }
        }
        #endregion

        /// <summary>
        /// Read once for each page instance from the "DropDownSortingOrder" setting. Its value, "1"
        /// to "4", sets the label format and sort order of the lookup dropdowns.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        private string _constr = ConfigurationManager.ConnectionStrings["HRMSDB"].ConnectionString;
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
    }
}
