/*
 * Builds the logged-in employee's attendance dashboard. On first load it fills a year list and a
 * period list. It then binds a team-average repeater, a period summary repeater and up to twelve
 * month-by-month detail repeaters for CommonMethods.UserContext.EmployeeID. The data comes as
 * DataSets from attendance and calendar-period business objects obtained through factory classes,
 * and both average repeaters get an extra Avg_Time column built from Avg_worked by CalculateMod.
 * The methods share the chosen year and period only through ddlYear and ddlMonth, so those lists
 * must be bound before any repeater binding reads their SelectedValue. Every handler sends
 * exceptions to lblMessage and shows the error image.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

using System.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class AttendanceFlashbox : BaseClass
    {
        #region Members


        string root = VirtualPathUtility.ToAbsolute("~");
        #endregion

        #region Event Handlers

        /// <summary>
        /// The work runs only on the first request. On postbacks the controls keep their state, and
        /// the selection-change handlers below do any rebinding.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // Stays 0 when the year list is empty, in which case GetPeriods is asked for
                    // year 0.
                    int _calyear = 0;
                    OnLoad();
                    // GetYears must run before the year is read just below, and before
                    // BindAttendanceDetail, which both take ddlYear.SelectedValue.
                    GetYears();

                    if (!string.IsNullOrEmpty(ddlYear.SelectedValue))
                        _calyear = Convert.ToInt32(ddlYear.SelectedValue);

                    GetPeriods(_calyear);
                    // Rebinds ddlMonth from the current-year period list, replacing the items
                    // GetPeriods just bound. The new item values are plain CLP_IDs instead of the
                    // 'CLP_ID,flag' form.
                    GetPeriodsByCurrrentYear();
                    // Reads the month and year selections left by the calls above, so it has to
                    // come last.
                    BindRepeater();
                }
            }
            catch (Exception exp)
            {
                // GetExceptionMessage can return null, in which case the raw exception message is
                // shown instead.
                string expMessage = Utilities.GetExceptionMessage(exp.Message);
                if (expMessage != null)
                    Utilities.SetMessage(lblMessage, expMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                // Shows the error image and hides the success image, so only the failure state
                // appears beside the message.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Sets the master page's title, shows its content column and drives its menus and groups.
        /// Request.QueryString["S"] must be present and an integer; otherwise the exception
        /// surfaces through Page_Load's catch.
        /// </summary>
        void OnLoad()
        {
            // setting page heading
            HtmlGenericControl _content_Title = (HtmlGenericControl)Master.FindControl("contenttitle");
            _content_Title.InnerText = "Attendance FlashBox";

            HtmlGenericControl _content_Column = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _content_Column.Visible = true;
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 12);
            UXUtilities.ShowGroups(Master, 7);
        }

        /// <summary>
        /// Rebinds all three sections for the newly chosen period. The detail section still covers
        /// the whole year selected in ddlYear, not just this period.
        /// </summary>
        protected void ddlMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Split(',')[0] yields the CLP_ID whether the item value is '42,1' (from
                // GetPeriods) or a plain '42' (from GetPeriodsByCurrrentYear).
                BindTeamAverage(CommonMethods.UserContext.EmployeeID, ddlMonth.SelectedValue.Split(',')[0]);
                BindAttendanceSummary(CommonMethods.UserContext.EmployeeID, int.Parse(ddlMonth.SelectedValue.Split(',')[0]));
                BindAttendanceDetail(CommonMethods.UserContext.EmployeeID, Convert.ToInt32(ddlYear.SelectedValue));
            }
            catch (Exception exp)
            {
                string expMessage = Utilities.GetExceptionMessage(exp.Message);
                if (expMessage != null)
                    Utilities.SetMessage(lblMessage, expMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }

        /// <summary>
        /// Only reloads the period list for the new year. The repeaters keep showing the earlier
        /// data until a month is picked.
        /// </summary>
        protected void ddlYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // GetYears binds plain cly_year values, so the split here simply returns the whole
                // year string.
                if (!string.IsNullOrEmpty(ddlYear.SelectedValue))
                    GetPeriods(Convert.ToInt32(ddlYear.SelectedValue.Split(',')[0]));
            }
            catch (Exception exp)
            {
                string expMessage = Utilities.GetExceptionMessage(exp.Message);
                if (expMessage != null)
                    Utilities.SetMessage(lblMessage, expMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion

        #region Bind Repeater

        /// <summary>
        /// Method will be used to bind repeater.
        /// </summary>
        void BindRepeater()
        {
            // Makes the same three bindings as ddlMonth_SelectedIndexChanged. The summary call
            // parses the period id with int.Parse, so a non-numeric value throws to the caller's
            // catch.
            BindTeamAverage(CommonMethods.UserContext.EmployeeID, ddlMonth.SelectedValue.Split(',')[0]);
            BindAttendanceSummary(CommonMethods.UserContext.EmployeeID,int.Parse(ddlMonth.SelectedValue.Split(',')[0]));
            BindAttendanceDetail(CommonMethods.UserContext.EmployeeID, Convert.ToInt32(ddlYear.SelectedValue));
        }
        #endregion

        #region Bind Repeater Details

        /// <summary>
        /// Method will be used to Bind TeamA verages.
        /// </summary>
        /// <param name="_empId"></param>
        /// <param name="_clpId"></param>
        void BindTeamAverage(string _empId, string _clpId)
        {
            // These are reused across rows, and each row taking the dotted branch overwrites both
            // before CalculateMod reads them.
            int _hours = 0;
            int _minutes = 0;
            string[] _time;
            string _refreshTime = string.Empty;
            int _currentPeriodId = 0;

            if (!string.IsNullOrEmpty(CommonMethods.UserContext.ActivePeriodID))
                _currentPeriodId = Convert.ToInt32(_clpId);

            IBLAttendanceDashboard _dashboards = AttendanceBLFactory.GetAttendanceDashboard();
            // Only Tables[0] of the cast DataSet is used; it holds one row per team-average record
            // for the employee and period.
            DataSet _empAverage = (DataSet)_dashboards.SelectByLoginUser(_empId, _clpId).GetMaster();
            
            // DataSource points at this same DataTable, so the Avg_Time column added below is
            // present when DataBind runs at the end.
            rptTeamAverage.DataSource = _empAverage.Tables[0];

            if (_empAverage.Tables[0].Rows.Count>0)
            {
                // Avg_Time is added only when there are rows. Rows whose Avg_worked is DBNull keep
                // a null Avg_Time.
                _empAverage.Tables[0].Columns.Add("Avg_Time");

                foreach (DataRow dr in _empAverage.Tables[0].Rows)
                {   
                    _refreshTime = string.Empty;
                    if (dr["Avg_worked"] != DBNull.Value)
                    {
                        if (!string.IsNullOrEmpty(dr["Avg_worked"].ToString()))
                        {
                            // The text before the dot is read as hours and the text after it as
                            // minutes, not as a decimal fraction. '7.75' gives 7 h 75 min, which
                            // CalculateMod turns into '08.15', while '7.5' gives 7 h 5 min and so
                            // '7.05'. Non-numeric parts make Convert.ToInt32 throw.
                            _time = dr["Avg_worked"].ToString().Split('.');
                            if (_time.Length > 1)
                            {
                                _hours = Convert.ToInt32(_time[0]);
                                _minutes = Convert.ToInt32(_time[1]);
                                _refreshTime = CalculateMod(_minutes, _hours);
                            }
                            else
                                _refreshTime = dr["Avg_worked"].ToString();
                        }
                        // Reached only for non-null values. An empty Avg_worked string leaves
                        // Avg_Time empty.
                        dr["Avg_Time"] = _refreshTime;
                    }
                }
            }
            // Binds even when the table is empty, so rows from a previous selection are cleared.
            rptTeamAverage.DataBind();
        }

        /// <summary>
        /// Method will be used to Bind AttendanceSummary
        /// </summary>
        /// <param name="_empId"></param>
        /// <param name="_clpId"></param>
        void BindAttendanceSummary(string _empId, int _clpId)
        {
            int _hours = 0;
            int _minutes = 0;
            string[] _time;
            string _refreshTime = string.Empty;

            // Applies the same Avg_worked to Avg_Time conversion as BindTeamAverage, but to the
            // employee's own summary, with the period id passed as an int.
            IBLAttendanceDashboard _attendance = AttendanceBLFactory.GetAttendanceDashboard();
            DataSet _summary = (DataSet)_attendance.SelectSummaryByLoginUser(_empId, _clpId).GetMaster();
            rptAttendanceSummary.DataSource = _summary.Tables[0];

            if (_summary.Tables[0].Rows.Count > 0)
            {
                _summary.Tables[0].Columns.Add("Avg_Time");
                foreach (DataRow dr in _summary.Tables[0].Rows)
                {
                    _refreshTime = string.Empty;
                    if (dr["Avg_worked"] != DBNull.Value)
                    {
                        if (!string.IsNullOrEmpty(dr["Avg_worked"].ToString()))
                        {
                            _time = dr["Avg_worked"].ToString().Split('.');

                            if (_time.Length > 1)
                            {
                                _hours = Convert.ToInt32(_time[0]);
                                _minutes = Convert.ToInt32(_time[1]);
                                _refreshTime = CalculateMod(_minutes, _hours);
                            }
                            else
                                _refreshTime = dr["Avg_worked"].ToString();
                        }
                        dr["Avg_Time"] = _refreshTime;
                    }
                }
            }
            rptAttendanceSummary.DataBind();
        }

        /// <summary>
        /// Method will be used to Bind Periods By CurrrentYear
        /// </summary>
        void GetPeriodsByCurrrentYear()
        {
            IBLAttendanceDashboard _attendanceDashboard = AttendanceBLFactory.GetAttendanceDashboard();
            // The business object decides which year is current; ddlYear's selection plays no part
            // here.
            DataSet dsPeriod = (DataSet)_attendanceDashboard.GetPeriodsByCurrentYear().GetMaster();

            if (dsPeriod.Tables.Count > 0)
            {
                // Columns[...].ToString() returns the column name, so the text and value fields
                // become CLP_DESCRIPTION and CLP_ID.
                ddlMonth.DataTextField = dsPeriod.Tables[0].Columns["CLP_DESCRIPTION"].ToString();
                ddlMonth.DataValueField = dsPeriod.Tables[0].Columns["CLP_ID"].ToString();

                ddlMonth.DataSource = dsPeriod.Tables[0];
                ddlMonth.DataBind();
            }
            else
            {
                // When no table comes back, binding null empties the list.
                ddlMonth.DataSource = null;
                ddlMonth.DataBind();
            }
        }

        /// <summary>
        /// Method will be used to Bind Repeater Details
        /// </summary>
        /// <param name="_empId"></param>
        /// <param name="_year"></param>
        void BindAttendanceDetail(string _empId,int _year)
        {
            // Hides all twelve month panels first, so months with no period in the chosen year
            // stay hidden after the year changes.
            VisibleOffAllDetail();
            int _indexCounter = 1;
            string _repeater = string.Empty;
            DataSet _detail = new DataSet();

            IBLAttendanceDashboard _attendanceBL = AttendanceBLFactory.GetAttendanceDashboard();
            IBLCalenderPeriod _calBL = SetupBLFactory.GetCalenderPeriod();

            // Issues one detail query per period of the year, so a year of twelve periods means
            // twelve calls.
            DataSet dsCalPeriod = (DataSet)_calBL.GetPeriodIdsByYear(_year).GetMaster();
            foreach (DataRow dr in dsCalPeriod.Tables[0].Rows)
            {
                _repeater = "rptAtenDetail_" + _indexCounter;
                // Here the period id comes first and the employee id second, the reverse of the
                // other dashboard calls.
                _detail =(DataSet)_attendanceBL.SelectAttendanceDetailByLoginUserAndClpId(dr["CLP_ID"].ToString(), _empId).GetMaster();
                // The period's start month picks the target: a period starting in March binds
                // rptAttenDetail_3 and shows div_3. If two periods start in the same month, only
                // the later one's data stays bound.
                int _monthCounter = Convert.ToDateTime(dr["CLP_DATESTART"]).Month;

                switch (_monthCounter)
                {
                    case 1:
                        rptAttenDetail_1.DataSource = _detail.Tables[0];
                        rptAttenDetail_1.DataBind();
                        // Clearing the inline display value undoes the 'none' set by
                        // VisibleOffAllDetail.
                        div_1.Style["display"] = string.Empty;
                        break;
                    case 2:
                        rptAttenDetail_2.DataSource = _detail.Tables[0];
                        rptAttenDetail_2.DataBind();
                        div_2.Style["display"] = string.Empty;
                        break;
                    case 3:
                        rptAttenDetail_3.DataSource = _detail.Tables[0];
                        rptAttenDetail_3.DataBind();
                        div_3.Style["display"] = string.Empty;
                        break;
                    case 4:
                        rptAttenDetail_4.DataSource = _detail.Tables[0];
                        rptAttenDetail_4.DataBind();
                        div_4.Style["display"] = string.Empty;
                        break;
                    case 5:
                        rptAttenDetail_5.DataSource = _detail.Tables[0];
                        rptAttenDetail_5.DataBind();
                        div_5.Style["display"] = string.Empty;
                        break;
                    case 6:
                        rptAttenDetail_6.DataSource = _detail.Tables[0];
                        rptAttenDetail_6.DataBind();
                        div_6.Style["display"] = string.Empty;
                        break;
                    case 7:
                        rptAttenDetail_7.DataSource = _detail.Tables[0];
                        rptAttenDetail_7.DataBind();
                        div_7.Style["display"] = string.Empty;
                        break;
                    case 8:
                        rptAttenDetail_8.DataSource = _detail.Tables[0];
                        rptAttenDetail_8.DataBind();
                        div_8.Style["display"] = string.Empty;
                        break;
                    case 9:
                        rptAttenDetail_9.DataSource = _detail.Tables[0];
                        rptAttenDetail_9.DataBind();
                        div_9.Style["display"] = string.Empty;
                        break;
                    case 10:
                        rptAttenDetail_10.DataSource = _detail.Tables[0];
                        rptAttenDetail_10.DataBind();
                        div_10.Style["display"] = string.Empty;
                        break;
                    case 11:
                        rptAttenDetail_11.DataSource = _detail.Tables[0];
                        rptAttenDetail_11.DataBind();
                        div_11.Style["display"] = string.Empty;
                        break;
                    case 12:
                        rptAttenDetail_12.DataSource = _detail.Tables[0];
                        rptAttenDetail_12.DataBind();
                        div_12.Style["display"] = string.Empty;
                        break;
                    // DateTime.Month is always 1 to 12, so every parsed start date matches one of
                    // the cases above.
                    default:
                        break;
                }


                if (!(_indexCounter > dsCalPeriod.Tables[0].Rows.Count))
                    _indexCounter = _indexCounter + 1;

            } 

        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// Method will be used to hide all monthly detail sections.
        /// </summary>
        void VisibleOffAllDetail()
        {
            // display:none keeps the panels in the rendered markup but hidden in the browser,
            // unlike Visible=false, which would leave them out of the page entirely.
            div_1.Style["display"] = "none";
            div_2.Style["display"] = "none";
            div_3.Style["display"] = "none";
            div_4.Style["display"] = "none";
            div_5.Style["display"] = "none";
            div_6.Style["display"] = "none";
            div_7.Style["display"] = "none";
            div_8.Style["display"] = "none";
            div_9.Style["display"] = "none";
            div_10.Style["display"] = "none";
            div_11.Style["display"] = "none";
            div_12.Style["display"] = "none";
        }

        /// <summary>
        /// Method will be used to Bind Years.
        /// </summary>
        void GetYears()
        {
            // The server's local clock decides which year is preselected.
            int currentYear = DateTime.Now.Year;

            IBLCalenderPeriod _Section = SetupBLFactory.GetCalenderPeriod();
            DataSet dsYear = (DataSet)_Section.GetAllCalendarYear().GetMaster();

            // The same cly_year column is used as text and value, so ddlYear.SelectedValue is the
            // year itself.
            ddlYear.DataTextField = "cly_year";
            ddlYear.DataValueField = "cly_year";
            ddlYear.DataSource = dsYear.Tables[0];
            ddlYear.DataBind();

            // Falls back to the first year. The loop below overrides that only if the current year
            // is in the list.
            if (dsYear.Tables[0].Rows.Count > 0)
                ddlYear.SelectedIndex = 0;

            foreach (DataRow dr in dsYear.Tables[0].Rows)
            {
                if (dr["cly_year"] != null)
                    if (dr["cly_year"].ToString() == currentYear.ToString())
                        ddlYear.SelectedValue = dr["cly_year"].ToString();
            }
        }

        /// <summary>
        /// Method will be used to Bind Periods.
        /// </summary>
        /// <param name="_year"></param>
        void GetPeriods(int _year)
        {
            IBLCalenderPeriod _Section = SetupBLFactory.GetCalenderPeriod();
            DataSet dsCalPeriod = (DataSet)_Section.GetPeriodIdsByYear(_year).GetMaster();
            // The added ID column packs 'CLP_ID,clp_activeperiod'; period 42 with flag 1 gives
            // '42,1'. Readers split on the comma and keep the first part.
            dsCalPeriod.Tables[0].Columns.Add("ID");
            foreach (DataRow dr in (dsCalPeriod.Tables[0]).Rows)
            {
                dr["ID"] = dr["CLP_ID"] + "," + dr["clp_activeperiod"];
            }
            ddlMonth.DataSource = dsCalPeriod.Tables[0];
            ddlMonth.DataTextField = "CLP_DESCRIPTION";
            ddlMonth.DataValueField = "ID";
            ddlMonth.DataBind();

            // Defaults to the first period, then the loop selects the one whose clp_activeperiod
            // is '1'. If several periods carry that flag, the last one wins.
            if (dsCalPeriod.Tables[0].Rows.Count > 0)
                ddlMonth.SelectedIndex = 0;

            foreach (DataRow dr in dsCalPeriod.Tables[0].Rows)
            {
                if (dr["clp_activeperiod"] != null)
                    if (dr["clp_activeperiod"].ToString() == "1")
                        ddlMonth.SelectedValue = dr["ID"].ToString();
            }
        }

        /// <summary>
        /// Method will be used to Calculate Mod.
        /// </summary>
        /// <param name="_minutes"></param>
        /// <param name="_hours"></param>
        /// <returns></returns>
        string CalculateMod(int _minutes,int _hours)
        {   
            // Turns an hours and minutes pair into 'H.MM' text. With 60 or more minutes, one hour
            // is added and the remainder is kept, so 7 h 75 min becomes 8 h 15 min.
            int _remMinutes = 0;
            int _remHours = _hours;

            string _remMinutesString = _minutes.ToString();
            string _remhoursString = _hours.ToString();

            if (_minutes >= 60)
            {
                _remMinutes = _minutes % 60;

                _remHours = _remHours + 1;

                _remMinutesString = _remMinutes.ToString();
                _remhoursString = _remHours.ToString();

                if (_remMinutes >= 60)
                    CalculateMod(_remMinutes, _hours);

                // Only one side gets padded. Single-digit minutes get a leading zero, and hours
                // are padded only when the minutes already have two digits: 8 h 15 min gives
                // '08.15', but 7 h 65 min gives '8.05'.
                if (_remMinutes.ToString().Length == 1)
                    _remMinutesString = _remMinutes.ToString().PadLeft(2, '0');
                else if (_remHours.ToString().Length == 1)
                    _remhoursString = _remHours.ToString().PadLeft(2, '0');

                return _remhoursString.ToString() +"." + _remMinutesString;
            }
            else
            {

                // Under 60 minutes the hours pass through unchanged with the same padding rule, so
                // 7 h 45 min gives '07.45' and 7 h 5 min gives '7.05'.
                if (_minutes.ToString().Length == 1)
                    _remMinutesString = _minutes.ToString().PadLeft(2, '0');
                else if (_remHours.ToString().Length == 1)
                    _remhoursString = _remHours.ToString().PadLeft(2, '0');

                return _remhoursString.ToString() + "." + _remMinutesString;
            }
        }

        #endregion

    }
}
