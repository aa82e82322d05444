/*
 * Runs a training enrollment screen: the user picks a course, then one of its calendars, and can
 * narrow the recommended employees by one organisational field and by recommendation. Generate
 * loads the recommended employees into a DataTable kept in view state (dtEnrollment), which the
 * RadGrid1 row commands edit, mark pending or not pending, or remove, all without touching the
 * database. Save then checks the seat limit and writes enrollments, mail-queue entries and
 * recommendation updates in one business call. Search instead lists enrollments already stored and
 * shows them in EnrollGrid, whose row commands update or delete each one straight away through the
 * business layer.
 */
namespace TORSADEX.HR.HRIS.UX
{
    #region NameSpaces

    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using Telerik.Web.UI;
    using System.Configuration;
    using System.Web.UI.WebControls;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.TND.CORE;
    using TORSADEX.HR.HRIS.ESS.CORE;
    using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
    using System.Text;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.ADMIN.CORE;
    using System.Data;
    using System.Collections.Generic;
    using System.Drawing;

    #endregion

    public partial class Enrollment : BaseClass
    {
        #region Public Methods

        /// <summary>
        /// Absolute virtual path of the application root, resolved once when the page object is
        /// built.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Read from application settings when the page object is built; GetAllActiveCourse treats
        /// "1" to "4" as the course label format and sort order and does neither for any other
        /// value, including a missing key.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        private Label lblMsg = new Label();
        /// <summary>
        /// Running enrollment number given to each row copied into dtEnrollment; because the page
        /// object is rebuilt on every request, numbering starts again at 1 on each postback, so one
        /// generate call numbers its rows 1, 2, 3 in query order.
        /// </summary>
        private int _enrollNo = 1;

         #region ViewState
         /*For View State*/

        public DataSet _dsGenerateEnroll
        {
            // Returns whatever DataSet is held in view state under "dsGenerateEnroll", or null
            // when nothing has been stored there; both branches give the same result.
            get
            {
                DataSet ds = (DataSet)ViewState["dsGenerateEnroll"];
                if (ds != null)
                {
                    return ds;
                }
                else
                    return null;
            }
            set
            {
                ViewState["dsGenerateEnroll"] = value;
            }
        }


        /// <summary>
        /// The working list behind RadGrid1, kept in view state so row edits, pending marks and
        /// deletions survive postbacks until Save reads it; it is null until
        /// BindGenerateEnrollmentGrid first assigns it.
        /// </summary>
        public System.Data.DataTable dtEnrollment
        {
            get 
            {
                if ((System.Data.DataTable)ViewState["_dtEnrollment"] == null)
                    return null;
                else
                    return (System.Data.DataTable)ViewState["_dtEnrollment"]; 
            }
            set 
            {
                ViewState["_dtEnrollment"] = value; 
            }
        }
        #endregion

        #endregion

        #region Events

