/*
 * Code-behind for a page that creates or edits one calendar entry of a course. On the first
 * request it copies the course id, mode, calendar id and sequence number from the query string
 * into labels and a hidden field. In edit mode it then loads the stored row, and it fills the
 * lookup lists. The External and Internal radio buttons decide whether TR_ID lists training
 * resources or employees, and which internal tag is saved. On save, the date and seat checks run
 * first. SaveRecord then checks permission, builds a CourseCalendarSchema from the controls and
 * calls Edit or Insert, and a successful insert turns the page into an editor for the new row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

namespace TORSADEX.HR.HRIS.UX
{
public partial class CourseCalendar : BaseClass
{
    /// <summary>
    /// Resolved once each time the page object is built, this holds the application's absolute
    /// virtual root.
    /// </summary>
    private string root = VirtualPathUtility.ToAbsolute("~");
    /// <summary>
    /// Being static, this one value is shared by every request and every user in the application
    /// domain, not kept per page instance.
    /// </summary>
    public static string Crs_ID;
    protected void Page_Load(object sender, EventArgs e)
    {
        // All setup happens only on the first request. On postbacks the labels, the hidden field
        // and the filled lists keep their values through the page's own state, so the handlers can
        // still read them.
        if (Page.IsPostBack)
        {
        }
        else
        {
            try
            {
                UXUtilities.CanView(Request.QueryString["sys"], "3fea8221-d0d0-4326-8a07-013d559c264c", Request.QueryString.ToString());
                
                // Query values are HTML-encoded into the labels and decoded again by BindData and
                // SaveRecord before they reach the business layer, so a value such as "a&b"
                // arrives unchanged.
                if (!string.IsNullOrEmpty(Request.QueryString["crsid"])) lblCrsId.Text = HttpUtility.HtmlEncode(Request.QueryString["crsid"]);
                // hAddTag keeps the mode across postbacks: "0" loads an existing entry for editing
                // and "1" starts a new one. Any other value takes neither branch below, and TR_ID
                // stays empty.
                if (!string.IsNullOrEmpty(Request.QueryString["Add"])) hAddTag.Value = Request.QueryString["Add"];
                if (!string.IsNullOrEmpty(Request.QueryString["tccid"])) lblTccId.Text = HttpUtility.HtmlEncode(Request.QueryString["tccid"]);
                if (!string.IsNullOrEmpty(Request.QueryString["seqno"])) lblTccSeqNo.Text = HttpUtility.HtmlEncode(Request.QueryString["seqno"]);

                if (hAddTag.Value == "0")
                {
                    // The button is relabelled "Save" here, and SaveRecord reads that text as a
                    // signal to take the edit path.
                    BindData();
                    SaveChanges.Text = "Save";
                    imgedit.Src = "../images/tools-icon-3.png";
                }
                else if (hAddTag.Value == "1")
                {
                    // A new entry starts with the external training resource list in TR_ID.
                    GetTrainingResource();
                }

                // OnLoad parses S from the query string, so a missing or non-numeric S throws. The
                // catch below then reports it, and the lookup lists after this call stay unfilled.
                OnLoad();
                GetInstitute();
                GetFrequency();
                GetLanguage();
                GetAssesstmentForm();
                UXUtilities.Refresh(new LinkButton[] { SaveChanges });
            }
            catch (Exception ex)
            {
                // The text from Utilities.GetExceptionMessage is tried first, and the raw
                // exception text is shown only when that call returns null.
                imgerror.Visible = true; imgsuccess.Visible = false;
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null) Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
    }
    protected void SaveChanges_Click(object sender, EventArgs e)
    {
        try
        {

            // The date and seat checks run before SaveRecord, so a failure stops the record from
            // being written. Each check is skipped when one of its values is empty.
            CheckValidDateAlert();
            CheckValidDateAlert1();
            CheckValidDateAlert2();
            SaveRecord();
            // RefreshUrl runs only after a save that did not throw. It parses M and S, so if
            // either is missing an error is shown even though the record has already been written.
            RefreshUrl();
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false; imgerror.Visible = true;
            string message = Utilities.GetExceptionMessage(ex.Message);
            if (message != null) Utilities.SetMessage(lblMessage, message, MessageType.Error);
            else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }
    protected void lnkBack_Click(object sender, EventArgs e)
    {
        // The token is read from the session's "User" dictionary. This handler has no catch, so a
        // missing session or key throws here unhandled.
        string token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
        // M and S are carried over from this page's query string, and ClickTag is fixed at 1.
        Response.Redirect("CourseCalendarListing.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + token);
    }
    protected void rdbExternal_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            // Clearing the message and both images first means a successful switch leaves no text
            // from an earlier save on the page.
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Rebinding replaces TR_ID's items, so any earlier selection is lost. Its values then
            // hold either training resource ids or employee ids, and SaveRecord stores the
            // matching tag: 0 for external, 1 for internal.
            if (rdbExternal.Checked) GetTrainingResource(); else GetEmployee();
        }
        catch (Exception ex)
        {
            imgerror.Visible = true; imgsuccess.Visible = false;
            string message = Utilities.GetExceptionMessage(ex.Message);
            if (message != null) Utilities.SetMessage(lblMessage, message, MessageType.Error);
            else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }
    protected void rdbInternal_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // This mirrors rdbExternal_CheckedChanged: both handlers bind the same list for the
            // same final radio state, so it does not matter which event fires.
            if (rdbInternal.Checked) GetEmployee(); else GetTrainingResource();
        }
        catch (Exception ex)
        {
            imgerror.Visible = true; imgsuccess.Visible = false;
            string message = Utilities.GetExceptionMessage(ex.Message);
            if (message != null) Utilities.SetMessage(lblMessage, message, MessageType.Error);
            else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }
    private void OnLoad()
    {
        // If the master page has no control with this id, the cast yields null and the next line
        // throws.
        HtmlGenericControl topmenu = (HtmlGenericControl)Master.FindControl("contenttitle");
        topmenu.InnerText = "Course Calendar";

        HtmlGenericControl obj6 = (HtmlGenericControl)Master.FindControl("contentcolumn");
        obj6.Visible = true;

        // Show the Active  Menus
        UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 1);
        // Show the Group Information
        UXUtilities.ShowGroups(Master, 3);
        Utilities.SetMessage(lblMessage, "", MessageType.Success);
    }


    /// <summary>
    /// Each lookup binds the first table of the returned DataSet and then inserts "Please Select"
    /// at index 0. That makes index 0 the placeholder in every list, so SaveRecord treats
    /// SelectedIndex &gt; 0 as a real choice.
    /// </summary>
    private void GetInstitute()
    {
        IBLOperations objInstitute = SetupBLFactory.GetInstitute();
        IEnvelope objRequestEnvelope = new Envelope();
        DataSet ds = (DataSet)objInstitute.GetAll(RecordStatus.All).GetMaster();
        IST_ID.DataSource = ds.Tables[0];
        IST_ID.DataTextField = "IST_NAME";
        IST_ID.DataValueField = "IST_ID";
        IST_ID.DataBind();
        IST_ID.Items.Insert(0, "Please Select");
    }
    private void GetFrequency()
    {
        IBLOperations objFrequency = SetupBLFactory.GetFrequency();
        IEnvelope objRequestEnvelope = new Envelope();
        DataSet ds = (DataSet)objFrequency.GetAll(RecordStatus.All).GetMaster();
        FRE_ID.DataSource = ds.Tables[0];
        FRE_ID.DataTextField = "FRE_TITLE";
        FRE_ID.DataValueField = "FRE_ID";
        FRE_ID.DataBind();
        FRE_ID.Items.Insert(0, "Please Select");
    }
    private void GetLanguage()
    {
        IBLOperations objLanguage = SetupBLFactory.GetLanguage();
        IEnvelope objRequestEnvelope = new Envelope();
        DataSet ds = (DataSet)objLanguage.GetAll(RecordStatus.All).GetMaster();
        LAN_ID.DataSource = ds.Tables[0];
        LAN_ID.DataTextField = "LAN_TITLE";
        LAN_ID.DataValueField = "LAN_ID";
        LAN_ID.DataBind();
        LAN_ID.Items.Insert(0, "Please Select");
    }
    /// <summary>
    /// TR_ID is shared with GetTrainingResource. Here it lists employees by first name, with EMP_ID
    /// as the value.
    /// </summary>
    private void GetEmployee()
    {
        IBLEmployee objEmployee = SetupBLFactory.GetEmployee();
        DataSet ds = (DataSet)objEmployee.GetEmployeeFullName().GetMaster();
        TR_ID.DataSource = ds.Tables[0];
        TR_ID.DataTextField = "EMP_FIRSTNAME";
        TR_ID.DataValueField = "EMP_ID";
        TR_ID.DataBind();
        TR_ID.Items.Insert(0, "Please Select");
    }
    /// <summary>
    /// One table feeds both assessment lists. Each list gets its own placeholder, inserted only
    /// after both binds.
    /// </summary>
    private void GetAssesstmentForm()
    {
        IBLAssesmentForm objAssesstmentForm = RecruitmentBLFactory.GetAssesmentForm();
        IEnvelope objRequestEnvelope = new Envelope();
        DataSet ds = (DataSet)objAssesstmentForm.GetAllEvaluationForm(RecordStatus.All).GetMaster();
        ddlAsfForEmployee.DataSource = ds.Tables[0];
        ddlAsfForEmployee.DataTextField = "ASF_TITLE";
        ddlAsfForEmployee.DataValueField = "ASF_ID";
        ddlAsfForEmployee.DataBind();
        ddlAsfForHR.DataSource = ds.Tables[0];
        ddlAsfForHR.DataTextField = "ASF_TITLE";
        ddlAsfForHR.DataValueField = "ASF_ID";
        ddlAsfForHR.DataBind();
        ddlAsfForHR.Items.Insert(0, "Please Select");
        ddlAsfForEmployee.Items.Insert(0, "Please Select");
    }

    private void GetTrainingResource()
    {
        IBLOperations objTrainingResource = SetupBLFactory.GetTrainingResource();
        IEnvelope objRequestEnvelope = new Envelope();
        DataSet ds = (DataSet)objTrainingResource.GetAll(RecordStatus.All).GetMaster();
        TR_ID.DataSource = ds.Tables[0];
        TR_ID.DataTextField = "TR_TITLE";
        TR_ID.DataValueField = "TR_ID";
        TR_ID.DataBind();
        TR_ID.Items.Insert(0, "Please Select");
    }
    /// <summary>
    /// The row is fetched by the decoded lblTccId, and only the first row is read. With no rows the
    /// form stays as it is. Empty columns are skipped so each control keeps its default, and dates
    /// are parsed with Convert.ToDateTime under the current culture.
    /// </summary>
    private void BindData()
    {
        IBLOperations bl = TndBLFactory.GetCourseCalendar();
        IEnvelope objRequestEnvelope = new Envelope();
        objRequestEnvelope.SetMaster(HttpUtility.HtmlDecode(lblTccId.Text));
        DataSet ds = (DataSet)bl.GetByID(objRequestEnvelope).GetMaster();
        if (ds.Tables[0].Rows.Count > 0)
        {
            txtDescription.Text = ds.Tables[0].Rows[0]["TCC_DESCRIPTION"].ToString();
            TCC_VENUE.Text = ds.Tables[0].Rows[0]["TCC_VENUE"].ToString();
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["IST_ID"].ToString())) IST_ID.SelectedValue = ds.Tables[0].Rows[0]["IST_ID"].ToString();
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["FRE_ID"].ToString())) FRE_ID.SelectedValue = ds.Tables[0].Rows[0]["FRE_ID"].ToString();
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TCC_FROMDATE"].ToString())) TCC_FROMDATE.DbSelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["TCC_FROMDATE"].ToString());
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TCC_TODATE"].ToString())) TCC_TODATE.DbSelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["TCC_TODATE"].ToString());
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TCC_ACTIVE_BEFORE_DATE"].ToString())) TCC_ACTIVE_BEFORE_DATE.DbSelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["TCC_ACTIVE_BEFORE_DATE"].ToString());
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TCC_COURSEFEE"].ToString())) TCC_COURSEFEE.Text = ds.Tables[0].Rows[0]["TCC_COURSEFEE"].ToString();
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TCC_MAX_SEATS"].ToString())) TCC_MAX_SEATS.Text = ds.Tables[0].Rows[0]["TCC_MAX_SEATS"].ToString();
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TCC_MIN_SEATS"].ToString())) TCC_MIN_SEATS.Text = ds.Tables[0].Rows[0]["TCC_MIN_SEATS"].ToString();
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["LAN_ID"].ToString())) LAN_ID.SelectedValue = ds.Tables[0].Rows[0]["LAN_ID"].ToString();
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TCC_OTHERCOST"].ToString())) TCC_OTHERCOST.Text = ds.Tables[0].Rows[0]["TCC_OTHERCOST"].ToString();
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ASF_ID_EMP"].ToString())) ddlAsfForEmployee.SelectedValue = ds.Tables[0].Rows[0]["ASF_ID_EMP"].ToString();
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ASF_ID_HR"].ToString())) ddlAsfForHR.SelectedValue = ds.Tables[0].Rows[0]["ASF_ID_HR"].ToString();
            // TCC_INT_TR_RESOURCE chooses which list fills TR_ID before its value is selected: "0"
            // loads training resources and "1" loads employees. Any other value leaves TR_ID and
            // both radios as they were.
            if (ds.Tables[0].Rows[0]["TCC_INT_TR_RESOURCE"].ToString() == "0")
            {
                GetTrainingResource();
                rdbExternal.Checked = true;
                rdbInternal.Checked = false;
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TR_ID"].ToString())) TR_ID.SelectedValue = ds.Tables[0].Rows[0]["TR_ID"].ToString();
            }
            else if (ds.Tables[0].Rows[0]["TCC_INT_TR_RESOURCE"].ToString() == "1")
            {
                GetEmployee();
                rdbExternal.Checked = false;
                rdbInternal.Checked = true;
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TR_ID"].ToString())) TR_ID.SelectedValue = ds.Tables[0].Rows[0]["TR_ID"].ToString();
            }
        }
    }
    private void SaveRecord()
    {
            Utilities.CheckInvalidCharacters(TCC_VENUE.Text);
            Utilities.CheckInvalidCharacters(TCC_COURSEFEE.Text);
            Utilities.CheckInvalidCharacters(TCC_MAX_SEATS.Text);
        
        IBLOperations bl = TndBLFactory.GetCourseCalendar();
        CourseCalendarSchema objCourseCalendarSchema = new CourseCalendarSchema();
        IEnvelope objRequestEnvelope = new Envelope();
        // status stays 0 unless Edit or Insert returns a value, and only 1 counts as success
        // below.
        int status = 0;
        // This takes the edit path when hAddTag is "0" or the button reads "Save". After a
        // successful insert the button text is set to "Save" and the new row's keys are kept in
        // lblTccId and lblTccSeqNo, so a second click on the same page edits that row instead of
        // inserting a second one.
        if (hAddTag.Value == "0" || SaveChanges.Text == "Save")
        {
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "24414a88-cae4-42b3-aab5-88037627f85e"))
            {
                objCourseCalendarSchema.CourseID = HttpUtility.HtmlDecode(lblCrsId.Text);
                // On edit the sequence number and calendar id come from the labels, filled from the
                // query string or by the insert. A missing or non-numeric sequence number throws
                // here, and the error is reported through the handler in SaveChanges_Click.
                objCourseCalendarSchema.CourseCalendarSeqNo = int.Parse(HttpUtility.HtmlDecode(lblTccSeqNo.Text));
                objCourseCalendarSchema.CalenderID = HttpUtility.HtmlDecode(lblTccId.Text);
                if (!string.IsNullOrEmpty(txtDescription.Text)) objCourseCalendarSchema.Description = txtDescription.Text;
                if (IST_ID.SelectedIndex > 0) objCourseCalendarSchema.InstitutionID = IST_ID.SelectedValue;
                if (TR_ID.SelectedIndex > 0) objCourseCalendarSchema.TrainingResourceID = TR_ID.SelectedValue;
                objCourseCalendarSchema.CourseCalendarVenue = TCC_VENUE.Text.Trim();
                if (FRE_ID.SelectedIndex > 0) objCourseCalendarSchema.FrequencyID = FRE_ID.SelectedValue;
                // A nullable date's ToString gives an empty string when no date is chosen, so this
                // is an emptiness test. On edit both dates are required, and a missing one throws
                // with its own message.
                if (TCC_FROMDATE.SelectedDate.ToString() != string.Empty) objCourseCalendarSchema.CourseCalendarFormDate = TCC_FROMDATE.SelectedDate.Value;
                else
                    throw new Exception("Please Select From Date ");
                if (TCC_TODATE.SelectedDate.ToString() != string.Empty) objCourseCalendarSchema.CourseCalendarToDate = TCC_TODATE.SelectedDate.Value;
                else
                    throw new Exception("Please Select To Date ");
                // CalDays throws when the To Date is before the From Date, which stops the save.
                // On this path both dates have already been checked, so the else branch is not
                // reached.
                if (TCC_FROMDATE.SelectedDate.ToString() != string.Empty && TCC_TODATE.SelectedDate.ToString() != string.Empty)
                    CalDays();
                else
                    Utilities.SetMessage(lblMessage, "Please Select Both FromDate and ToDate.", MessageType.Success);
                if (TCC_ACTIVE_BEFORE_DATE.SelectedDate.ToString() != string.Empty) objCourseCalendarSchema.CoursecalendarLastDate = TCC_ACTIVE_BEFORE_DATE.SelectedDate.Value;
                // An empty fee box is written back as "0" and stored as 0m. A non-numeric value
                // throws a FormatException, which the click handler reports.
                if (TCC_COURSEFEE.Text == string.Empty)
                {
                    TCC_COURSEFEE.Text = "0";
                    objCourseCalendarSchema.CourseCalendarCourseFee = Convert.ToDecimal(TCC_COURSEFEE.Text.Trim());
                }
                else
                    objCourseCalendarSchema.CourseCalendarCourseFee = Convert.ToDecimal(TCC_COURSEFEE.Text.Trim());
                // Empty seat boxes leave the schema's seat properties unset, while text that is
                // not a whole number throws.
                if (TCC_MAX_SEATS.Text != string.Empty) objCourseCalendarSchema.CourseCalendarMaxSeats = Convert.ToInt32(TCC_MAX_SEATS.Text.Trim());
                if (TCC_MIN_SEATS.Text != string.Empty) objCourseCalendarSchema.CourseCalendarMinSeats = Convert.ToInt32(TCC_MIN_SEATS.Text.Trim());

                if (LAN_ID.SelectedIndex > 0) objCourseCalendarSchema.LanguageID = LAN_ID.SelectedValue;
                // Other cost falls back to 0 when its box is empty.
                if (!string.IsNullOrEmpty(TCC_OTHERCOST.Text)) objCourseCalendarSchema.CourseCalendarOtherCost = Convert.ToDecimal(TCC_OTHERCOST.Text.Trim());
                else objCourseCalendarSchema.CourseCalendarOtherCost = 0;
                if (ddlAsfForEmployee.SelectedIndex > 0) objCourseCalendarSchema.AssessmentFormIdForEmp = ddlAsfForEmployee.SelectedValue;
                if (ddlAsfForHR.SelectedIndex > 0) objCourseCalendarSchema.AssessmentFormIdForHR = ddlAsfForHR.SelectedValue;
                // The stored tag follows the External radio: 0 when it is checked and 1 otherwise,
                // matching the values BindData reads back.
                if (rdbExternal.Checked) objCourseCalendarSchema.TrainingResourceInternalTag = 0;
                else objCourseCalendarSchema.TrainingResourceInternalTag = 1;
                objRequestEnvelope.SetMaster(objCourseCalendarSchema);
                status = bl.Edit(objRequestEnvelope);
            }
            else
            {
                throw new Exception("Your are not authorize to update record");
            }
        }
        else
        {
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "f0013e60-cc4a-45d3-822f-9b5467b1cb68"))
            {
                objCourseCalendarSchema.CourseID = HttpUtility.HtmlDecode(lblCrsId.Text);
                // The new sequence number comes from GetMaxCourseCalendarSeqNo for this course,
                // and it is 1 when the course has no stored value.
                objCourseCalendarSchema.CourseCalendarSeqNo = GetMaxCourseCalendarSeqNo(objCourseCalendarSchema.CourseID);
                if (!string.IsNullOrEmpty(txtDescription.Text)) objCourseCalendarSchema.Description = txtDescription.Text;
                if (IST_ID.SelectedIndex > 0) objCourseCalendarSchema.InstitutionID = IST_ID.SelectedValue;
                if (TR_ID.SelectedIndex > 0) objCourseCalendarSchema.TrainingResourceID = TR_ID.SelectedValue;
                objCourseCalendarSchema.CourseCalendarVenue = TCC_VENUE.Text.Trim();
                if (FRE_ID.SelectedIndex > 0) objCourseCalendarSchema.FrequencyID = FRE_ID.SelectedValue;
                // Unlike edit, insert does not require dates. A missing date leaves its schema
                // property unset, and the message set below is replaced by the success message if
                // Insert returns 1.
                if (TCC_FROMDATE.SelectedDate.ToString() != string.Empty) objCourseCalendarSchema.CourseCalendarFormDate = TCC_FROMDATE.SelectedDate.Value;
                if (TCC_TODATE.SelectedDate.ToString() != string.Empty) objCourseCalendarSchema.CourseCalendarToDate = TCC_TODATE.SelectedDate.Value;
                if (TCC_FROMDATE.SelectedDate.ToString() != string.Empty && TCC_TODATE.SelectedDate.ToString() != string.Empty)
                    CalDays();
                else
                    Utilities.SetMessage(lblMessage, "Please Select Both FromDate and ToDate.", MessageType.Success);
                if (TCC_ACTIVE_BEFORE_DATE.SelectedDate.ToString() != string.Empty) objCourseCalendarSchema.CoursecalendarLastDate = TCC_ACTIVE_BEFORE_DATE.SelectedDate.Value;
                if (TCC_COURSEFEE.Text == string.Empty)
                {
                    TCC_COURSEFEE.Text = "0";
                    objCourseCalendarSchema.CourseCalendarCourseFee = Convert.ToDecimal(TCC_COURSEFEE.Text.Trim());
                }
                else
                    objCourseCalendarSchema.CourseCalendarCourseFee = Convert.ToDecimal(TCC_COURSEFEE.Text.Trim());
                if (TCC_MAX_SEATS.Text != string.Empty) objCourseCalendarSchema.CourseCalendarMaxSeats = Convert.ToInt32(TCC_MAX_SEATS.Text.Trim());
                if (TCC_MIN_SEATS.Text != string.Empty) objCourseCalendarSchema.CourseCalendarMinSeats = Convert.ToInt32(TCC_MIN_SEATS.Text.Trim());

                if (LAN_ID.SelectedIndex > 0) objCourseCalendarSchema.LanguageID = LAN_ID.SelectedValue;
                if (!string.IsNullOrEmpty(TCC_OTHERCOST.Text)) objCourseCalendarSchema.CourseCalendarOtherCost = Convert.ToDecimal(TCC_OTHERCOST.Text.Trim());
                else objCourseCalendarSchema.CourseCalendarOtherCost = 0;
                if (ddlAsfForEmployee.SelectedIndex > 0) objCourseCalendarSchema.AssessmentFormIdForEmp = ddlAsfForEmployee.SelectedValue;
                if (ddlAsfForHR.SelectedIndex > 0) objCourseCalendarSchema.AssessmentFormIdForHR = ddlAsfForHR.SelectedValue;
                if (rdbExternal.Checked) objCourseCalendarSchema.TrainingResourceInternalTag = 0;
                else objCourseCalendarSchema.TrainingResourceInternalTag = 1;
                objRequestEnvelope.SetMaster(objCourseCalendarSchema);
                status = bl.Insert(objRequestEnvelope);
            }
            else
            {
                throw new Exception("Your are not authorize to add record");
            }
        }
        // hAddTag stays "1" after an insert, so a later successful edit on the same page still
        // shows "Record saved Successfully." rather than the update message.
        if (status == 1)
        {
            imgsuccess.Visible = true; imgerror.Visible = false;
            if (hAddTag.Value == "0") Utilities.SetMessage(lblMessage, "Record Updated Successfully.", MessageType.Success);
            else
            {
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
                // CalenderID is read from the schema object after Insert. It is re-encoded to
                // match how Page_Load stores values in this label.
                lblTccId.Text = HttpUtility.HtmlEncode(objCourseCalendarSchema.CalenderID);
                lblTccSeqNo.Text = objCourseCalendarSchema.CourseCalendarSeqNo.ToString();
                SaveChanges.Text = "Save";
                imgedit.Src = "../images/tools-icon-3.png";
            }
        }
    }
    /// <summary>
    /// The From Date must not be later than the last registration date, and equal dates pass. For
    /// example, a From Date of 10 March against 5 March gives Compare &gt; 0 and throws.
    /// </summary>
    private void CheckValidDateAlert()
    {
        DateTime dt;
        dt = new DateTime();
        if (!TCC_FROMDATE.SelectedDate.HasValue || !TCC_ACTIVE_BEFORE_DATE.SelectedDate.HasValue) return;
        dt = TCC_FROMDATE.SelectedDate.Value;
        DateTime date2;
        date2 = new DateTime();
        date2 = TCC_ACTIVE_BEFORE_DATE.SelectedDate.Value;
        int result = DateTime.Compare(dt, date2);
        if (result > 0) throw new NotImplementedException("Calendar Expiry Date should be greater than Duration Dates");
    }
    /// <summary>
    /// This is the same check with the To Date against the last registration date, so both ends of
    /// the course must fall on or before it.
    /// </summary>
    private void CheckValidDateAlert1()
    {
        DateTime dt;
        dt = new DateTime();
        if (!TCC_TODATE.SelectedDate.HasValue || !TCC_ACTIVE_BEFORE_DATE.SelectedDate.HasValue) return;
        dt = TCC_TODATE.SelectedDate.Value;
        DateTime date2;
        date2 = new DateTime();
        date2 = TCC_ACTIVE_BEFORE_DATE.SelectedDate.Value;
        int result = DateTime.Compare(dt, date2);
        if (result > 0) throw new NotImplementedException("Calendar Expiry Date should be greater than Duration Dates");
    }
    private void CheckValidDateAlert2()
    {
        decimal FromSeats, ToSeats;
        // The check is skipped when either seat box is empty, as SaveRecord skips empty seat
        // values. Otherwise both boxes must hold whole numbers.
        if (string.IsNullOrEmpty(TCC_MIN_SEATS.Text.Trim()) || string.IsNullOrEmpty(TCC_MAX_SEATS.Text.Trim())) return;
        // Both values are converted with Convert.ToInt32 and then widened to decimal, so "12.5"
        // throws a FormatException that the click handler reports.
        FromSeats = Convert.ToInt32(TCC_MIN_SEATS.Text.Trim());
        ToSeats = Convert.ToInt32(TCC_MAX_SEATS.Text.Trim());
        // For example, a minimum of 20 and a maximum of 15 throws, while 15 and 15 passes.
        if (FromSeats > ToSeats)
        {

            // The exception is raised, the error message is shown, and the exception is passed on
            // so that a minimum greater than the maximum stops the save.
            try
            {
                throw new Exception("Minimum Seats should be less than or equal to  Maximum Seats");
            }
            catch
            {
                imgsuccess.Visible = false; imgerror.Visible = true;
                // This message is replaced when the rethrown exception reaches SaveChanges_Click,
                // whose catch sets lblMessage again with the Error type.
                Utilities.SetMessage(lblMessage, "Minimum Seats should be less than or equal to  Maximum Seats", MessageType.Success);
                throw;
            }
        }
    }
    /// <summary>
    /// Sets the institute, frequency and language lists back to their placeholders, clears the
    /// three dates, venue, fee and maximum seats, and hides both status images. The minimum seats,
    /// other cost, description, TR_ID and assessment lists are left as they are.
    /// </summary>
    private void ResetForm()
    {
        imgerror.Visible = false;
        imgsuccess.Visible = false;
        IST_ID.SelectedIndex = 0;
        TCC_VENUE.Text = "";
        FRE_ID.SelectedIndex = 0;
        TCC_FROMDATE.Clear();
        TCC_ACTIVE_BEFORE_DATE.Clear();
        TCC_TODATE.Clear();
        TCC_COURSEFEE.Text = "";
        TCC_MAX_SEATS.Text = "";
        LAN_ID.SelectedIndex = 0;

    }
    private void CalDays()
    {
        // Both dates must have a value and must differ from the value that "01/01/0001 12:00:00
        // AM" converts to before any comparison is made.
        if (TCC_FROMDATE.SelectedDate.ToString() != string.Empty && TCC_FROMDATE.SelectedDate != null && TCC_FROMDATE.SelectedDate != Convert.ToDateTime("01/01/0001 12:00:00 AM") && TCC_TODATE.SelectedDate.ToString() != string.Empty && TCC_TODATE.SelectedDate != null && TCC_TODATE.SelectedDate != Convert.ToDateTime("01/01/0001 12:00:00 AM"))
        {

            DateTime convstfrom, convstto;
            int Coursedays;

            convstfrom = Convert.ToDateTime(TCC_FROMDATE.SelectedDate);
            convstto = Convert.ToDateTime(TCC_TODATE.SelectedDate);

            // Equal dates pass. A To Date before the From Date shows the error image and throws,
            // which stops SaveRecord before Edit or Insert.
            if (convstto >= convstfrom)
            {
                TimeSpan lm = convstto.Subtract(convstfrom);

                // Both end days are counted: 1 March to 3 March gives Days = 2, plus 1, so 3. Days
                // drops the time part, so 1 March 18:00 to 2 March 09:00 gives 0 + 1 = 1.
                Coursedays = lm.Days + 1;

            }

            else
            {
                imgerror.Visible = true; imgsuccess.Visible = false;
                throw new Exception("ToDate must be Greater than FromDate. ");
            }
        }

    }

    /// <summary>
    /// Resets the same controls as ResetForm but leaves the status images alone.
    /// </summary>
    private void ClearFields()
    {
        IST_ID.SelectedIndex = 0;
        TCC_VENUE.Text = "";
        FRE_ID.SelectedIndex = 0;
        TCC_FROMDATE.Clear();
        TCC_ACTIVE_BEFORE_DATE.Clear();
        TCC_TODATE.Clear();
        TCC_COURSEFEE.Text = "";
        TCC_MAX_SEATS.Text = "";
        LAN_ID.SelectedIndex = 0;

    }
    /// <summary>
    /// Only the first cell of the first row is read. A database null turns into "" through ToString
    /// and gives 1. Otherwise the parsed value is returned as is, so "4" gives 4, and non-numeric
    /// text or an empty table throws.
    /// </summary>
    private int GetMaxCourseCalendarSeqNo(string CRSID)
    {
        IBLCourseCalendar bl = TndBLFactory.GetCourseCalendar();
        DataSet ds = (DataSet)bl.GetMaxCalenderSeqNo(CRSID).GetMaster();
        if (ds.Tables[0].Rows[0][0].ToString() == "" || ds.Tables[0].Rows[0][0].ToString() == null)
            return 1;
        else
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());

    }
    /// <summary>
    /// This redraws the save button and the menus after a save, using M for both the menu and group
    /// number. The first load in OnLoad passes a fixed 3 instead.
    /// </summary>
    private void RefreshUrl()
    {
        UXUtilities.Refresh(new LinkButton[] { SaveChanges });
        UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));

        UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));

    }
}
}
