/*
 * Drives a training-cost page. The user picks a course and then one of its scheduled offerings;
 * the institute list is keyed by the calendar sequence number. That choice loads the offering's
 * seats and dates and binds the enrolled employees into RadGrid1, with an expected cost and each
 * employee's total recorded cost. Choosing AddCost on an enrollment row copies its enrollment,
 * employee and sequence numbers into labels, and these feed every insert, edit and delete of cost
 * lines in gvCostDetail. SeqNo carries the chosen sequence number into BindData and must be set
 * just before each call, because every request gets a new page object with SeqNo back at zero.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Collections.Generic;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class CostOfTraining : BaseClass
    {
        #region Variables

        /// <summary>
        /// Absolute path of the application root.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Global level variable used for the course calendar sequence number.
        /// </summary>
        int SeqNo = 0;

        /// <summary>
        /// Global level variable used for Label control.
        /// </summary>
        Label lblMsg = new Label();

        #endregion

        #region Events

        #region Page Events Region

        /// <summary>
        /// Load Page
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; on postbacks the dropdowns and grids are
            // restored from view state and rebuilt only by the handlers below.
            if (this.Page.IsPostBack)
                return;

            //Check User privilege for Save operation
            UXUtilities.CanView(Request.QueryString["sys"], "6e399731-3221-4c31-a2aa-a529843cbc93", Request.QueryString.ToString());
            // OnLoad reads the "S" query-string value with int.Parse, so a request without it
            // fails here before any data is loaded.
            OnLoad();
            UXUtilities.Refresh(new System.Web.UI.WebControls.LinkButton[] { this.SaveCostOfTraining });
            // Only the course list is filled at first load; institutes, the calendar and
            // enrollments stay empty until a course is chosen.
            GetCourses();
        }

        /// <summary>
        /// Selected Index Change For Courses.
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void ddlCourses_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the "Please Select" entry inserted by GetCourses, so any higher index is
            // a real course.
            if (ddlCourses.SelectedIndex > 0)
            {
                //Get Institutes for selected course
                GetInstitutes();
                //Diable Cost detail for Course if Exist.
                DiableDetail();
                //Clear already heled cost detail for course.
                ClearTextBoxes();
                //Clear Course Detail if any
                ClearCalender();
                //Get Course Detail
                GetCourseCalender(ddlInstitute.SelectedValue);
            }
            else
            {
                //Get Course Detail
                GetCourseCalender("0");
                //Diable Cost detail for Course if Exist.
                DiableDetail();
                //Clear Course Detail if any
                ClearCalender();
            }

        }

        /// <summary>
        /// Selected Index Change for Institutes.
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void ddlInstitute_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the "Please Select" item with value "0"; a real choice passes its
            // TCC_SEQ_NO value on to GetCourseCalender.
            if (ddlInstitute.SelectedIndex > 0)
            {
                //Diable Cost detail for Course if Exist.
                DiableDetail();
                //Clear already heled cost detail for course.
                ClearTextBoxes();
                //Get Enrollment Detail Based on Selected Institute.
                GetCourseCalender(ddlInstitute.SelectedValue);
            }
            else
            {
                //Get Course Detail
                GetCourseCalender("0");
                //Diable Cost detail for Course if Exist.
                DiableDetail();
                //Clear Course Detail if any
                ClearCalender();
            }
        }

        /// <summary>
        /// Grid Data bound for Enrollment Detail.
        /// </summary>
        /// <param name="sender"> System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            // Keeping the first row selected lets DeleteRecord read RadGrid1.SelectedItems[0]
            // without the user clicking a row first.
            if (RadGrid1.Items.Count > 0)
            {
                //Selecting first row by default.
                RadGrid1.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Item Data bound event for Enrollment Grid to attach the tooltip script to the add cost button
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            //Assign client click to Enrollment grid add cost button.
            if (e.Item is GridDataItem)
            {
                // Only data rows carry the AddCost column; header, footer and pager items skip
                // this block.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkDelete = (ImageButton)item["AddCost"].FindControl("lnkAddCost");
                // The client-side handler receives the button's rendered ClientID, so the tooltip
                // anchors to the right row's button even when the grid renders many rows.
                lnkDelete.Attributes.Add("onClick", "ShowRemoveToolTip('" + lnkDelete.ClientID + "')");
            }
        }

        /// <summary>
        /// Item Command Event for Enrollment Grid.
        /// </summary>
        /// <param name="source">System.Object</param>
        /// <param name="e">Telerik.Web.UI.GridCommandEventArgs</param>
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            //Getting Current Row.
            var item = e.Item;
            //Check for Show Detail Button.
            if (e.CommandName.ToString() == "AddCost")
            {
                //Set Selected Index.
                item.Selected = true;
                //Hide messages if any.
                imgerror.Visible = false;
                // Page-level success and error images are cleared so that an earlier save or
                // delete message does not stay beside the cost detail grid.
                imgsuccess.Visible = false;
                LblCostDetail.Visible = true;
                Utilities.SetMessage(this.lblMessage, "", MessageType.Success);
                //Getting Employee ID from Selected row.
                GridDataItem row = (GridDataItem)item;
                // Cell positions are fixed: 2 holds the enrollment number, 3 the employee id and
                // 11 the course calendar sequence number. Moving grid columns changes what is read
                // here and in DeleteRecord. These labels keep the values across postbacks, and the
                // gvCostDetail handlers read them later.
                EnrollNo.Text = row.Cells[2].Text;
                EmpId.Text = row.Cells[3].Text;
                TCCSeq.Text = row.Cells[11].Text;
                // FillDVCostHeadDetail only assigns the data source; the explicit DataBind that
                // follows renders the rows.
                FillDVCostHeadDetail(EnrollNo.Text);
                gvCostDetail.DataBind();
                //Show Course Detail Grid.
                gvCostDetail.Visible = true;
            }
        }

        /// <summary>
        /// Event Handler to delete the selected enrollment
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void Delete_Click(object sender, System.EventArgs e)
        {
            // Every failure, including the privilege check and errors thrown inside DeleteRecord,
            // ends in the catch, which shows ex.Message as an error.
            try
            {
                //Check User privilege for Delete operation
                if (!UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "6e399731-3221-4c31-a2aa-a529843cbc93"))
                    throw new Exception("You are not authorized to delete record");
                // An empty grid means there is no selected row to delete, so the user gets a
                // message instead of an index error in DeleteRecord.
                if (RadGrid1.Items.Count > 0)
                {
                    //Call Function for Deleting selected Enrollment.
                    DeleteRecord();

                    // Menus, groups and the save button are rebuilt after each action, with the
                    // "M" and "S" query-string values.
                    RefreshUrl();
                }
                else
                {
                    // The success image is hidden so that only the error indicator shows beside
                    // the message.
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(this.lblMessage, "No records to delete.", MessageType.Error);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other catch blocks, this one also rebuilds menus through RefreshUrl,
                // so "M" and "S" must still be present in the query string.
                imgerror.Visible = true;
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Update Click for Enrollment.
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void UpdateEnrollment_Click(object sender, EventArgs e)
        {
            // SaveRecord throws for a missing reason or an empty grid, and the catch below turns
            // that message into the page error text.
            try
            {
                //Check User privilege for Update operation
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "6e399731-3221-4c31-a2aa-a529843cbc93"))
                {
                    //Call Function for Saving Enrollment data if available.
                    SaveRecord();

                    // This runs only when SaveRecord returned without throwing, whether or not the
                    // batch update reported success.
                    RefreshUrl();
                }
                else
                    throw new Exception("Your are not authorize to update record");
            }
            catch (Exception ex)
            {
                // A failed update clears the success image, because an earlier save may have left
                // it visible.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
            }
        }
        #endregion
        
        #region Common Events Region

        /// <summary>
        /// common toggle row section for update selection radgrid item
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            (((sender as CheckBox).Parent.Parent) as GridItem).Selected = (sender as CheckBox).Checked;
        }

        /// <summary>
        /// Common Event for Toggle Row
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        protected void ToggleSelectedState(object sender, EventArgs e)
        {
            //Variable Declare.
            GridDataItem dataItem = null;

            //Condition to cheek gidview
            if ((sender as CheckBox).Checked)
            {
                // A checked header box ticks and selects every row on the current grid page; the
                // else branch clears both for every row.
                foreach (object obj in RadGrid1.MasterTableView.Items)
                {
                    //Get Grid Row data item.
                    dataItem = (GridDataItem)obj;
                    (dataItem.FindControl("chkStatus") as CheckBox).Checked = true;
                    //Checking row selected.
                    dataItem.Selected = true;
                }
            }
            else
            {
                // Both the chkStatus box and the row selection are cleared together, so selection
                // and checkbox state stay in step.
                foreach (object obj in RadGrid1.MasterTableView.Items)
                {
                    //Get Grid Row data item.
                    dataItem = (GridDataItem)obj;
                    (dataItem.FindControl("chkStatus") as CheckBox).Checked = false;
                    //Unchecking row selected.
                    dataItem.Selected = false;
                }
            }
        }
        #endregion


        #endregion
        
        #region Methods

        #region Page Methods Region

        /// <summary>
        /// Functionality to perform on form load
        /// </summary>
        private void OnLoad()
        {
            // The master page must contain "contenttitle" and "contentcolumn" controls; if either
            // is missing, the cast result is null and the next line throws.
            HtmlGenericControl titleBox = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            titleBox.InnerText = "Training Completion";
            HtmlGenericControl _contentcolumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            _contentcolumn.Visible = true;
            // Menu group 3 is fixed for this page; only the sub-menu comes from the "S"
            // query-string value.
            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 3);
            Utilities.SetMessage(this.lblMessage, "", MessageType.Success);
            // This preselects index 0 so that a row is already selected when the grid binds later.
            RadGrid1.SelectedIndexes.Add(0);
        }

        /// <summary>
        /// Function to get data from DB and bind grid
        /// </summary>
        private void BindData()
        {
            // SeqNo is the course calendar sequence number; callers set it first, and a zero value
            // loads the rows for no offering.
            IBLEmployeeEnrollment objBLEmployeeEnrollment = TndBLFactory.GetEmployeeEnrollment();
            //Instantiate a new instance of an Envelope Object
            IEnvelope envelope = new Envelope();
            // The envelope carries just the sequence number to the enrollment lookup.
            envelope.SetMaster(SeqNo);
            DataSet ds = (DataSet)objBLEmployeeEnrollment.GetEmployeeEnrollmentInfoByID(envelope).GetMaster();
            // Expected cost is the row count times the first row's fee plus other cost. With 4
            // employees, TCC_COURSEFEE 1500 and TCC_OTHERCOST 250, it gives 4 × (1500 + 250) =
            // 7000. The count is also saved in the rowcount hidden field, which
            // RadGrid1_NeedDataSource reads on later postbacks.
            if (ds.Tables[0].Rows.Count > 0)
            {
                //Getting Count of Employee.
                rowcount.Value = ds.Tables[0].Rows.Count.ToString();

                //Calculating Expected Cost
                float ExpectedCost = int.Parse(rowcount.Value.ToString()) * ((float.Parse(ds.Tables[0].Rows[0]["TCC_COURSEFEE"].ToString())) + (float.Parse(ds.Tables[0].Rows[0]["TCC_OTHERCOST"].ToString())));
                //Assing Expected Cost Value.
                lblExpectedCost.Text = ExpectedCost.ToString();
                // BindTotalCostOfemployee adds a TotalCost column and sets RadGrid1.DataSource,
                // which the next DataBind uses.
                BindTotalCostOfemployee(ds);
                //Bind Grid
                RadGrid1.DataBind();
            }
            else
            {
                // With no enrollments the expected cost is zero, and the empty table is still
                // bound so that the grid shows its empty state.
                lblExpectedCost.Text = "0";
                RadGrid1.DataSource = ds.Tables[0];
                RadGrid1.DataBind();
            }

            // Registered count mirrors the number of enrollment rows, so it becomes "0" when the
            // offering has none.
            if (ds != null)
            {
                //FIll Registered Employees for Selected Institute.
                txtRegistered.Text = ds.Tables[0].Rows.Count.ToString();
            }
        }

        /// <summary>
        /// Telerik raises this for paging, sorting and other implicit rebinds. It reloads
        /// enrollments for the offering currently selected in ddlInstitute rather than relying on
        /// SeqNo, which is zero on a fresh postback.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Explicit rebinds are skipped because BindData has already set the data source before
            // it calls DataBind.
            if (e.RebindReason != GridRebindReason.ExplicitRebind)
            {
                IBLEmployeeEnrollment objBLEmployeeEnrollment = TndBLFactory.GetEmployeeEnrollment();
                //Instantiate a new instance of an Envelope Object
                IEnvelope envelope = new Envelope();
                // ddlInstitute values are TCC_SEQ_NO numbers, and its "Please Select" item has
                // value "0", so int.Parse succeeds for every entry.
                envelope.SetMaster(int.Parse(ddlInstitute.SelectedValue));
                DataSet ds = (DataSet)objBLEmployeeEnrollment.GetEmployeeEnrollmentInfoByID(envelope).GetMaster();
                // The multiplier comes from the rowcount hidden field set by the last BindData,
                // not from this result's row count; it must hold a number or int.Parse throws.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    //Calculating Expected Cost
                    float ExpectedCost = int.Parse(rowcount.Value.ToString()) * ((float.Parse(ds.Tables[0].Rows[0]["TCC_COURSEFEE"].ToString())) + (float.Parse(ds.Tables[0].Rows[0]["TCC_OTHERCOST"].ToString())));
                    //Assing Expected Cost Value.
                    lblExpectedCost.Text = ExpectedCost.ToString();
                    // The whole DataSet assigned on the next line binds through its first table,
                    // the one that just received the TotalCost column.
                    BindTotalCostOfemployee(ds);
                    RadGrid1.DataSource = ds;
                }
                else
                {
                    lblExpectedCost.Text = "0";
                    RadGrid1.DataSource = ds.Tables[0];
                }
            }
        }

        /// <summary>
        /// Adds a TotalCost column and fills it with one lookup per enrollment row through
        /// GetTotalCostOfEmployee, keyed by employee id and enrollment id. The table then becomes
        /// RadGrid1's data source. A grid of 20 employees therefore makes 20 separate
        /// business-layer calls.
        /// </summary>
        private void BindTotalCostOfemployee(DataSet _Enroll)
        {
            // Adding the column without a type makes it a string column, so the integer costs
            // below are stored as their text.
            _Enroll.Tables[0].Columns.Add("TotalCost");
            string empid, enrolid;

            foreach (DataRow dr in _Enroll.Tables[0].Rows)
            {
                if (dr["EMP_ID"].ToString() != "" || dr["EMP_ID"].ToString() != string.Empty && dr["EENR_ID"].ToString() != "" || dr["EENR_ID"].ToString() != string.Empty)
                {
                    empid = dr["EMP_ID"].ToString();
                    enrolid = dr["EENR_ID"].ToString();
                    IBLEmployeeEnrollment objBLEmployeeEnrollment = TndBLFactory.GetEmployeeEnrollment();
                    // The COST value is read from the first row of the result, so the lookup is
                    // expected to return at least one row even when nothing has been recorded.
                    DataSet ds = (DataSet)objBLEmployeeEnrollment.GetTotalCostOfEmployee(empid, enrolid).GetMaster();
                    // An empty COST becomes 0; otherwise Convert.ToInt32 rounds it to a whole
                    // number, so 1250.6 is stored as 1251.
                    if (ds.Tables[0].Rows[0]["COST"].ToString() != "" || ds.Tables[0].Rows[0]["COST"].ToString() != string.Empty)
                        dr["TotalCost"] = Convert.ToInt32(ds.Tables[0].Rows[0]["COST"]);
                    else
                        dr["TotalCost"] = 0;
                }
            }

            // Only the data source is set here; callers decide when DataBind runs.
            RadGrid1.DataSource = _Enroll.Tables[0];
        }

        /// <summary>
        /// Turns the numeric EENR_ISPRESENT flag into a "present" text column: 0 becomes "False"
        /// and any other number becomes "True", so 2 also reads as present.
        /// </summary>
        private void BindCheckBox(DataSet _ds)
        {
            _ds.Tables[0].Columns.Add("present");
            foreach (DataRow dr in _ds.Tables[0].Rows)
            {
                // The flag must hold integer text, or int.Parse throws for that row.
                if (int.Parse(dr["EENR_ISPRESENT"].ToString()) == 0)
                {
                    dr["present"] = "False";
                }
                else
                    dr["present"] = "True";
            }
        }
        /// <summary>
        /// Binds a page of rows with custom paging: the grid's total comes from the "Count" table,
        /// and only the rows of the first table are shown.
        /// </summary>
        protected void populateMasterPanel(DataSet dts)
        {

            try
            {
                RadGrid1.AllowCustomPaging = true;
                // VirtualItemCount tells the pager how many rows exist in total. For example, 45
                // with a page size of 10 yields 5 pages, even though this page's table holds at
                // most 10 rows.
                RadGrid1.VirtualItemCount = int.Parse(dts.Tables["Count"].Rows[0][0].ToString());
                txtRegistered.Text = dts.Tables["Count"].Rows[0][0].ToString();
                RadGrid1.DataSource = dts.Tables[0].DefaultView;
                RadGrid1.DataBind();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the stored absent reason and presence flag from each data row into the grid row
        /// at the same position, so the table and RadGrid1.Items must be in the same order. The
        /// table must not hold more rows than the grid.
        /// </summary>
        private void GetEnrollmentwithPaging(DataSet _ds)
        {
            if (_ds != null)
                if (_ds.Tables.Count > 0)
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        int i = 0;
                        foreach (DataRow dr in _ds.Tables[0].Rows)
                        {
                            // Rows are matched by position alone; a table row beyond the last grid
                            // item throws an index error.
                            GridDataItem item = RadGrid1.Items[i];
                            CheckBox checkBox = (CheckBox)item.FindControl("chkStatus");
                            RadTextBox _reason = (RadTextBox)item.FindControl("txtReason");
                            if (dr["EENR_ABSENTREASON"].ToString() != null && dr["EENR_ABSENTREASON"].ToString() != string.Empty)
                            {
                                _reason.Text = dr["EENR_ABSENTREASON"].ToString();
                            }
                            else
                            {
                                _reason.Text = "";
                            }

                            // Only a flag of exactly 1 ticks the box; 0 or any other value leaves
                            // it unticked.
                            if (Convert.ToInt16(dr["EENR_ISPRESENT"]) == 1)
                            {
                                checkBox.Checked = true;
                            }
                            else
                            {
                                checkBox.Checked = false;
                            }
                            i++;
                        }
                    }
        }

        /// <summary>
        /// Function to get Courses
        /// </summary>
        private void GetCourses()
        {
            //First Clear Course items if any
            ddlCourses.Items.Clear();
            //Get Enrolled Courses
            IBLEmployeeEnrollment objBLEmployeeEnrollment = TndBLFactory.GetEmployeeEnrollment();
            //Instantiate a new instance of an Envelope Object
            IEnvelope envelope = new Envelope();
            //Getting Courses from Database.
            DataSet dsCourse = (DataSet)objBLEmployeeEnrollment.GetEnrolledCourses().GetMaster();
            //Binding Course to Drop down list.
            ddlCourses.DataSource = dsCourse.Tables[0];
            ddlCourses.DataTextField = "CRS_TITLE";
            ddlCourses.DataValueField = "CRS_ID";
            ddlCourses.DataBind();
            // The inserted item has text and value "Please Select", and the SelectedIndex > 0
            // checks rely on it sitting at index 0.
            ddlCourses.Items.Insert(0, "Please Select");
        }

        /// <summary>
        /// Function to get Institute
        /// </summary>
        private void GetInstitutes()
        {
            //First Clear Institute items if any
            ddlInstitute.Items.Clear();
            //Get Course Calendar
            IBLCourseCalendar objCourseCalendar = TndBLFactory.GetCourseCalendar();
            //Create Envelope Instance.
            IEnvelope envelope = new Envelope();
            //Set Course Object.
            envelope.SetMaster(ddlCourses.SelectedValue);
            //Getting Institutes for Selected Course.
            DataSet dsInstitutes = (DataSet)objCourseCalendar.GetAllCourseCalendarInstitute(envelope).GetMaster();
            //Binding Institutes to drop down list.
            ddlInstitute.DataSource = dsInstitutes.Tables[0];
            ddlInstitute.DataTextField = "INSTITUTE";
            // The value of each institute entry is the course calendar sequence number, not an
            // institute id; GetCourseCalender, NeedDataSource and SaveRecord all treat it that
            // way.
            ddlInstitute.DataValueField = "TCC_SEQ_NO";
            ddlInstitute.DataBind();
            // Value "0" matches the "0" passed to GetCourseCalender when nothing is chosen, so
            // parsing the selected value never fails.
            ddlInstitute.Items.Insert(0, new ListItem("Please Select", "0"));
        }

        /// <summary>
        /// Function to Clear Calender Detail.
        /// </summary>
        private void ClearCalender()
        {
            // Resets the offering fields that GetCourseCalender fills, so a course change does not
            // show the previous offering's seats and dates.
            txtAvailSeats.Text = string.Empty;
            txtRegistered.Text = string.Empty;
            rdp_CourseOfferingDate.Clear();
            rdp_CourseOfferingDateTo.Clear();
        }

        /// <summary>
        /// Function to clear Textboxes
        /// </summary>
        private void ClearTextBoxes()
        {
            EnrollNo.Text = string.Empty;
            EmpId.Text = string.Empty;
            // TCCSeq is reset to "0" rather than emptied, because the AddNew handler passes it to
            // Convert.ToInt32.
            TCCSeq.Text = "0";
        }

        /// <summary>
        /// Function to Diable Controls for Course Detail
        /// </summary>
        private void DiableDetail()
        {
            gvCostDetail.Visible = false;
            LblCostDetail.Visible = false;
        }


        /// <summary>
        /// Function to Reset Controls
        /// </summary>
        private void ResetForm()
        {
            // Clears the page messages and reselects the first row after each rebind; callers that
            // report success turn the success image back on afterward.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(this.lblMessage, "", MessageType.Success);
            if (RadGrid1.Items.Count > 0)
            {
                //Selecting first row by default.
                RadGrid1.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Function to get Couse Calender
        /// </summary>
        private void GetCourseCalender(string InstituteID)
        {
            // InstituteID is a course calendar sequence number in text form; "0" stands for no
            // selection.
            IBLCourseCalendar objCourseCalendar = TndBLFactory.GetCourseCalendar();
            //Create Enveloper Instance.
            IEnvelope envelope = new Envelope();
            //Set Course Calendar Object.
            envelope.SetMaster(InstituteID);
            // The offering's first row supplies maximum seats and its from and to dates.
            DataSet _dsCourseCalender = (DataSet)objCourseCalendar.GetCourseCalendarBySequence(envelope).GetMaster();
            if (_dsCourseCalender != null)
            {
                if (_dsCourseCalender.Tables.Count > 0)
                {
                    if (_dsCourseCalender.Tables[0].Rows.Count > 0)
                    {
                        // The values go in as text; the date pickers parse them through
                        // DbSelectedDate.
                        txtAvailSeats.Text = _dsCourseCalender.Tables[0].Rows[0]["TCC_MAX_SEATS"].ToString();
                        rdp_CourseOfferingDate.DbSelectedDate = _dsCourseCalender.Tables[0].Rows[0]["TCC_FROMDATE"].ToString();
                        rdp_CourseOfferingDateTo.DbSelectedDate = _dsCourseCalender.Tables[0].Rows[0]["TCC_TODATE"].ToString();
                        // SeqNo is set from the argument before BindData, because BindData reads
                        // only the field.
                        SeqNo = int.Parse(InstituteID);
                        //Get enrollment data.
                        BindData();
                        //Reset Controls.
                        ResetForm();
                    }
                    else
                    {
                        // With no matching offering, enrollments are loaded for sequence 0, which
                        // clears the grid and sets the expected cost and registered count to their
                        // empty values.
                        SeqNo = 0;
                        //Get enrollment data.
                        BindData();
                        //Reset Controls.
                        ResetForm();
                    }
                }
            }
        }

        /// <summary>
        /// Delete Record
        /// </summary>
        private void DeleteRecord()
        {
            IBLEmployeeEnrollment objEnrollment = TndBLFactory.GetEmployeeEnrollment();
            EmployeeEnrollmentSchema enrollmentSchema = new EmployeeEnrollmentSchema();
            //Instantiate a new instance of an Envelope Object
            IEnvelope envelope = new Envelope();
            int isValid = 0;
            //Getting Employee ID from Selected row.
            enrollmentSchema.EmployeeEnrollmentID = RadGrid1.SelectedItems[0].Cells[2].Text;
            // Cell 11 holds the calendar sequence number; it is used both for the removal and to
            // rebind the same offering afterward.
            enrollmentSchema.SequenceNo = int.Parse(RadGrid1.SelectedItems[0].Cells[11].Text);
            envelope.SetMaster(enrollmentSchema);
            // Remove must return 1 for the grid to refresh and the success message to appear; any
            // other value leaves the page as it was, with no message.
            isValid = objEnrollment.Remove(envelope);
            if (isValid == 1)
            {

                // The deleted row's own sequence number is reused so that the rebind shows the
                // remaining enrollments of the same offering.
                SeqNo = enrollmentSchema.SequenceNo;
                BindData();
                ResetForm();
                imgsuccess.Visible = true;
                Utilities.SetMessage(this.lblMessage, "Record Deleted Successfully.", MessageType.Success);
            }

        }

        /// <summary>
        /// Function to get the maximum assessment form sequence id.
        /// </summary>
        private int GetSeqID()
        {
            //Create BL object.
            IBLAssesmentForm objAssesmentForm = RecruitmentBLFactory.GetAssesmentForm();
            //Instantiate a new instance of an Envelope Object
            IEnvelope envelope = new Envelope();
            //Getting max no from Database.
            DataSet dsSeqNo = (DataSet)objAssesmentForm.GetMaxSeqId().GetMaster();
            int SeqNo;
            // An empty ASF_SEQ_NO means no assessment form exists yet, and 1 is returned.
            // Otherwise the stored number is returned as it is.
            string SeqNoAssessment = dsSeqNo.Tables[0].Rows[0]["ASF_SEQ_NO"].ToString();
            if (SeqNoAssessment == string.Empty || SeqNoAssessment == "")
            {
                SeqNo = 1;
            }
            else
            {
                SeqNo = int.Parse(dsSeqNo.Tables[0].Rows[0]["ASF_SEQ_NO"].ToString());
            }

            return SeqNo;
        }

        /// <summary>
        /// Function to save data.
        /// </summary>
        private void SaveRecord()
        {
            //Check Valid Inputs
            Utilities.CheckInvalidCharacters(txtAvailSeats.Text);
            // Both offering fields are checked for invalid characters before anything is built; a
            // failing check stops the save.
            Utilities.CheckInvalidCharacters(txtRegistered.Text);
            //List For Enroll data.
            List<Object> list = new List<object>();
            //Get employee Enrollment Business Object.
            IBLEmployeeEnrollment objEnrollment = TndBLFactory.GetEmployeeEnrollment();
            //Instantiate a new instance of a Cost of Training Schema Object
            CostOfTrainingSchema costSchema = new CostOfTrainingSchema();
            //Instantiate a new instance of an Envelope Object
            IEnvelope envelope = new Envelope();
            int isValid = 0;
            //Loop thru employee enrolment list.
            if (RadGrid1.Items.Count > 0)
            {
                // Every row on the grid becomes one EmployeeEnrollmentSchema. The list is sent in
                // a single EditPresentStatus call, so one row that fails validation stops the save
                // for all of them.
                foreach (GridDataItem item in RadGrid1.Items)
                {
                    EmployeeEnrollmentSchema enrollSchema = new EmployeeEnrollmentSchema();
                    CheckBox checkBox = (CheckBox)item.FindControl("chkStatus");
                    RadTextBox _reason = (RadTextBox)item.FindControl("txtReason");
                    //Assing enrollment ID.
                    enrollSchema.EmployeeEnrollmentID = item.Cells[2].Text;
                    //Check for checkbox.
                    enrollSchema.IsPresent = checkBox.Checked;
                    // A ticked row must carry reason text; an empty reason throws before any row
                    // is written. An unticked row takes whatever reason text it has, including
                    // none.
                    if (checkBox.Checked)
                    {
                        if (_reason.Text == string.Empty)
                        {
                            throw new Exception("Please Enter reason");
                        }
                        enrollSchema.AbsentReason = _reason.Text;
                    }
                    else
                    {
                        enrollSchema.AbsentReason = _reason.Text;
                    }

                    list.Add(enrollSchema);

                }


                // The whole list goes into the envelope as one master object for the batch update.
                envelope.SetMaster(list);
                //Call Database procedure to modify enrollment data for present status.
                isValid = objEnrollment.EditPresentStatus(envelope);
            }
            else
            {
                throw new Exception("No records to edit.");
            }
            //If record is saved successfully.
            if (isValid == 1)
            {

                // After a successful save, the grid reloads for the offering still selected in
                // ddlInstitute.
                SeqNo = Convert.ToInt32(ddlInstitute.SelectedValue);
                //Lets sending SeqNo and getting data.
                BindData();
                //Reset for values.
                ResetForm();
                //Set Success Control.
                imgsuccess.Visible = true;
                Utilities.SetMessage(this.lblMessage, "Record saved Successfully.", MessageType.Success);
            }

        }

        /// <summary>
        /// Rebuilds the save button state, menus and groups from the "M" and "S" query-string
        /// values; either one missing makes int.Parse throw.
        /// </summary>
        private void RefreshUrl()
        {
            //Refresh the PAGE with Masters and sub masters
            UXUtilities.Refresh(new System.Web.UI.WebControls.LinkButton[] { this.SaveCostOfTraining });
            // Unlike OnLoad, which fixes menu group 3, this takes the menu group from the "M"
            // value.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Function to Get Sequence no of Course
        /// </summary>
        /// <param name="CRSID">Course ID</param>
        /// <returns>SEQUENCE NO</returns>
        private int GetMaxCourseDetailSeqNo(string CRSID)
        {
            // Reads a stored cost-of-training number for the course; when the value is empty, 1 is
            // used instead.
            IBLEmployeeEnrollment objBLEmployeeEnrollment = TndBLFactory.GetEmployeeEnrollment();
            DataSet ds = (DataSet)objBLEmployeeEnrollment.GetMaxCostOfTrainingID(CRSID).GetMaster();
            // Only the first cell of the first row is read, so the query must return at least one
            // row even for a course with no cost lines.
            if (ds.Tables[0].Rows[0][0].ToString() == "" || ds.Tables[0].Rows[0][0].ToString() == null)
                return 1;
            else
                return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// Function to Fill Cost Detail for Selected Enrollment
        /// </summary>
        /// <param name="EnrollNO">Enrollment Number</param>
        private void FillDVCostHeadDetail(string EnrollNO)
        {
            // Loads the cost lines of one enrollment into gvCostDetail's data source; callers bind
            // it themselves or let Telerik bind it during NeedDataSource.
            IBLEmployeeEnrollment objBLEmployeeEnrollment = TndBLFactory.GetEmployeeEnrollment();
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(EnrollNO);
            // The enrollment number taken from the AddCost row is the only key for the lookup, so
            // an empty EnrollNo label loads the lines for an empty key.
            DataSet dsCourseDetail = (DataSet)objBLEmployeeEnrollment.GetTrainingCostByID(envelope).GetMaster();
            gvCostDetail.DataSource = dsCourseDetail.Tables[0];
        }

        /// <summary>
        /// Handles the DeleteCommand event of the gvCostDetail control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridCommandEventArgs" /> instance containing the event data.</param>
        protected void gvCostDetail_DeleteCommand(object source, GridCommandEventArgs e)
        {
            //Get a GridDataItem instance for the selected item.
            GridDataItem item = (GridDataItem)e.Item;
            //Get Course ID from Selected Row.
            string CRSID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CRS_ID"].ToString();
            //Get Cost of Course Sequence No.
            int CostOfTrainingID = Convert.ToInt32(item.OwnerTableView.DataKeyValues[item.ItemIndex]["COT_ID"]);
            //Get Course Business Logic Instance.
            IBLEmployeeEnrollment objCourse = TndBLFactory.GetEmployeeEnrollment();
            //Create a Course Schema Object.
            CostOfTrainingSchema objCostSchema = new CostOfTrainingSchema();
            //Instantiate a new instance of an Envelope Object.
            IEnvelope env = new Envelope();
            try
            {
                //Set Course ID.
                objCostSchema.CourseID = CRSID;
                //Set Cost of Couse Sequence No.
                objCostSchema.CostOFTrainingID = CostOfTrainingID;
                //Put Course schema into Envelope.
                env.SetMaster(objCostSchema);
                //Lets call delete function from Business Logic.
                int IsValid = objCourse.RemoveCostOfTraining(env);
                // Only a result of 1 refreshes the cost grid and shows the message; other results
                // leave the grid as it was.
                if (IsValid == 1)
                {
                    FillDVCostHeadDetail(EnrollNo.Text);
                    gvCostDetail.DataBind();
                    //Send a littel message to user.
                    Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                    // lblMsg is added to the grid's own controls, so the message shows inside the
                    // cost detail area instead of the page-level label.
                    gvCostDetail.Controls.Add(lblMsg);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMsg, "Unable to Delete Course Detail. Reason: " + ex.Message, MessageType.Error);
                gvCostDetail.Controls.Add(lblMsg);
                // Cancelling the command stops Telerik from going on with the delete after a
                // failure.
                e.Canceled = true;
            }
        }

        /// <summary>
        /// Handles the UpdateCommand event of the gvCostDetail control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridCommandEventArgs" /> instance containing the event data.</param>
        protected void gvCostDetail_UpdateCommand(object source, GridCommandEventArgs e)
        {
            //Get a GridEditFormItem instance of the command.
            GridEditableItem item = e.Item as GridEditableItem;
            //Get Course ID from Selected Row.
            string CRSID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CRS_ID"].ToString();
            //Get Cost of Course Sequence No.
            int CostOfTrainingID = Convert.ToInt32(item.OwnerTableView.DataKeyValues[item.ItemIndex]["COT_ID"]);
            //Get Course Schedule Table Key ID.
            int TableKeyID = Convert.ToInt32(item.OwnerTableView.DataKeyValues[item.ItemIndex]["TCC_SEQ_NO"]);

            // Row values come from the data keys, which must include CRS_ID, COT_ID and
            // TCC_SEQ_NO, while the edited values come from the edit template controls.
            DropDownList _ddl = (DropDownList)item["TCH_TITLE"].FindControl("ddlCostHeadEdit");
            //TextBox for Cost.
            TextBox _txt = (TextBox)item["TCH_COST"].FindControl("txtCostEdit");
            try
            {
                //Get Course Business Logic Instance.
                IBLEmployeeEnrollment objCourse = TndBLFactory.GetEmployeeEnrollment();
                //Create a Course Schema Object.
                CostOfTrainingSchema objCostSchema = new CostOfTrainingSchema();
                IEnvelope env = new Envelope();

                int IsValid = 0;

                //Set Course ID.
                objCostSchema.CourseID = CRSID;
                //Set Cost of Couse Sequence No.
                objCostSchema.CostOFTrainingID = CostOfTrainingID;
                objCostSchema.SequenceNo = TableKeyID;
                // An empty cost box leaves TrainingCost at the schema's default. Text that is not
                // a whole number, such as "12.5", makes Convert.ToInt32 throw, and the catch
                // reports it.
                if (_txt.Text != string.Empty)
                    objCostSchema.TrainingCost = Convert.ToInt32(_txt.Text);
                // Each cost-head value is "id,title"; the part before the first comma is the id,
                // so "7,Travel" gives "7". Leaving "Please Select" chosen leaves the cost head
                // unset.
                if (_ddl.SelectedIndex > 0)
                    objCostSchema.TrainingCostHeadID = _ddl.SelectedValue.Split(',')[0].ToString();
                // The enrollment and employee numbers come from the labels filled when AddCost was
                // clicked on the enrollment grid.
                objCostSchema.EnrollmentID = EnrollNo.Text;
                objCostSchema.EmployeeID = EmpId.Text;


                //Put Course schema into Envelope.
                env.SetMaster(objCostSchema);
                //Lets call edit function from Business Logic.
                IsValid = objCourse.EditCostOfTraining(env);
                // On success the cost lines are reloaded and bound so that the edited row shows
                // its saved values.
                if (IsValid == 1)
                {
                    FillDVCostHeadDetail(EnrollNo.Text);
                    gvCostDetail.DataBind();
                    //Send a littel message to user.
                    Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                    gvCostDetail.Controls.Add(lblMsg);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMsg, "Unable to update Training Cost Detail. Reason: " + ex.Message, MessageType.Error);
                gvCostDetail.Controls.Add(lblMsg);
                // A cancelled update keeps the row in edit mode, so the user can correct the
                // input.
                e.Canceled = true;
            }
        }

        /// <summary>
        /// Handles the NeedDataSource event of the gvCostDetail control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs" /> instance containing the event data.</param>
        protected void gvCostDetail_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Implicit rebinds, such as paging or entering edit mode, reload by the enrollment
            // number kept in the EnrollNo label; explicit rebinds are skipped because the handlers
            // have already set the source.
            if (e.RebindReason != GridRebindReason.ExplicitRebind)
            {
                FillDVCostHeadDetail(EnrollNo.Text);
            }
        }

        /// <summary>
        /// Handles the ItemDataBound event of the gvCostDetail control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridItemEventArgs" /> instance containing the event data.</param>
        protected void gvCostDetail_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // The edit-mode row gets a cost-head list with its current head preselected, and the
            // footer gets the same list for adding a new line.
            if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                //Filling Cost Head Detail for respective Course Calender Schedule.
                IBLOperations objCostHead = SetupBLFactory.GetTrainingCostHead();
                IEnvelope env = new Envelope();
                // Every cost head is listed, whatever its record status.
                DataSet ds = (DataSet)objCostHead.GetAll(RecordStatus.All).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ListItem lt1 = new ListItem();
                    lt1.Value = "0";
                    lt1.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    DropDownList _ddl = (DropDownList)item["TCH_TITLE"].FindControl("ddlCostHeadEdit");
                    if (_ddl != null)
                    {
                        _ddl.Items.Add(lt1);
                        foreach (DataRow _dr in ds.Tables[0].Rows)
                        {
                            ListItem lt = new ListItem();
                            // The value packs id and title as "id,title", for example
                            // "12,Accommodation". Handlers split on the first comma to recover the
                            // id.
                            lt.Value = _dr["TCH_ID"].ToString() + "," + _dr["TCH_TITLE"].ToString();
                            lt.Text = _dr["TCH_TITLE"].ToString();
                            _ddl.Items.Add(lt);
                        }
                        //Assing Selected Value for Cost Head.
                        string chi_id = item.OwnerTableView.DataKeyValues[item.ItemIndex]["TCH_ID"].ToString();
                        foreach (ListItem list in _ddl.Items)
                        {
                            if (list.Value == "0")
                            {
                                continue;
                            }
                            else
                            {
                                // The "0" placeholder is skipped. The id part of each value is
                                // compared with the row's TCH_ID key, and the first match is
                                // selected; with no match, the placeholder stays selected.
                                if (list.Value.Split(',')[0].Equals(chi_id))
                                {
                                    list.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            //For Footer Item.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                //Filling Cost Head Detail for respective Course Calender Schedule.
                IBLOperations objCostHead = SetupBLFactory.GetTrainingCostHead();
                IEnvelope env = new Envelope();
                DataSet ds = (DataSet)objCostHead.GetAll(RecordStatus.All).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ListItem lt1 = new ListItem();
                    lt1.Value = "0";
                    lt1.Text = "Please Select";
                    // The footer list has no preselection, so a new line starts at "Please
                    // Select".
                    GridFooterItem item = (GridFooterItem)e.Item;
                    DropDownList _ddl = (DropDownList)item["TCH_TITLE"].FindControl("ddlCostHeadAdd");
                    if (_ddl != null)
                    {
                        _ddl.Items.Add(lt1);
                        foreach (DataRow _dr in ds.Tables[0].Rows)
                        {
                            ListItem lt = new ListItem();
                            lt.Value = _dr["TCH_ID"].ToString() + "," + _dr["TCH_TITLE"].ToString();
                            lt.Text = _dr["TCH_TITLE"].ToString();
                            _ddl.Items.Add(lt);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Handles the footer's AddNew command: it builds a cost line from the footer controls and
        /// the selected course, sequence, enrollment and employee, inserts it, then rebinds
        /// gvCostDetail.
        /// </summary>
        protected void gvCostDetail_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    GridFooterItem item = (GridFooterItem)e.Item;
                    DropDownList _ddl = (DropDownList)item["TCH_TITLE"].FindControl("ddlCostHeadAdd");
                    TextBox _txt = (TextBox)item["TCH_COST"].FindControl("txtCostAdd");
                    IBLEmployeeEnrollment objCourse = TndBLFactory.GetEmployeeEnrollment();
                    CostOfTrainingSchema objCostSchema = new CostOfTrainingSchema();
                    IEnvelope env = new Envelope();
                    int IsValid = 0;

                    // A course must be chosen; otherwise the exception sends control to the catch,
                    // which shows the message inside the grid.
                    if (ddlCourses.SelectedIndex > 0)
                    {
                        objCostSchema.CourseID = ddlCourses.SelectedValue;
                        // The cost-of-training number is the value read for this course, or 1 when
                        // none is stored.
                        objCostSchema.CostOFTrainingID = GetMaxCourseDetailSeqNo(ddlCourses.SelectedValue);
                    }
                    else
                    {
                        throw new Exception("Please Select Course.");
                    }

                    // TCCSeq holds the enrollment row's cell 11 after AddCost, or "0" after
                    // ClearTextBoxes, so Convert.ToInt32 always gets a number from those paths.
                    objCostSchema.SequenceNo = Convert.ToInt32(TCCSeq.Text);
                    if (_txt.Text != string.Empty)
                        objCostSchema.TrainingCost = Convert.ToInt32(_txt.Text);
                    // As in the update handler, index 0 is the placeholder, and the id is the part
                    // of the value before the first comma.
                    if (_ddl.SelectedIndex > 0)
                        objCostSchema.TrainingCostHeadID = _ddl.SelectedValue.Split(',')[0].ToString();
                    objCostSchema.EnrollmentID = EnrollNo.Text;
                    objCostSchema.EmployeeID = EmpId.Text;
                    env.SetMaster(objCostSchema);
                    IsValid = objCourse.InsertCostOfTraining(env);
                    if (IsValid == 1)
                    {
                        FillDVCostHeadDetail(EnrollNo.Text);
                        gvCostDetail.DataBind();
                        //Send a littel message to user.
                        Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                        gvCostDetail.Controls.Add(lblMsg);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, "Unable to insert Training Cost Detail. Reason: " + ex.Message, MessageType.Error);
                    gvCostDetail.Controls.Add(lblMsg);
                    e.Canceled = true;
                    // The error is shown through lblMsg inside the cost grid, so the page-level
                    // error image is hidden.
                    imgerror.Visible = false;
                }
            }
        }
        
       
        #endregion

        #endregion

    }
}
