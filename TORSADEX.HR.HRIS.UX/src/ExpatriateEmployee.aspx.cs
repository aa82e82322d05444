/*
 * Drives an ASP.NET Web Forms page that shows one employee's expatriate records (air ticket, labor
 * card, camp, residence and visa details) in a Telerik grid and lets the user add, edit or delete
 * them. The first request reads the employee id and code from the query string, fills the
 * read-only employee header and then binds the history grid; later requests arrive through button
 * and grid events. Hidden fields carry state between postbacks: HEmpId and HEmpCode identify the
 * employee, HEditTag picks insert ("0") or update ("1"), and HSeqNo with HPeriodNo hold the key of
 * the record being edited. All reads and writes go through the IBLEmployee object from
 * SetupBLFactory, and a two-tab strip switches between the history grid and the entry form.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Telerik.Web.UI;
using System.Collections.Generic;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Text;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExpatriateEmployee : BaseClass
    {
        /// <summary>
        /// Label captions for the organisation fields, fetched once when the page object is built
        /// on each request; Setdynamiclabel copies them into the header labels.
        /// </summary>
        private TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.LabelSchema _lbl = (TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();
        String root = VirtualPathUtility.ToAbsolute("~");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first GET; on postbacks the controls and hidden fields keep
            // their values from view state, and the grid rebinds through NeedDataSource.
            if (Page.IsPostBack) return;
           

                OnLoad();
                Setdynamiclabel();
                if (!string.IsNullOrEmpty(Request.QueryString["id"].ToString()))
                    HEmpId.Value = Request.QueryString["id"].ToString();

                if (!string.IsNullOrEmpty(Request.QueryString["empcode"].ToString()))
                    HEmpCode.Value = Request.QueryString["empcode"].ToString();

                // Order matters here: BindEmpBasicInfo may overwrite HEmpId with the EMP_ID found
                // for the code, and the history below is loaded with that HEmpId.
                BindEmpBasicInfo(HEmpCode.Value);
                BindExpatriateHistory(HEmpId.Value);
                
                // BindExpatriateHistory only sets DataSource, so the grid is bound explicitly
                // here.
                RadGrid1.DataBind();
                UXUtilities.Refresh(btnSave, btnSave);
            
        }
        /// <summary>
        /// Telerik raises this whenever the grid needs data (paging, sorting, page size change), so
        /// the history is reloaded from HEmpId each time instead of being kept in view state.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            BindExpatriateHistory(HEmpId.Value);
            // On any rebind other than the first load, the filter panel's shown or hidden state is
            // reapplied and the current page size is stored for this user and screen.
            if (e.RebindReason != GridRebindReason.InitialLoad)
            {
                ControlFieldListingGrid();
                UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value.ToString(), RadGrid1.PageSize);
            }
          
          
        
        }
        /// <summary>
        /// Enters insert mode: the history tab is disabled, the entry form is shown, and HEditTag
        /// "0" makes SaveRecord insert a new record with a fresh sequence number.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            rdTab_ExatEmp.Tabs[0].Enabled = false;
            rdTab_ExatEmp.Tabs[1].Enabled = true;
            rdTab_ExatEmp.Tabs[1].Selected = true;
            rdpv_AddExpatEmpInfo.Selected = true;
            HEditTag.Value = "0";
            // Clears values left from an earlier edit so the form starts from its defaults.
            ResetControls();  
            RefreshUrl();
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Both date checks run before SaveRecord; either one throws when its first date is
            // later than its second, so nothing is written and the message is shown by the catch
            // below.
            try
            {
                CheckValidDateAlert();
                CheckValidDateAlert1();
                SaveRecord();

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // When Utilities.GetExceptionMessage returns null, the raw exception text is shown
                // instead and cut to its first 60 characters, so a message of 75 characters keeps
                // only characters 1 to 60.
                string _error = Utilities.GetExceptionMessage(ex.Message);
                if (_error != null)
                    Utilities.SetMessage(lblMessage, _error, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
            
        }
        /// <summary>
        /// Raised when the employee code box changes; reloads the employee header for the typed
        /// code and shows that employee's expatriate records.
        /// </summary>
        protected void txtEmpCode_TextChanged(object sender, EventArgs e)
        {
            BindEmpBasicInfo(txtEmpCode.Text);

            var sb = new StringBuilder();
            IBLEmployee _IBL = SetupBLFactory.GetEmployee();
            IEnvelope _IEnvelope = new Envelope();
            DataSet ds = new DataSet();

            // With an empty code the DataSet stays empty (no tables) and the grid is bound to it.
            if (!string.IsNullOrEmpty(txtEmpCode.Text))
                ds = (DataSet)_IBL.GetExpatriateByEmpCode(txtEmpCode.Text).GetMaster();


            // This data set is bound as returned by GetExpatriateByEmpCode, without the AirTicket
            // Yes/No column that BindExpatriateHistory adds.
            RadGrid1.DataSource = ds;
            RadGrid1.DataBind();

            //Swtich Tab
            SwitchHistoryTabs();
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                String connection = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                Response.Redirect("ExpatriatEmployeeTracking.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + connection);
            }
            catch (Exception ex)
            {
                // Any failure while building the redirect, such as the session holding no User
                // dictionary or no Token key, is shown on the page and the user stays here.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Handles the two row commands of the history grid; a record is identified by EMP_ID,
        /// SEQ_NO and CLP_ID taken from the grid's DataKeyValues, so those three must be declared
        /// as data keys in the markup.
        /// </summary>
        protected void RadGrid1_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditHistory"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                String _empId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                String sequenceId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["SEQ_NO"].ToString();
                String periodId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CLP_ID"].ToString();

                IBLEmployee _ibl = SetupBLFactory.GetEmployee();

                 // SEQ_NO is converted to int for the lookup; a non-numeric key value would throw
                 // here.
                 DataSet ds = (DataSet)_ibl.GetExpatriateByEmpIDAndSeqNo(_empId, Convert.ToInt32(sequenceId), periodId).GetMaster();


                 // When no record comes back, the form and tabs are left as they are.
                 if (ds.Tables[0].Rows.Count > 0)
                 {
                     // Reset first, because each field below is set only when its column is
                     // non-empty; without it, an empty column would keep the value of the
                     // previously edited record.
                     ResetControls();
                     // A tag of "1" checks Yes and any other non-empty value checks No; an empty
                     // tag keeps ResetControls' default of Yes.
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_AIRTICKET_TAG"].ToString()))
                     {
                         if (ds.Tables[0].Rows[0]["EXP_AIRTICKET_TAG"].ToString() == "1")
                             rbAirTicketYes.Checked = true;
                         else
                             rbAirTicketNo.Checked = true;
                     }

                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_FAMILYTICKET_TAG"].ToString()))
                     {
                         if (ds.Tables[0].Rows[0]["EXP_FAMILYTICKET_TAG"].ToString() == "1")
                             chkfamily.Checked = true;
                         else
                             chkfamily.Checked = false;
                     }

                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_LABORCARD_TAG"].ToString()))
                     {
                         if (ds.Tables[0].Rows[0]["EXP_LABORCARD_TAG"].ToString() == "1")
                             rbLaborCardYes.Checked = true;
                         else
                             rbLaborCardNo.Checked = true;
                     }
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_VISA_TAG"].ToString()))
                     {
                         if (ds.Tables[0].Rows[0]["EXP_VISA_TAG"].ToString() == "1")
                             rbVisaDetailYes.Checked = true;
                         else
                             rbVisaDetailNo.Checked = true;
                     }

                     // The stored month count must match one of ddlMonths' values, or setting
                     // SelectedValue fails.
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_MONTHS"].ToString()))
                         ddlMonths.SelectedValue = ds.Tables[0].Rows[0]["EXP_MONTHS"].ToString();

                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_TICKET_NO"].ToString()))
                         txtTicketNo.Text = ds.Tables[0].Rows[0]["EXP_TICKET_NO"].ToString();
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_AIRLINE"].ToString()))
                         txtAirline.Text = ds.Tables[0].Rows[0]["EXP_AIRLINE"].ToString();
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_ROUTE"].ToString()))
                         txtRoute.Text = ds.Tables[0].Rows[0]["EXP_ROUTE"].ToString();
                     // Dates come back as text and are parsed with Convert.ToDateTime, which
                     // follows the server's current culture.
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_DEPARTURE_DATE"].ToString()))
                         dateDeparture.SelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["EXP_DEPARTURE_DATE"].ToString());
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_ARRIVAL_DATE"].ToString()))
                         dateArrival.SelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["EXP_ARRIVAL_DATE"].ToString());
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_VENDOR"].ToString()))
                         txtVendor.Text = ds.Tables[0].Rows[0]["EXP_VENDOR"].ToString();
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_INVOICE"].ToString()))
                         txtInvoiceNo.Text = ds.Tables[0].Rows[0]["EXP_INVOICE"].ToString();
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_AMOUNT"].ToString()))
                         txtAmount.Text = ds.Tables[0].Rows[0]["EXP_AMOUNT"].ToString();
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_CAMP"].ToString()))
                         txtCamp.Text = ds.Tables[0].Rows[0]["EXP_CAMP"].ToString();
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_CAMP_LOCATION"].ToString()))
                         txtCampLocation.Text = ds.Tables[0].Rows[0]["EXP_CAMP_LOCATION"].ToString();
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_ROOM_NO"].ToString()))
                         txtRoomNo.Text = ds.Tables[0].Rows[0]["EXP_ROOM_NO"].ToString();
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_STATUS"].ToString()))
                         txtStatus.Text = ds.Tables[0].Rows[0]["EXP_STATUS"].ToString();
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_RESIDENCE_NO"].ToString()))
                         txtResidenceNo.Text = ds.Tables[0].Rows[0]["EXP_RESIDENCE_NO"].ToString();
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_RESIISSUE_DATE"].ToString()))
                         dateResiIssueDate.SelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["EXP_RESIISSUE_DATE"].ToString());
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_RESIEXPIRE_DATE"].ToString()))
                         dateResiExpiryDate.SelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["EXP_RESIEXPIRE_DATE"].ToString());
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_VISATYPE"].ToString()))
                         txtVisaType.Text = ds.Tables[0].Rows[0]["EXP_VISATYPE"].ToString();
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_VISAISSUE_DATE"].ToString()))
                         dateVisaIssueDate.SelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["EXP_VISAISSUE_DATE"].ToString());
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EXP_VISAEXPIRE_DATE"].ToString()))
                         dateVisaExpiryDate.SelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["EXP_VISAEXPIRE_DATE"].ToString());

                     // The period and sequence number are kept in hidden fields so that
                     // SaveRecord's update branch writes back to the same record.
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CLP_ID"].ToString()))
                         HPeriodNo.Value = ds.Tables[0].Rows[0]["CLP_ID"].ToString();
                     if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["SEQ_NO"].ToString()))
                         HSeqNo.Value = ds.Tables[0].Rows[0]["SEQ_NO"].ToString();

                     BindExpatriateHistory(HEmpId.Value);
                     RadGrid1.DataBind();
                     SwitchAddNewTabs();
                     // Set last, after the form is filled, so Save performs an update of this
                     // record.
                     HEditTag.Value = "1";
                 }

            }
            else if (e.CommandName.Equals("DeleteHistory"))
            {
                // Builds a schema holding only the three key fields and asks the business layer to
                // remove that record.
                int _success = 0;
                GridDataItem item = (GridDataItem)e.Item;

                String _empId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                String sequenceId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["SEQ_NO"].ToString();
                String periodId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CLP_ID"].ToString();

                IBLEmployee _ibl = SetupBLFactory.GetEmployee();
                ExpatriatEmployeeSchema exp = new ExpatriatEmployeeSchema();
                IEnvelope _envelop = new Envelope();

                exp.EmployeeID = _empId;
                exp.SequenceNO = Convert.ToInt32(sequenceId);
                exp.PeriodNo = periodId;

                _envelop.SetMaster(exp);

                _success = _ibl.RemoveExpatriatEmployee(_envelop);

                // Only a return value of 1 counts as success; for any other value no message is
                // shown and the grid is not refreshed.
                if (_success == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    BindExpatriateHistory(HEmpId.Value);
                    RadGrid1.DataBind();
                    Utilities.SetMessage(lblMessage, "Record removed succussfully.", MessageType.Success);
                }
            }

        }

        #region Methods
        /// <summary>
        /// Sets the master page's title, makes the content area visible, renders the menus for the
        /// S query value and clears the message label.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl _header = (HtmlGenericControl)Master.FindControl("contenttitle");
            _header.InnerText = "Expatriate Information";

            HtmlGenericControl _content = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _content.Visible = true;
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 5);

            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            // Selects the first row of the history grid by default.
            RadGrid1.SelectedIndexes.Add(0);
        }
        /// <summary>
        /// Fills the read-only employee header from the first row returned for the code; when no
        /// row comes back, nothing changes, including the hidden employee id and code.
        /// </summary>
        private void BindEmpBasicInfo(string _empCode)
        {

            IBLEmployee _ibl = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)_ibl.GetBasicInfoExpatriateEmp(_empCode).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Each field is set only when its column is non-empty, so an empty column keeps
                // whatever the text box held before.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EMP_CODE"].ToString()))
                    txtEmpCode.Text = ds.Tables[0].Rows[0]["EMP_CODE"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString()))
                    txtEmpFirstName.Text = ds.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EMP_LASTNAME"].ToString()))
                    txtEmpLastName.Text = ds.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CPY_NAME"].ToString()))
                    txtCompany.Text = ds.Tables[0].Rows[0]["CPY_NAME"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["LOC_TITLE"].ToString()))
                    txtLocation.Text = ds.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["SEC_TITLE"].ToString()))
                    txtSection.Text = ds.Tables[0].Rows[0]["SEC_TITLE"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DPT_TITLE"].ToString()))
                    txtDepartment.Text = ds.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DSG_TITLE"].ToString()))
                    txtDesignation.Text = ds.Tables[0].Rows[0]["DSG_TITLE"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EMPG_TITLE"].ToString()))
                    txtGrade.Text = ds.Tables[0].Rows[0]["EMPG_TITLE"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EMT_TITLE"].ToString()))
                    txtEmpType.Text = ds.Tables[0].Rows[0]["EMT_TITLE"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["SHT_TITLE"].ToString()))
                    txtShift.Text = ds.Tables[0].Rows[0]["SHT_TITLE"].ToString();
                // HEmpId is taken from the database row here, so later history loads, inserts and
                // deletes use the id that matches the code shown.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EMP_ID"].ToString()))
                    HEmpId.Value = ds.Tables[0].Rows[0]["EMP_ID"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EMP_CODE"].ToString()))
                    HEmpCode.Value = ds.Tables[0].Rows[0]["EMP_CODE"].ToString();
               

            }
        }
        /// <summary>
        /// Loads all expatriate records for the employee id, wrapped in an envelope as its master
        /// object, and sets them as the grid's data source; callers must still call DataBind unless
        /// the grid is binding itself in NeedDataSource.
        /// </summary>
        private void BindExpatriateHistory(string _empId)
        {
            IBLEmployee _ibl = SetupBLFactory.GetEmployee();
            IEnvelope _ienvelope = new Envelope();
            _ienvelope.SetMaster(_empId);

            DataSet ds = (DataSet)_ibl.GetExpatriatEmployeeByID(_ienvelope).GetMaster();
            // Adds a display column for the grid: "1" in EXP_AIRTICKET_TAG becomes "Yes", and
            // every other value, including empty or null, becomes "No".
            ds.Tables[0].Columns.Add("AirTicket");

            foreach (DataRow dataRow in ds.Tables[0].Rows)
            {
                if (dataRow["EXP_AIRTICKET_TAG"].ToString() == "1")
                    dataRow["AirTicket"] = "Yes";
                else
                    dataRow["AirTicket"] = "No";
            }

            RadGrid1.DataSource = ds;
        }
        /// <summary>
        /// Re-renders the master page menus and groups for the M and S query values after the tab
        /// switch and refreshes the save button.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSave, btnSave);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Reapplies the filter panel state kept in Hhide across postbacks: "1" shows the criteria
        /// table and the hide link, any other value hides the table and shows the show link.
        /// </summary>
        private void ControlFieldListingGrid()
        {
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
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int pageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (pageSize != 0)
                RadGrid1.PageSize = pageSize;

        }
        /// <summary>
        /// Builds an ExpatriatEmployeeSchema from the form and either inserts it or updates the
        /// record being edited, chosen by HEditTag; a value other than "0" or "1" saves nothing.
        /// </summary>
        private void SaveRecord()
        {
            int _success = 0;
            IBLEmployee _ibl = SetupBLFactory.GetEmployee();
            ExpatriatEmployeeSchema exp = new ExpatriatEmployeeSchema();
            IEnvelope _env = new Envelope();

            // The second check overrides this one, so the tag ends up 0 only when rbAirTicketNo is
            // checked; with Yes checked, or neither button checked, it is 1.
            if (rbAirTicketYes.Checked)
                exp.AirTicketTag = 1;
            else
                exp.AirTicketTag = 0;

            if (rbAirTicketNo.Checked)
                exp.AirTicketTag = 0;
            else
                exp.AirTicketTag = 1;

            if (chkfamily.Checked)
                exp.FamilyTicketTag = 1;
            else
                exp.FamilyTicketTag = 0;

            // ddlMonths must hold a numeric value; a non-numeric one throws, and btnSave shows the
            // error.
            exp.Months = Convert.ToInt32(ddlMonths.SelectedValue);
            exp.TicketNo = txtTicketNo.Text;
            exp.AirLineName = txtAirline.Text;
            exp.Route = txtRoute.Text;
            // Departure and arrival are assigned only when picked, so an empty picker leaves the
            // schema's default value.
            if (dateDeparture.SelectedDate.HasValue)
                exp.DepartureDate = dateDeparture.SelectedDate.Value;
            if (dateArrival.SelectedDate.HasValue)
                exp.ArrivalDate = dateArrival.SelectedDate.Value;
            exp.Vendor = txtVendor.Text;
            exp.Invoice = txtInvoiceNo.Text;

            // An empty amount leaves the schema's default; non-numeric text throws
            // FormatException, which btnSave reports.
            if (!string.IsNullOrEmpty(txtAmount.Text))
                exp.Amount = Convert.ToDouble(txtAmount.Text);

            // As with the air ticket, the No button decides: LaborCardTag is 0 only when
            // rbLaborCardNo is checked.
            if (rbLaborCardYes.Checked)
                exp.LaborCardTag = 1;
            else
                exp.LaborCardTag = 0;

            if (rbLaborCardNo.Checked)
                exp.LaborCardTag = 0;
            else
                exp.LaborCardTag = 1;

            exp.Camp = txtCamp.Text;
            exp.CampLocation = txtCampLocation.Text;
            exp.RoomNo = txtRoomNo.Text;
            exp.Status = txtStatus.Text;
            exp.ResidenceNO = txtResidenceNo.Text;
            if (dateResiIssueDate.SelectedDate.HasValue)
                exp.ResiIssueDate = dateResiIssueDate.SelectedDate.Value;
            if (dateResiExpiryDate.SelectedDate.HasValue)
                exp.ResiExpiryDate = dateResiExpiryDate.SelectedDate.Value;

            // VisaTag follows the same rule: 0 only when rbVisaDetailNo is checked, otherwise 1.
            if (rbVisaDetailYes.Checked)
                exp.VisaTag = 1;
            else
                exp.VisaTag = 0;

            if (rbVisaDetailNo.Checked)
                exp.VisaTag = 0;
            else
                exp.VisaTag = 1;

            exp.VisaType = txtVisaType.Text;
            // Unlike the other dates, both visa dates are always assigned; an empty picker boxes
            // to null, and Convert.ToDateTime(null) returns DateTime.MinValue.
            exp.VisaIssueDate = Convert.ToDateTime(dateVisaIssueDate.SelectedDate);
            exp.VisaExpiryDate = Convert.ToDateTime(dateVisaExpiryDate.SelectedDate);
            

            if (HEditTag.Value == "0")
            {
                exp.EmployeeID = HEmpId.Value;
                // A new record takes the next sequence number for this employee from the business
                // layer and the period that SelectCurrentPeriod finds open.
                exp.SequenceNO = _ibl.GetNextExpatriatEmployeeSequenceId(exp.EmployeeID);
                exp.PeriodNo = SelectCurrentPeriod();

                _env.SetMaster(exp);

                _success = _ibl.InsertExpatriatEmployee(_env);

                // Only a return of 1 shows success, reloads the grid and goes back to the history
                // tab; any other value leaves the form open with no message.
                if (_success == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
                    BindExpatriateHistory(HEmpId.Value);
                    RadGrid1.DataBind();
                    //Swtich Tab
                    SwitchHistoryTabs();

                }

            }
            else if (HEditTag.Value == "1")
            {
                exp.EmployeeID = HEmpId.Value;
                // Updates reuse the key stored by the EditHistory command; HSeqNo must hold a
                // number, or Convert.ToInt32 throws.
                exp.SequenceNO = Convert.ToInt32(HSeqNo.Value);
                exp.PeriodNo = HPeriodNo.Value;

                _env.SetMaster(exp);

                _success = _ibl.EditExpatriatEmployee(_env);
                if (_success == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record updated succussfully.", MessageType.Success);
                    BindExpatriateHistory(HEmpId.Value);
                    RadGrid1.DataBind();
                    //Swtich Tab
                    SwitchHistoryTabs();
                }
            }

        }
        /// <summary>
        /// Checks departure against arrival only when both are picked; DateTime.Compare returns a
        /// positive value when departure is later, so departure on day 10 with arrival on day 5
        /// throws, while the same day for both passes.
        /// </summary>
        private void CheckValidDateAlert()
        {
            if (!dateDeparture.SelectedDate.HasValue || !dateArrival.SelectedDate.HasValue)
                return;
            DateTime _dateDepartureValid = new DateTime(); _dateDepartureValid = dateDeparture.SelectedDate.Value;
            DateTime _dateArrivalValid = new DateTime(); _dateArrivalValid = dateArrival.SelectedDate.Value;

            int value = DateTime.Compare(_dateDepartureValid, _dateArrivalValid);

            if (value > 0)
            {
                // The exception type is only a carrier here: btnSave catches every exception and
                // shows its message.
                throw new System.NotImplementedException("Arrival Date is less than Exirpy Date");
            }
        }
        /// <summary>
        /// Same rule for residence dates: with both picked, an issue date later than the expiry
        /// date throws and stops the save, and equal dates pass.
        /// </summary>
        private void CheckValidDateAlert1()
        {
            if (!dateResiIssueDate.SelectedDate.HasValue || !dateResiExpiryDate.SelectedDate.HasValue)
                return;
            DateTime _dateIssueValid = new DateTime(); _dateIssueValid = dateResiIssueDate.SelectedDate.Value;
            DateTime _dateExpiryValid = new DateTime(); _dateExpiryValid = dateResiExpiryDate.SelectedDate.Value;

            int value = DateTime.Compare(_dateIssueValid, _dateExpiryValid);

            if (value > 0)
            {
                throw new System.NotImplementedException("Issue Date is less than Exirpy Date");
            }
        }
        /// <summary>
        /// Tab 1 (the entry form) is the only enabled tab while adding or editing, so the user
        /// cannot return to the history tab without saving or leaving.
        /// </summary>
        private void SwitchAddNewTabs()
        {
            rdTab_ExatEmp.Tabs[0].Enabled = false;
            rdTab_ExatEmp.Tabs[1].Enabled = true;
            rdTab_ExatEmp.Tabs[1].Selected = true;
            rdpv_AddExpatEmpInfo.Selected = true;

        }
        /// <summary>
        /// Back to the history grid: tab 0 becomes selectable and selected while the entry form's
        /// tab is disabled.
        /// </summary>
        private void SwitchHistoryTabs()
        {
            rdTab_ExatEmp.Tabs[0].Enabled = true;
            rdTab_ExatEmp.Tabs[1].Enabled = false;
            rdTab_ExatEmp.Tabs[0].Selected = true;
            rdpv_History.Selected = true;
        }
        /// <summary>
        /// Returns the CLP_ID of the first current-period row, or an empty string when the business
        /// layer returns none; the insert then stores that empty period.
        /// </summary>
        private string SelectCurrentPeriod()
        {
            string _year = string.Empty;
            IBLEmployee _ibl = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)_ibl.GetCurrentPeriodForExpatriate().GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                return _year = ds.Tables[0].Rows[0]["CLP_ID"].ToString();
            }
            return _year;
        }
        /// <summary>
        /// Defaults for a new record: every Yes radio checked with its No cleared (so every tag
        /// saves as 1), family ticket off, text boxes and dates empty, and the first month option
        /// selected.
        /// </summary>
        private void ResetControls()
        {
            rbAirTicketNo.Checked = false;
            rbLaborCardNo.Checked = false;
            rbVisaDetailNo.Checked = false;
            rbAirTicketYes.Checked = true;
            rbLaborCardYes.Checked = true;
            rbVisaDetailYes.Checked = true;
            chkfamily.Checked = false;
            txtAirline.Text = string.Empty;
            txtAmount.Text = string.Empty;
            txtCamp.Text = string.Empty;
            txtCampLocation.Text = string.Empty;
            txtInvoiceNo.Text = string.Empty;
            txtResidenceNo.Text = string.Empty;
            txtRoomNo.Text = string.Empty;
            txtRoute.Text = string.Empty;
            txtStatus.Text = string.Empty;
            txtTicketNo.Text = string.Empty;
            txtVendor.Text = string.Empty;
            txtVisaType.Text = string.Empty;
            ddlMonths.SelectedIndex = 0;

            dateArrival.Clear();
            dateDeparture.Clear();
            dateVisaExpiryDate.Clear();
            dateVisaIssueDate.Clear();
            dateResiIssueDate.Clear();
            dateResiExpiryDate.Clear();

        }
        /// <summary>
        /// Copies the label captions loaded into _lbl onto the header labels, adding one trailing
        /// space after each.
        /// </summary>
        private void Setdynamiclabel()
        {
            // This is to set dynamic label...
            lbl_location.Text = _lbl.Location + " ";
            lbl_department.Text = _lbl.Department + " ";
            lbl_section.Text = _lbl.Section + " ";
            lbl_designation.Text = _lbl.Designation + " ";
            lbl_grade.Text = _lbl.Grade + " ";
            lbl_employeetype.Text = _lbl.EmployeeType + " ";
            lbl_shift.Text = _lbl.Shift + " ";
        }
        #endregion

    }
}
