/*
 * Drives a training-completion page: the user picks a course, then one of its calendar sessions,
 * and the page shows that session's details and an enrollment grid whose rows carry each
 * employee's total training cost. Saving the grid records attendance for every enrolled row, and
 * an absent row needs a reason. The AddCost row command copies the row's enrollment, calendar and
 * employee ids into hidden fields and opens a modal cost grid. Saving costs uses those hidden
 * fields, the active period and the training year, then recomputes the employee's total and stores
 * it as utilized budget. All state between postbacks lives in controls and hidden fields, because
 * the page object is rebuilt on every request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using AjaxControlToolkit;
using System.Data.OleDb;


namespace TORSADEX.HR.HRIS.UX


{
    public partial class TrainingCompletion : BaseClass
    {
        string root = VirtualPathUtility.ToAbsolute("~");
        int SeqNo = 0;
        Label lblMsg = new Label();

        /// <summary>
        /// Running total for the cost popup; it starts at zero on each request and only
        /// txtCost_TextChanged adds to it.
        /// </summary>
        double _totalCost = 0;
        /// <summary>
        /// Chooses both the course label format and the sort column in GetAllActiveCourse; values
        /// "1" to "4" are handled there.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];        

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks rely on view state and the grids'
            // NeedDataSource handlers.
            if (Page.IsPostBack) return;

            UXUtilities.CanView(Request.QueryString["sys"], "6e399731-3221-4c31-a2aa-a529843cbc93", Request.QueryString.ToString());
            OnLoad();
         
            UXUtilities.Refresh(new LinkButton[] { btnUpdateEnrollment });
            // Only the course list is filled here; the calendar list and enrollment grid stay
            // empty until a course and a session are chosen.
            GetAllActiveCourse();
        }

        protected void ddlcourse_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Index 0 is the inserted "Please Select" item, so only an index above 0 is a real
            // course.
            if (ddlCourse.SelectedIndex > 0)
            {
                GetCalenderCoursesByCourseId(ddlCourse.SelectedValue);
            }
            else if (ddlCourse.SelectedIndex == 0)
                GetCalenderCoursesByCourseId(string.Empty);


            // A course change drops any chosen session, so the session details and the enrollment
            // grid are emptied to match.
            ClearCalendarMasterData();
            GetEnrollmentsByCalendarId(string.Empty);
            RadGrid1.DataBind();
        }

        protected void ddlCourseCalender_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Index 0 is the "Please Select" item; choosing it blanks the session fields and
            // rebinds the grid with no calendar id.
            if (ddlCourseCalender.SelectedIndex > 0)
            {
                BindMasterInfo(ddlCourseCalender.SelectedValue);
                GetEnrollmentsByCalendarId(ddlCourseCalender.SelectedValue);
                RadGrid1.DataBind();
            }
            else if (ddlCourseCalender.SelectedIndex == 0)
            {
                ClearCalendarMasterData();
                GetEnrollmentsByCalendarId(string.Empty);
                RadGrid1.DataBind();
            }
        }

        protected void RadGrid1_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            GridItem item = e.Item;
            if (e.CommandName.ToString() == "AddCost")
            {
                _totalCost = 0;
                // The row is marked selected first so that SelectedItems[0] below is the clicked
                // row; cells are read by position, so indexes 2, 3, 4, 6 and 7 must follow the
                // column order of RadGrid1.
                item.Selected = true;
                hEnrId.Value = "";
                hTccId.Value = "";
                hEmpId.Value = "";
                lblEmpName.Text = string.Empty;
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", TORSADEX.HR.HRIS.CORE.MessageType.Success);

                imgerrorCost.Visible = false;
                imgsuccessCost.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessageCost, "", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                LblCostDetail.Visible = true;

                hEnrId.Value = RadGrid1.SelectedItems[0].Cells[2].Text;
                hTccId.Value = RadGrid1.SelectedItems[0].Cells[3].Text;
                hEmpId.Value = RadGrid1.SelectedItems[0].Cells[4].Text;
                string empMessege = "(" + RadGrid1.SelectedItems[0].Cells[6].Text + ")--" + RadGrid1.SelectedItems[0].Cells[7].Text;                
                lblEmpName.Text = empMessege;

                // GetCostHead only sets the data source, so DataBind is needed here;
                // txtCost_TextChanged then fills the footer total before the popup is shown.
                GetCostHead(hEnrId.Value, hTccId.Value);
                gvCostDetail.DataBind();
                txtCost_TextChanged(null, null);
                gvCostDetail.Visible = true;

                ModalPopupEnrollment.Show();
            }

        }

        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // The first bind is skipped; later rebinds such as paging or sorting reload
            // enrollments for the chosen session, and leave the grid alone when none is chosen.
            if (e.RebindReason != Telerik.Web.UI.GridRebindReason.InitialLoad)
            {
                if (ddlCourseCalender.SelectedIndex > 0)
                    GetEnrollmentsByCalendarId(ddlCourseCalender.SelectedValue);
            }
        }

        protected void btnUpdateEnrollment_Click(object sender, EventArgs e)
        {
            try
            {
                // The Token value comes from the "User" dictionary in session; when the check
                // fails, the thrown exception goes to the catch below and its text is shown in
                // lblMessage.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "6e399731-3221-4c31-a2aa-a529843cbc93"))
                {
                    UpdateEnrollment();
                    // RefreshUrl parses the "M" and "S" query values, so a missing or non-numeric
                    // value raises an error that is reported the same way.
                    RefreshUrl();

                }
                else
                {
                    throw new Exception("Your are not authorize to update record");
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }

        protected void btnAddCost_Click(object sender, EventArgs e)
        {
            // Any exception from saving, including those raised by the business layer, is shown in
            // the popup's own message label and not on the page.
            try
            { SaveCost(); }
            catch (Exception ex)
            {
                imgerrorCost.Visible = true;
                imgsuccessCost.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessageCost, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }

        protected void ddlCourseCalender_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            // GetCalenderCoursesByCourseId sets only the value field, so the display text comes
            // from TCC_DESCRIPTION here as each item binds.
            e.Item.Text = ((DataRowView)e.Item.DataItem)["TCC_DESCRIPTION"].ToString();
            e.Item.Value = ((DataRowView)e.Item.DataItem)["TCC_ID"].ToString();
        }

        protected void gvCostDetail_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // Reloads cost heads from the hidden enrollment and calendar ids, which AddCost set,
            // so a rebind keeps showing the same employee's costs.
            if (e.RebindReason != Telerik.Web.UI.GridRebindReason.InitialLoad)
            {
                GetCostHead(hEnrId.Value, hTccId.Value);
            }
        }

        /// <summary>
        /// Sums every non-empty cost box into _totalCost, writes it to the footer label with two
        /// decimals and saves the raw number in HtotalUtilized. For example, boxes holding 150 and
        /// 25.5 give 175.5, the label shows 175.50 and HtotalUtilized holds 175.5. When every box
        /// is empty, neither the label nor HtotalUtilized changes.
        /// </summary>
        protected void txtCost_TextChanged(object sender, EventArgs e)
        {

            GridDataItem item;
            Telerik.Web.UI.RadNumericTextBox txtCost;

            foreach (GridDataItem item1 in gvCostDetail.Items)
            {
                item = item1;
                txtCost = (Telerik.Web.UI.RadNumericTextBox)item.FindControl("txtCost");

                // Each pass reads the single footer row of gvCostDetail, which holds the total
                // label.
                GridFooterItem footer = (GridFooterItem)gvCostDetail.MasterTableView.GetItems(GridItemType.Footer)[0];
                Label lbl = (Label)footer.FindControl("lblTotalCost");

                if (!string.IsNullOrEmpty(txtCost.Text))
                {
                    if (txtCost.Text != "0")
                        _totalCost += Convert.ToDouble(txtCost.Text);

                    if (lbl.Text != null)
                    {
                        decimal tot = Convert.ToDecimal(_totalCost);
                        lbl.Text = tot.ToString("#,##0.00");
                        
                        HtotalUtilized.Value = _totalCost.ToString();
                    }
                    else
                        lbl.Text = "0.00";
                }
            }

        }

        #region USER DEFINED FUNCTION
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Training Completion";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // Menu group 3 is fixed and the "S" query value is parsed with int.Parse, so the page
            // needs a numeric S parameter in its URL.
            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 3);
            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", TORSADEX.HR.HRIS.CORE.MessageType.Success);
            // The first row is preselected in RadGrid1.
            RadGrid1.SelectedIndexes.Add(0);
        }


        private void GetAllActiveCourse()
        {
            IBLCourse courseBl = SetupBLFactory.GetCourse();
            IEnvelope basebl = new Envelope();

            DataSet ds = (DataSet)courseBl.GetAllActiveCourses().GetMaster();

            // Adds a computed "Desc" column: orders "1" and "2" show "(code) title", while "3" and
            // "4" show "title (code)". For example, code HR101 with title Safety gives "(HR101)
            // Safety" for order 1.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CRS_CODE+')' + ' ' + CRS_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "CRS_TITLE + ' ' + '('+CRS_CODE+')'");

            DataView dv = new DataView();
            dv.Table = ds.Tables[0];
            // Orders "1" and "4" sort by code, while "2" and "3" sort by title, so each label
            // format can be paired with either sort.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "CRS_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "CRS_TITLE";

            ddlCourse.DataSource = dv;
            ddlCourse.DataTextField = "Desc";
            ddlCourse.DataValueField = "CRS_ID";
            ddlCourse.DataBind();
            // The placeholder sits at index 0 with value "0", and the selection handlers rely on
            // that position.
            ddlCourse.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));

        }

        private void GetCalenderCoursesByCourseId(string _crsId)
        {
            // Old sessions are removed first, so sessions from a previous course never stay in the
            // list.
            ddlCourseCalender.Items.Clear();

            IBLRecommendation recBL = TndBLFactory.GetRecommendation();
            IEnvelope basebl = new Envelope();

            DataSet ds = (DataSet)recBL.GetCalenderByActiveCourseId(_crsId).GetMaster();


            ddlCourseCalender.DataSource = ds.Tables[0];
            ddlCourseCalender.DataValueField = "TCC_ID";            
            ddlCourseCalender.DataBind();
            ddlCourseCalender.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));

        }

        private void BindMasterInfo(string _tccId)
        {
            IBLRecommendation recBL = TndBLFactory.GetRecommendation();
            IEnvelope basebl = new Envelope();

            DataSet ds = (DataSet)recBL.GetMasterInfoByCalendarId(_tccId).GetMaster();

            // Only the first row is used; when there is none, the fields keep their values, so
            // callers use ClearCalendarMasterData to blank them.
            if (ds.Tables[0].Rows.Count > 0)
            {
                txtMinSeat.Text = ds.Tables[0].Rows[0]["TCC_MIN_SEATS"].ToString();
                txtMaxSeat.Text = ds.Tables[0].Rows[0]["TCC_MAX_SEATS"].ToString();
                txtRegistered.Text = ds.Tables[0].Rows[0]["REGISTERSEATS"].ToString();
                // Dates are shown day, short month name and year, with a 12-hour time and AM/PM
                // marker.
                txtFromDate.Text = Convert.ToDateTime(ds.Tables[0].Rows[0]["TCC_FROMDATE"]).ToString("dd/MMM/yyyy hh:mm tt");
                txtToDate.Text = Convert.ToDateTime(ds.Tables[0].Rows[0]["TCC_TODATE"]).ToString("dd/MMM/yyyy hh:mm tt");
                txtVenue.Text = ds.Tables[0].Rows[0]["TCC_VENUE"].ToString();
                txtInstitute.Text = ds.Tables[0].Rows[0]["IST_NAME"].ToString();
            }
        }

        private void GetEnrollmentsByCalendarId(string _tccId)
        {
            IBLEnrollment enrollBL = TndBLFactory.GetEnrollment();

            DataSet ds = (DataSet)enrollBL.GetEnrollmentByCalId(_tccId).GetMaster();
          
            // The table is attached before the TotalCost column is added and filled; the grid
            // holds the same table object, so it still sees those values when DataBind runs later.
            RadGrid1.DataSource = ds.Tables[0];

            ds.Tables[0].Columns.Add("TotalCost");

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (dr["EMP_ID"].ToString() != "" || dr["EMP_ID"].ToString() != string.Empty
                    && dr["ENR_ID"].ToString() != "" || dr["ENR_ID"].ToString() != string.Empty)
                {
                    // Each row makes a separate business-layer call for its cost, and the result
                    // is put into the new TotalCost column.
                    IBLTrainingCost _tc = (IBLTrainingCost)TndBLFactory.GetTrainingCost();
                    DataSet dsTc = (DataSet)_tc.GetTotalCostOfEmployee(dr["EMP_ID"].ToString(), dr["ENR_ID"].ToString()).GetMaster();
                    if (dsTc.Tables[0].Rows[0]["COST"].ToString() != "" || dsTc.Tables[0].Rows[0]["COST"].ToString() != string.Empty)
                        dr["TotalCost"] = Convert.ToDouble(dsTc.Tables[0].Rows[0]["COST"]);
                    else
                        dr["TotalCost"] = 0d;
                }

            }

        }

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

        private void UpdateEnrollment()
        {
            // Runs the CheckInvalidCharacters check on the registered-seats text before building
            // the list.
            TORSADEX.HR.HRIS.CORE.Utilities.CheckInvalidCharacters(txtRegistered.Text);

            List<object> EnrollmentList = new List<object>();

            IBLEnrollment bl = TndBLFactory.GetEnrollment();
            IEnvelope basebl = new Envelope();

            int retval = 0;
            if (RadGrid1.Items.Count > 0)
            {

                foreach (GridDataItem item in RadGrid1.Items)
                {
                    EnrollmentSchema enrollmentSchema = new EnrollmentSchema();
                    CheckBox chk = (CheckBox)item.FindControl("chkStatus");
                    Telerik.Web.UI.RadTextBox txtReason = (Telerik.Web.UI.RadTextBox)item.FindControl("txtReason");

                    enrollmentSchema.EnrollmentID = item.Cells[2].Text;

                    // A checked chkStatus box marks the employee absent, with IsPresent 0, and
                    // requires a reason; an unchecked box means present, and any reason text typed
                    // is still sent.
                    if (chk.Checked)
                        enrollmentSchema.IsPresent = 0;
                    else
                        enrollmentSchema.IsPresent = 1;

                    if (chk.Checked)
                    {
                        // One absent row with an empty reason throws before anything is sent, so
                        // none of the grid is saved.
                        if (txtReason.Text == string.Empty)
                            throw new Exception("Please Enter reason");

                        enrollmentSchema.AbsentReason = txtReason.Text;
                    }
                    else
                        enrollmentSchema.AbsentReason = txtReason.Text;


                    EnrollmentList.Add(enrollmentSchema);
                }

                basebl.SetMaster(EnrollmentList);
                // Every grid row is sent in one call; only a return of 1 shows success and reloads
                // the grid.
                retval = bl.MarkEnrollmentCoplement(basebl);
            }
            else
            {
                throw new Exception("No records to edit.");
            }
            if (retval == 1)
            {
                imgsuccess.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record saved Successfully.", TORSADEX.HR.HRIS.CORE.MessageType.Success);
               
                GetEnrollmentsByCalendarId(ddlCourseCalender.SelectedValue);
                RadGrid1.DataBind();
            }
        }

        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnUpdateEnrollment });

            // Unlike OnLoad, the menu group here comes from the "M" query value.
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Reads the first cell of the first returned row and gives 1 when it is empty, otherwise
        /// its integer value; int.Parse throws when the cell is not numeric.
        /// </summary>
        private int GetMaxCourseDetailID(string _enrId,string _tccId)
        {

                    IBLTrainingCost _bl = (IBLTrainingCost)TndBLFactory.GetTrainingCost();
                    DataSet ds = (DataSet)_bl.GetMaxCostOfTrainingID(_enrId,_tccId).GetMaster();

                    if (ds.Tables[0].Rows[0][0].ToString() == "" || ds.Tables[0].Rows[0][0].ToString() == null)
                        return 1;
                    else
                        return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        private void SaveCost()
        {

           // Order matters: GetActivePeriod fills HCLPID, and GetCurrentYear needs that value to
           // find HCLYID, which UpdateUtilized uses later.
           GetActivePeriod();
           GetCurrentYear();

            List<object> CostList = new List<object>();

            IBLTrainingCost bl = (IBLTrainingCost)TndBLFactory.GetTrainingCost();
            IEnvelope basebl = new Envelope();

            int retval = 0;
            if (gvCostDetail.Items.Count > 0)
            {

                foreach (GridDataItem item in gvCostDetail.Items)
                {
                    TrainingCostSchema trainingCostSchema = new TrainingCostSchema();
                    Telerik.Web.UI.RadNumericTextBox txtCost = (Telerik.Web.UI.RadNumericTextBox)item.FindControl("txtCost");

                    // Rows whose box is empty or exactly "0" are skipped, so only entered costs
                    // are sent; if every row is skipped, an empty list is still passed to
                    // ManipulateCost.
                    if (!string.IsNullOrEmpty(txtCost.Text))
                    {
                        if (txtCost.Text != "0")
                        {

                            trainingCostSchema.EnrollmentID = hEnrId.Value;
                            trainingCostSchema.CalendarID =  hTccId.Value;
                            // Cells[5] holds the cost record id and Cells[2] the cost head id,
                            // read by position from gvCostDetail's columns.
                            trainingCostSchema.TrainingCostID = Convert.ToInt32(item.Cells[5].Text);
                            trainingCostSchema.EmployeeID = hEmpId.Value;
                            trainingCostSchema.TrainingCostHeadID = item.Cells[2].Text;
                            trainingCostSchema.TrainingCost =Convert.ToDouble(txtCost.Text);

                            // The period comes from HCLPID, which stays unchanged when there is no
                            // active period.
                            trainingCostSchema.PeriodID = HCLPID.Value;
                            

                            CostList.Add(trainingCostSchema);
                          
                        }
                    }
                  

                }

                basebl.SetMaster(CostList);

                retval = bl.ManipulateCost(basebl);
            }
            else
            {
                throw new Exception("No records to edit.");
            }
            if (retval == 1)
            {
                GetCostHead(hEnrId.Value, hTccId.Value);
                // The enrollment grid is reloaded from hTccId, the calendar stored when the popup
                // opened, so its TotalCost column shows the new sums.
                GetEnrollmentsByCalendarId(hTccId.Value);

                imgsuccessCost.Visible = true;
                imgerrorCost.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessageCost, "Record saved Successfully.", TORSADEX.HR.HRIS.CORE.MessageType.Success);

                RadGrid1.DataBind();
                gvCostDetail.DataBind();
                // Recomputing the total must happen before UpdateUtilized, since that method reads
                // the HtotalUtilized value set here.
                this.txtCost_TextChanged(null, null);

                UpdateUtilized();
            }
        }

        private void UpdateUtilized()
        {
            int ret = 0;
            // Nothing is written when no total was ever recorded; the result of EditUtilized is
            // not checked.
            if (!string.IsNullOrEmpty(HtotalUtilized.Value))
            {

                IBLTrainingBudget bl = TndBLFactory.GetTrainingBudget();
                IEnvelope basebl = new Envelope();

                TrainingBudgetSchema schema = new TrainingBudgetSchema();
                schema.EmployeeID = hEmpId.Value;
                schema.YearId = HCLYID.Value;
                // The stored total text is turned into a decimal with Convert.ToDecimal, which
                // uses the current culture.
                schema.Utilized = Convert.ToDecimal(HtotalUtilized.Value);
                basebl.SetMaster(schema);

                ret = bl.EditUtilized(basebl);             
            }
        }

        private void GetCostHead(string _enrId, string _tccId)
        {
            IBLTrainingCost _bl = (IBLTrainingCost)TndBLFactory.GetTrainingCost();


            DataSet ds = (DataSet)_bl.GetAllCostHead(_enrId, _tccId).GetMaster();
            // Only the data source is set; callers must bind, or let the grid's NeedDataSource
            // rebind, to show it.
            gvCostDetail.DataSource = ds.Tables[0];
        }

        private void GetActivePeriod()
        {
            IBLCalenderPeriod bl = SetupBLFactory.GetCalenderPeriod();
            DataSet ds = (DataSet)bl.GetActivePeriod().GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first returned period is used; with none, HCLPID keeps its posted
                // value.
                HCLPID.Value = ds.Tables[0].Rows[0]["CLP_ID"].ToString();
            }
        }

        private void GetCurrentYear()
        {
            IBLCalenderPeriod bl = SetupBLFactory.GetCalenderPeriod();
            // The year is looked up only when a period id exists; otherwise HCLYID keeps its
            // posted value.
            if (!string.IsNullOrEmpty(HCLPID.Value))
            {
                DataSet ds = (DataSet)bl.GetTrainingYear(Convert.ToInt32(HCLPID.Value)).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    HCLYID.Value = ds.Tables[0].Rows[0]["CLY_ID"].ToString();
                }
            }
        }
        #endregion
       
       
       
         
       
        
    }
}