        #region Page Load/OnLoad
        /* Initializing things at the form load time */
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks every control keeps its state from view state, so the lookups and
            // settings below run only on the first request; rebuilding them would reset the user's
            // selections.
            if (Page.IsPostBack == true)
            {
                return;
            }
            try
            {
                // The title and menus are set first; if the query string lacks a value or the
                // course lookup fails, the later steps are skipped and the exception text is shown
                // in lblMessage instead.
                OnLoad();
                GetAllActiveCourse();
                SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // Any failure during first load leaves the page up and only switches the status
                // image to error and shows the message.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /* Setting up page properties and title is done in OnLoad Method */
        private void OnLoad()
        {
            // Puts the page title into the master page's header element and makes the master's
            // content column visible; both lookups assume the master page defines controls with
            // these IDs.
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Enrollment";
            HtmlGenericControl ipcontrol = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ipcontrol.Visible = true;
            // The "S" query-string value chooses the submenu; int.Parse throws when it is missing
            // or not numeric, and Page_Load's catch then reports it.
            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 3);
            // Clears any earlier message by setting an empty success text.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }
        #endregion

        #region Databinding related Methods

        /// <summary>
        /// Each of the following lookup loaders refills the shared ddlActualData combo with active
        /// records and puts a "Please Select " item with value "0" at index 0, so a real choice
        /// always has SelectedIndex above 0, which is what the criteria builders check.
        /// </summary>
        private void GetLocation()
        {
            // Get Location List 
            IBLLocation _businessObject = SetupBLFactory.GetLocation();
            DataSet locationds = (DataSet)_businessObject.GetAll(RecordStatus.Active).GetMaster();
            ddlActualData.DataSource = locationds.Tables[0];
            ddlActualData.DataTextField = "LOC_TITLE";
            ddlActualData.DataValueField = "LOC_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Same pattern as GetLocation, using department title and id.
        /// </summary>
        private void GetDepartment()
        {
            // Get Department List 
            IBLDepartment _businessObject = SetupBLFactory.GetDepartment();
            DataSet locationds = (DataSet)_businessObject.GetAll(RecordStatus.Active).GetMaster();
            ddlActualData.DataSource = locationds.Tables[0];
            ddlActualData.DataTextField = "DPT_TITLE";
            ddlActualData.DataValueField = "DPT_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Same pattern as GetLocation, using designation title and id.
        /// </summary>
        private void GetDesignation()
        {
            // Get Designation List 
            IBLDesignation _businessObject = SetupBLFactory.GetDesignation();
            DataSet locationds = (DataSet)_businessObject.GetAll(RecordStatus.Active).GetMaster();
            ddlActualData.DataSource = locationds.Tables[0];
            ddlActualData.DataTextField = "DSG_TITLE";
            ddlActualData.DataValueField = "DSG_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Same pattern as GetLocation, using employee grade title and id.
        /// </summary>
        private void GetGrade()
        {
            // Get Grade List 
            IBLOperations _businessObject = SetupBLFactory.GetEmployeeGrade();
            DataSet locationds = (DataSet)_businessObject.GetAll(RecordStatus.Active).GetMaster();
            ddlActualData.DataSource = locationds.Tables[0];
            ddlActualData.DataTextField = "EMPG_TITLE";
            ddlActualData.DataValueField = "EMPG_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Same pattern as GetLocation, using employee type title and id.
        /// </summary>
        private void GetEmployeeType()
        {
            // Get Employee Type List 
            IBLOperations _businessObject = SetupBLFactory.GetEmployeeType();
            DataSet locationds = (DataSet)_businessObject.GetAll(RecordStatus.Active).GetMaster();
            ddlActualData.DataSource = locationds.Tables[0];
            ddlActualData.DataTextField = "EMT_TITLE";
            ddlActualData.DataValueField = "EMT_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Same pattern as GetLocation, using shift title and id.
        /// </summary>
        private void GetShift()
        {
            // Get Shift List 
            IBLOperations _businessObject = SetupBLFactory.GetShift();
            DataSet locationds = (DataSet)_businessObject.GetAll(RecordStatus.Active).GetMaster();
            ddlActualData.DataSource = locationds.Tables[0];
            ddlActualData.DataTextField = "SHT_TITLE";
            ddlActualData.DataValueField = "SHT_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Same pattern as GetLocation, using section title and id;
        /// ddlSpeciField_SelectedIndexChanged calls it for field index 3.
        /// </summary>
        private void GetSection()
        {
            // Get Section List 
            IBLOperations _businessObject = SetupBLFactory.GetSection();
            DataSet locationds = (DataSet)_businessObject.GetAll(RecordStatus.Active).GetMaster();
            ddlActualData.DataSource = locationds.Tables[0];
            ddlActualData.DataTextField = "SEC_TITLE";
            ddlActualData.DataValueField = "SEC_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Empties the calendar detail boxes; Save reads txtRegistered and txtMaxSeat, so after
        /// this call the seat check has no limit values until a calendar is chosen again.
        /// </summary>
        private void ClearCalendarMasterData()
        {
            txtFromDate.Text = string.Empty;
            txtInstitute.Text = string.Empty;
            txtMaxSeat.Text = string.Empty;
            txtRegistered.Text = string.Empty;
            txtMinSeat.Text = string.Empty;
            txtToDate.Text = string.Empty;
            txtVenue.Text = string.Empty;
        }

        // Get Active Courses to populate for the Drop Down LIst
        private void GetAllActiveCourse()
        {

            // Loads active courses into ddlCourse, building a display column and sort order from
            // the _ddlSortOrder setting.
            IBLCourse _businessObject = SetupBLFactory.GetCourse();
            IEnvelope bizEnvelope = new Envelope();
            DataSet dsCourseList = (DataSet)_businessObject.GetAllActiveCourses().GetMaster();

            // Adds a computed "Desc" column; for code "C01" and title "Safety", settings 1 and 2
            // show "(C01) Safety" while 3 and 4 show "Safety (C01)".
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
            {
                dsCourseList.Tables[0].Columns.Add("Desc", typeof(string), "'('+CRS_CODE+')' + ' ' + CRS_TITLE");
            }
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                dsCourseList.Tables[0].Columns.Add("Desc", typeof(string), "CRS_TITLE + ' ' + '('+CRS_CODE+')'");
            }

            DataView dvCourseList = new DataView();
            dvCourseList.Table = dsCourseList.Tables[0];
            // Settings 1 and 4 sort by course code and 2 and 3 by title, so each label format can
            // be paired with either sort; any other setting leaves the view in query order.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
            {
                dvCourseList.Sort = "CRS_CODE";
            }
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
            {
                dvCourseList.Sort = "CRS_TITLE";
            }
            ddlCourse.DataSource = dvCourseList;
            ddlCourse.DataTextField = "Desc";
            ddlCourse.DataValueField = "CRS_ID";
            ddlCourse.DataBind();

            // The placeholder with value "0" sits at index 0, which ddlcourse_SelectedIndexChanged
            // treats as "no course".
            ddlCourse.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        // Get list of Calendar Courses by Course Id to populate Calendar Course RAD Combo box 
        private void GetCalenderCoursesByCourseId(string _crsId)
        {
            // Both the calendar and recommendation combos are cleared first so choices from a
            // previous course do not remain; item text is set in ddlCourseCalender_ItemDataBound
            // from TCC_DESCRIPTION, which is why no DataTextField is given.
            ddlCourseCalender.Items.Clear();
            ddlRcomId.Items.Clear();
            IBLRecommendation _businessObject = TndBLFactory.GetRecommendation();
            IEnvelope bizEnvelope = new Envelope();
            DataSet dsCalendarCourse = (DataSet)_businessObject.GetCalenderByActiveCourseId(_crsId).GetMaster();
            ddlCourseCalender.DataSource = dsCalendarCourse.Tables[0];
            ddlCourseCalender.DataValueField = "TCC_ID";
            // The "Please Select" item is inserted after DataBind, so the ItemDataBound handler
            // never runs for it.
            ddlCourseCalender.DataBind();
            ddlCourseCalender.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        // Bind Label values of all Text Boxex against the Calendar Course Id
        private void BindMasterInfo(string _tccId)
        {
            // Fills the calendar detail boxes from the first returned row; Save later relies on
            // txtRegistered and txtMaxSeat for the seat limit.
            IBLRecommendation _businessObject = TndBLFactory.GetRecommendation();
            IEnvelope bizEnvelope = new Envelope();
            DataSet dsMasterInfo = (DataSet)_businessObject.GetMasterInfoByCalendarId(_tccId).GetMaster();
            // With no matching row, such as an empty calendar id, the boxes keep whatever they
            // showed before.
            if (dsMasterInfo.Tables[0].Rows.Count > 0)
            {
                txtMinSeat.Text = dsMasterInfo.Tables[0].Rows[0]["TCC_MIN_SEATS"].ToString();
                txtMaxSeat.Text = dsMasterInfo.Tables[0].Rows[0]["TCC_MAX_SEATS"].ToString();
                txtRegistered.Text = dsMasterInfo.Tables[0].Rows[0]["REGISTERSEATS"].ToString();
                // Dates are shown as two-digit day, abbreviated month name, four-digit year and
                // 12-hour time with AM/PM marker.
                txtFromDate.Text = Convert.ToDateTime(dsMasterInfo.Tables[0].Rows[0]["TCC_FROMDATE"]).ToString("dd/MMM/yyyy hh:mm tt");
                txtToDate.Text = Convert.ToDateTime(dsMasterInfo.Tables[0].Rows[0]["TCC_TODATE"]).ToString("dd/MMM/yyyy hh:mm tt");
                txtVenue.Text = dsMasterInfo.Tables[0].Rows[0]["TCC_VENUE"].ToString();
                txtInstitute.Text = dsMasterInfo.Tables[0].Rows[0]["IST_NAME"].ToString();
            }
        }

        // Get All Rcom Id's associtated with a Calendar Id to populate Rcom Id List Box 
        private void GetRcomIdByCalenderId(string _tccId)
        {
            // The combo is cleared first and refilled only when the calendar has recommendations,
            // so with none it stays empty and ddlRcomId.SelectedIndex is never above 0.
            ddlRcomId.Items.Clear();
            IBLRecommendation _businessObject = TndBLFactory.GetRecommendation();
            IEnvelope bizEnvelope = new Envelope();
            DataSet dsRcomId = (DataSet)_businessObject.GetRcomIdByCalenderId(_tccId).GetMaster();
            if (dsRcomId.Tables[0].Rows.Count > 0)
            {
                ddlRcomId.DataSource = dsRcomId.Tables[0];
                ddlRcomId.DataTextField = "RCOM_DESCRIPTION";
                ddlRcomId.DataValueField = "RCOM_ID";
                ddlRcomId.DataBind();
                // "All" with value "0" sits at index 0; the grid loaders pass an empty
                // recommendation id whenever this item, or nothing, is selected.
                ddlRcomId.Items.Insert(0, new RadComboBoxItem("All", "0"));
            }
        }

        // Instaniate local DataTable "dtEnrollment" which will be used to get, store and save enrollment information
        private void BindGenerateEnrollmentGrid(string _tccId)
        {

            // Empties the table currently held in view state before it is replaced below.
            if (dtEnrollment != null)
            {
                if (dtEnrollment.Rows.Count > 0)
                    dtEnrollment.Rows.Clear();
            }
            DataSet dsGenerateEnroll = new DataSet();
            IBLRecommendation _businessObject = TndBLFactory.GetRecommendation();
            IEnvelope bizEnvelope = new Envelope();
            StringBuilder sqlCri = new StringBuilder();

            // Builds at most one extra SQL condition from the selected field and value; the field
            // indexes match the order used by ddlSpeciField_SelectedIndexChanged, and single
            // quotes in the value are doubled before being placed inside the quoted literal.
            if (ddlSpeciField.SelectedIndex >= 0)
            {
                if (ddlSpeciField.SelectedIndex == 1)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_LOCATION='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 2)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_DEPARTMENT='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 3)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_DIVISION='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 4)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_DESIGNATION='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 5)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_GRADE='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 6)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_EMPLOYEE_TYPE='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 7)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_SHIFT='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
            }

            // Every condition ends with " AND "; removing four characters starting five from the
            // end drops "AND" and its leading space, so " AND PLAC.PL_LOCATION='5' AND " becomes "
            // AND PLAC.PL_LOCATION='5' ", which keeps its own leading AND for the query it is
            // added to.
            if (sqlCri.Length > 5)
            {
                sqlCri = sqlCri.Remove(sqlCri.Length - 5, 4);

                // Four cases follow: with the pending box ticked only pending recommendations are
                // fetched, otherwise all of them, and a chosen recommendation id narrows either
                // call while index 0 passes an empty id.
                if (chkPending.Checked == false)
                {
                    if (ddlRcomId.SelectedIndex > 0)
                        dsGenerateEnroll = (DataSet)_businessObject.GetRecommendationByCalendarId(_tccId, ddlRcomId.SelectedValue, sqlCri.ToString()).GetMaster();
                    else
                        dsGenerateEnroll = (DataSet)_businessObject.GetRecommendationByCalendarId(_tccId, string.Empty, sqlCri.ToString()).GetMaster();
                }
                else if (chkPending.Checked == true)
                {
                    if (ddlRcomId.SelectedIndex > 0)
                        dsGenerateEnroll = (DataSet)_businessObject.GetPendingRecommendationByCalendarId(_tccId, ddlRcomId.SelectedValue, sqlCri.ToString()).GetMaster();
                    else
                        dsGenerateEnroll = (DataSet)_businessObject.GetPendingRecommendationByCalendarId(_tccId, string.Empty, sqlCri.ToString()).GetMaster();
                }
            }
            else
            {
                if (chkPending.Checked == false)
                {
                    if (ddlRcomId.SelectedIndex > 0)
                        dsGenerateEnroll = (DataSet)_businessObject.GetRecommendationByCalendarId(_tccId, ddlRcomId.SelectedValue, string.Empty).GetMaster();
                    else
                        dsGenerateEnroll = (DataSet)_businessObject.GetRecommendationByCalendarId(_tccId, string.Empty, string.Empty).GetMaster();
                }
                else if (chkPending.Checked == true)
                {
                    if (ddlRcomId.SelectedIndex > 0)
                        dsGenerateEnroll = (DataSet)_businessObject.GetPendingRecommendationByCalendarId(_tccId, ddlRcomId.SelectedValue, string.Empty).GetMaster();
                    else
                        dsGenerateEnroll = (DataSet)_businessObject.GetPendingRecommendationByCalendarId(_tccId, string.Empty, string.Empty).GetMaster();
                }
            }

            // Adds the grid's working columns as untyped string columns; Columns.Add throws if the
            // returned table already has one of these names.
            dsGenerateEnroll.Tables[0].Columns.Add("ENR_NO");
            dsGenerateEnroll.Tables[0].Columns.Add("ENR_REMARKS");
            dsGenerateEnroll.Tables[0].Columns.Add("DuplicateRecord");
            dsGenerateEnroll.Tables[0].Columns.Add("RCOM_IMPENDING");

            // Clone copies only the schema, so dtEnrollment starts empty and gets rows through
            // DataBindWithLocalDataTable.
            dtEnrollment = dsGenerateEnroll.Tables[0].Clone();

            // Each returned row is copied one at a time so every copy gets an enrollment number
            // and a duplicate check against stored enrollments.
            foreach (DataRow dr in dsGenerateEnroll.Tables[0].Rows)
            {
                DataBindWithLocalDataTable(dr);
            }
            // Second duplicate pass inside the list itself: for each employee, every row after the
            // first with the same EMP_ID is marked duplicate and not pending, so Save enrolls each
            // employee at most once per generation; with three rows for one employee, the second
            // and third become duplicates.
            if (dtEnrollment.Rows.Count > 0)
            {
                for (int i = 0; i < dtEnrollment.Rows.Count; i++)
                {
                    DataRow drfind = dtEnrollment.Rows[i];
                    DataRow[] drret;
                    int idx;

                    // The Select runs twice when it matches; drret is left null only when nothing
                    // matches, which cannot happen because the current row always matches itself.
                    drret = dtEnrollment.Select("EMP_ID='" + drfind["EMP_ID"].ToString() + "'").Length > 0 ? dtEnrollment.Select("EMP_ID='" + drfind["EMP_ID"].ToString() + "'") : null;
                    if (drret != null)
                    {
                        for (idx = 1; idx < drret.Length; idx++)
                        {
                            DataRow dr = drret[idx];
                            dr["DuplicateRecord"] = "1";
                            dr["RCOM_PENDING"] = "0";
                        }
                    }
                }
            }
           
            // Binding here shows the new list; later commands rebind from the same dtEnrollment
            // table.
            RadGrid1.DataSource = dtEnrollment;
            RadGrid1.DataBind();
        }

        // Moves data from DataSet dsGenerateEnroll into local DataTable dtEnrollenment 
        private void DataBindWithLocalDataTable(DataRow dr)
        {
            // Copies one recommendation row field by field into a new dtEnrollment row, adding the
            // enrollment number and duplicate flag; every column read here must exist in the
            // source row or indexing throws.
            int result = 0;
            DataRow _row = dtEnrollment.NewRow();


            #region Setting Columns Information
            _row["RCOM_ID"] = dr["RCOM_ID"];
            _row["RCOM_DESCRIPTION"] = dr["RCOM_DESCRIPTION"];
            _row["RCOM_PRIORITY"] = dr["RCOM_PRIORITY"];
            _row["RCOM_LAST_ACTION"] = dr["RCOM_LAST_ACTION"];
            _row["RCOM_REQUEST_DATE"] = dr["RCOM_REQUEST_DATE"];
            _row["RCOM_CURRENT_STAGE"] = dr["RCOM_CURRENT_STAGE"];
            _row["WF_ID"] = dr["WF_ID"];
            _row["TCC_ID"] = dr["TCC_ID"];
            _row["EMP_ID"] = dr["EMP_ID"];
            _row["SEQ_NO"] = dr["SEQ_NO"];
            _row["EMP_CODE"] = dr["EMP_CODE"];
            _row["EMP_FIRSTNAME"] = dr["EMP_FIRSTNAME"];
            _row["EMP_LASTNAME"] = dr["EMP_LASTNAME"];
            _row["EMP_EMAIL"] = dr["EMP_EMAIL"];
            _row["TCC_DESCRIPTION"] = dr["TCC_DESCRIPTION"];
            _row["CRS_TITLE"] = dr["CRS_TITLE"];
            // Post-increment gives this row the current number and advances the counter for the
            // next row.
            _row["ENR_NO"] = _enrollNo++;
            _row["ENR_REMARKS"] = dr["ENR_REMARKS"];
            _row["RCOM_IMPENDING"] = dr["RCOM_IMPENDING"];
            _row["RCOM_ENROLL"] = dr["RCOM_ENROLL"];
            _row["RCOM_CANCEL"] = dr["RCOM_CANCEL"];
            _row["LOC_TITLE"] = dr["LOC_TITLE"];
            _row["DPT_TITLE"] = dr["DPT_TITLE"];
            _row["DSG_TITLE"] = dr["DSG_TITLE"];
            _row["SEC_TITLE"] = dr["SEC_TITLE"];
            _row["EMPG_TITLE"] = dr["EMPG_TITLE"];
            _row["EMT_TITLE"] = dr["EMT_TITLE"];
            _row["SHT_TITLE"] = dr["SHT_TITLE"];
            #endregion

            // One business call per row; an employee already enrolled in the calendar is flagged 1
            // and forced not pending, so Save skips it entirely.
            result = CheckIfRecordIsDuplicate(dr["EMP_ID"].ToString(), dr["TCC_ID"].ToString());
            if (result == 1)
            {
                _row["DuplicateRecord"] = result;
                _row["RCOM_PENDING"] = 0;
            }
            else
            {
                _row["DuplicateRecord"] = result;
                _row["RCOM_PENDING"] = dr["RCOM_PENDING"];
            }


            // Rows are appended in source order, so dtEnrollment row positions match the grid's
            // DataSetIndex values used by the row commands.
            dtEnrollment.Rows.Add(_row);
        }


        // Check In Enrollment Table if the Recommendation for a Course is already registered.
        private int CheckIfRecordIsDuplicate(string _empId, string _tccId)
        {
            // Returns 1 when any enrollment exists for this employee and calendar and 0 otherwise;
            // the row count alone decides.
            IBLEnrollment _businessObject = TndBLFactory.GetEnrollment();
            DataSet checkds = (DataSet)_businessObject.GetByEmpIDAndCalendarID(_empId, _tccId).GetMaster();
            if (checkds.Tables[0].Rows.Count > 0)
                return 1;
            else
                return 0;
        }
        // Save Enrollment Information 
        private void Save()
        {

            // Collects enrollment, mail-queue and recommendation-detail schemas of mixed types in
            // one list that is sent to the business layer in a single call.
            List<object> lstEnroll = new List<object>();

            IBLEnrollment _businessObject = TndBLFactory.GetEnrollment();
            IEnvelope bizEnvelope = new Envelope();
            int count = 0;
            string sbEmail;
            string mailSub = string.Empty;

            // With no grid rows nothing is added and an empty list is still sent below.
            if (RadGrid1.Items.Count > 0)
            {
                int cnt;
                // Starts from the registered seat count shown for the calendar; text that does not
                // parse leaves cnt at 0.
                int.TryParse(txtRegistered.Text, out cnt);

                // First pass only checks seats, so nothing is queued if the limit is exceeded:
                // with 8 registered, 10 maximum and three eligible rows, cnt reaches 9, 10, then
                // 11 and the exception stops the save; btnSave_Click shows its message.
                foreach (DataRow drEnroll in dtEnrollment.Rows)
                {
                    if (drEnroll["DuplicateRecord"].ToString() != "1")
                    {
                        if (drEnroll["RCOM_PENDING"].ToString() != "1")
                        {
                            cnt++;

                            if (cnt > Convert.ToInt32(txtMaxSeat.Text))
                                throw new Exception("Enrollments cannot be exceeded from max seats.Please mark as pending as per your priority.");
                        }
                    }
                }

                // Second pass builds the save list; for each eligible row it adds, in this order,
                // an enrollment schema, a mail-queue schema and then a recommendation detail.
                foreach (DataRow drEnroll in dtEnrollment.Rows)
                {
                    if (drEnroll["DuplicateRecord"].ToString() != "1")
                    {
                        if (drEnroll["RCOM_PENDING"].ToString() != "1")
                        {
                            // Only rows that are neither duplicates nor pending become
                            // enrollments; attendance and scores start at zero and absence reason
                            // empty.
                            EnrollmentSchema _enrollmentSchema = new EnrollmentSchema();
                            _enrollmentSchema.EmployeeID = drEnroll["EMP_ID"].ToString();
                            _enrollmentSchema.CalendarID = drEnroll["TCC_ID"].ToString();
                            _enrollmentSchema.RecommendationID = drEnroll["RCOM_ID"].ToString();
                            _enrollmentSchema.RecommendationSequenceNo = Convert.ToInt32(drEnroll["SEQ_NO"].ToString());
                            _enrollmentSchema.EnrollmentNo = drEnroll["ENR_NO"].ToString();
                            _enrollmentSchema.Remarks = drEnroll["ENR_REMARKS"].ToString();
                            _enrollmentSchema.IsPresent = 0;
                            _enrollmentSchema.AbsentReason = string.Empty;
                            _enrollmentSchema.CourseMaterialScore = 0;
                            _enrollmentSchema.PersonalSkillScore = 0;
                            lstEnroll.Add(_enrollmentSchema);

                            #region Populating Data for Sending E-Mail
                            // Queues a notification to the employee, with the body built from the
                            // calendar id and full name and the sender taken from the logged-in
                            // user.
                            AdminMailQueueSchema _adminMailQueueSchema = new AdminMailQueueSchema();

                            string name = drEnroll["EMP_FIRSTNAME"].ToString() + " " + drEnroll["EMP_LASTNAME"].ToString();
                            sbEmail = EmailBody.ToEmployeeEnrollmentMailBody(drEnroll["TCC_ID"].ToString(), name);
                            mailSub = "Training Enrollment Notification";

                            _adminMailQueueSchema.MailQueueStatus = "Pending";
                            _adminMailQueueSchema.MailQueueRecipent = drEnroll["EMP_EMAIL"].ToString();
                            _adminMailQueueSchema.MailQueueSubject = mailSub;
                            _adminMailQueueSchema.MailQueueBody = sbEmail;
                            _adminMailQueueSchema.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                            _adminMailQueueSchema.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                            lstEnroll.Add(_adminMailQueueSchema);
                            #endregion
                        }
                    }

                    // Every non-duplicate row, pending or not, updates its recommendation so it is
                    // marked either pending or enrolled; duplicates leave their recommendation
                    // untouched.
                    if (drEnroll["DuplicateRecord"].ToString() != "1")
                    {
                        RecommendationDetailSchema _recommendationDetailSchema = new RecommendationDetailSchema();

                        _recommendationDetailSchema.RecommendationID = Convert.ToInt32(drEnroll["RCOM_ID"]);
                        _recommendationDetailSchema.SeqNO = Convert.ToInt32(drEnroll["SEQ_NO"]);

                        if (drEnroll["RCOM_PENDING"].ToString() == "1")
                        {
                            _recommendationDetailSchema.MarkAsPending = 1;
                            _recommendationDetailSchema.MarkAsEnrolled = 0;
                        }
                        else
                        {
                            _recommendationDetailSchema.MarkAsPending = 0;
                            _recommendationDetailSchema.MarkAsEnrolled = 1;
                        }
                        
                        lstEnroll.Add(_recommendationDetailSchema);
                    }

                }
            }
            // The whole list goes into the envelope's detail, so the business call receives all
            // rows together.
            bizEnvelope.SetDetail(lstEnroll);

            // A return of 1 is treated as success; any other value leaves the page without a
            // success or error message.
            count = _businessObject.InsertEnrollmentAndUpdateRecommendation(bizEnvelope);

            // After a successful save the registered seat count is reloaded, the enrollment
            // workflow mail is sent for the selected recommendation or all of them, and the grid
            // is rebuilt so newly enrolled rows now show as duplicates.
            if (count == 1)
            {
                BindMasterInfo(ddlCourseCalender.SelectedValue);
                if (ddlRcomId.SelectedIndex > 0)
                    CommonMethods.EnrollmentWorkFlowForSendingEmail(ddlRcomId.SelectedValue, ddlCourseCalender.SelectedValue,dtEnrollment);
                else
                    CommonMethods.EnrollmentWorkFlowForSendingEmail(string.Empty, ddlCourseCalender.SelectedValue, dtEnrollment);
                BindGenerateEnrollmentGrid(ddlCourseCalender.SelectedValue);

                imgerror.Visible = false;
                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "Record Saved Successfully.", MessageType.Success);
            }
        }

        // To Search Enrollment information
        private void SearchEnrollment(string _tccId)
        {
            // Loads stored enrollments for the calendar into EnrollGrid with the same single-field
            // criteria and trimming as BindGenerateEnrollmentGrid, and the same recommendation
            // filter.
            DataSet searchds = new DataSet();
            IBLEnrollment _businessObject = TndBLFactory.GetEnrollment();
            IEnvelope bizEnvelope = new Envelope();
            StringBuilder sqlCri = new StringBuilder();

            if (ddlSpeciField.SelectedIndex >= 0)
            {
                if (ddlSpeciField.SelectedIndex == 1)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_LOCATION='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 2)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_DEPARTMENT='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 3)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_DIVISION='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 4)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_DESIGNATION='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 5)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_GRADE='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 6)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_EMPLOYEE_TYPE='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 7)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        sqlCri.Append(" AND PLAC.PL_SHIFT='" + ddlActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
            }

            // Same trimming as in BindGenerateEnrollmentGrid: the trailing " AND" is removed and
            // the leading one kept.
            if (sqlCri.Length > 5)
            {
                sqlCri = sqlCri.Remove(sqlCri.Length - 5, 4);

                if(ddlRcomId.SelectedIndex > 0)
                    searchds = (DataSet)_businessObject.GetEnrollmentByCalendarIdAndCri(_tccId, ddlRcomId.SelectedValue, sqlCri.ToString()).GetMaster();
                else
                    searchds = (DataSet)_businessObject.GetEnrollmentByCalendarIdAndCri(_tccId, string.Empty, sqlCri.ToString()).GetMaster();
            }
            else
            {
                if (ddlRcomId.SelectedIndex > 0)
                    searchds = (DataSet)_businessObject.GetEnrollmentByCalendarIdAndCri(_tccId, ddlRcomId.SelectedValue, string.Empty).GetMaster();
                else
                    searchds = (DataSet)_businessObject.GetEnrollmentByCalendarIdAndCri(_tccId, string.Empty, string.Empty).GetMaster();
            }
            // Only the data source is set; callers that need the rows shown call
            // EnrollGrid.DataBind themselves, while NeedDataSource lets the grid bind on its own.
            EnrollGrid.DataSource = searchds.Tables[0];
        }

        #endregion

        #region Controls Related Methods

        // Controlling Grid 
        private void ControlFieldListingGrid()
        {
            // The hidden field Hhide carries the criteria panel's state across postbacks: "1"
            // shows the criteria table and the hide link, anything else shows only the show link.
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


        // To Set Custom Setting of the  Grid
        private void SetScreenSettings(string _screenName, string _userId)
        {
            // Uses the page size saved for this screen and user; 0 means nothing is saved, and the
            // grid keeps its page size from markup.
            int rcordNo = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (rcordNo != 0)
                RadGrid1.PageSize = rcordNo;
        }
        #endregion

        #region Buttons related Methods

        private void RefreshUrl()
        {
            // Passes the search button to UXUtilities.Refresh and redraws menus and groups from
            // the "M" and "S" query-string values; int.Parse throws if either is missing.
            LinkButton[] b = { btnSearch };
            UXUtilities.Refresh(b);
            // Unlike OnLoad, the module number here comes from the query string.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #endregion

        #region Events Related to Controls
        
        // Generate Button Event which will populate the Grid
        protected void btnGenerate_Click(object sender, EventArgs e)
        {
            try
            {
                // Message and both status images are reset so an earlier result does not remain on
                // screen.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                // Without a chosen calendar the grid keeps its current contents.
                if (ddlCourseCalender.SelectedIndex > 0)
                    BindGenerateEnrollmentGrid(ddlCourseCalender.SelectedValue);
                // The save button's list item is only revealed when rows exist; it is never hidden
                // again here.
                if (RadGrid1.Items.Count > 0)
                    liSave.Style["display"] = "";
                
                // The generated list and the stored enrollment grid share one spot; showing one
                // hides the other.
                EnrollGrid.Style["display"] = "none";
                RadGrid1.Style["display"] = "";
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        // Search Button Event which will search the enrolls for the specified calendar combination
		protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Loads stored enrollments for the selected calendar, binds them and switches the
                // display from RadGrid1 to EnrollGrid.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                // SearchEnrollment only assigns the data source, so the explicit DataBind on the
                // next line is needed to show it.
                SearchEnrollment(ddlCourseCalender.SelectedValue);
                EnrollGrid.DataBind();
                EnrollGrid.Style["display"] = "";
                RadGrid1.Style["display"] = "none";

                RefreshUrl();

                // Setting "0" collapses the filter row; any other value, including a missing key,
                // shows the filter menu.
                string gridFilterStatus = ConfigurationManager.AppSettings["GriFilter"];
                if (gridFilterStatus == "0")
                {
                    EnrollGrid.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                {
                    EnrollGrid.FilterMenu.Visible = true;
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
           
        }

        // Save Button Event which will save the enrollments
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // All validation and database errors raised by Save, including the seat limit
                // exception, arrive in the catch below and are shown as error messages.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                Save();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        // Course Change Event which reloads the calendars and clears the grid
        protected void ddlcourse_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                // Both branches reload calendars and clear recommendations; with the placeholder
                // chosen an empty course id is passed. A SelectedIndex of -1 reaches neither
                // branch but still resets the details and the grid.
                if (ddlCourse.SelectedIndex > 0)
                {
                    GetCalenderCoursesByCourseId(ddlCourse.SelectedValue);
                    GetRcomIdByCalenderId(string.Empty);
                    ddlRcomId.SelectedIndex = 0;
                }
                else if (ddlCourse.SelectedIndex == 0)
                {
                    GetCalenderCoursesByCourseId(string.Empty);
                    GetRcomIdByCalenderId(string.Empty);
                    ddlRcomId.SelectedIndex = 0;
                }
                // Changing course always clears the calendar details and rebuilds the generated
                // grid with an empty calendar id, so rows from the previous course are not kept.
                ClearCalendarMasterData();
                BindGenerateEnrollmentGrid(string.Empty);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        // Calendar ID change event which will call further information like bind text boxes etc.
        protected void ddlCourseCalender_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                // A chosen calendar loads its recommendations and details and enables filtering
                // and the pending option; the placeholder clears them and disables both.
                if (ddlCourseCalender.SelectedIndex > 0)
                {
                    GetRcomIdByCalenderId(ddlCourseCalender.SelectedValue);
                    BindMasterInfo(ddlCourseCalender.SelectedValue);
                    ddlSpeciField.Enabled = true;
                    chkPending.Enabled = true;
                }
                else if (ddlCourseCalender.SelectedIndex == 0)
                {
                    GetRcomIdByCalenderId(string.Empty);
                    ddlRcomId.SelectedIndex = 0;
                    ClearCalendarMasterData();
                    ddlSpeciField.Enabled = false;
                    chkPending.Enabled = false;
                }

                // The grid is rebuilt with an empty calendar id in both cases, so the user must
                // press Generate to load recommendations for the new calendar.
                BindGenerateEnrollmentGrid(string.Empty);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
            
        }

        // Formatting constraint for the CourseCalender combox box
        protected void ddlCourseCalender_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            try
            {
                // Called for each data-bound calendar item; the text is taken from the description
                // and the value from the calendar id, because GetCalenderCoursesByCourseId sets
                // only the value field.
                e.Item.Text = ((DataRowView)e.Item.DataItem)["TCC_DESCRIPTION"].ToString();
                e.Item.Value = ((DataRowView)e.Item.DataItem)["TCC_ID"].ToString();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        // Event to Fill RAD combo Box with the selected value 
        protected void ddlSpeciField_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
           try
            {
                // Field indexes map to loaders as 1 location, 2 department, 3 section, 4
                // designation, 5 grade, 6 employee type and 7 shift; each also shows ddlActualData
                // with a matching label.
                if (ddlSpeciField.SelectedIndex == 1)
                {
                    GetLocation();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Location";
                    ddlActualData.Visible = true;
                }
                else if (ddlSpeciField.SelectedIndex == 2)
                {
                    GetDepartment();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Department";
                    ddlActualData.Visible = true;
                }
                else if (ddlSpeciField.SelectedIndex == 3)
                {
                    GetSection();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Section";
                    ddlActualData.Visible = true;
                }
                else if (ddlSpeciField.SelectedIndex == 4)
                {
                    GetDesignation();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Designation";
                    ddlActualData.Visible = true;
                }
                else if (ddlSpeciField.SelectedIndex == 5)
                {
                    GetGrade();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Grade";
                    ddlActualData.Visible = true;
                }
                else if (ddlSpeciField.SelectedIndex == 6)
                {
                    GetEmployeeType();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Employee Type";
                    ddlActualData.Visible = true;
                }
                else if (ddlSpeciField.SelectedIndex == 7)
                {
                    GetShift();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Shift";
                    ddlActualData.Visible = true;
                }
                else if (ddlSpeciField.SelectedIndex == 0)
                {
                    // Index 0 hides and empties the value combo, so the criteria builders find no
                    // selection and add no condition.
                    ddlActualData.Items.Clear();
                    lblActualDataDdl.Visible = false;
                    ddlActualData.Visible = false;
                }
                // Keeps the criteria panel open after this postback, since the user has just used
                // it.
                Hhide.Value = "1";
                ControlFieldListingGrid();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        #endregion

        #region Grid Events
        // Grid Need Data Source
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Explicit rebinds are skipped; otherwise the calendar details are refreshed, the
                // panel state is restored and the current page size is saved for this user and
                // screen, without setting a data source.
                if (e.RebindReason == GridRebindReason.ExplicitRebind)
                    return;
                BindMasterInfo(ddlCourseCalender.SelectedValue);
                ControlFieldListingGrid();
                // Storing the page size here is what SetScreenSettings reads back on the next
                // first load.
                UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        
        // Generate Grid Data Bound Events
        protected void ddlGenerateEnrollGrid_CourseCalendar_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            try
            {
                // Same text and value mapping as ddlCourseCalender_ItemDataBound, for the calendar
                // combo inside the generated grid.
                e.Item.Text = ((DataRowView)e.Item.DataItem)["TCC_DESCRIPTION"].ToString();
                e.Item.Value = ((DataRowView)e.Item.DataItem)["TCC_ID"].ToString();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        // Enroll Grid Data Bound Events
        protected void ddlEnrollGrid_CourseCalendar_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            try
            {
                // Same mapping for the calendar combo inside the enrollment grid.
                e.Item.Text = ((DataRowView)e.Item.DataItem)["TCC_DESCRIPTION"].ToString();
                e.Item.Value = ((DataRowView)e.Item.DataItem)["TCC_ID"].ToString();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /* For Item Command Grid which would be called on the command invoking events */
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            #region Edit Pending Grid
            // Edit switches the row to its inline editors by toggling control visibility only; the
            // row is not put into the grid's edit mode, and the FindControl results are used
            // without null checks, so each named control must exist in its column template.
            if (e.CommandName.Equals("EditRcom"))
            {
                try
                {

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    ImageButton lnkUpdateRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkUpdateRcom");
                    ImageButton lnkCancelRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkCancelRcom");
                    ImageButton lnkEditRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkEditRcom");
                    ImageButton lnkPendingRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkPendingRcom");
                    ImageButton lnkDeleteRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkDeleteRcom");
                    RadComboBox ddlCalendarEdit = (RadComboBox)((GridEditableItem)dataItem)["TCC_ID"].FindControl("ddlCalendarEdit");
                    Label lblCalenderId = (Label)((GridEditableItem)dataItem)["TCC_ID"].FindControl("lblCalenderDesc");
                    Label lblEnrollNo = (Label)((GridEditableItem)dataItem)["ENR_NO"].FindControl("lblEnrollNo");
                    RadTextBox txtEnrollNo = (RadTextBox)((GridEditableItem)dataItem)["ENR_NO"].FindControl("txtEnrollNo");
                    RadTextBox txtRemarks = (RadTextBox)((GridEditableItem)dataItem)["ENR_REMARKS"].FindControl("txtRemarks");
                    Label lblRemarks = (Label)((GridEditableItem)dataItem)["ENR_REMARKS"].FindControl("lblRemarks");

                    lnkEditRcom.Visible = false;
                    lnkPendingRcom.Visible = false;
                    lnkDeleteRcom.Visible = false;
                    lblEnrollNo.Visible = false;
                    lblRemarks.Visible = false;
                    lblCalenderId.Visible = false;

                    lnkUpdateRcom.Visible = true;
                    lnkCancelRcom.Visible = true;
                    txtEnrollNo.Visible = true;
                    txtRemarks.Visible = true;
                    ddlCalendarEdit.Visible = true;
                    // The client script hides the page's progress indicator after the postback, on
                    // success and on error alike.
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            // Cancel restores the display controls and hides the editors without changing
            // dtEnrollment.
            if (e.CommandName.Equals("CancelRcom"))
            {
                try
                {

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    ImageButton lnkUpdateRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkUpdateRcom");
                    ImageButton lnkCancelRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkCancelRcom");
                    ImageButton lnkEditRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkEditRcom");
                    ImageButton lnkPendingRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkPendingRcom");
                    ImageButton lnkDeleteRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkDeleteRcom");
                    RadComboBox ddlCalendarEdit = (RadComboBox)((GridEditableItem)dataItem)["TCC_ID"].FindControl("ddlCalendarEdit");
                    Label lblCalenderId = (Label)((GridEditableItem)dataItem)["TCC_ID"].FindControl("lblCalenderDesc");
                    Label lblEnrollNo = (Label)((GridEditableItem)dataItem)["ENR_NO"].FindControl("lblEnrollNo");
                    RadTextBox txtEnrollNo = (RadTextBox)((GridEditableItem)dataItem)["ENR_NO"].FindControl("txtEnrollNo");
                    RadTextBox txtRemarks = (RadTextBox)((GridEditableItem)dataItem)["ENR_REMARKS"].FindControl("txtRemarks");
                    Label lblRemarks = (Label)((GridEditableItem)dataItem)["ENR_REMARKS"].FindControl("lblRemarks");

                    lnkEditRcom.Visible = true;
                    lnkPendingRcom.Visible = true;
                    lnkDeleteRcom.Visible = true;
                    lblEnrollNo.Visible = true;
                    lblRemarks.Visible = true;
                    lblCalenderId.Visible = true;

                    lnkUpdateRcom.Visible = false;
                    lnkCancelRcom.Visible = false;
                    txtEnrollNo.Visible = false;
                    txtRemarks.Visible = false;
                    ddlCalendarEdit.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            // Update writes the inline edits into the view-state table only; the database is not
            // changed until Save.
            if (e.CommandName.Equals("UpdateRcom"))
            {
                try
                {
                    GridEditableItem editItem = e.Item as GridEditableItem;

                    string rcomId = editItem.OwnerTableView.DataKeyValues[editItem.ItemIndex]["RCOM_ID"].ToString();
                    string tccId = editItem.OwnerTableView.DataKeyValues[editItem.ItemIndex]["TCC_ID"].ToString();

                    RadComboBox ddlCalendarEdit = (RadComboBox)editItem["TCC_ID"].FindControl("ddlCalendarEdit");
                    RadTextBox txtEnrollNo = (RadTextBox)editItem["ENR_NO"].FindControl("txtEnrollNo");
                    RadTextBox txtRemarks = (RadTextBox)editItem["ENR_REMARKS"].FindControl("txtRemarks");
                  
                    // DataSetIndex is the row's position in the bound data source, so with paging
                    // it still points at the right row of dtEnrollment.
                    DataRow drEdit = dtEnrollment.Rows[editItem.DataSetIndex];
                    if (ddlCalendarEdit.SelectedIndex > 0)
                    {
                        drEdit["TCC_ID"] = ddlCalendarEdit.SelectedValue;
                        drEdit["TCC_DESCRIPTION"] = ddlCalendarEdit.SelectedItem.Text;
                    }
                    // The enrollment number is taken as typed, with no numeric or uniqueness check
                    // here; the calendar above changes only when a real calendar is picked.
                    drEdit["ENR_NO"] = txtEnrollNo.Text;
                    drEdit["ENR_REMARKS"] = txtRemarks.Text;

                    RadGrid1.DataSource = dtEnrollment;

                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                    RadGrid1.DataBind();
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    e.Canceled = true;
                }
            }

            // Marks the row pending in the view-state table; Save then leaves it out of the seat
            // count and enrollments but still updates its recommendation as pending.
            if (e.CommandName.Equals("PendingRcom"))
            {
                try
                {
                    GridEditableItem editItem = e.Item as GridEditableItem;

                    string rcomId = editItem.OwnerTableView.DataKeyValues[editItem.ItemIndex]["RCOM_ID"].ToString();
                    string seqNO = editItem.OwnerTableView.DataKeyValues[editItem.ItemIndex]["SEQ_NO"].ToString();

                    DataRow drEdit = dtEnrollment.Rows[editItem.DataSetIndex];
                    drEdit["RCOM_PENDING"] = "1";
                    RadGrid1.DataSource = dtEnrollment;

                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record Marked as Pending.", MessageType.Success);
                    RadGrid1.DataBind();
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    e.Canceled = true;
                }
            }

            // Sets the pending flag back to "0", making the row eligible for enrollment again at
            // Save.
            if (e.CommandName.Equals("ImPendingRcom"))
            {
                try
                {
                    GridEditableItem editItem = e.Item as GridEditableItem;

                    string rcomId = editItem.OwnerTableView.DataKeyValues[editItem.ItemIndex]["RCOM_ID"].ToString();
                    string seqNO = editItem.OwnerTableView.DataKeyValues[editItem.ItemIndex]["SEQ_NO"].ToString();

                    DataRow drEdit = dtEnrollment.Rows[editItem.DataSetIndex];
                    drEdit["RCOM_PENDING"] = "0";
                    RadGrid1.DataSource = dtEnrollment;

                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record Marked as ImPending.", MessageType.Success);
                    RadGrid1.DataBind();
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    e.Canceled = true;
                }
            }

            /* For Deletion of Record */
            if (e.CommandName.Equals("DeleteRcom"))
            {
                // Removes the row from the working list only; Save then neither enrolls it nor
                // updates its recommendation.
                try
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // After RemoveAt the following rows shift down one position, which the
                    // immediate rebind accounts for.
                    dtEnrollment.Rows.RemoveAt(dataItem.DataSetIndex);
                    RadGrid1.DataSource = dtEnrollment;
                    RadGrid1.DataBind();
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);

                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    e.Canceled = true;
                }
            }
            #endregion
        }

        // Grid Data Bound Events
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                //Generate Grid Data Bound   
                if (e.Item is GridDataItem && !e.Item.IsInEditMode)
                {
                    // For each displayed row not in edit mode, reloads the selected course's
                    // calendars with one business call per row and fills the row's calendar
                    // editor.
                    IBLRecommendation _businessObject = TndBLFactory.GetRecommendation();
                    IEnvelope bizEnvelope = new Envelope();
                    // Uses the course combo's current value, so calendars always match the
                    // selected course rather than the row's own data.
                    DataSet courseCalendar = (DataSet)_businessObject.GetCalenderByActiveCourseId(ddlCourse.SelectedValue).GetMaster();

                    if (courseCalendar.Tables[0].Rows.Count > 0)
                    {
                        RadComboBoxItem item = new RadComboBoxItem();
                        item.Value = "0";
                        item.Text = "Please Select";

                        GridDataItem dataItem = (GridDataItem)e.Item;
                        RadComboBox ddlCalendarEdit = (RadComboBox)((GridEditableItem)dataItem)["TCC_ID"].FindControl("ddlCalendarEdit");

                        // FindControl returns null when the column template has no such combo, and
                        // the row is then skipped.
                        if (ddlCalendarEdit != null)
                        {
                            ddlCalendarEdit.DataSource = courseCalendar.Tables[0];
                            ddlCalendarEdit.DataValueField = "TCC_ID";
                            ddlCalendarEdit.DataBind();

                            string tccId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["TCC_ID"].ToString();
                            // Preselects the calendar matching the row's TCC_ID data key; only the
                            // part of each value before the first comma is compared, and items
                            // with value "0" are skipped.
                            foreach (RadComboBoxItem _item in ddlCalendarEdit.Items)
                            {
                                if (_item.Value == "0")
                                    continue;
                                if (_item.Value.Split(',')[0].Equals(tccId))
                                {
                                    _item.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                  

                }
                // Colours rows by the flags bound in the grid: red for duplicates, orange for
                // pending, black when RCOM_IMPENDING is "1". Later checks win, so a duplicate row
                // marked pending through the command shows orange.
                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    if (((GridEditableItem)dataItem)["DuplicateRecord"].Text == "1")
                        e.Item.ForeColor = Color.Red;
                    if (((GridEditableItem)dataItem)["RCOM_PENDING"].Text == "1")
                        e.Item.ForeColor = Color.Orange;
                    if (((GridEditableItem)dataItem)["RCOM_IMPENDING"].Text == "1")
                        e.Item.ForeColor = Color.Black;
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion

        #region EnrollGrid Events
        protected void EnrollGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Explicit rebinds are skipped; for paging, sorting and filtering the data source
                // is rebuilt from the current calendar and criteria.
                if (e.RebindReason == GridRebindReason.ExplicitRebind)
                    return;
                // The grid binds this data source itself after the handler returns, so no DataBind
                // call is made here.
                SearchEnrollment(ddlCourseCalender.SelectedValue);
                ControlFieldListingGrid();
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void EnrollGrid_ItemCommand(object source, GridCommandEventArgs e)
        {
            #region Edit Pending Grid
            // Enrollment grid edit: same visibility toggling as RadGrid1, using controls named for
            // enrollments and with no pending button.
            if (e.CommandName.Equals("EditEnroll"))
            {
                try
                {

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    ImageButton lnkUpdateRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkUpdateEnroll");
                    ImageButton lnkCancelRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkCancelEnroll");
                    ImageButton lnkEditRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkEditEnroll");
                    ImageButton lnkDeleteRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkDeleteEnroll");
                    RadComboBox ddlCalendarEdit = (RadComboBox)((GridEditableItem)dataItem)["TCC_ID"].FindControl("ddlEnrollGrid_CourseCalendar");
                    Label lblCalenderId = (Label)((GridEditableItem)dataItem)["TCC_ID"].FindControl("lblCalenderDesc");
                    Label lblEnrollNo = (Label)((GridEditableItem)dataItem)["ENR_NO"].FindControl("lblEnrollNo");
                    RadTextBox txtEnrollNo = (RadTextBox)((GridEditableItem)dataItem)["ENR_NO"].FindControl("txtEnrollNo");
                    RadTextBox txtRemarks = (RadTextBox)((GridEditableItem)dataItem)["ENR_REMARKS"].FindControl("txtRemarks");
                    Label lblRemarks = (Label)((GridEditableItem)dataItem)["ENR_REMARKS"].FindControl("lblRemarks");

                    lnkEditRcom.Visible = false;
                    lnkDeleteRcom.Visible = false;
                    lblEnrollNo.Visible = false;
                    lblRemarks.Visible = false;
                    lblCalenderId.Visible = false;

                    lnkUpdateRcom.Visible = true;
                    lnkCancelRcom.Visible = true;
                    txtEnrollNo.Visible = true;
                    txtRemarks.Visible = true;
                    ddlCalendarEdit.Visible = true;

                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            // Cancel restores the display controls without saving anything.
            if (e.CommandName.Equals("CancelEnroll"))
            {
                try
                {

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    ImageButton lnkUpdateRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkUpdateEnroll");
                    ImageButton lnkCancelRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkCancelEnroll");
                    ImageButton lnkEditRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkEditEnroll");
                    ImageButton lnkDeleteRcom = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkDeleteEnroll");
                    RadComboBox ddlCalendarEdit = (RadComboBox)((GridEditableItem)dataItem)["TCC_ID"].FindControl("ddlEnrollGrid_CourseCalendar");
                    Label lblCalenderId = (Label)((GridEditableItem)dataItem)["TCC_ID"].FindControl("lblCalenderDesc");
                    Label lblEnrollNo = (Label)((GridEditableItem)dataItem)["ENR_NO"].FindControl("lblEnrollNo");
                    RadTextBox txtEnrollNo = (RadTextBox)((GridEditableItem)dataItem)["ENR_NO"].FindControl("txtEnrollNo");
                    RadTextBox txtRemarks = (RadTextBox)((GridEditableItem)dataItem)["ENR_REMARKS"].FindControl("txtRemarks");
                    Label lblRemarks = (Label)((GridEditableItem)dataItem)["ENR_REMARKS"].FindControl("lblRemarks");

                    lnkEditRcom.Visible = true;
                    lnkDeleteRcom.Visible = true;
                    lblEnrollNo.Visible = true;
                    lblRemarks.Visible = true;
                    lblCalenderId.Visible = true;

                    lnkUpdateRcom.Visible = false;
                    lnkCancelRcom.Visible = false;
                    txtEnrollNo.Visible = false;
                    txtRemarks.Visible = false;
                    ddlCalendarEdit.Visible = false;

                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            // Unlike RadGrid1, an update here is written to the database at once through
            // EditByEnrollmentId, keyed by the ENR_ID data key.
            if (e.CommandName.Equals("UpdateEnroll"))
            {
                try
                {
                    GridEditableItem editItem = e.Item as GridEditableItem;

                    string rcomId = editItem.OwnerTableView.DataKeyValues[editItem.ItemIndex]["RCOM_ID"].ToString();
                    string tccId = editItem.OwnerTableView.DataKeyValues[editItem.ItemIndex]["TCC_ID"].ToString();
                    string enrollId = editItem.OwnerTableView.DataKeyValues[editItem.ItemIndex]["ENR_ID"].ToString();

                    RadComboBox ddlCalendarEdit = (RadComboBox)editItem["TCC_ID"].FindControl("ddlEnrollGrid_CourseCalendar");
                    RadTextBox txtEnrollNo = (RadTextBox)editItem["ENR_NO"].FindControl("txtEnrollNo");
                    RadTextBox txtRemarks = (RadTextBox)editItem["ENR_REMARKS"].FindControl("txtRemarks");
                    
                    IBLEnrollment _businessObject = TndBLFactory.GetEnrollment();
                    IEnvelope bizenvelope = new Envelope();
                    EnrollmentSchema schema = new EnrollmentSchema();
                    int result = 0;

                    // When no calendar is chosen in the editor the row's existing calendar id is
                    // kept, so the update never clears it.
                    schema.EnrollmentID = enrollId;
                    if (ddlCalendarEdit.SelectedIndex > 0)
                        schema.CalendarID = ddlCalendarEdit.SelectedValue;
                    else
                        schema.CalendarID = tccId;
                    schema.EnrollmentNo = txtEnrollNo.Text;
                    schema.Remarks = txtRemarks.Text;

                    bizenvelope.SetMaster(schema);
                    // A result of 1 counts as success; any other value leaves the grid and message
                    // unchanged.
                    result = _businessObject.EditByEnrollmentId(bizenvelope);

                    // On success the enrollments are searched again and rebound so the grid shows
                    // the stored values.
                    if (result == 1)
                    {
                        SearchEnrollment(ddlCourseCalender.SelectedValue);
                        EnrollGrid.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    e.Canceled = true;
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            /* For Deletion of Record */
            if (e.CommandName.Equals("DeleteEnroll"))
            {
                // Deletes the stored enrollment by its ENR_ID data key right away; a result of 1
                // triggers a fresh search and rebind.
                GridDataItem dataItem = (GridDataItem)e.Item;
                try
                {
                    string enrollId = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["ENR_ID"].ToString();
                    IBLEnrollment _businessObject = TndBLFactory.GetEnrollment();
                    IEnvelope bizenvelope = new Envelope();
                    EnrollmentSchema schema = new EnrollmentSchema();
                    int result = 0;

                    schema.EnrollmentID = enrollId;
                    bizenvelope.SetMaster(schema);
                    // Only the enrollment id is set on the schema; the business layer's Remove
                    // decides what else is affected.
                    result = _businessObject.Remove(bizenvelope);

                    if (result == 1)
                    {
                        SearchEnrollment(ddlCourseCalender.SelectedValue);
                        EnrollGrid.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    e.Canceled = true;
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            #endregion
        }

        // Grid Data Bound Events
        protected void EnrollGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                //Generate Grid Data Bound   
                if (e.Item is GridDataItem && !e.Item.IsInEditMode)
                {
                    // Same calendar preselection as RadGrid1_ItemDataBound, applied to the
                    // enrollment grid's calendar combo, with one business call per displayed row.
                    IBLRecommendation _businessObject = TndBLFactory.GetRecommendation();
                    IEnvelope bizEnvelope = new Envelope();
                    DataSet courseCalendar = (DataSet)_businessObject.GetCalenderByActiveCourseId(ddlCourse.SelectedValue).GetMaster();

                    if (courseCalendar.Tables[0].Rows.Count > 0)
                    {
                        RadComboBoxItem item = new RadComboBoxItem();
                        item.Value = "0";
                        item.Text = "Please Select";

                        GridDataItem dataItem = (GridDataItem)e.Item;
                        RadComboBox ddlCalendarEdit = (RadComboBox)((GridEditableItem)dataItem)["TCC_ID"].FindControl("ddlEnrollGrid_CourseCalendar");

                        if (ddlCalendarEdit != null)
                        {
                            ddlCalendarEdit.DataSource = courseCalendar.Tables[0];
                            ddlCalendarEdit.DataValueField = "TCC_ID";
                            ddlCalendarEdit.DataBind();

                            string tccId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["TCC_ID"].ToString();
                            foreach (RadComboBoxItem _item in ddlCalendarEdit.Items)
                            {
                                if (_item.Value == "0")
                                    continue;
                                if (_item.Value.Split(',')[0].Equals(tccId))
                                {
                                    _item.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion


        #endregion

    }
}
