/*
 * A report parameter page that fills department, location, course and course-calendar lists and
 * opens a department-wise training report in a new browser window. On the first request, Page_Load
 * sets up the page chrome, then binds the course, department and location lists, each with a
 * placeholder at index 0. Choosing a course reloads its calendar list, and choosing a year limits
 * and presets the two date pickers. btnView_Click reads every list and picker, treats index 0 or
 * an empty date as "not set", and passes each value as a query-string field to a client-side
 * window.open call. Each event handler shows errors through the same lblErrorMsg and image pair.
 */
using System;
using System.Web;
using System.Data;
using System.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_DptWiseTrainingProgram : BaseClass
    {
        /// <summary>
        /// Read once per page instance; the values "1" to "4" choose both the display text format
        /// and the sort column for the department and location lists.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding happens only on the first request; on postbacks the lists keep their items
            // and selections through view state, so rebinding here would reset what the user
            // picked.
            if (Page.IsPostBack == false)
            {
                try
                {
                    // If OnLoad throws, such as when the "S" query value is missing or not a
                    // number, none of the lists below are bound and the catch shows the message
                    // instead.
                    OnLoad();

                    GetCourse();
                    GetDepartment();
                    GetLocation();
                    SelectCurrentYear();
                }
                catch (Exception ex)
                {
                    // A mapped message from Utilities is preferred; a null result falls back to
                    // the raw exception text.
                    string exMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (exMsg != null)
                        Utilities.SetMessage(lblErrorMsg, exMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblErrorMsg, ex.Message, MessageType.Error);

                    // The error image is shown and the success image hidden so only one status
                    // icon appears next to the message.
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        #region Procedure

        /// <summary>
        /// Binds only courses returned by GetCoursesHasCalendar, which keeps this list in step with
        /// the calendar list that a course choice loads.
        /// </summary>
        private void GetCourse()
        {
            IBLCourse boCourse = SetupBLFactory.GetCourse();
            DataSet ds = (DataSet)boCourse.GetCoursesHasCalendar().GetMaster();
            rdc_Course.DataSource = ds.Tables[0];
            rdc_Course.DataTextField = "CRS_TITLE";
            rdc_Course.DataValueField = "CRS_ID";
            rdc_Course.DataBind();
            // "All" sits at index 0 with value "0", so any check of SelectedIndex > 0 means a real
            // course was chosen.
            rdc_Course.Items.Insert(0, new RadComboBoxItem("All", "0"));
        }

        /// <summary>
        /// Builds one sorted view of the departments and binds it to both the From and To lists, so
        /// both lists show the same items in the same order.
        /// </summary>
        private void GetDepartment()
        {
            IBLDepartment boDepartment = SetupBLFactory.GetDepartment();

            DataSet ds = (DataSet)boDepartment.GetAll(RecordStatus.All).GetMaster();
            // The computed Desc column is an expression column; for code HR and title Payroll,
            // settings 1 and 2 give "(HR) Payroll" and settings 3 and 4 give "Payroll (HR)".
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+DPT_CODE+')' + ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+DPT_CODE+')'");
            DataView dView = new DataView();
            dView.Table = ds.Tables[0];
            // Settings 1 and 4 sort by code, and settings 2 and 3 sort by title, so code-first
            // text can still be sorted by title and the other way round.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dView.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dView.Sort = "DPT_TITLE";

            // The same DataView is bound to both lists, and each gets its own "Please Select"
            // placeholder with value "0" at index 0.
            rdc_DptFrom.DataSource = dView;
            rdc_DptFrom.DataTextField = "Desc";
            rdc_DptFrom.DataValueField = "DPT_ID";
            rdc_DptFrom.DataBind();
            rdc_DptFrom.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

            rdc_DptTo.DataSource = dView;
            rdc_DptTo.DataTextField = "Desc";
            rdc_DptTo.DataValueField = "DPT_ID";
            rdc_DptTo.DataBind();
            rdc_DptTo.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Works like GetDepartment, using the location code and title columns and the same
        /// _ddlSortOrder rules.
        /// </summary>
        private void GetLocation()
        {
            IBLLocation boLocation = SetupBLFactory.GetLocation();

            DataSet ds = (DataSet)boLocation.GetAll(RecordStatus.All).GetMaster();
            // For code X1 and title Plant, settings 1 and 2 give "(X1) Plant" and settings 3 and 4
            // give "Plant (X1)".
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");
            DataView dView = new DataView();
            dView.Table = ds.Tables[0];
            // Settings 1 and 4 sort by LOC_CODE, and settings 2 and 3 sort by LOC_TITLE.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dView.Sort = "LOC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dView.Sort = "LOC_TITLE";

            rdc_LocationFrom.DataSource = dView;
            rdc_LocationFrom.DataTextField = "Desc";
            rdc_LocationFrom.DataValueField = "LOC_ID";
            rdc_LocationFrom.DataBind();
            rdc_LocationFrom.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

            // The To list shares the same view, so both location lists show the same items in the
            // same order.
            rdc_LocationTo.DataSource = dView;
            rdc_LocationTo.DataTextField = "Desc";
            rdc_LocationTo.DataValueField = "LOC_ID";
            rdc_LocationTo.DataBind();
            rdc_LocationTo.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

        }

        /// <summary>
        /// Reloads the calendar list for one course; rdc_Course_SelectedIndexChanged calls it with
        /// an empty string when the "All" course is chosen.
        /// </summary>
        private void GetCalenderCoursesByCourseId(string _crsId)
        {
            // Clearing first stops calendar items from an earlier course from piling up when the
            // course changes more than once.
            rdc_CourseCalender.Items.Clear();
            IBLRecommendation boRecommendation = TndBLFactory.GetRecommendation();
            IEnvelope en = new Envelope(); ;

            // The first table of the returned master DataSet holds the calendar rows, including
            // TCC_ID and TCC_DESCRIPTION.
            DataSet ds = (DataSet)boRecommendation.GetAllCalenderByActiveCourseId(_crsId).GetMaster();

            this.rdc_CourseCalender.DataSource = ds.Tables[0];
            this.rdc_CourseCalender.DataValueField = "TCC_ID";
            // No DataTextField is set; each item's text comes from
            // rdc_CourseCalender_ItemDataBound, and this placeholder is added after binding so it
            // does not go through that handler.
            this.rdc_CourseCalender.DataBind();
            this.rdc_CourseCalender.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        #endregion

        #region Events
        /// <summary>
        /// Gathers every filter into strings that stay empty when unset and sets criterea to "1" if
        /// at least one filter is present, then opens the report window.
        /// </summary>
        public void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears any message left from an earlier click before the filters are read.
                lblErrorMsg.Text = "";
                string criterea = string.Empty;

                string courseId = string.Empty;

                string bothdate = string.Empty;
                string beodate = string.Empty;
                string edate = string.Empty;

                string fromdate = string.Empty;
                string todate = string.Empty;


                string CalenderId = string.Empty;
                string year = string.Empty;

                string dptfrom = string.Empty;
                string dptto = string.Empty;

                string locationfrom = string.Empty;
                string locationto = string.Empty;

                string bdpt = string.Empty;
                string bdptfrom = string.Empty;
                string bdptTo = string.Empty;

                string bloc = string.Empty;
                string blocfrom = string.Empty;
                string blocto = string.Empty;

                #region Department

                // Index 0 is the "Please Select" placeholder, so only a real department sets a
                // value; choosing just the From list gives dptfrom and criterea, but bdpt stays
                // empty.
                if (rdc_DptFrom.SelectedIndex > 0)
                {
                    dptfrom = rdc_DptFrom.SelectedValue;
                    criterea = "1";
                }
                if (rdc_DptTo.SelectedIndex > 0)
                {
                    dptto = rdc_DptTo.SelectedValue;
                    criterea = "1";
                }
                // When both ends are chosen, the same values are also sent as a range with bdpt
                // set to "1"; for example, choosing departments 5 and 9 sends dptfrom=5, dptto=9,
                // bdpt=1, bdptfrom=5 and bdptto=9.
                if (rdc_DptFrom.SelectedIndex > 0 && rdc_DptTo.SelectedIndex > 0)
                {
                    criterea = "1";
                    bdpt = "1";                    
                    bdptfrom = rdc_DptFrom.SelectedValue;
                    bdptTo = rdc_DptTo.SelectedValue;
                }

                #endregion

                #region Location

                // Location filters follow the department rules: a single end fills locfrom or
                // locto, and both ends also set bloc to "1" with the range values.
                if (rdc_LocationFrom.SelectedIndex > 0)
                {
                    locationfrom = rdc_LocationFrom.SelectedValue;
                    criterea = "1";
                }
                if (rdc_LocationTo.SelectedIndex > 0)
                {
                    locationto = rdc_LocationTo.SelectedValue;
                    criterea = "1";
                }
                // Both location ends chosen adds the bloc range fields next to the single-end
                // fields.
                if (rdc_LocationFrom.SelectedIndex > 0 && rdc_LocationTo.SelectedIndex > 0)
                {
                    criterea = "1";
                    bloc = "1";                    
                    blocfrom = rdc_LocationFrom.SelectedValue;
                    blocto = rdc_LocationTo.SelectedValue;
                }

                #endregion

                #region Course

                // Index 0 is "All", so an unset course sends an empty crs value instead of "0".
                if (rdc_Course.SelectedIndex > 0)
                {
                    courseId = rdc_Course.SelectedValue;
                    criterea = "1";
                }
                // The calendar and year lists use the same rule, where index 0 means no filter.
                if (rdc_CourseCalender.SelectedIndex > 0)
                {
                    CalenderId = rdc_CourseCalender.SelectedValue;
                    criterea = "1";
                }
                if (rdc_Year.SelectedIndex > 0)
                {
                    year = rdc_Year.SelectedValue;
                    criterea = "1";
                }

                #endregion

                #region Date

                // Convert.ToDateTime on an empty nullable SelectedDate gives DateTime.MinValue,
                // which is how an unset picker is recognised below.
                DateTime fdate = default(DateTime);
                DateTime tdate = default(DateTime);

                fdate = Convert.ToDateTime(rdp_FromDate.SelectedDate);
                tdate = Convert.ToDateTime(rdp_ToDate.SelectedDate);

                // "01-01-0001" parses to January 1 of year 1 whether day or month comes first, so
                // it matches DateTime.MinValue; a date is set only when it differs from that
                // value.
                if (fdate != Convert.ToDateTime("01-01-0001") && tdate != Convert.ToDateTime("01-01-0001"))
                {
                    beodate = "1";
                    // With both dates set, the values go only into bothd, bfromd and btod, and
                    // fromd and todate stay empty; choosing a year presets both pickers, so this
                    // branch is taken after a year is picked.
                    bothdate = rdp_FromDate.SelectedDate.ToString();
                    edate = rdp_ToDate.SelectedDate.ToString();
                    criterea = "1";
                }
                else
                {
                    // With only one date set, each date goes into its own fromd or todate field.
                    if (fdate != Convert.ToDateTime("01-01-0001"))
                    {
                        fromdate = rdp_FromDate.SelectedDate.ToString();
                        criterea = "1";
                    }
                    if (tdate != Convert.ToDateTime("01-01-0001"))
                    {
                        todate = rdp_ToDate.SelectedDate.ToString();
                        criterea = "1";
                    }
                }

                #endregion

                // The script is registered for the response to this postback, so the window opens
                // when the returned page loads in the browser.
                System.Web.UI.ClientScriptManager cs = Page.ClientScript;
                // Every filter is joined into the ViewReport.aspx query string, and empty strings
                // are passed for unset fields, so the report page gets the same set of keys every
                // time.
                cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptDptTrainingWise&cri=" + criterea + "&crs=" + courseId + "&bothd=" + beodate + "&bfromd=" + bothdate + "&btod=" + edate + "&fromd=" + fromdate + "&todate=" + todate + "&cal=" + CalenderId + "&year=" + year + "&dptfrom=" + dptfrom + "&dptto=" + dptto + "&locfrom=" + locationfrom + "&locto=" + locationto + "&bdpt=" + bdpt + "&bdptfrom=" + bdptfrom + "&bdptto=" + bdptTo + "&bloc=" + bloc + "&blocfrom=" + blocfrom + "&blocto=" + blocto + "','TrainingPlan','scroll=1,resizable=1,top=250, left=200,width=950,height=800,scrollbars=yes');", true);
            }
            catch (Exception ex)
            {
                string exMsg = Utilities.GetExceptionMessage(ex.Message);
                if (exMsg != null)
                    Utilities.SetMessage(lblErrorMsg, exMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblErrorMsg, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }

        /// <summary>
        /// Sets each calendar item's text from TCC_DESCRIPTION and its value from TCC_ID, because
        /// the DataSource binding in GetCalenderCoursesByCourseId sets only the value field.
        /// </summary>
        protected void rdc_CourseCalender_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            try
            {
                // DataItem is a DataRowView here because the list is bound to a DataTable.
                e.Item.Text = ((System.Data.DataRowView)(e.Item.DataItem))["TCC_DESCRIPTION"].ToString();
                e.Item.Value = ((System.Data.DataRowView)(e.Item.DataItem))["TCC_ID"].ToString();
            }
            catch (Exception ex)
            {
                string exMsg = Utilities.GetExceptionMessage(ex.Message);
                if (exMsg != null)
                    Utilities.SetMessage(lblErrorMsg, exMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblErrorMsg, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Keeps the calendar list in step with the chosen course.
        /// </summary>
        protected void rdc_Course_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                if (rdc_Course.SelectedIndex > 0)
                {
                    GetCalenderCoursesByCourseId(rdc_Course.SelectedValue);
                }
                else if (rdc_Course.SelectedIndex == 0)
                {
                    // The "All" course passes an empty id, so the calendar list holds only what
                    // GetAllCalenderByActiveCourseId returns for an empty id, plus the
                    // placeholder.
                    GetCalenderCoursesByCourseId(String.Empty);
                }
            }
            catch (Exception ex)
            {
                string exMsg = Utilities.GetExceptionMessage(ex.Message);
                if (exMsg != null)
                    Utilities.SetMessage(lblErrorMsg, exMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblErrorMsg, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Choosing a year limits both pickers to that year and fills them with its first and last
        /// day; going back to index 0 clears and hides them.
        /// </summary>
        protected void rdc_Year_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                string fromDate = string.Empty;
                string toDate = string.Empty;

                // Both pickers are cleared before new limits are set, so no earlier date is left
                // outside the new range.
                if (rdc_Year.SelectedIndex > 0)
                {
                    rdp_FromDate.Clear();
                    rdp_ToDate.Clear();

                    // Dates are built as year-month-day strings, which parse alike in every culture.
                    fromDate = rdc_Year.SelectedValue + "-01-01";
                    toDate = rdc_Year.SelectedValue + "-12-31";

                    // For year 2023, both pickers are limited to 2023-01-01 through 2023-12-31,
                    // From is set to 2023-01-01 and To is set to 2023-12-31.
                    rdp_FromDate.MinDate = Convert.ToDateTime(fromDate);
                    rdp_FromDate.MaxDate = Convert.ToDateTime(toDate);
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(fromDate);

                    rdp_ToDate.MinDate = Convert.ToDateTime(fromDate);
                    rdp_ToDate.MaxDate = Convert.ToDateTime(toDate);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(toDate);

                    // The pickers and their label are shown only while a year is chosen.
                    rdp_FromDate.Visible = true;
                    rdp_ToDate.Visible = true;
                    lbldate.Visible = true;


                }
                else if (rdc_Year.SelectedIndex == 0)
                {
                    // Clearing before hiding means btnView_Click reads both dates as
                    // DateTime.MinValue and sends no date filters.
                    rdp_FromDate.Clear();
                    rdp_ToDate.Clear();

                    rdp_FromDate.Visible = false;
                    rdp_ToDate.Visible = false;
                    lbldate.Visible = false;
                }
            }
            catch (Exception ex)
            {
                string exMsg = Utilities.GetExceptionMessage(ex.Message);
                if (exMsg != null)
                    Utilities.SetMessage(lblErrorMsg, exMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblErrorMsg, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// Sets the master page title, shows its content column and sets up menus from the "S"
        /// query value.
        /// </summary>
        private void OnLoad()
        {
            // FindControl returns null if the master has no "contenttitle" control, and the next
            // line would then throw into Page_Load's catch.
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Department Wise Training Plan";

            HtmlGenericControl divmenu_contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            divmenu_contentcolumn.Visible = true;

            // int.Parse throws when "S" is absent or not a number, and the exception goes to
            // Page_Load's error display.
            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 3);
        }

        private void SelectCurrentYear()
        { }
    }
}
