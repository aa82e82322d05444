/*
 * Runs a page for enrolling employees into a scheduled course offering and for removing existing
 * enrollments. Picking a course loads its offerings by institute. Picking an offering fills the
 * seat and date fields and binds the enrolled-employee grid (RadGrid1) through BindData. A second
 * grid (EnrollGrid) lists pending enrollments, filtered by course and functional area; the checked
 * rows that have enrollment numbers are checked and sent to the business layer as one list. Helper
 * methods only set a grid's data source, so each caller runs DataBind itself unless the grid is
 * rebinding through its NeedDataSource handler. Failures are thrown as exceptions and shown in
 * lblMessage by the click handlers.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmployeeEnrollment : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");
        protected void Page_Load(object sender, EventArgs e)
        {
            // The client-side handler is attached on every request, postbacks included, because it
            // sits before the postback check.
            btnSelectEmployee.Attributes.Add("onClick", "ShowRemoveToolTip()");
            // Everything below runs only on the first request; on postbacks the lists and grids
            // keep their state through view state.
            if (Page.IsPostBack)
                return;
            UXUtilities.CanView(Request.QueryString["sys"], "e316000f-7ea6-49ff-b4e2-fd5c920c1b4b", Request.QueryString.ToString());

            // The order matters only in that each loader fills its own list; none of them reads
            // another list's selection.
            OnLoad();
            GetCourses();
            GetRecommendedCourse();
            FunctionalArea();
        }

        /// <MethodSummary>
        /// This method initialize the page
        /// </MethodSummary>
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Employee Enrollment";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // The query string must carry a numeric "S" value; if it is missing or not a number,
            // the parse throws and the page fails to load.
            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 3);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            // Preselects the first row so that DeleteRecord, which reads SelectedItems[0], has a
            // row to work on once the grid is bound.
            RadGrid1.SelectedIndexes.Add(0);
        }

        /// <MethodSummary>
        /// This method initialize the grid
        /// </MethodSummary>
        private void BindData()
        {
            IBLEmployeeEnrollment BLEmployeeEnrollment = TndBLFactory.GetEmployeeEnrollment();
            IEnvelope BLEnv = new Envelope();
            // The value parsed here is the TCC_SEQ_NO set as the value of each ddlInstitute item,
            // not a course ID. An empty selection makes the parse throw.
            int CourseID = int.Parse(ddlInstitute.SelectedValue);
            BLEnv.SetMaster(CourseID);
            DataSet ds = (DataSet)BLEmployeeEnrollment.GetEmployeeEnrollmentInfoByID(BLEnv).GetMaster();
            RadGrid1.DataSource = ds;

            // The registered count is the row count of the first returned table, so an offering
            // with 7 enrolled rows shows "7".
            if (ds != null)
                txtRegistered.Text = ds.Tables[0].Rows.Count.ToString();
        }


        /// <MethodSummary>
        /// This method gets the courses
        /// </MethodSummary>
        private void GetCourses()
        {
            ddlCourses.Items.Clear();
            IBLCourseCalendar BLCourseCalendar = TndBLFactory.GetCourseCalendar();
            IEnvelope BLEnvelope = new Envelope();
            DataSet dsCalendar = (DataSet)BLCourseCalendar.GetAllCalendarCourses().GetMaster();
            ddlCourses.DataSource = dsCalendar.Tables[0];
            ddlCourses.DataTextField = "CRS_TITLE";
            ddlCourses.DataValueField = "CRS_ID";
            ddlCourses.DataBind();
            // The placeholder at index 0 has the value "0"; the handlers treat only SelectedIndex
            // > 0 as a real choice.
            ddlCourses.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Loads the offerings of the course selected in ddlCourses. Each item shows the institute
        /// and carries the calendar sequence number as its value.
        /// </summary>
        private void GetInstitutes()
        {
            ddlInstitute.Items.Clear();
            IBLCourseCalendar BLCourseCalendar = TndBLFactory.GetCourseCalendar();
            IEnvelope BLEnvelope = new Envelope();
            BLEnvelope.SetMaster(ddlCourses.SelectedValue);
            DataSet dsCalendar = (DataSet)BLCourseCalendar.GetAllCourseCalendarInstitute(BLEnvelope).GetMaster();
            ddlInstitute.DataSource = dsCalendar.Tables[0];
            ddlInstitute.DataTextField = "INSTITUTE";
            ddlInstitute.DataValueField = "TCC_SEQ_NO";
            ddlInstitute.DataBind();
            ddlInstitute.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }



        private void ClearCalender()
        {
            txtAvailSeats.Text = string.Empty;
            txtRegistered.Text = string.Empty;
            rdp_CourseOfferingDate.Clear();
            rdp_CourseOfferingDateTo.Clear();
        }
        /// <summary>
        /// When the course changes, the dependent offering list, the enrolled grid and the offering
        /// fields are reset. This stops data from the earlier course from staying on screen.
        /// </summary>
        protected void ddlCourses_SelectedIndexChanged(object sender, EventArgs e)
        {
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            if (ddlCourses.SelectedIndex > 0)
            {
                GetInstitutes();
                // Cleargrid binds an empty table, so the grid stays empty until an offering is
                // chosen.
                Cleargrid(RadGrid1);
                ddlInstitute.SelectedIndex = 0;
                ClearCalender();
            }
            else
            {
                Cleargrid(RadGrid1);
                // With the placeholder chosen, the offering list is emptied entirely, since it has
                // no course to list offerings for.
                ddlInstitute.SelectedValue = "";
                ddlInstitute.Items.Clear();
                ClearCalender();

            }
        }



        protected void ddlInstitute_SelectedIndexChanged(object sender, EventArgs e)
        {
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            if (ddlInstitute.SelectedIndex > 0)
            {
                // Loads the seat count and dates before the grid is bound, so the seat field is
                // filled before any save reads it.
                GetCourseCalender();
                BindData();
                RadGrid1.DataBind();
            }
            else
            {
                Cleargrid(RadGrid1);
                ClearCalender();
            }
        }
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // Skipped on the first load: the offering list is still empty then, and BindData would
            // fail to parse its selected value.
            if (e.RebindReason != Telerik.Web.UI.GridRebindReason.InitialLoad)
                BindData();
        }
        protected void RadGrid_DeleteRecord(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            try
            {
                // Items.Count counts the rows the grid currently shows, so an empty grid gets the
                // "No records to delete." message instead of a delete call.
                if (RadGrid1.Items.Count > 0)
                {
                    // Authorization uses the token kept in the "User" session dictionary. A
                    // missing session entry throws, and the catch below turns it into an error
                    // message.
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "79d882fc-2318-47ab-a2ce-4e70230bdd50"))
                    {

                        DeleteRecord();
                        // Menus are rebuilt from the query string after the delete, and also in
                        // the catch block, so the navigation stays in place after the partial
                        // postback.
                        RefreshUrl();
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to delete record");
                    }
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }

        /// <summary>
        /// Removes the enrollment in the grid's first selected row. The cell positions are tied to
        /// the grid's column layout: cell 3 holds the enrollment ID and cell 12 holds the sequence
        /// number.
        /// </summary>
        private void DeleteRecord()
        {

            IBLEmployeeEnrollment BLEmployeeEnrollment = TndBLFactory.GetEmployeeEnrollment();

            EmployeeEnrollmentSchema DBEmployeeEnrollment = new EmployeeEnrollmentSchema();
            IEnvelope BLEnv = new Envelope();
            int Result = 0;

            DBEmployeeEnrollment.EmployeeEnrollmentID = RadGrid1.SelectedItems[0].Cells[3].Text;
            DBEmployeeEnrollment.SequenceNo = int.Parse(RadGrid1.SelectedItems[0].Cells[12].Text);

            BLEnv.SetMaster(DBEmployeeEnrollment);
            Result = BLEmployeeEnrollment.Remove(BLEnv);
            // Only a result of 1 rebinds the grid and reports success. Any other result leaves the
            // grid and the message unchanged.
            if (Result == 1)
            {
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Success);
            }
        }

        private int GetSeqID()
        {
            TORSADEX.HR.HRIS.RECRUITMENT.CORE.IBLAssesmentForm BLAssesmentForm = TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC.RecruitmentBLFactory.GetAssesmentForm();
            IEnvelope BLEnvelope = new Envelope();
            int AssesFormID;
            DataSet dsInterviewData = (DataSet)BLAssesmentForm.GetMaxSeqId().GetMaster();
            string FormID = dsInterviewData.Tables[0].Rows[0]["ASF_SEQ_NO"].ToString();
            if (FormID == string.Empty || FormID == "")
            {
                AssesFormID = 1;
            }
            else
            {
                AssesFormID = int.Parse(dsInterviewData.Tables[0].Rows[0]["ASF_SEQ_NO"].ToString());
            }

            return AssesFormID;
        }



        /// <summary>
        /// Binds an empty table that has the same column names as the enrollment data. Bound
        /// columns still find their fields, and the grid shows no rows.
        /// </summary>
        private void Cleargrid(Telerik.Web.UI.RadGrid Rg)
        {
            // Creating Dataset 
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // Defining Columns 
            DataColumn dcEnroll = new DataColumn("EENR_ID");
            DataColumn dcEmpID = new DataColumn("EMP_ID");
            DataColumn dcEmpName = new DataColumn("EMP_FIRSTNAME");
            DataColumn dcDeptID = new DataColumn("DPT_ID");
            DataColumn dcDptTitle = new DataColumn("DPT_TITLE");
            DataColumn dcexpireDate = new DataColumn("EENR_EXPDATE");
            DataColumn dcEnrollNo = new DataColumn("EENR_NO");
            DataColumn dcCRSID = new DataColumn("CRS_ID");
            DataColumn dcCourseTitle = new DataColumn("CRS_TITLE");
            DataColumn dcSeqNo = new DataColumn("TCC_SEQ_NO");




            // Adding into DataTable 
            dt.Columns.Add(dcEnroll);
            dt.Columns.Add(dcEmpID);
            dt.Columns.Add(dcEmpName);
            dt.Columns.Add(dcDeptID);
            dt.Columns.Add(dcDptTitle);
            dt.Columns.Add(dcexpireDate);
            dt.Columns.Add(dcEnrollNo);
            dt.Columns.Add(dcCRSID);
            dt.Columns.Add(dcCourseTitle);
            dt.Columns.Add(dcSeqNo);
            // Adding into DataSet 
            ds.Tables.Add(dt);
            //Specify it to Datagrid as DataSource 
            Rg.DataSource = ds;
            Rg.DataBind();
        }



        /// <summary>
        /// Fills the seat, start date and end date fields from the first row for the selected
        /// offering. With no data returned, the fields keep whatever they already held.
        /// </summary>
        private void GetCourseCalender()
        {
            IBLCourseCalendar BLCC = TndBLFactory.GetCourseCalendar();
            IEnvelope BLEnvelope = new Envelope();
            BLEnvelope.SetMaster(ddlInstitute.SelectedValue);
            DataSet dsCourseCalendar = (DataSet)BLCC.GetCourseCalendarBySequence(BLEnvelope).GetMaster();
            if (dsCourseCalendar != null)
            {
                if (dsCourseCalendar.Tables.Count > 0)
                {
                    if (dsCourseCalendar.Tables[0].Rows.Count > 0)
                    {
                        // txtAvailSeats holds the offering's maximum seats. The save handler
                        // compares it with the enrolled count plus the newly checked employees.
                        txtAvailSeats.Text = dsCourseCalendar.Tables[0].Rows[0]["TCC_MAX_SEATS"].ToString();
                        rdp_CourseOfferingDate.DbSelectedDate = dsCourseCalendar.Tables[0].Rows[0]["TCC_FROMDATE"].ToString();
                        rdp_CourseOfferingDateTo.DbSelectedDate = dsCourseCalendar.Tables[0].Rows[0]["TCC_TODATE"].ToString();
                       

                    }
                }

            }
        }
        /// <summary>
        /// Throws when the business layer returns any row for this enrollment number, course and
        /// sequence. SaveRecord then stops before anything is inserted.
        /// </summary>
        private void  CheckEnrollNoExistence(string Enroll, string CRSID ,int SeqNo)
        {
            IBLEmployeeEnrollment BLEE = TndBLFactory.GetEmployeeEnrollment();
            DataSet dsCourseCalendar = (DataSet)BLEE.CheckEnrollNOExistence(Enroll, CRSID, SeqNo ).GetMaster();
            if (dsCourseCalendar != null)
            {
                if (dsCourseCalendar.Tables[0].Rows.Count > 0)
                {
                    throw new Exception("This Enrollment No already exist.Please Enter different Enrollment No");
                
                }
            }
        }
        protected void btnSelectEmployee_Click(object sender, EventArgs e)
        {
            // Resets EnrollGrid to an empty table with the pending-enrollment columns, which
            // clears any earlier search results.
            BindEmptyRecommendationGrid();
        }


        /// <summary>
        /// Rebuilds the menus from the "M" and "S" query values. Both must be numeric, or the parse
        /// throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }


        protected void SaveEmployeeEnrollment_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty seat field means no offering has been loaded. A non-numeric value makes
                // int.Parse throw, and the catch below reports it.
                if (txtAvailSeats.Text != string.Empty)
                {
                    int AvailSeats = int.Parse(txtAvailSeats.Text);
                    int EmpCountInGrid =RadGrid1.Items.Count;
                    foreach (Telerik.Web.UI.GridDataItem item in EnrollGrid.Items)
                        if (((CheckBox)item.FindControl("chkStatus")).Checked)
                            EmpCountInGrid++;
                    // Example: 20 seats, 18 rows in the enrolled grid and 3 checked employees
                    // gives 21, which is more than 20, so the save is refused with "No Available
                    // Seats."
                    if (  AvailSeats >= EmpCountInGrid)
                    {
                        SaveRecord();
                        RefreshUrl();
                    }
                    else
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, "No Available Seats.", MessageType.Error);
                    }
                }

                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "Please Select Institute.", MessageType.Error);
                }
            }

            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // A translated message from GetExceptionMessage is shown when one is returned.
                // Otherwise the raw exception text is shown.
                string messge = Utilities.GetExceptionMessage(ex.Message);
                if (messge != null)
                    Utilities.SetMessage(lblMessage, messge, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Every check throws before the list is sent. One bad row therefore stops the whole batch,
        /// and nothing is inserted.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(txtAvailSeats.Text);
            Utilities.CheckInvalidCharacters(txtRegistered.Text);

            List<object> List = new List<object>();

            IBLEmployeeEnrollment BLEmployeeEnrollment = TndBLFactory.GetEmployeeEnrollment();
            IEnvelope BLEnv = new Envelope();
            int Result = 0;
            int CheckEmp = 0;
            // When EnrollGrid has no rows, nothing is sent, Result stays 0, and no message is set.
            if (EnrollGrid.Items.Count > 0)
            {
                foreach (Telerik.Web.UI.GridDataItem item in EnrollGrid.Items)
                {

                    CheckBox chkbxSelectEmp = (CheckBox)item.FindControl("chkStatus");
                    if (chkbxSelectEmp.Checked)
                    {
                        CheckEmp = 1;

                    }
                }

            // This first pass only confirms that at least one row is checked, so unchecked grids
            // fail before any per-row checks run.
            if (CheckEmp != 1)
            {
                throw new Exception("Please Select Employees");
            }

            foreach (Telerik.Web.UI.GridDataItem item in EnrollGrid.Items)
                {
                    EmployeeEnrollmentSchema DBEmployeeEnrollment = new EmployeeEnrollmentSchema();

                    CheckBox chkbxSelectEmp = (CheckBox)item.FindControl("chkStatus");
                    Telerik.Web.UI.RadTextBox txtEnrollText = (Telerik.Web.UI.RadTextBox)item.FindControl("txtEnrollNo");
                    if (chkbxSelectEmp.Checked)
                    {
                        // Course and offering are checked again for each row, because they can be
                        // reset on the client after the grid was filled.
                        if (ddlCourses.SelectedIndex > 0)
                            DBEmployeeEnrollment.CourseID = ddlCourses.SelectedValue;
                        else
                        {
                            throw new Exception("Please Select Course");
                        }
                        if (ddlInstitute.SelectedIndex > 0)
                            DBEmployeeEnrollment.SequenceNo = int.Parse(ddlInstitute.SelectedValue);
                        else
                        {
                            throw new Exception("Please Select Institute");
                        }


                        // Cells 3, 8 and 13 are read by position as the employee, department and
                        // recommendation IDs; reordering the grid's columns changes what is read
                        // here.
                        DBEmployeeEnrollment.EmployeeID = item.Cells[3].Text;
                        DBEmployeeEnrollment.DepartmentID = item.Cells[8].Text;
                        DBEmployeeEnrollment.TrainingRecommendationID = item.Cells[13].Text;

                        if (txtEnrollText.Text != string.Empty)
                        {
                            DBEmployeeEnrollment.EmployeeEnrollmentNo = txtEnrollText.Text.Trim();
                            // The number is checked against stored enrollments only, one row at a
                            // time, and the first match throws.
                            CheckEnrollNoExistence(txtEnrollText.Text.Trim(), ddlCourses.SelectedValue, int.Parse(ddlInstitute.SelectedValue));

                        }

                        else
                        {
                            throw new Exception("Please Enter Enrollment NO");
                        }
                        List.Add(DBEmployeeEnrollment);
                    }
                }
                BLEnv.SetMaster(List);
                Result = BLEmployeeEnrollment.InserPendingEnrollment(BLEnv);
            }
            // After a successful insert, both grids are reloaded, so newly enrolled employees move
            // from the pending list to the enrolled list.
            if (Result == 1)
            {
                imgerror.Visible = false;
                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
                BindData();
                RadGrid1.DataBind();
                SerachPendingEnrollment();
                EnrollGrid.DataBind();

            }


        }

        protected void SearchPending_Click(object sender, EventArgs e)
        {
            SerachPendingEnrollment();
            EnrollGrid.DataBind();
        }

        protected void EnrollGrid_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // Like RadGrid1, the grid does not fetch data on its first load; it stays empty until
            // a search or save.
            if (e.RebindReason != Telerik.Web.UI.GridRebindReason.InitialLoad)
            {
                SerachPendingEnrollment();
            }
        }
        protected void EnrollGrid_DataBound(object sender, EventArgs e)
        {
            if (EnrollGrid.Items.Count > 0)
            {
                // Selecting the first row after each bind means a row is always selected whenever
                // the grid has data.
                EnrollGrid.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Builds a filter string from the two recommendation lists, skipping any list still set to
        /// "All". It sets EnrollGrid's data source but does not bind it.
        /// </summary>
        private void SerachPendingEnrollment()
        {
            StringBuilder sbFilter = new StringBuilder();
            if (ddlRecomCourse.SelectedIndex > 0)
            {
                // Single quotes in the value are doubled so that the value stays inside its quoted
                // literal.
                sbFilter.Append("RECOM.CRS_ID='" + ddlRecomCourse.SelectedValue.Replace("'", "''") + "' AND ");
            }



            if (ddlRecomFunctional.SelectedIndex > 0)
            {
              sbFilter.Append("RECOM.FNA_ID='" + ddlRecomFunctional.SelectedValue.Replace("'", "''") + "' AND ");
                
            }

            IBLEmployeeEnrollment BLEmployeeEnrollment = TndBLFactory.GetEmployeeEnrollment();
            IEnvelope BLEnv = new Envelope();
            DataSet dsEmp = new DataSet();
            if (sbFilter.Length > 0)
            {
                // Removes four characters starting at the space before the last "AND". For
                // example, "RECOM.CRS_ID='5' AND " becomes "RECOM.CRS_ID='5' ". With no filters,
                // an empty builder is passed.
                sbFilter = sbFilter.Remove(sbFilter.Length - 5, 4);
            }
            BLEnv.SetMaster(sbFilter);
            dsEmp = (DataSet)BLEmployeeEnrollment.GetPendingEnrollment(BLEnv).GetMaster();
            if (dsEmp != null)
                EnrollGrid.DataSource = dsEmp.Tables[0];
        }
        private void GetRecommendedCourse()
        {
            IBLEmployeeEnrollment BLEmployeeEnrollment = TndBLFactory.GetEmployeeEnrollment();
            IEnvelope BLEnvelope = new Envelope();

            DataSet dsCourse = (DataSet)BLEmployeeEnrollment.GetAllRecommendatedCourse().GetMaster();
            ddlRecomCourse.DataSource = dsCourse.Tables[0];
            ddlRecomCourse.DataTextField = "CRS_TITLE";
            ddlRecomCourse.DataValueField = "CRS_ID";
            ddlRecomCourse.DataBind();
            // "All" with value "0" is placed at index 0. The search applies the course filter only
            // when SelectedIndex is greater than 0.
            ddlRecomCourse.Items.Insert(0, new ListItem("All", "0"));
        }
        private void FunctionalArea()
        {
            IBLOperations BLOperation = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetFunctionalArea();
            IEnvelope BLEnvelope = new Envelope();

            // Loads functional areas of every record status into the filter list, with "All" at
            // index 0 in the same way as the course filter.
            DataSet ds = (DataSet)BLOperation.GetAll(RecordStatus.All).GetMaster();

            ddlRecomFunctional.DataSource = ds.Tables[0];
            ddlRecomFunctional.DataTextField = "FNA_TITLE";
            ddlRecomFunctional.DataValueField = "FNA_ID";
            ddlRecomFunctional.DataBind();
            ddlRecomFunctional.Items.Insert(0, new ListItem("All", "0"));
        }

        private void BindEmptyRecommendationGrid()
        {
            // Creating Dataset 
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // Defining Columns 
            DataColumn dc4 = new DataColumn("EMP_ID");
            DataColumn dc5 = new DataColumn("TR_CODE");
            DataColumn dc6 = new DataColumn("EMP_FIRSTNAME");
            DataColumn dc7 = new DataColumn("FNA_ID");
            DataColumn dc8 = new DataColumn("FNA_TITLE");
            DataColumn dc13 = new DataColumn("DPT_ID");
            DataColumn dc14 = new DataColumn("DPT_TITLE");
            DataColumn dc15 = new DataColumn("CRS_ID");
            DataColumn dc16 = new DataColumn("CRS_TITLE");
            DataColumn dc17 = new DataColumn("EENR_NO");
            DataColumn dc18 = new DataColumn("TR_ID");

         
            // Adding into DataTable 
            dt.Columns.Add(dc4);
            dt.Columns.Add(dc5);
            dt.Columns.Add(dc6);
            dt.Columns.Add(dc7);
            dt.Columns.Add(dc8);
            dt.Columns.Add(dc13);
            dt.Columns.Add(dc14);
            dt.Columns.Add(dc15);
            dt.Columns.Add(dc16);
            dt.Columns.Add(dc17);
            dt.Columns.Add(dc18);
          
            // Adding into DataSet 
            ds.Tables.Add(dt);
            //Specify it to Datagrid as DataSource 
            EnrollGrid.DataSource = ds;
            EnrollGrid.DataBind();

        
        }
    }
}
