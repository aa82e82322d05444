/*
 * Code-behind for a page that creates or edits one attendance shift record. On first load,
 * Page_Load checks view rights, prepares the master page and fills the overtime and leave
 * dropdowns. When the query string carries an id, it then loads that shift into the controls
 * through BindData. A save click runs SaveRecord, which reads and validates the controls into an
 * AttendanceShiftSchema and passes it in an envelope to the business layer's Insert or Edit. The
 * Save button's text and the hidden shift ID carry the add-or-edit state across postbacks.
 * Validation failures are thrown as exceptions, and the handlers show their messages in
 * lblMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// ASP.NET fills each protected control field from the control with the same ID in the page
    /// markup, so renaming a field needs the matching change in the markup.
    /// </summary>
    public class AttendanceShift : BaseClass
    {
        /// <summary>
        /// The handlers switch imgerror and imgsuccess as a pair: error paths show imgerror and
        /// hide imgsuccess, and a save that affects exactly one row does the reverse.
        /// </summary>
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        /// <summary>
        /// Every user-facing text goes here through Utilities.SetMessage: the empty success message
        /// from OnLoad, exception texts from the handlers, and the saved-record notice from
        /// SaveRecord.
        /// </summary>
        protected Label lblMessage;
        /// <summary>
        /// Holds the shift ID across postbacks. It is set from the id query value on first load and
        /// rewritten after a successful save. SaveRecord reads it as the Edit key and to let the
        /// stored non-working shift be saved again.
        /// </summary>
        protected HtmlInputHidden hShiftID;
        protected HtmlImage imgedit;
        /// <summary>
        /// Its Text doubles as the page mode: SaveRecord inserts only when the text is exactly
        /// "Add". Loading an existing shift and a successful save both set it to "Save", which
        /// routes later clicks to Edit.
        /// </summary>
        protected LinkButton btnSave;
        protected HtmlImage img1;
        protected LinkButton btnBack;
        protected Label Label1;
        protected Label Label46;
        protected TextBox txt_description;
        protected Label Label21;
        /// <summary>
        /// Despite its name, ticking this box stores the shift with NonWorking = 1, and SaveRecord
        /// then reads no field after the description. BindData ticks it when ATS_NONWORKING is "1".
        /// </summary>
        protected CheckBox chk_WorkingDay;
        protected Telerik.Web.UI.RadTabStrip rdTab_Arrival;
        protected Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected Telerik.Web.UI.RadPageView rdpv_Properties;
        protected Label Label56;
        protected Label Label57;
        /// <summary>
        /// Must hold a whole number equal to the count of ticked day boxes below; OffDayCounter
        /// compares the two before SaveRecord accepts the value.
        /// </summary>
        protected TextBox txt_offdays;
        protected Label Label58;
        protected CheckBox chk_saterday;
        protected Label Label59;
        protected CheckBox chk_sunday;
        protected Label Label60;
        protected CheckBox chk_monday;
        protected Label Label61;
        protected CheckBox chk_Tuesday;
        protected Label Label62;
        protected CheckBox chk_Wednesday;
        protected Label Label63;
        protected CheckBox chk_Thursday;
        protected Label Label64;
        protected CheckBox chk_Friday;
        protected Label Label2;
        protected Label Label13;
        /// <summary>
        /// Arrival time is the only picker SaveRecord always requires for a working shift. The
        /// other pickers are copied only when a value is picked, except the half-day, break and
        /// overtime pairs, which become required when their boxes are ticked.
        /// </summary>
        protected Telerik.Web.UI.RadTimePicker rtp_TimeStart;
        protected Label Label3;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeEarlyIn;
        protected Label Label4;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeLateIn;
        protected Label Label5;
        protected Telerik.Web.UI.RadNumericTextBox txt_WorkingHours;
        protected Label Label6;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeEnd;
        protected Label Label7;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeEarlyOut;
        protected Label Label8;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeLateOut;
        /// <summary>
        /// When ticked, SaveRecord requires both half-day pickers below, start first and then end.
        /// </summary>
        protected CheckBox chk_HalfDayTiming;
        protected Label Label9;
        protected Label Label47;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeHalfDayIn;
        protected Label Label10;
        protected Label Label48;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeHalfDayOut;
        protected Label Label11;
        protected Telerik.Web.UI.RadNumericTextBox txt_MinHalfDay;
        protected Label Label12;
        protected Telerik.Web.UI.RadNumericTextBox txt_MaxHalfDay;
        /// <summary>
        /// When ticked, SaveRecord requires both break pickers; the deductable box further down is
        /// saved whatever this box says.
        /// </summary>
        protected CheckBox chk_BreakTime;
        protected Label Label14;
        protected Label Label49;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeBreakStart;
        protected Label Label15;
        protected Label Label50;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeBreakEnd;
        protected Label Label16;
        protected Telerik.Web.UI.RadNumericTextBox txt_MaxBreakLimit;
        protected Label Label17;
        protected CheckBox chk_Deductable;
        /// <summary>
        /// When ticked, SaveRecord requires the overtime start and end times and a real choice in
        /// each of the three OT type lists below.
        /// </summary>
        protected CheckBox chk_OverTime;
        protected Label Label18;
        protected Label Label51;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeOverTimeStart;
        protected Label Label19;
        protected Label Label52;
        protected Telerik.Web.UI.RadTimePicker rtp_TimeOverTimeEnd;
        protected Label Label20;
        protected Label Label53;
        /// <summary>
        /// The three OT type lists share the rows loaded by GetOTType. Each has a "Please Select"
        /// item at index 0, which SaveRecord rejects when overtime is on.
        /// </summary>
        protected DropDownList ddl_GeneralOTType;
        protected Label Label22;
        protected Label Label54;
        protected DropDownList ddl_GazettedOTType;
        protected Label Label23;
        protected Label Label55;
        protected DropDownList ddl_OffDaysOTType;
        protected Label Label24;
        protected CheckBox chk_ChangeDate;
        protected Label Label25;
        protected CheckBox chk_Rotation;
        protected Label Label26;
        protected Telerik.Web.UI.RadNumericTextBox txt_RotationSequence;
        protected Telerik.Web.UI.RadPageView rdpv_Policy;
        protected Label Label27;
        protected Telerik.Web.UI.RadNumericTextBox txt_LateGace;
        protected Label Label29;
        protected Telerik.Web.UI.RadNumericTextBox txt_No_Of_Lates;
        protected Label Label30;
        protected Telerik.Web.UI.RadNumericTextBox txt_LateLeaves;
        protected Label Label31;
        /// <summary>
        /// The six leave type lists on the policy tab are filled by GetLeaveType. For these lists,
        /// choosing index 0 leaves the schema field unassigned instead of raising an error.
        /// </summary>
        protected DropDownList ddl_LateLeaveType;
        protected Label Label32;
        protected DropDownList ddl_DefaultLateType;
        protected Label Label33;
        /// <summary>
        /// SaveRecord parses the selected value of this list and the other two consecutive-month
        /// lists with Convert.ToInt32, so their item values must be whole numbers.
        /// </summary>
        protected DropDownList ddl_ConsecativeMonth_Late;
        protected Label Label28;
        protected Telerik.Web.UI.RadNumericTextBox txt_EarlyGrace;
        protected Label Label34;
        protected Telerik.Web.UI.RadNumericTextBox txt_No_Of_Early;
        protected Label Label35;
        protected Telerik.Web.UI.RadNumericTextBox txt_EarlyLeaves;
        protected Label Label36;
        protected DropDownList ddl_EarlyLeave;
        protected Label Label37;
        protected DropDownList ddl_DefaultEarlyType;
        protected Label Label38;
        protected DropDownList ddl_ConsecativeMonth_Early;
        protected Label Label39;
        protected Telerik.Web.UI.RadNumericTextBox txt_Half_Grace;
        protected Label Label40;
        protected Telerik.Web.UI.RadNumericTextBox txt_No_Of_Half;
        protected Label Label41;
        protected Telerik.Web.UI.RadNumericTextBox txt_HalfLeave;
        protected Label Label42;
        protected DropDownList ddl_HalfLeaveType;
        protected Label Label43;
        protected DropDownList ddl_DefaultHalfLeave;
        protected Label Label44;
        protected DropDownList ddl_ConsecativeMonth_Half;
        protected Label Label45;
        /// <summary>
        /// Saved as a decimal and reloaded from ATS_MIN_OT_MINUTES. It sits outside the overtime
        /// checks, so a working shift stores it whether or not overtime is ticked.
        /// </summary>
        protected Telerik.Web.UI.RadNumericTextBox txt_MinOTMinutes;

        /// <summary>
        /// All the work here happens only on the first request; on postbacks nothing runs. The
        /// dropdown lists and hidden ID set now must therefore come back with the posted page for
        /// SaveRecord to use.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Page.IsPostBack == false)
            {

                try
                {
                    // Passes the session user's token, a fixed identifier and the whole query
                    // string. If the session holds no "User" dictionary, or that dictionary has no
                    // "Token" key, the lookup throws and the catch below shows the message.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "D9D357EC-30E3-4D92-9928-18BA0307EEBB", Request.QueryString.ToString());
                    UXUtilities.Refresh(btnSave, btnBack);
                    OnLoad();
                    // The dropdowns must be filled before BindData, which sets their SelectedValue
                    // from stored codes that have to match items already in each list.
                    GetOTType();
                    GetLeaveType();
                    // Without an id the page stays in add mode, with the controls left as the
                    // markup defines them.
                    if (Request.QueryString["id"] != null)
                    {

                        hShiftID.Value = Request.QueryString["id"].ToString();
                        BindData();
                        // Changing the caption away from "Add" makes SaveRecord call Edit, keyed
                        // on hShiftID, instead of Insert.
                        btnSave.Text = "Save";
                      


                    }
                    // RefreshUrl runs after OnLoad's menu calls, so the last ShowMenus and
                    // ShowGroups calls on first load use the M query value rather than OnLoad's
                    // fixed 8.
                    RefreshUrl();
                }
                catch (Exception ex)
                {

                    // GetExceptionMessage either maps the raw text to a display message or returns
                    // null; on null the raw exception text is shown unchanged.
                    string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (exceptionMessage != null)
                        Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    RefreshUrl();
                }
            }
        }

        /// <summary>
        /// SaveRecord reports every validation and authorization failure by throwing, so this
        /// handler is where those messages reach the user. Success messages are set inside
        /// SaveRecord itself.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {

            try
            {
                SaveRecord();
            }
            catch (Exception ex)
            {

                // The images are switched so that a success indicator left from an earlier save
                // does not stay beside the new error.
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }

        }

        /// <summary>
        /// Returns to the shift listing page. UrlEncode keeps the forwarded M and S values intact
        /// if they contain characters with a special meaning in a URL.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // The M and S menu values from the query string are passed back to the listing page,
                // which takes the token from the session.
                Response.Redirect("AttendanceShifListing.aspx?ClickTag=1&M=" + HttpUtility.UrlEncode(Request.QueryString["M"]) + "&S=" + HttpUtility.UrlEncode(Request.QueryString["S"]));
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one shows the raw exception text without passing
                // it through GetExceptionMessage.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;


            }


        }

        /// <summary>
        /// Prepares the master page for this form. The master must contain HtmlGenericControl
        /// elements with the IDs contenttitle and contentcolumn; otherwise the cast or the property
        /// access throws, and Page_Load shows the error.
        /// </summary>
        private void OnLoad()
        {

            HtmlGenericControl contenttitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            contenttitle.InnerText = "Shift";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // The menu number is fixed at 8, while the submenu comes from the S query value.
            // int.Parse throws when S is missing or not a number, and so does the ToString call on
            // a missing value.
            UXUtilities.ShowMenus(Master, 8, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 8);
        

            // An empty success message clears lblMessage for a fresh page.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// Builds the schema in a fixed order: description, non-working flag and its single-shift
        /// check, then, for working shifts, off days, times, half-day, break, overtime, rotation
        /// and the late, early and half-day policy values. Last comes the authorized Insert or
        /// Edit. The first failed rule throws, so nothing reaches the business layer until every
        /// earlier rule has passed.
        /// </summary>
        private void SaveRecord()
        {
            // Stays 0 unless Insert or Edit runs; below, only a result of exactly 1 counts as
            // success.
            Int32 rowAffected = 0;
            

            string nonWorking = string.Empty;
            //creating the object of IBLAttendanceShift
            IBLAttendanceShift BLCompliance = AttendanceBLFactory.GetAttendanceShift();

            //creatomg the object of Envelope
            IEnvelope envelop = new Envelope();

            //creating the object of AttendanceShiftSchema
            AttendanceShiftSchema ShifSchema = new AttendanceShiftSchema();

            // An empty description stops the save before any other rule is checked.
            if (!string.IsNullOrEmpty(txt_description.Text))
                ShifSchema.ShortDescription = txt_description.Text;
            else
                throw new Exception("Please Enter Description");
                


            // When this box is ticked, the shift is stored with NonWorking = 1. Only one such
            // shift may exist: if the business layer already returns another one, the save stops
            // here before any other field is read.
            if (chk_WorkingDay.Checked)
            {
                ShifSchema.NonWorking = 1;
                // Comparing with hShiftID lets the stored non-working shift be edited and saved
                // again. An empty result means no non-working shift exists yet.
                nonWorking = BLCompliance.GetNonWorkingShift();
                if (!string.IsNullOrEmpty(nonWorking) && nonWorking != hShiftID.Value)
                    throw new Exception("A Nonworking Shift is already exist");
            }
            else
                ShifSchema.NonWorking = 0;

            // For a non-working shift this whole block is skipped. Only the description,
            // NonWorking and, on edit, the ID reach the business layer.
            if (ShifSchema.NonWorking == 0)
            {
                // OffDayCounter runs before the empty-text check. With the box empty and no day
                // ticked it returns true (0 == 0), and the next check raises "Please Enter Off
                // Days". With the box empty and Sunday ticked it returns false, and the mismatch
                // message appears instead.
                if (OffDayCounter() == false)
                {
                    throw new Exception("OFF Days must match the selected days");
                }
                if (!string.IsNullOrEmpty(txt_offdays.Text))
                    ShifSchema.ATS_NO_OF_DAYS = txt_offdays.Text;
                else
                    throw new Exception("Please Enter Off Days");

                // Each ticked day box is stored as 1 and each clear one as 0, the same convention
                // BindData reads back.
                if (chk_saterday.Checked)
                    ShifSchema.ATS_OFFDAY_SAT = 1;
                else
                    ShifSchema.ATS_OFFDAY_SAT = 0;

                if (chk_sunday.Checked)
                    ShifSchema.ATS_OFFDAY_SUN = 1;
                else
                    ShifSchema.ATS_OFFDAY_SUN = 0;

                    
                if (chk_monday.Checked)
                    ShifSchema.ATS_OFFDAY_MON = 1;
                else
                    ShifSchema.ATS_OFFDAY_MON = 0;

        
                if (chk_Tuesday.Checked)
                    ShifSchema.ATS_OFFDAY_TUE = 1;
                else
                    ShifSchema.ATS_OFFDAY_TUE = 0;

                if (chk_Wednesday.Checked)
                    ShifSchema.ATS_OFFDAY_WED = 1;
                else
                    ShifSchema.ATS_OFFDAY_WED = 0;

                if (chk_Thursday.Checked)
                    ShifSchema.ATS_OFFDAY_THU = 1;
                else
                    ShifSchema.ATS_OFFDAY_THU = 0;
             
                if (chk_Friday.Checked)
                    ShifSchema.ATS_OFFDAY_FRI = 1;
                else
                    ShifSchema.ATS_OFFDAY_FRI = 0;


                    

                    

                        // arrival
                if (!rtp_TimeStart.SelectedDate.HasValue)
                    throw new Exception("Please Enter Arrival Time");
                else
                    ShifSchema.TimeStart = Convert.ToDateTime(rtp_TimeStart.SelectedDate);
                        // Early-in, late-in, working hours, end, early-out and late-out are
                        // optional: an empty picker or box leaves its schema field unassigned.
                        if (rtp_TimeEarlyIn.SelectedDate.HasValue)
                            ShifSchema.TimeEarlyIn = Convert.ToDateTime(rtp_TimeEarlyIn.SelectedDate);

                        if (rtp_TimeLateIn.SelectedDate.HasValue)
                            ShifSchema.TimeLateIn = Convert.ToDateTime(rtp_TimeLateIn.SelectedDate);

                        // Working hours is parsed with Convert.ToDecimal, so text that is not a
                        // number throws a FormatException, which SaveChanges_Click shows as the
                        // message.
                        if (!string.IsNullOrEmpty(txt_WorkingHours.Text ))
                            ShifSchema.WorkingHours = Convert.ToDecimal(txt_WorkingHours.Text);


                        if (rtp_TimeEnd.SelectedDate.HasValue)
                            ShifSchema.TimeEnd = Convert.ToDateTime(rtp_TimeEnd.SelectedDate);


                        if (rtp_TimeEarlyOut.SelectedDate.HasValue)
                            ShifSchema.TimeEarlyOut = Convert.ToDateTime(rtp_TimeEarlyOut.SelectedDate);

                        if (rtp_TimeLateOut.SelectedDate.HasValue)
                            ShifSchema.TimeLateOut = Convert.ToDateTime(rtp_TimeLateOut.SelectedDate);


                    // HalfDay, Break, OverTime, ChangeDate and Rotation are each stored as 1 or 0
                    // from their check boxes.
                    if (chk_HalfDayTiming.Checked)
                        ShifSchema.HalfDay = 1;
                    else
                        ShifSchema.HalfDay = 0;

                    //Half day validation 
                    if (ShifSchema.HalfDay == 1)
                    {
                        // half start
                        if (rtp_TimeStart.SelectedDate.HasValue)
                        {
                             // The enclosing arrival-time test always holds here, because a
                             // missing arrival time has already thrown above. A ticked half-day
                             // box therefore always requires the half-day start.
                             if (rtp_TimeHalfDayIn.SelectedDate.HasValue)
                                ShifSchema.TimeHalfDayIn = Convert.ToDateTime(rtp_TimeHalfDayIn.SelectedDate);
                             else
                                 throw new Exception("PLease Enter Half Day Start Time");
                        
                        }
                    }
                    // half end
                    if (ShifSchema.HalfDay == 1)
                    {

                        // The half-day end is required under the same flag. It is checked after
                        // the start, so a missing start is reported first.
                        if (rtp_TimeHalfDayOut.SelectedDate.HasValue)
                            ShifSchema.TimeHalfDayOut = Convert.ToDateTime(rtp_TimeHalfDayOut.SelectedDate);
                        else
                            throw new Exception("PLease Enter Half Day End Time");
                    }


                    // The minimum and maximum half-day limits are optional decimals and are saved
                    // whether or not the half-day box is ticked.
                    if (!string.IsNullOrEmpty(txt_MinHalfDay.Text))
                        ShifSchema.MinHalfDayLimit = Convert.ToDecimal(txt_MinHalfDay.Text);

                    if (!string.IsNullOrEmpty(txt_MaxHalfDay.Text))
                        ShifSchema.MaxHalfDayLimit = Convert.ToDecimal(txt_MaxHalfDay.Text);
                    

                    if (chk_BreakTime.Checked)
                        ShifSchema.Break = 1;
                    else
                        ShifSchema.Break = 0;

                    //Break Validations
                    if (ShifSchema.Break == 1)
                    {

                        // The break times are required only when the break box is ticked;
                        // unticked, any picked break times are not copied into the schema.
                        if (rtp_TimeBreakStart.SelectedDate.HasValue)
                            ShifSchema.TimeBreakStart = Convert.ToDateTime(rtp_TimeBreakStart.SelectedDate);
                        else
                            throw new Exception("PLease Enter Break Start Time");
                    }
                    if (ShifSchema.Break == 1)
                    {

                        if (rtp_TimeBreakEnd .SelectedDate.HasValue)
                            ShifSchema.TimeBreakEnd = Convert.ToDateTime(rtp_TimeBreakEnd.SelectedDate);
                        else
                            throw new Exception("PLease Enter Break End Time");
                    }





                    // The maximum break limit is saved whenever the box is filled, whatever the
                    // break flag says.
                    if (!string.IsNullOrEmpty(txt_MaxBreakLimit.Text))
                        ShifSchema.MaxBreakLimit = Convert.ToDecimal(txt_MaxBreakLimit.Text);


                    if (!string.IsNullOrEmpty(txt_MaxHalfDay.Text))
                        ShifSchema.MaxHalfDayLimit = Convert.ToDecimal(txt_MaxHalfDay.Text);

                    //break
                    if (chk_Deductable.Checked)
                        ShifSchema.BreakDeduct = 1;
                    else
                        ShifSchema.BreakDeduct = 0;





                    //overtime

                    if (chk_OverTime.Checked)
                        ShifSchema.OverTime = 1;
                    else
                        ShifSchema.OverTime = 0;


                    //OverTime  Validations    
                    if (ShifSchema.OverTime == 1)
                    {

                        // With overtime ticked, five values are required in turn: start, end, then
                        // the general, gazetted and off-days OT types. The first missing one is
                        // named in the thrown message.
                        if (rtp_TimeOverTimeStart.SelectedDate.HasValue)
                            ShifSchema.StartOverTime = Convert.ToDateTime(rtp_TimeOverTimeStart.SelectedDate);
                        else
                            throw new Exception("Please Enter Start Over Time");
                    }

                    if (ShifSchema.OverTime == 1)
                    {

                        if (rtp_TimeOverTimeEnd.SelectedDate.HasValue)
                            ShifSchema.EndOverTime = Convert.ToDateTime(rtp_TimeOverTimeEnd.SelectedDate);
                        else
                            throw new Exception("Please Enter End Over Time");
                    }

                    if (ShifSchema.OverTime == 1)
                    {

                        // Index 0 is the "Please Select" item that GetOTType inserts, so only a
                        // real row passes. The saved value is that row's ots_scode.
                        if (ddl_GeneralOTType.SelectedIndex > 0)
                            ShifSchema.GeneralOTType = ddl_GeneralOTType.SelectedValue;
                        else
                            throw new Exception("Please Select General OT Type For Over Time");
                    }

                    if (ShifSchema.OverTime == 1)
                    {

                        if (ddl_GazettedOTType.SelectedIndex > 0)
                            ShifSchema.GazettedOTType = ddl_GazettedOTType.SelectedValue;
                        else
                            throw new Exception("Please Select Gazetted OT Type For Over Time");
                    }



                    if (ShifSchema.OverTime == 1)
                    {

                        if (ddl_OffDaysOTType.SelectedIndex > 0)
                            ShifSchema.OffDaysOTType = ddl_OffDaysOTType.SelectedValue;
                        else
                            throw new Exception("Please Select Off Days OT Type For Over Time");
                    }

                    if (chk_ChangeDate.Checked)
                        ShifSchema.ChangeDate = 1;
                    else
                        ShifSchema.ChangeDate = 0;

                    if (chk_Rotation.Checked)
                        ShifSchema.Rotation = 1;
                    else
                        ShifSchema.Rotation = 0;


                    // The rotation sequence is parsed with Convert.ToInt32 whenever the box is
                    // filled, whatever the rotation box says.
                    if (!string.IsNullOrEmpty(txt_RotationSequence.Text))
                        ShifSchema.RotationSequence = Convert.ToInt32(txt_RotationSequence.Text);

                    // The late, early and half-day policy groups follow one pattern: grace as a
                    // decimal, counts and leave numbers as Int32, leave types as LT_CODE values
                    // and consecutive-month choices as Int32. Empty boxes and index-0 selections
                    // leave the field unassigned.
                    if (!string.IsNullOrEmpty(txt_LateGace.Text))
                        ShifSchema.LateGrace = Convert.ToDecimal(txt_LateGace.Text);

                    // Convert.ToInt32 throws a FormatException on text such as "2.5", and the
                    // message then appears through SaveChanges_Click.
                    if (!string.IsNullOrEmpty(txt_No_Of_Lates.Text))
                        ShifSchema.NoOfLates = Convert.ToInt32(txt_No_Of_Lates.Text);

                    if (!string.IsNullOrEmpty(txt_LateLeaves.Text))
                        ShifSchema.LateLeaves = Convert.ToInt32(txt_LateLeaves.Text);

                    // Unlike the overtime lists, an unchosen leave type here is skipped silently
                    // rather than reported.
                    if (ddl_LateLeaveType.SelectedIndex > 0)
                        ShifSchema.LateLeaveType = ddl_LateLeaveType.SelectedValue;


                    if (ddl_DefaultLateType.SelectedIndex > 0)
                        ShifSchema.DefaultLeaveType = ddl_DefaultLateType.SelectedValue;

                    if (ddl_ConsecativeMonth_Late.SelectedIndex > 0)
                        ShifSchema.ConsecutiveMonthlyLate = Convert.ToInt32(ddl_ConsecativeMonth_Late.SelectedValue);

                    if (!string.IsNullOrEmpty(txt_EarlyGrace.Text))
                        ShifSchema.EarlyGrace = Convert.ToDecimal(txt_EarlyGrace.Text);

                    if (!string.IsNullOrEmpty(txt_No_Of_Early.Text))
                        ShifSchema.NoOfEarly = Convert.ToInt32(txt_No_Of_Early.Text);

                    if (!string.IsNullOrEmpty(txt_EarlyLeaves.Text))
                        ShifSchema.EarlyLeaves = Convert.ToInt32(txt_EarlyLeaves.Text);

                    if (ddl_EarlyLeave.SelectedIndex > 0)
                        ShifSchema.EarlyLeaveType = ddl_EarlyLeave.SelectedValue;

                    if (ddl_DefaultEarlyType.SelectedIndex > 0)
                        ShifSchema.EarlyDefault = ddl_DefaultEarlyType.SelectedValue;

                    if (ddl_ConsecativeMonth_Early.SelectedIndex > 0)
                        ShifSchema.ConsecutiveMonthlyEarly = Convert.ToInt32(ddl_ConsecativeMonth_Early.SelectedValue);

                    if (!string.IsNullOrEmpty(txt_Half_Grace.Text))
                        ShifSchema.HalfGrace = Convert.ToDecimal(txt_Half_Grace.Text);

                    if (!string.IsNullOrEmpty(txt_No_Of_Half.Text))
                        ShifSchema.NoOfHalf = Convert.ToInt32(txt_No_Of_Half.Text);

                    if (!string.IsNullOrEmpty(txt_HalfLeave.Text))
                        ShifSchema.HalfLeaves = Convert.ToInt32(txt_HalfLeave.Text);

                    if (ddl_HalfLeaveType.SelectedIndex > 0)
                        ShifSchema.HalfLeaveType = ddl_HalfLeaveType.SelectedValue;

                    if (ddl_DefaultHalfLeave.SelectedIndex > 0)
                        ShifSchema.HalfDefault = ddl_DefaultHalfLeave.SelectedValue;

                    if (ddl_ConsecativeMonth_Half.SelectedIndex > 0)
                        ShifSchema.ConsecutiveMonthlyHalf = Convert.ToInt32(ddl_ConsecativeMonth_Half.SelectedValue);


                    // The minimum OT minutes value is parsed as a decimal, unlike the integer
                    // counts above.
                    if (!string.IsNullOrEmpty(txt_MinOTMinutes.Text))
                        ShifSchema.MinimunOTMinutes = Convert.ToDecimal(txt_MinOTMinutes.Text);






            }
             
        
                    // This compares the exact caption. Any other text, including the "Save" set
                    // after a load or a save, takes the edit branch. The add branch checks its own
                    // authorization identifier before calling Insert.
                    if (btnSave.Text == "Add")
                    {
                        // Check for the authorization
                        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "ED4EAA41-73C5-4D01-994B-964E7DE500AF"))
                        {
                            //setiing the master object of envelop
                            envelop.SetMaster(ShifSchema);
                            //calling the insert method of BLAttendanceShift
                            rowAffected = BLCompliance.Insert(envelop);
                        }
                        else
                            throw new Exception("Your are not authorize to Add record");
                    }
                    else
                    {
                        // The edit branch keys the update on the hidden field. Its authorization
                        // check uses a different fixed identifier from the add branch, so add
                        // rights and update rights are checked separately.
                        ShifSchema.ID = hShiftID.Value;

                        // Check for the authorization
                        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "BC705D59-9D17-4459-8981-46DB39247238"))
                        {
                            //setiing the master object of envelop
                            envelop.SetMaster(ShifSchema);
                            //calling the edit method of BLAttendanceShift
                            rowAffected = BLCompliance.Edit(envelop);
                        }
                        else
                            throw new Exception("Your are not authorize to Update record");
                    }

                    // Any other count, including 0 when Edit affects no row, leaves the message
                    // and both images as they were.
                    if (rowAffected == 1)
                    {
                        imgerror.Visible = false;
                        imgsuccess.Visible = true;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        // Writing back the ID the schema now holds and setting the caption to
                        // "Save" makes the next click on this page an Edit rather than another
                        // Insert.
                        hShiftID.Value = ShifSchema.ID;
                        btnSave.Text = "Save";
                        
                    }
                

        }



        /// <summary>
        /// Returns true only when the number in the off-days box equals the number of ticked day
        /// boxes. Empty text counts as 0, and text that is not a number throws from
        /// Convert.ToInt32. Example: "2" with Saturday and Sunday ticked gives 2 == 2 and returns
        /// true; "1" with the same boxes returns false.
        /// </summary>
        private bool OffDayCounter()
        {
            Int32 OffDayCount = 0;
            Int32 NoOfDays=0;

            if (!string.IsNullOrEmpty(txt_offdays.Text))
                NoOfDays = Convert.ToInt32(txt_offdays.Text);


            // The order of these checks does not matter: each ticked box adds one, so the count
            // runs from 0 to 7.
            if (chk_monday.Checked)
                OffDayCount++;
            if (chk_Tuesday.Checked)
                OffDayCount++;
            if (chk_Wednesday.Checked )
                OffDayCount++;
            if (chk_Thursday.Checked)
                OffDayCount++;
            if (chk_Friday.Checked)
                OffDayCount++;
            if (chk_saterday.Checked)
                OffDayCount++;
            if (chk_sunday.Checked)
                OffDayCount++;

            if (NoOfDays == OffDayCount)
                return true;
            else
                return false;

        }



        /// <summary>
        /// Fetches the OT types once and binds that result's first table to all three OT lists,
        /// showing ots_sdesc with ots_scode as the value.
        /// </summary>
        private void GetOTType()
        {
            IBLAttendanceShift BLCompliance = AttendanceBLFactory.GetAttendanceShift();
            DataSet dstitle = (DataSet)BLCompliance.GetOTType().GetMaster();
            ddl_GazettedOTType.DataSource = dstitle.Tables[0];
            ddl_GazettedOTType.DataTextField = "ots_sdesc";
            ddl_GazettedOTType.DataValueField = "ots_scode";
            ddl_GazettedOTType.DataBind();
            // The placeholder is added after DataBind, because binding replaces the list's items.
            // This index-0 item is what SaveRecord's SelectedIndex > 0 tests reject.
            ddl_GazettedOTType.Items.Insert(0, "Please Select");

            ddl_GeneralOTType.DataSource = dstitle.Tables[0];
            ddl_GeneralOTType.DataTextField = "ots_sdesc";
            ddl_GeneralOTType.DataValueField = "ots_scode";
            ddl_GeneralOTType.DataBind();
            ddl_GeneralOTType.Items.Insert(0, "Please Select");


            ddl_OffDaysOTType.DataSource = dstitle.Tables[0];
            ddl_OffDaysOTType.DataTextField = "ots_sdesc";
            ddl_OffDaysOTType.DataValueField = "ots_scode";
            ddl_OffDaysOTType.DataBind();
            ddl_OffDaysOTType.Items.Insert(0, "Please Select");
        }

        /// <summary>
        /// Follows the same pattern as GetOTType for the six leave lists: one fetch, the first
        /// table, LT_DESCRIPTION as the text and LT_CODE as the value.
        /// </summary>
        private void GetLeaveType()
        {


            IBLAttendanceShift BLCompliance = AttendanceBLFactory.GetAttendanceShift();
            DataSet dstitle = (DataSet)BLCompliance.GetLeaveType().GetMaster();
            ddl_DefaultHalfLeave.DataSource = dstitle.Tables[0];
            ddl_DefaultHalfLeave.DataTextField = "LT_DESCRIPTION";
            ddl_DefaultHalfLeave.DataValueField = "LT_CODE";
            ddl_DefaultHalfLeave.DataBind();
            // Index 0 is again "Please Select"; SaveRecord leaves the matching schema field unset
            // when that item is chosen.
            ddl_DefaultHalfLeave.Items.Insert(0, "Please Select");

            ddl_HalfLeaveType.DataSource = dstitle.Tables[0];
            ddl_HalfLeaveType.DataTextField = "LT_DESCRIPTION";
            ddl_HalfLeaveType.DataValueField = "LT_CODE";
            ddl_HalfLeaveType.DataBind();
            ddl_HalfLeaveType.Items.Insert(0, "Please Select");

            ddl_DefaultEarlyType.DataSource = dstitle.Tables[0];
            ddl_DefaultEarlyType.DataTextField = "LT_DESCRIPTION";
            ddl_DefaultEarlyType.DataValueField = "LT_CODE";
            ddl_DefaultEarlyType.DataBind();
            ddl_DefaultEarlyType.Items.Insert(0, "Please Select");

            ddl_EarlyLeave.DataSource = dstitle.Tables[0];
            ddl_EarlyLeave.DataTextField = "LT_DESCRIPTION";
            ddl_EarlyLeave.DataValueField = "LT_CODE";
            ddl_EarlyLeave.DataBind();
            ddl_EarlyLeave.Items.Insert(0, "Please Select");

            ddl_DefaultLateType.DataSource = dstitle.Tables[0];
            ddl_DefaultLateType.DataTextField = "LT_DESCRIPTION";
            ddl_DefaultLateType.DataValueField = "LT_CODE";
            ddl_DefaultLateType.DataBind();
            ddl_DefaultLateType.Items.Insert(0, "Please Select");

          

            ddl_LateLeaveType.DataSource = dstitle.Tables[0];
            ddl_LateLeaveType.DataTextField = "LT_DESCRIPTION";
            ddl_LateLeaveType.DataValueField = "LT_CODE";
            ddl_LateLeaveType.DataBind();
            ddl_LateLeaveType.Items.Insert(0, "Please Select");
        }

        /// <summary>
        /// Loads the shift whose ID is in hShiftID: the ID string is passed as the envelope master
        /// to GetByID, and the first row of the first table is read. With no rows the controls keep
        /// their current state; with several rows, only the first is used.
        /// </summary>
        private void BindData()
        {


            IBLAttendanceShift BLCompliance = AttendanceBLFactory.GetAttendanceShift();

            IEnvelope envelop = new Envelope();
            envelop.SetMaster(hShiftID.Value);
            DataSet bindata = (DataSet)BLCompliance.GetByID(envelop).GetMaster();
            if (bindata.Tables[0].Rows.Count > 0)

            {
                // This column is tested against null rather than DBNull. A DBNull value therefore
                // reaches the string tests, where its empty text matches neither "0" nor "1", and
                // the box keeps its state.
                if (bindata.Tables[0].Rows[0]["ATS_NONWORKING"] != null)
                {



                    // Flags follow a 0/1 convention: "0" clears the box, "1" ticks it, and any
                    // other text leaves it unchanged.
                    if (bindata.Tables[0].Rows[0]["ATS_NONWORKING"].ToString()== "0")
                        chk_WorkingDay.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_NONWORKING"].ToString()== "1")
                        chk_WorkingDay.Checked = true;


                }
                else
                        chk_WorkingDay.Checked = false;




                //text box property


                if (bindata.Tables[0].Rows[0]["ATS_START_TIME"] != DBNull.Value)
                    rtp_TimeStart.SelectedDate = Convert.ToDateTime(bindata.Tables[0].Rows[0]["ATS_START_TIME"]);

                // Each time column is copied only when it is not DBNull; Convert.ToDateTime turns
                // the stored value into the picker's selected time.
                if (bindata.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != DBNull.Value)
                    rtp_TimeEarlyIn.SelectedDate = Convert.ToDateTime(bindata.Tables[0].Rows[0]["ATS_TIME_EARLYIN"]);

                if (bindata.Tables[0].Rows[0]["ATS_TIME_LATEIN"] != DBNull.Value)
                    rtp_TimeLateIn.SelectedDate = Convert.ToDateTime(bindata.Tables[0].Rows[0]["ATS_TIME_LATEIN"]);


                if (bindata.Tables[0].Rows[0]["ATS_TIME_HALFDAYIN"] != DBNull.Value)
                    rtp_TimeHalfDayIn.SelectedDate = Convert.ToDateTime(bindata.Tables[0].Rows[0]["ATS_TIME_HALFDAYIN"]);

                if (bindata.Tables[0].Rows[0]["ATS_TIME_END"] != DBNull.Value)
                    rtp_TimeEnd.SelectedDate = Convert.ToDateTime(bindata.Tables[0].Rows[0]["ATS_TIME_END"]);


                if (bindata.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"] != DBNull.Value)
                    rtp_TimeEarlyOut.SelectedDate = Convert.ToDateTime(bindata.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"]);

                if (bindata.Tables[0].Rows[0]["ATS_TIME_LATEOUT"] != DBNull.Value)
                    rtp_TimeLateOut.SelectedDate = Convert.ToDateTime(bindata.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]);

                if (bindata.Tables[0].Rows[0]["ATS_TIME_HALFDAYOUT"] != DBNull.Value)
                    rtp_TimeHalfDayOut.SelectedDate = Convert.ToDateTime(bindata.Tables[0].Rows[0]["ATS_TIME_HALFDAYOUT"]);



                if (bindata.Tables[0].Rows[0]["ATS_TIME_BREAK_START"] != DBNull.Value)
                    rtp_TimeBreakStart.SelectedDate = Convert.ToDateTime(bindata.Tables[0].Rows[0]["ATS_TIME_BREAK_START"]);

                if (bindata.Tables[0].Rows[0]["ATS_TIME_BREAK_END"] != DBNull.Value)
                    rtp_TimeBreakEnd.SelectedDate = Convert.ToDateTime(bindata.Tables[0].Rows[0]["ATS_TIME_BREAK_END"]);


                // The stored code has to match an item loaded by GetOTType, which is why Page_Load
                // fills the lists before calling BindData.
                if (bindata.Tables[0].Rows[0]["ATS_GENERAL_OT_TYPE"] != DBNull.Value)
                    ddl_GeneralOTType.SelectedValue = bindata.Tables[0].Rows[0]["ATS_GENERAL_OT_TYPE"].ToString();


                // As with the other 0/1 flags, a DBNull value here unticks the box.
                if (bindata.Tables[0].Rows[0]["ATS_CHANGE_DATE"]!= DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_CHANGE_DATE"].ToString() == "0")
                        chk_ChangeDate.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_CHANGE_DATE"].ToString() == "1")
                        chk_ChangeDate.Checked = true;


                }
                else
                    chk_ChangeDate.Checked = false;

                // Numeric columns go into the boxes as their ToString text; on the next save,
                // SaveRecord parses that text back with Convert.ToDecimal or Convert.ToInt32.
                if (bindata.Tables[0].Rows[0]["ATS_MAX_BREAK_LIMIT"] != DBNull.Value)
                    txt_MaxBreakLimit.Text = bindata.Tables[0].Rows[0]["ATS_MAX_BREAK_LIMIT"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_MIN_HALFDAY_LIMIT"] != DBNull.Value)
                    txt_MinHalfDay.Text = bindata.Tables[0].Rows[0]["ATS_MIN_HALFDAY_LIMIT"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_MAX_HALFDAY_LIMIT"] != DBNull.Value)
                    txt_MaxHalfDay.Text = bindata.Tables[0].Rows[0]["ATS_MAX_HALFDAY_LIMIT"].ToString();



                //chk box
                if (bindata.Tables[0].Rows[0]["ATS_BREAK_DEDUCT"] != DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_BREAK_DEDUCT"].ToString() == "0")
                        chk_Deductable.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_BREAK_DEDUCT"].ToString() == "1")
                        chk_Deductable.Checked = true;


                }
                else
                    chk_Deductable.Checked = false;

                if (bindata.Tables[0].Rows[0]["ATS_WORKING_HOURS"] != DBNull.Value)
                    txt_WorkingHours.Text = bindata.Tables[0].Rows[0]["ATS_WORKING_HOURS"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_OVERTIME_START"] != DBNull.Value)
                    rtp_TimeOverTimeStart.SelectedDate = Convert.ToDateTime(bindata.Tables[0].Rows[0]["ATS_OVERTIME_START"]);

                if (bindata.Tables[0].Rows[0]["ATS_OVERTIME_END"] != DBNull.Value)
                    rtp_TimeOverTimeEnd.SelectedDate = Convert.ToDateTime(bindata.Tables[0].Rows[0]["ATS_OVERTIME_END"]);






                if (bindata.Tables[0].Rows[0]["ATS_OVERTIME"] != DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_OVERTIME"].ToString() == "0")
                        chk_OverTime.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_OVERTIME"].ToString() == "1")
                        chk_OverTime.Checked = true;


                }
                else
                    chk_OverTime.Checked = false;


                if (bindata.Tables[0].Rows[0]["ATS_BREAK"] != DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_BREAK"].ToString() == "0")
                        chk_BreakTime.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_BREAK"].ToString() == "1")
                        chk_BreakTime.Checked = true;


                }
                else
                    chk_BreakTime.Checked = false;



                if (bindata.Tables[0].Rows[0]["ATS_HALFDAY"] != DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_HALFDAY"].ToString() == "0")
                        chk_HalfDayTiming.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_HALFDAY"].ToString() == "1")
                        chk_HalfDayTiming.Checked = true;


                }
                else
                    chk_HalfDayTiming.Checked = false;

                if (bindata.Tables[0].Rows[0]["ATS_ROTATION"] != DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_ROTATION"].ToString() == "0")
                        chk_Rotation.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_ROTATION"].ToString() == "1")
                        chk_Rotation.Checked = true;


                }
                else
                    chk_Rotation.Checked = false;


                // ATS_RORATION_SEQ is the column read back into the box that SaveRecord stores as
                // RotationSequence.
                if (bindata.Tables[0].Rows[0]["ATS_RORATION_SEQ"] != DBNull.Value)
                    txt_RotationSequence.Text = bindata.Tables[0].Rows[0]["ATS_RORATION_SEQ"].ToString();

                //drp down data binding

                if (bindata.Tables[0].Rows[0]["ATS_GAZETTED_OT_TYPE"] != DBNull.Value)
                    ddl_GazettedOTType.SelectedValue = bindata.Tables[0].Rows[0]["ATS_GAZETTED_OT_TYPE"].ToString();



                if (bindata.Tables[0].Rows[0]["ATS_OFFDAYS_OT_TYPE"] != DBNull.Value)
                    ddl_OffDaysOTType.SelectedValue = bindata.Tables[0].Rows[0]["ATS_OFFDAYS_OT_TYPE"].ToString();



                if (bindata.Tables[0].Rows[0]["ATS_SHORT_DESC"] != DBNull.Value)
                    txt_description.Text = bindata.Tables[0].Rows[0]["ATS_SHORT_DESC"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_LATELEAVE_TYPE"] != DBNull.Value)
                    ddl_LateLeaveType.SelectedValue = bindata.Tables[0].Rows[0]["ATS_LATELEAVE_TYPE"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_LATE_DEFAULT"] != DBNull.Value)
                    ddl_DefaultLateType.SelectedValue = bindata.Tables[0].Rows[0]["ATS_LATE_DEFAULT"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_EARLYLEAVE_TYPE"] != DBNull.Value)
                    ddl_EarlyLeave.SelectedValue = bindata.Tables[0].Rows[0]["ATS_EARLYLEAVE_TYPE"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_EARLY_DEFAULT"] != DBNull.Value)
                    ddl_DefaultEarlyType.SelectedValue = bindata.Tables[0].Rows[0]["ATS_EARLY_DEFAULT"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_HALFLEAVE_TYPE"] != DBNull.Value)
                    ddl_HalfLeaveType.SelectedValue = bindata.Tables[0].Rows[0]["ATS_HALFLEAVE_TYPE"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_HALF_DEFAULT"] != DBNull.Value)
                    ddl_DefaultHalfLeave.SelectedValue = bindata.Tables[0].Rows[0]["ATS_HALF_DEFAULT"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_NO_OF_LATE"] != DBNull.Value)
                    txt_No_Of_Lates.Text = bindata.Tables[0].Rows[0]["ATS_NO_OF_LATE"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_LATE_LEAVES"] != DBNull.Value)
                    txt_LateLeaves.Text = bindata.Tables[0].Rows[0]["ATS_LATE_LEAVES"].ToString();

                // The stored number's text becomes the list's selection, so it must exactly match
                // one of the list's item values.
                if (bindata.Tables[0].Rows[0]["ATS_LATE_CONSEC_MONTLY"] != DBNull.Value)
                    ddl_ConsecativeMonth_Late.SelectedValue = bindata.Tables[0].Rows[0]["ATS_LATE_CONSEC_MONTLY"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_NO_OF_EARLY"] != DBNull.Value)
                    txt_No_Of_Early.Text = bindata.Tables[0].Rows[0]["ATS_NO_OF_EARLY"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_EARLY_LEAVES"] != DBNull.Value)
                    txt_EarlyLeaves.Text = bindata.Tables[0].Rows[0]["ATS_EARLY_LEAVES"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_EARLY_CONSEC_MONTLY"] != DBNull.Value)
                    ddl_ConsecativeMonth_Early.SelectedValue = bindata.Tables[0].Rows[0]["ATS_EARLY_CONSEC_MONTLY"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_NO_OF_HALF"] != DBNull.Value)
                    txt_No_Of_Half.Text = bindata.Tables[0].Rows[0]["ATS_NO_OF_HALF"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_HALF_LEAVES"] != DBNull.Value)
                    txt_HalfLeave.Text = bindata.Tables[0].Rows[0]["ATS_HALF_LEAVES"].ToString();

                if (bindata.Tables[0].Rows[0]["ATS_HALF_CONSEC_MONTLY"] != DBNull.Value)
                    ddl_ConsecativeMonth_Half.SelectedValue = bindata.Tables[0].Rows[0]["ATS_HALF_CONSEC_MONTLY"].ToString();
                //text box data binding

                if (bindata.Tables[0].Rows[0]["ATS_LATE_GRACE"] != DBNull.Value)
                    txt_LateGace.Text = bindata.Tables[0].Rows[0]["ATS_LATE_GRACE"].ToString();
                if (bindata.Tables[0].Rows[0]["ATS_EARLY_GRACE"] != DBNull.Value)
                    txt_EarlyGrace.Text = bindata.Tables[0].Rows[0]["ATS_EARLY_GRACE"].ToString();
                if (bindata.Tables[0].Rows[0]["ATS_HALF_GRACE"] != DBNull.Value)
                    txt_Half_Grace.Text = bindata.Tables[0].Rows[0]["ATS_HALF_GRACE"].ToString();


                if (bindata.Tables[0].Rows[0]["ATS_MIN_OT_MINUTES"] != DBNull.Value)
                    txt_MinOTMinutes.Text = bindata.Tables[0].Rows[0]["ATS_MIN_OT_MINUTES"].ToString();

                // The off-days count and the seven day flags below are reloaded together, so a
                // loaded shift passes OffDayCounter again if none of them is changed.
                if (bindata.Tables[0].Rows[0]["ATS_NO_OF_DAYS"] != DBNull.Value)
                    txt_offdays.Text = bindata.Tables[0].Rows[0]["ATS_NO_OF_DAYS"].ToString();



                // Each day flag uses the same 0/1 convention, and a DBNull value unticks its box.
                if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_SAT"] != DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_SAT"].ToString() == "0")
                        chk_saterday.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_SAT"].ToString() == "1")
                        chk_saterday.Checked = true;


                }
                else
                    chk_saterday.Checked = false;


                if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_SUN"] != DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_SUN"].ToString() == "0")
                        chk_sunday.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_SUN"].ToString() == "1")
                        chk_sunday.Checked = true;


                }
                else
                    chk_sunday.Checked = false;


                if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_MON"] != DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_MON"].ToString() == "0")
                        chk_monday.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_MON"].ToString() == "1")
                        chk_monday.Checked = true;


                }
                else
                    chk_monday.Checked = false;


                if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_TUE"] != DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_TUE"].ToString() == "0")
                        chk_Tuesday.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_TUE"].ToString() == "1")
                        chk_Tuesday.Checked = true;


                }
                else
                    chk_Tuesday.Checked = false;



                if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_WED"] != DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_WED"].ToString() == "0")
                        chk_Wednesday.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_WED"].ToString() == "1")
                        chk_Wednesday.Checked = true;


                }
                else
                    chk_Wednesday.Checked = false;


                if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_THU"] != DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_THU"].ToString() == "0")
                        chk_Thursday.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_THU"].ToString() == "1")
                        chk_Thursday.Checked = true;


                }
                else
                    chk_Thursday.Checked = false;



                if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_FRI"] != DBNull.Value)
                {



                    if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_FRI"].ToString() == "0")
                        chk_Friday.Checked = false;
                    else if (bindata.Tables[0].Rows[0]["ATS_OFFDAY_FRI"].ToString() == "1")
                        chk_Friday.Checked = true;


                }
                else
                    chk_Friday.Checked = false;

            }
        }

        /// <summary>
        /// Refreshes the two buttons and rebuilds the menus from the M and S query values. Both
        /// values are parsed with int.Parse, so a missing or non-numeric value throws. It runs at
        /// the end of first load and on the error paths.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSave, btnBack);

            // Here M serves as both the menu number and the group number, where OnLoad passes the
            // fixed 8 for both.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));

            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

    }
}
