/*
 * Drives a page where a job offer for one candidate against a published request is created, edited
 * or deleted, approved or rejected, accepted or declined by the candidate, and turned into a
 * generated letter and email. On the first request only, Page_Load sets up the master page, fills
 * every lookup combo and then loads any existing offer for the candidate named in the CNDID query
 * string. Later postbacks rely on view state: the combo selection handlers look up candidates,
 * request defaults and existing offers, and the buttons save, delete or record actions through the
 * recruitment business objects. Two pieces of control text act as shared state: txt_JobOfferID
 * holds "Auto" until an offer exists, and SaveChanges reads "Add" or "Save" to mark the current
 * mode. EnableControls and EnableButtons lock or unlock fields and action buttons to match the
 * approver and candidate actions stored on the offer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.SERVICES.EMAIL.CORE;
using TORSADEX.HR.SERVICES.EMAIL.BUSINESSLOGIC;
using System.Configuration;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class JobOffer : BaseClass
    {
        /// <summary>
        /// Application root as an absolute virtual path, resolved each time a page instance is
        /// constructed.
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Chooses how every lookup combo in PopulateForm is labelled and sorted. "1" and "2" label
        /// items "(CODE) TITLE", "3" and "4" label them "TITLE (CODE)"; "1" and "4" sort by code,
        /// "2" and "3" by title. Any other value, including a missing setting, matches none of the
        /// branches, so no Desc column is added and the view keeps the source row order.
        /// </summary>
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Builds the page only on the first GET; every later request is a postback whose control
        /// contents come back from view state and are changed only by the event handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Returning here keeps postbacks from rebinding the combos and overwriting what the
            // user has selected or typed.
            if (Page.IsPostBack)
            {
                return;
            }

            OnLoad();

            // Runs before the form is filled so the Save and Delete buttons are set up the same
            // way RefreshUrl sets them after each action.
            UXUtilities.Refresh(new Button[] { SaveChanges, btn_Delete });

            // Must run before BindData, because BindData and PopulateFields select items by value
            // and those items exist only once the combos are bound here.
            PopulateForm();

            BindData();
            
        }

        /// <summary>
        /// Delegates to SaveRecord, which picks insert or update from whether the job offer ID box
        /// still reads "Auto".
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            SaveRecord();
        }

        /// <summary>
        /// Shared Click handler for the approve and reject buttons; the sender's ID picks the
        /// stored code, "Y" for btnApproverYes and "N" for btnApproverNo, and any other sender
        /// leaves the code unset.
        /// </summary>
        public void UpdateApproverAction(object sender, EventArgs e)
        {
            try
            {
                JobOfferSchema _jobOfferSchema = new JobOfferSchema();
                IBLJobOffer _iblJobOffer = RecruitmentBLFactory.GetJobOffer();
                IEnvelope _envelope = new Envelope();
                Button _btn = (Button)sender;
                if (_btn.ID == "btnApproverYes")                
                    _jobOfferSchema.JobOfferApproverAction =  "Y";                
                else if (_btn.ID=="btnApproverNo")
                    _jobOfferSchema.JobOfferApproverAction = "N";
                
                // When no offer is loaded the box reads "Auto", so int.Parse throws a
                // FormatException that the catch below shows as an error message.
                _jobOfferSchema.JobOfferID = int.Parse(txt_JobOfferID.Text);
                _jobOfferSchema.JobOfferApproverActionBy = Utilities.CurrentUserID;
                // The action time is the web server's local clock, not a value from the client.
                _jobOfferSchema.JobOfferApproverActionDate = System.DateTime.Now;
               

                _envelope.SetMaster(_jobOfferSchema);
                // Any result of 1 or more counts as success; zero or a negative result skips every
                // UI change and only refreshes the menus.
                int outVal = _iblJobOffer.UpdateApproverAction(_envelope);

                if (outVal >= 1)
                {
                    // The empty candidate argument matches neither "A" nor "D", so only the
                    // approver label changes here.
                    UpdateLabelStatus(_jobOfferSchema.JobOfferApproverAction, "");
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Approver Action Successfully", MessageType.Success);

                    // Approval freezes the offer fields (including Save and Delete) and hands over
                    // to the candidate buttons; rejection reopens the fields for editing and keeps
                    // the approver buttons live so the revised offer can be approved again.
                    if (_btn.ID == "btnApproverYes")
                    {
                        EnableControls(false);
                        EnableButtons(false, true);
                        UpdateLabelStatus("", "Y");
                    }
                    else
                    { 
                        EnableControls(true);
                        EnableButtons(true, false);
                        UpdateLabelStatus("N", "");
                    }
                    
                }
                // Rebuilds buttons and menus from the M and S query string values after every
                // outcome, success or not.
                RefreshUrl();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // GetExceptionMessage may map a raw exception message to friendlier text; a null
                // result means it had no mapping, so the raw message is shown instead.
                string _message = Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Shared Click handler for the candidate buttons: btnCandidateYes stores "A" and
        /// btnCandidateNo stores "D"; the offer ID must already be numeric, as in the approver
        /// handler.
        /// </summary>
        public void UpdateCandidateAction(object sender, EventArgs e)
        {
            try
            {
                JobOfferSchema _jobOfferSchema = new JobOfferSchema();
                IBLJobOffer _iblJobOffer = RecruitmentBLFactory.GetJobOffer();
                IEnvelope _envelope = new Envelope();
                Button _btn = (Button)sender;
                if (_btn.ID == "btnCandidateYes")
                    _jobOfferSchema.JobOfferCandidateAction = "A";
                else if (_btn.ID == "btnCandidateNo")
                    _jobOfferSchema.JobOfferCandidateAction = "D";

                _jobOfferSchema.JobOfferID = int.Parse(txt_JobOfferID.Text);
                _jobOfferSchema.JobOfferCandidateActionBy = Utilities.CurrentUserID;
                _jobOfferSchema.JobOfferCandidateActionDate = System.DateTime.Now;


                _envelope.SetMaster(_jobOfferSchema);
                int outVal = _iblJobOffer.UpdateCandidateAction(_envelope);

                if (outVal >= 1)
                {
                    // Only the candidate label is updated; the empty approver argument leaves the
                    // approver label as it was.
                    UpdateLabelStatus("", _jobOfferSchema.JobOfferCandidateAction);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Candidate Action Saved Successfully", MessageType.Success);
                    // Once the candidate has answered, all four action buttons are disabled,
                    // matching PopulateFields, which disables both pairs whenever a stored
                    // candidate action is present.
                    EnableButtons(false, false);
                }
                RefreshUrl();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _message = Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Deletes only a saved offer: "Auto" in the ID box means nothing has been stored yet, so
        /// only an informational message is shown.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!txt_JobOfferID.Text.Equals("Auto"))
                {
                    // Authorization is checked against the "sys" query string value and a fixed
                    // action identifier; only when it passes does DeleteRecord run.
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "fe99ad90-d0d8-495b-a2e8-2db3d8b80059"))
                    {
                        DeleteRecord();
                        RefreshUrl();
                    }
                    else
                    {
                        // Thrown so the catch below shows the message in the error style together
                        // with the error icon.
                        throw new Exception("Your are not authorize to delete record");
                    }
                }
                else
                {
                    // Shown with the success message type even though nothing was deleted.
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Success);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Index 0 is the "Please Select" placeholder. A real request loads its finalized
        /// candidates into the applicant combo and copies the request's department and location
        /// onto the form; the placeholder clears the applicant list and resets department and
        /// location.
        /// </summary>
        protected void ddlJobPosition_SelectedIndexChanged(object o, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            if (ddlJobPosition.SelectedIndex > 0)
            {
                GetApplicant();
                // The combo value is the REQ_ID bound in PopulateJobPosition, so it parses as an
                // integer for every item except the placeholder "-1", which this branch never
                // reaches.
                int _ReqId = int.Parse(ddlJobPosition.SelectedValue);
                GetDepartmentAndLocation(_ReqId);
                
            }
            else
            {
                ddlApplicant.Items.Clear();
                ddlApplicant.Items.Insert(0, new RadComboBoxItem("Please Select", "-1"));
                ddlApplicant.SelectedIndex = 0;
                RDC_LOCATION.SelectedIndex = 0;
                RDC_DEPARTMENTS.SelectedIndex = 0;
            }
            // Runs in both branches; ResetForm does not touch department or location, so values
            // copied from the request survive it.
            ResetForm();
           
        }

        /// <summary>
        /// Switches the form between edit and add mode for the chosen candidate: an existing offer
        /// is loaded and Save/Delete are shown, otherwise the form is cleared for a new offer with
        /// all action buttons disabled.
        /// </summary>
        protected void ddlApplicant_SelectedIndexChanged(object o, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            if (ddlApplicant.SelectedIndex > 0)
            {
                IBLJobOffer _iblJobOff = RecruitmentBLFactory.GetJobOffer();
                IEnvelope _envlp = new Envelope();
                _envlp.SetMaster(ddlApplicant.SelectedValue);

               // Looks up by candidate ID, so at most the first returned row is used by
               // PopulateFields; the code assumes the result always has a first table.
               DataSet _dsJobOffer = _iblJobOff.GetByCandidateID(_envlp).GetMaster() as DataSet;
                if (_dsJobOffer.Tables[0].Rows.Count > 0)
                {
                    SaveChanges.Text = "Save";
                    btn_Delete.Visible = true;
                    // Clears leftovers from the previously shown offer before PopulateFields
                    // writes the new one's values.
                    ResetForm();
                    PopulateFields(_dsJobOffer.Tables[0]);
                }
                else
                {
                    DateTime _applyDate = new DateTime();
                    // The expiry default is 15 days after the offer date currently in the picker,
                    // taken before ResetForm moves the offer date back to today; ResetForm does
                    // not touch the expiry picker, so this value stays.
                    if (RDP_OFFERDATE.SelectedDate.HasValue) { _applyDate = RDP_OFFERDATE.SelectedDate.Value; RDP_ExpiryDate.SelectedDate = _applyDate.Date.AddDays(15); }
                    ResetForm();
                    EnableControls(true);
                    SaveChanges.Text = "Add";
                    btn_Delete.Visible = false;
                    EnableButtons(false, false);
                    lblApproverStatus.Text = "";
                    lblCandidateStatus.Text = "";
                    // Replaces the joining date ResetForm set to today with the request's expected
                    // joining date, when the request has one.
                    PopulateExpectedJoiningdate();
                }
            }
            else
            { 
                // Placeholder selected: no candidate means no offer, so both action button pairs
                // are disabled and the status labels cleared.
                EnableButtons(false, false);
                lblApproverStatus.Text = "";
                lblCandidateStatus.Text = "";

            }
        }

        /// <summary>
        /// Sets each item's text and value from the JD_TITLE and REQ_ID columns of the bound row
        /// view; a failure is shown in the message label instead of stopping the bind.
        /// </summary>
        protected void ddlJobPosition_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            try
            {
                e.Item.Text = ((System.Data.DataRowView)e.Item.DataItem)["JD_TITLE"].ToString();
                e.Item.Value = ((System.Data.DataRowView)e.Item.DataItem)["REQ_ID"].ToString();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Same mapping for candidates, using CND_NAME as text and CND_ID as value.
        /// </summary>
        protected void ddlApplicant_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            try
            {
                e.Item.Text = ((System.Data.DataRowView)e.Item.DataItem)["CND_NAME"].ToString();
                e.Item.Value = ((System.Data.DataRowView)e.Item.DataItem)["CND_ID"].ToString();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// The master page must expose "contenttitle" and "contentcolumn" controls, and the query
        /// string must carry an integer "S"; otherwise the casts, property access or int.Parse
        /// throw during the first load.
        /// </summary>
        private void OnLoad()
        {
            System.Web.UI.HtmlControls.HtmlGenericControl _contentTitle = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
            _contentTitle.InnerText = "Job Offer";
            System.Web.UI.HtmlControls.HtmlGenericControl _contentColumn = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            _contentColumn.Visible = true;
            UXUtilities.ShowMenus(this.Master, 1, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(this.Master, 1);
            // Starts the page with an empty message.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// populate all Radio Combos or DropDown on the form with function
        /// </summary>
        private void PopulateForm()
        {
            // Fills eight lookup combos (departments, salary groups, locations, sections, leave
            // groups, access groups, shifts, grades) from active setup records plus the job
            // positions. Each block adds a computed Desc column, wraps the table in a sorted
            // DataView, binds Desc as text and the ID column as value, then inserts a "Please
            // Select" item at index 0. With sort order "3", a department with code HR and title
            // Human Resources shows as "Human Resources (HR)" and the list is sorted by title.
            IBLOperations _blOp;
            IEnvelope _env = new Envelope();
            DataView _dvDepartment = new DataView();
            _blOp = SetupBLFactory.GetDepartment();
            _env = _blOp.GetAll(RecordStatus.Active);
            DataSet _dsDepartment = (DataSet)_env.GetMaster();
             // The Desc column uses a DataColumn expression, so its text is computed by the
             // DataTable from the code and title columns of each row rather than stored.
             if (_ddlSortOrder=="1" || _ddlSortOrder=="2")
                _dsDepartment.Tables[0].Columns.Add("Desc", typeof(string), "'('+DPT_CODE+')' + ' ' + DPT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _dsDepartment.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+DPT_CODE+')'");

            DataView _dvDptCode = new DataView();
            _dvDptCode.Table = _dsDepartment.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _dvDptCode.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _dvDptCode.Sort = "DPT_TITLE";
            RDC_DEPARTMENTS.DataSource = _dvDptCode;
            RDC_DEPARTMENTS.DataValueField = "DPT_ID";
            RDC_DEPARTMENTS.DataTextField = "Desc";
            RDC_DEPARTMENTS.DataBind();
            // The placeholder value is "0" for department, salary group and location but "-1" for
            // the other lookups; SaveRecord tests SelectedIndex > 0, so the placeholder value
            // itself is never saved.
            RDC_DEPARTMENTS.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));

            _blOp = SetupBLFactory.GetSalaryGroup();
            _env = _blOp.GetAll(RecordStatus.Active);
            DataSet _dsSalaryGroup = (DataSet)_env.GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _dsSalaryGroup.Tables[0].Columns.Add("Desc", typeof(string), "'('+ SLG_CODE +')' + ' ' + SLG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _dsSalaryGroup.Tables[0].Columns.Add("Desc", typeof(string), "SLG_TITLE + ' ' + '('+ SLG_CODE +')'");

                DataView _dvSlgCode = new DataView();
                _dvSlgCode.Table = _dsSalaryGroup.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    _dvSlgCode.Sort = "SLG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    _dvSlgCode.Sort = "SLG_TITLE";
	        RDC_SALARYGROUP.DataSource = _dvSlgCode;
            RDC_SALARYGROUP.DataTextField = "Desc";
	        RDC_SALARYGROUP.DataValueField = "SLG_ID";
	        RDC_SALARYGROUP.DataBind();
            RDC_SALARYGROUP.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));

            _blOp = SetupBLFactory.GetLocation();
            _env = _blOp.GetAll(RecordStatus.Active);
            DataSet _dsLocation = (DataSet)_env.GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _dsLocation.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE+')' + ' ' + LOC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _dsLocation.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' + '('+LOC_CODE+')'");

            DataView _dvLocCode = new DataView();
            _dvLocCode.Table = _dsLocation.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _dvLocCode.Sort = "LOC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _dvLocCode.Sort = "LOC_TITLE";
	        RDC_LOCATION.DataSource = _dvLocCode;
            RDC_LOCATION.DataTextField = "Desc";
	        RDC_LOCATION.DataValueField = "LOC_ID";
	        RDC_LOCATION.DataBind();
            RDC_LOCATION.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0")); 
	   

            // Job positions are rebound here from published requests; PopulateJobPosition clears
            // the combo first, so calling it again from BindData does not duplicate items.
            PopulateJobPosition();

            _blOp = SetupBLFactory.GetSection();
            _env = _blOp.GetAll(RecordStatus.Active);
            DataSet _dsSection = (DataSet)_env.GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _dsSection.Tables[0].Columns.Add("Desc", typeof(string), " '('+ SEC_CODE + ')' +' ' + SEC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _dsSection.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '(' + SEC_CODE+')'");
                DataView _dvSecCode = new DataView();
                _dvSecCode.Table = _dsSection.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    _dvSecCode.Sort = "SEC_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    _dvSecCode.Sort = "SEC_TITLE";
	        RDC_SECTION.DataSource = _dvSecCode;
	        RDC_SECTION.DataValueField = "SEC_ID";
            RDC_SECTION.DataTextField = "Desc";
	        RDC_SECTION.DataBind();
            RDC_SECTION.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "-1"));
            
            _blOp = SetupBLFactory.GetLeaveGroup();
            _env = _blOp.GetAll(RecordStatus.Active);
            DataSet _dsLeaveGroup = (DataSet)_env.GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _dsLeaveGroup.Tables[0].Columns.Add("Desc", typeof(string), "'('+LVG_CODE+')' + ' ' + LVG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _dsLeaveGroup.Tables[0].Columns.Add("Desc", typeof(string), "LVG_TITLE + ' ' + '('+LVG_CODE+')'");
            DataView _dvlvgCode = new DataView();
            _dvlvgCode.Table = _dsLeaveGroup.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _dvlvgCode.Sort = "LVG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _dvlvgCode.Sort = "LVG_TITLE";
            RDC_LEAVEGROUP.DataSource =_dvlvgCode;
            RDC_LEAVEGROUP.DataTextField = "Desc";
            RDC_LEAVEGROUP.DataValueField = "LVG_ID";
            RDC_LEAVEGROUP.DataBind();
            RDC_LEAVEGROUP.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "-1"));

            _blOp = SetupBLFactory.GetAccessGroup();
            _env = _blOp.GetAll(RecordStatus.Active);
            DataSet _dsAccessGroup = (DataSet)_env.GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _dsAccessGroup.Tables[0].Columns.Add("Desc", typeof(string), "'('+ACG_CODE+')' + ' ' + ACG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _dsAccessGroup.Tables[0].Columns.Add("Desc", typeof(string), "ACG_TITLE + ' ' + '('+ACG_CODE+')'");
            DataView _dvacgCode= new DataView();
            _dvacgCode.Table = _dsAccessGroup.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _dvacgCode.Sort = "ACG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _dvacgCode.Sort = "ACG_TITLE";
	        RDC_ACCESSGROUP.DataSource = _dvacgCode;
	        RDC_ACCESSGROUP.DataTextField = "Desc";
	        RDC_ACCESSGROUP.DataValueField = "ACG_ID";
	        RDC_ACCESSGROUP.DataBind();
            RDC_ACCESSGROUP.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "-1"));

            _blOp = SetupBLFactory.GetShift();
            _env = _blOp.GetAll(RecordStatus.Active);
            DataSet _dsShift = (DataSet)_env.GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _dsShift.Tables[0].Columns.Add("Desc", typeof(string), "'('+SHT_CODE +')' + ' ' + SHT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _dsShift.Tables[0].Columns.Add("Desc", typeof(string), "SHT_TITLE + ' ' + '('+SHT_CODE+')'");
                DataView _dvshtCode = new DataView();
                _dvshtCode.Table = _dsShift.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    _dvshtCode.Sort = "SHT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    _dvshtCode.Sort = "SHT_TITLE";
	        RDC_SHIFT.DataSource =_dvshtCode;
	        RDC_SHIFT.DataTextField = "Desc";
	        RDC_SHIFT.DataValueField = "SHT_ID";
	        RDC_SHIFT.DataBind();
            RDC_SHIFT.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "-1"));

            _blOp = SetupBLFactory.GetEmployeeGrade();
            _env = _blOp.GetAll(RecordStatus.Active);
            DataSet _dsGrade = (DataSet)_env.GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _dsGrade.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMPG_CODE +')'+ ' ' + EMPG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _dsGrade.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");
            DataView _dvempgCode = new DataView();
            _dvempgCode.Table = _dsGrade.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _dvempgCode.Sort = "EMPG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _dvempgCode.Sort = "EMPG_TITLE";
	        RDC_GRADE.DataSource =_dvempgCode;
	        RDC_GRADE.DataTextField = "Desc";
	        RDC_GRADE.DataValueField = "EMPG_ID";
	        RDC_GRADE.DataBind();
            RDC_GRADE.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "-1"));

            // New-offer defaults: both dates today, vacations and gross salary zero.
            RDP_OFFERDATE.SelectedDate = DateTime.Now.Date;
            RDP_JOININGDATE.SelectedDate = DateTime.Now.Date;
            TXT_VACATIONS.Text = "0";
            TXT_GROSSSALARY.Text = "0";
                      
            IBLJobOffer _iblJobOffer = RecruitmentBLFactory.GetJobOffer();

            // "Auto" marks an offer that has not been saved; SaveRecord, Delete_Click and
            // GenerateLetters_Click all branch on this exact text.
            txt_JobOfferID.Text = "Auto";
            txt_JobOfferID.ReadOnly = true;

            DateTime _applyDateEx = new DateTime();
            // Expiry defaults to 15 days after today's offer date, so a new offer passes
            // SaveRecord's "expiry after offer date" check unless the user changes either date.
            if (RDP_OFFERDATE.SelectedDate.HasValue) { _applyDateEx = RDP_OFFERDATE.SelectedDate.Value; RDP_ExpiryDate.SelectedDate = _applyDateEx.Date.AddDays(15); }
            // Loads letter templates for GenerateLetters_Click, with "-- Select --" as the initial
            // choice.
            PopulateTemplates();
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

        }


        /// <summary>
        /// Translates stored action codes into label text: approver "Y" or "N", candidate "A" or
        /// "D". An empty or unknown code leaves that label unchanged, so callers clear the labels
        /// themselves when no offer is shown.
        /// </summary>
        private void UpdateLabelStatus(string approverLabel, string candidateLabel)
        {
            if (approverLabel == "Y")
                lblApproverStatus.Text = "Approved";
            else if (approverLabel == "N")
                lblApproverStatus.Text = "Non-Approved";
            if (candidateLabel == "A")
                lblCandidateStatus.Text = "Accepted";
            else if (candidateLabel == "D")
                lblCandidateStatus.Text = "Declined";
        }

         /// <summary>
         /// Binds every active candidate rather than only those finalized for a request, so
         /// BindData can select the candidate named in the CNDID query string. When the query
         /// returns no rows the combo is left as it was.
         /// </summary>
         private void PopulateApplicant()
         {
             IBLCandidate _iblCand = RecruitmentBLFactory.GetCandidate();
             DataSet _dsCandidate = new DataSet();
             IEnvelope _envlp = new Envelope();


             _dsCandidate = _iblCand.GetAllCandidate(RecordStatus.Active).GetMaster() as DataSet;
             if (_dsCandidate != null)
             {
                 if (_dsCandidate.Tables[0].Rows.Count > 0)
                 {
                     ddlApplicant.DataSource = _dsCandidate;
                     ddlApplicant.DataValueField = "CND_ID";
                     ddlApplicant.DataTextField = "CND_NAME";
                     ddlApplicant.DataBind();
                     ddlApplicant.Items.Insert(0, new RadComboBoxItem("Please Select", "-1"));
                 }
            
             }
         }

         private void PopulateRequest()
         {
             IBLRequest _iblReq = RecruitmentBLFactory.GetRequest();
             DataSet _dsReq = new DataSet();
             IEnvelope _envlp = new Envelope();


             _dsReq = _iblReq.GetAll(RecordStatus.Active).GetMaster() as DataSet;
             if (_dsReq != null)
             {
                 if (_dsReq.Tables[0].Rows.Count > 0)
                 {
                 }

             }
         }

         /// <summary>
         /// Lists currently published requests with "Please Select" (value "-1") at index 0; the
         /// dataset returned by GetCurrentPublished is used without a null check.
         /// </summary>
         private void PopulateJobPosition()
         {
             ddlJobPosition.Items.Clear();
             IBLRequest _iblReq = RecruitmentBLFactory.GetRequest();
             DataSet _dsReq = _iblReq.GetCurrentPublished().GetMaster() as DataSet;
             ddlJobPosition.DataSource = _dsReq.Tables[0];
             ddlJobPosition.DataTextField = "JD_TITLE";
             ddlJobPosition.DataValueField = "REQ_ID";
             ddlJobPosition.DataBind();

             ddlJobPosition.Items.Insert(0, new RadComboBoxItem("Please Select", "-1"));
             

         }
        /// <summary>
        /// Loads the offer state after the lookups are bound. With a CNDID query string both
        /// selection combos are locked: an existing offer for that candidate opens in edit mode,
        /// otherwise the candidate is preselected and the action buttons disabled. Without it, and
        /// only in "Add" mode with a candidate chosen, the offer for that candidate is reloaded;
        /// SaveRecord relies on this after an insert to switch into "Save" mode and show the new
        /// offer's real ID.
        /// </summary>
        private void BindData()
        {
            if (Request.QueryString["CNDID"] != null)
            {
                IBLJobOffer _iblJobOffer = RecruitmentBLFactory.GetJobOffer();
                IEnvelope _envelope = new Envelope();
                _envelope.SetMaster(Request.QueryString["CNDID"]);
                string selectvalue = Request.QueryString["CNDID"];
                DataSet _dsJobOffer = (DataSet)_iblJobOffer.GetByCandidateID(_envelope).GetMaster();
                if (_dsJobOffer.Tables[0].Rows.Count > 0)
                {
                    // Lists are rebound so the saved request and candidate values written by
                    // PopulateFields can be found in them.
                    PopulateJobPosition();
                    PopulateApplicant();
                    PopulateRequest();
                    SaveChanges.Text = "Save";
                    btn_Delete.Visible = true;
                    ddlJobPosition.Enabled = false;
                    ddlApplicant.Enabled = false;
                    PopulateFields(_dsJobOffer.Tables[0]);
                }
                else
                {
                    PopulateJobPosition();
                    PopulateApplicant();
                    // Preselects the query-string candidate; no offer exists yet, so the job
                    // position combo keeps its placeholder.
                    ddlApplicant.SelectedValue = selectvalue;
                    PopulateRequest();
                    ddlJobPosition.Enabled = false;
                    ddlApplicant.Enabled = false;
                    EnableButtons(false, false);
                    lblApproverStatus.Text = "";
                    lblCandidateStatus.Text = "";
                }
            }
            else if(SaveChanges.Text == "Add")
            {
                if (ddlApplicant.Visible)
                {
                    if (ddlApplicant.SelectedIndex > 0)
                    {
                        IBLJobOffer _iblJobOffer = RecruitmentBLFactory.GetJobOffer();
                        IEnvelope _envelope = new Envelope();

                        _envelope.SetMaster(ddlApplicant.SelectedValue.ToString());

                        DataSet _dsJobOffer = (DataSet)_iblJobOffer.GetByCandidateID(_envelope).GetMaster();

                        if (_dsJobOffer.Tables[0].Rows.Count > 0)
                        {
                            SaveChanges.Text = "Save";
                            btn_Delete.Visible = true;
                            PopulateFields(_dsJobOffer.Tables[0]);
                        }
                        else
                        {
                            EnableButtons(false, false);
                            lblApproverStatus.Text = "";
                            lblCandidateStatus.Text = "";
                        }
                    }
                    else
                    { 
                        EnableButtons(false, false);
                        lblApproverStatus.Text = "";
                        lblCandidateStatus.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Selects the offer's request in the job position combo once the request lookup returns a
        /// dataset; the dataset's rows are not inspected.
        /// </summary>
        private void GetJobPosition(int req)
        {
            IBLRequest _iblReq = RecruitmentBLFactory.GetRequest();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(req);
            DataSet _dsPosition = _iblReq.GetByReqID(_envelope).GetMaster() as DataSet;

            if (_dsPosition != null)
            {
                ddlJobPosition.SelectedValue = req.ToString();
            }
        }

        /// <summary>
        /// Locks or unlocks the editable offer fields together with Save and Delete; the grade, job
        /// position and applicant combos are left as they are.
        /// </summary>
        private void EnableControls(bool _val)
        {
            txt_JobOfferID.Enabled = _val;
            RDP_OFFERDATE.Enabled = _val;
            RDC_DEPARTMENTS.Enabled = _val;
            RDC_LOCATION.Enabled = _val;
            RDC_SALARYGROUP.Enabled = _val;
            TXT_VACATIONS.Enabled = _val;
            RDP_JOININGDATE.Enabled = _val;
            TXT_GROSSSALARY.Enabled = _val;
            RDC_LEAVEGROUP.Enabled = _val;
            RDC_ACCESSGROUP.Enabled = _val;
            RDC_SHIFT.Enabled = _val;
            RDC_SECTION.Enabled = _val;
            RDP_ExpiryDate.Enabled = _val;
            txtCompensationDetail.Enabled = _val;
            SaveChanges.Enabled = _val;
            btn_Delete.Enabled = _val;
        }

        /// <summary>
        /// The first flag drives the approve/reject pair and the second the candidate
        /// accept/decline pair.
        /// </summary>
        private void EnableButtons(bool _approve, bool _accept)
        {
            btnApproverYes.Enabled = _approve;
            btnApproverNo.Enabled = _approve;
            btnCandidateYes.Enabled = _accept;
            btnCandidateNo.Enabled = _accept;
        }

        /// <summary>
        /// Copies the first row of a job offer table into the form, then chooses which controls and
        /// buttons are live from the stored approver and candidate actions.
        /// </summary>
        private void PopulateFields(DataTable _dtJobOffer)
        {            
            txt_JobOfferID.Text = _dtJobOffer.Rows[0]["JFR_ID"].ToString();             
            // A DBNull value turns into an empty string through ToString, so this test skips
            // missing dates and keeps the picker's current value.
            if (_dtJobOffer.Rows[0]["JFR_DATE"].ToString() != string.Empty)
                RDP_OFFERDATE.SelectedDate = Convert.ToDateTime(_dtJobOffer.Rows[0]["JFR_DATE"].ToString());
            ddlApplicant.SelectedValue = _dtJobOffer.Rows[0]["CND_ID"].ToString();

            int _reqId = Convert.ToInt32(_dtJobOffer.Rows[0]["REQ_ID"]);
            // The request ID column is converted directly, so the row must carry a non-null
            // REQ_ID.
            GetJobPosition(_reqId);

            RDC_DEPARTMENTS.SelectedValue = _dtJobOffer.Rows[0]["DPT_ID"].ToString();       
            RDC_LOCATION.SelectedValue = _dtJobOffer.Rows[0]["LOC_ID"].ToString();            
            RDC_SALARYGROUP.SelectedValue = _dtJobOffer.Rows[0]["SLG_ID"].ToString();            
            TXT_VACATIONS.Text = _dtJobOffer.Rows[0]["JFR_VACATIONS"].ToString();
            RDP_JOININGDATE.SelectedDate = Convert.ToDateTime(_dtJobOffer.Rows[0]["JFR_JOININGDATE"].ToString());

            TXT_GROSSSALARY.Text = _dtJobOffer.Rows[0]["JFR_GROSSSALARY"].ToString();
            RDC_LEAVEGROUP.SelectedValue = _dtJobOffer.Rows[0]["LVG_ID"].ToString();
            RDC_ACCESSGROUP.SelectedValue = _dtJobOffer.Rows[0]["ACG_ID"].ToString();
            RDC_SHIFT.SelectedValue = _dtJobOffer.Rows[0]["SHT_ID"].ToString();
            RDC_SECTION.SelectedValue = _dtJobOffer.Rows[0]["SEC_ID"].ToString();
            RDC_GRADE.SelectedValue = _dtJobOffer.Rows[0]["GRD_ID"].ToString();
            if (_dtJobOffer.Rows[0]["JFR_EXPIRYDATE"].ToString() != string.Empty)
                RDP_ExpiryDate.SelectedDate = Convert.ToDateTime(_dtJobOffer.Rows[0]["JFR_EXPIRYDATE"].ToString());
            // Compensation detail is copied as-is; DBNull becomes an empty string.
            txtCompensationDetail.Text = _dtJobOffer.Rows[0]["JFR_COMP_DETAIL"].ToString();

            UpdateLabelStatus(_dtJobOffer.Rows[0]["JFR_APPR_ACTION"].ToString(),
                            _dtJobOffer.Rows[0]["JFR_CAND_ACTION"].ToString());

            // No approver action yet, or a rejection, means the offer is still editable and
            // awaiting approval. Any other value (such as "Y") locks the fields; candidate buttons
            // then stay live only until a candidate action is stored.
            if (_dtJobOffer.Rows[0]["JFR_APPR_ACTION"].ToString() == string.Empty || _dtJobOffer.Rows[0]["JFR_APPR_ACTION"].ToString() == "N")
            {
                EnableControls(true);
                EnableButtons(true, false);
            }
            else
            {
                EnableControls(false);
                if (_dtJobOffer.Rows[0]["JFR_CAND_ACTION"].ToString() != string.Empty)
                {
                    EnableButtons(false, false);
                }
                else
                { 
                    EnableButtons(false, true);
                }
            }
        }

        /// <summary>
        /// Validates and saves the form: an ID other than "Auto" updates the existing offer,
        /// otherwise a new ID is fetched, the offer inserted and the candidate's offer state set to
        /// 1. Errors from parsing, date checks or the business layer are shown in the message
        /// label.
        /// </summary>
        private void SaveRecord()
        {
            // Runs before the try block, so anything it throws is not handled by this method's
            // catch.
            Utilities.CheckInvalidCharacters(txtCompensationDetail.Text);
            IBLJobOffer _iblJobOffer = RecruitmentBLFactory.GetJobOffer();
            JobOfferSchema _jobOfferSchema = new JobOfferSchema();
            IEnvelope _envelope = new Envelope();
            int _outVal = 0;

            try
            {
                // A numeric ID means the offer already exists and is updated through Edit.
                if (!txt_JobOfferID.Text.Equals("Auto"))
                {


                    _jobOfferSchema.JobOfferID = int.Parse(txt_JobOfferID.Text);
                    // SelectedDate.Value throws when the picker is empty; the catch shows that
                    // error and nothing is saved.
                    _jobOfferSchema.JobOfferDate = RDP_OFFERDATE.SelectedDate.Value;
                    // An empty salary saves as 0; otherwise double.Parse uses the server's current
                    // culture.
                    if (!string.IsNullOrEmpty(TXT_GROSSSALARY.Text)) _jobOfferSchema.JobOfferGrossSalary = double.Parse(TXT_GROSSSALARY.Text); else _jobOfferSchema.JobOfferGrossSalary = 0;
                    _jobOfferSchema.JobOfferJoiningDate = RDP_JOININGDATE.SelectedDate.Value;
                    // An empty vacations box leaves the schema's default value in place.
                    if (TXT_VACATIONS.Text != string.Empty)
                        _jobOfferSchema.JobOfferVacations = int.Parse(TXT_VACATIONS.Text);
                    // Each lookup is copied only when a real item (index above 0) is chosen;
                    // otherwise the schema field keeps its default, except grade, which is set to
                    // null explicitly.
                    if (RDC_LEAVEGROUP.SelectedIndex > 0)
                        _jobOfferSchema.LeaveGroupID = RDC_LEAVEGROUP.SelectedValue;
                    if (RDC_LOCATION.SelectedIndex > 0)
                        _jobOfferSchema.LocationID = RDC_LOCATION.SelectedValue;
                    if (ddlJobPosition.SelectedIndex > 0)
                        _jobOfferSchema.RequestID = int.Parse(ddlJobPosition.SelectedValue);
                    if (RDC_SALARYGROUP.SelectedIndex > 0)
                        _jobOfferSchema.SalaryGroupID = RDC_SALARYGROUP.SelectedValue;
                    if (RDC_SECTION.SelectedIndex > 0)
                        _jobOfferSchema.SectionID = RDC_SECTION.SelectedValue;
                    if (RDC_SHIFT.SelectedIndex > 0)
                        _jobOfferSchema.ShiftID = RDC_SHIFT.SelectedValue;
                    if (RDC_DEPARTMENTS.SelectedIndex > 0)
                        _jobOfferSchema.DepartmentID = RDC_DEPARTMENTS.SelectedValue;
                    if (RDC_GRADE.SelectedIndex > 0)
                        _jobOfferSchema.GradeID = RDC_GRADE.SelectedValue;
                    else
                        _jobOfferSchema.GradeID = null;
                    if (ddlApplicant.SelectedIndex > 0)
                        _jobOfferSchema.ApplicantID = ddlApplicant.SelectedValue;
                    if (RDC_ACCESSGROUP.SelectedIndex > 0)
                        _jobOfferSchema.AccessGroupID = RDC_ACCESSGROUP.SelectedValue;
                    if (ddlApplicant.SelectedIndex > 0)
                        _jobOfferSchema.ApplicantID = ddlApplicant.SelectedValue;
                    // The expiry date must be strictly later than the offer date: an expiry on the
                    // same day as the offer date throws and the update is abandoned.
                    if (RDP_ExpiryDate.SelectedDate != null)
                    {
                        if (RDP_ExpiryDate.SelectedDate > RDP_OFFERDATE.SelectedDate)
                        { _jobOfferSchema.JobOfferExpiryDate = RDP_ExpiryDate.SelectedDate.Value; }
                        else
                        { throw new Exception("Expiry date should greater than apply date."); }
                    }
                    _jobOfferSchema.JobOfferCompensationDetail = txtCompensationDetail.Text;

                    _envelope.SetMaster(_jobOfferSchema);
                    // Only a result of exactly 1 counts as success; the form is then reloaded from
                    // storage through BindData.
                    _outVal = _iblJobOffer.Edit(_envelope);
                    if (_outVal == 1)
                    {
                        BindData();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                    }
                }
                else
                {
                    #region JobOffer
                    // This branch is reached only when the box reads "Auto", so the ID always
                    // comes from GetNextJobOfferNumber here.
                    if (txt_JobOfferID.Text.Equals("Auto"))
                        _jobOfferSchema.JobOfferID = _iblJobOffer.GetNextJobOfferNumber();
                    else
                        _jobOfferSchema.JobOfferID = 0;

                    _jobOfferSchema.JobOfferDate = RDP_OFFERDATE.SelectedDate.Value;
                    if (!string.IsNullOrEmpty(TXT_GROSSSALARY.Text)) _jobOfferSchema.JobOfferGrossSalary = double.Parse(TXT_GROSSSALARY.Text); else _jobOfferSchema.JobOfferGrossSalary = 0;
                    _jobOfferSchema.JobOfferJoiningDate = RDP_JOININGDATE.SelectedDate.Value;
                    if (TXT_VACATIONS.Text != string.Empty)
                        _jobOfferSchema.JobOfferVacations = int.Parse(TXT_VACATIONS.Text);
                    if (RDC_LEAVEGROUP.SelectedIndex > 0)
                        _jobOfferSchema.LeaveGroupID = RDC_LEAVEGROUP.SelectedValue;
                    if (RDC_LOCATION.SelectedIndex > 0)
                        _jobOfferSchema.LocationID = RDC_LOCATION.SelectedValue;
                    if (ddlJobPosition.SelectedIndex > 0)
                        _jobOfferSchema.RequestID = int.Parse(ddlJobPosition.SelectedValue);
                    if (RDC_SALARYGROUP.SelectedIndex > 0)
                        _jobOfferSchema.SalaryGroupID = RDC_SALARYGROUP.SelectedValue;
                    if (RDC_SECTION.SelectedIndex > 0)
                        _jobOfferSchema.SectionID = RDC_SECTION.SelectedValue;
                    if (RDC_SHIFT.SelectedIndex > 0)
                        _jobOfferSchema.ShiftID = RDC_SHIFT.SelectedValue;
                    if (RDC_DEPARTMENTS.SelectedIndex > 0)
                        _jobOfferSchema.DepartmentID = RDC_DEPARTMENTS.SelectedValue;
                    if (RDC_GRADE.SelectedIndex > 0)
                        _jobOfferSchema.GradeID = RDC_GRADE.SelectedValue;
                    else
                        _jobOfferSchema.GradeID = null;
                    if (ddlApplicant.SelectedIndex > 0)
                        _jobOfferSchema.ApplicantID = ddlApplicant.SelectedValue;
                    if (RDC_ACCESSGROUP.SelectedIndex > 0)
                        _jobOfferSchema.AccessGroupID = RDC_ACCESSGROUP.SelectedValue;

                    // Same strict expiry rule as the update path; the exception stops the insert
                    // before anything is stored.
                    if (RDP_ExpiryDate.SelectedDate != null)
                    {
                        if (RDP_ExpiryDate.SelectedDate > RDP_OFFERDATE.SelectedDate)
                        { _jobOfferSchema.JobOfferExpiryDate = RDP_ExpiryDate.SelectedDate.Value; }
                        else
                        { throw new Exception("Expiry date should greater than apply date."); }
                    }
                    _jobOfferSchema.JobOfferCompensationDetail = txtCompensationDetail.Text;

                    _envelope.SetMaster(_jobOfferSchema);
                    // A successful insert is followed by marking the candidate's offer state as 1;
                    // _outVal then holds that second result, so the success message below needs
                    // both calls to return 1.
                    _outVal = _iblJobOffer.Insert(_envelope);
                    if (_outVal == 1)
                    {
                        _outVal = UpdateOfferStat(_jobOfferSchema.ApplicantID, 1);
                    }
                    
                    RefreshUrl();

                    #endregion
                }

                // Reached from both branches; for a new offer, BindData here finds the inserted
                // row, switches the form to "Save" and replaces "Auto" with the stored ID.
                if (_outVal == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                    BindData();
                }
            }
            catch (Exception ex)
            {
                // Any failure hides the success icon and shows either the mapped message or the
                // raw exception text.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _message = Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Stores an offer state for the candidate through the candidate business object and
        /// returns its result; this page passes 1 after inserting an offer and 0 after deleting
        /// one.
        /// </summary>
        private int UpdateOfferStat(string ApplicantID, int offerstat)
        {
            int _outVal = 0;

            IBLCandidate _iblCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope _envelope = new Envelope();

            CandidateSchema _schCandidate = new CandidateSchema();
            _schCandidate.CandidateID = ApplicantID;
            _schCandidate.CandidateOfferState = offerstat;

            _envelope.SetMaster(_schCandidate);

            _outVal = _iblCandidate.UpdateOfferStat(_envelope);
            return _outVal;
        }

        /// <summary>
        /// Restores new-offer defaults: ID "Auto", zero vacations and salary, placeholders in six
        /// lookups, today's dates and an empty compensation detail. Department, location, job
        /// position, applicant and expiry date are not touched, so callers that need those cleared
        /// do it themselves.
        /// </summary>
        private void ResetForm()
        {
            txt_JobOfferID.Text = "Auto";
            TXT_VACATIONS.Text = "0";
            TXT_GROSSSALARY.Text = "0";
            RDC_GRADE.SelectedIndex = 0;
            RDC_LEAVEGROUP.SelectedIndex = 0;
            RDC_ACCESSGROUP.SelectedIndex = 0;
            RDC_SALARYGROUP.SelectedIndex = 0;
            RDC_SHIFT.SelectedIndex = 0;
            RDC_SECTION.SelectedIndex = 0;
            RDP_JOININGDATE.SelectedDate = DateTime.Now.Date;
            RDP_OFFERDATE.SelectedDate = DateTime.Now.Date;
            txtCompensationDetail.Text = string.Empty;
        }

       

        /// <summary>
        /// Sets the joining date from the selected request's REQ_EXP_JOINING column; nothing
        /// changes when the placeholder is selected or the request lookup returns no row.
        /// </summary>
        private void PopulateExpectedJoiningdate()
        {
            IBLRequest _iblReq = RecruitmentBLFactory.GetRequest();
            IEnvelope _envelope = new Envelope();
            if (ddlJobPosition.SelectedIndex > 0 && (ddlJobPosition.SelectedValue) != null)
            {
                _envelope.SetMaster(Convert.ToInt32(ddlJobPosition.SelectedValue));
                DataSet _dsReq = _iblReq.GetByReqID(_envelope).GetMaster() as DataSet;
                if (_dsReq != null)
                {
                    if (_dsReq.Tables[0].Rows.Count > 0)
                    {
                        RDP_JOININGDATE.SelectedDate = Convert.ToDateTime(_dsReq.Tables[0].Rows[0]["REQ_EXP_JOINING"]);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the offer shown in the form, keyed by its numeric ID and the selected candidate.
        /// Removal happens only when the page was opened with CNDID or is in "Save" mode; otherwise
        /// _outVal stays 0 and nothing changes.
        /// </summary>
        private void DeleteRecord()
        {
            IBLJobOffer _iblJobOffer = RecruitmentBLFactory.GetJobOffer();
            IEnvelope _envelope = new Envelope();
            JobOfferSchema _jobOfferSchema = new JobOfferSchema();
            int _outVal = 0;

            if (Request.QueryString["CNDID"] != null)
            {
                // int.Parse expects a stored ID; Delete_Click has already filtered out "Auto".
                _jobOfferSchema.JobOfferID = int.Parse(txt_JobOfferID.Text);
                _jobOfferSchema.ApplicantID = ddlApplicant.SelectedValue;
                _envelope.SetMaster(_jobOfferSchema);
                _outVal = _iblJobOffer.Remove(_envelope);

            }
            else if (SaveChanges.Text == "Save")
            {
                _jobOfferSchema.JobOfferID = int.Parse(txt_JobOfferID.Text);
                _jobOfferSchema.ApplicantID = ddlApplicant.SelectedValue;
                _envelope.SetMaster(_jobOfferSchema);
                _outVal = _iblJobOffer.Remove(_envelope);
               
            }
                
                // Only after both the removal and the reset of the candidate's offer state to 0
                // return 1 is the form put back into add mode, with Delete hidden and the joining
                // date reloaded from the request.
                if (_outVal == 1)
                {
                    _outVal = UpdateOfferStat(_jobOfferSchema.ApplicantID, 0);
                    if (_outVal == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        ResetForm();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        SaveChanges.Text = "Add";
                        btn_Delete.Visible = false;
                        PopulateExpectedJoiningdate();
                    }
                }
        }

        /// <summary>
        /// Copies an offer row into the form, returning early when the dataset is null, has no
        /// tables or has no rows. DBNull lookup IDs select the placeholder at index 0 instead of
        /// being assigned as a value.
        /// </summary>
        private void BindData(DataSet dsJobOffer)
        {
            if (dsJobOffer == null)
                return;
            if (!(dsJobOffer.Tables.Count > 0))
                return;
            if (!(dsJobOffer.Tables[0].Rows.Count > 0))
                return;

            txt_JobOfferID.Text = dsJobOffer.Tables[0].Rows[0]["JFR_ID"].ToString();
            TXT_GROSSSALARY.Text = dsJobOffer.Tables[0].Rows[0]["JFR_GROSSSALARY"].ToString();
            TXT_VACATIONS.Text = dsJobOffer.Tables[0].Rows[0]["JFR_VACATIONS"].ToString();

            if (!(dsJobOffer.Tables[0].Rows[0]["CND_ID"] == DBNull.Value))
                ddlApplicant.SelectedValue = dsJobOffer.Tables[0].Rows[0]["CND_ID"].ToString();
            else
                ddlApplicant.SelectedIndex = 0;

            if (!(dsJobOffer.Tables[0].Rows[0]["ACG_ID"] == DBNull.Value))
                RDC_ACCESSGROUP.SelectedValue = dsJobOffer.Tables[0].Rows[0]["ACG_ID"].ToString();
            else
                RDC_ACCESSGROUP.SelectedIndex = 0;

            if (!(dsJobOffer.Tables[0].Rows[0]["GRD_ID"] == DBNull.Value))
                RDC_GRADE.SelectedValue = dsJobOffer.Tables[0].Rows[0]["GRD_ID"].ToString();
            else
                RDC_GRADE.SelectedIndex = 0;

            if (!(dsJobOffer.Tables[0].Rows[0]["LVG_ID"] == DBNull.Value))
                RDC_LEAVEGROUP.SelectedValue = dsJobOffer.Tables[0].Rows[0]["LVG_ID"].ToString();
            else
                RDC_LEAVEGROUP.SelectedIndex = 0;

            if (!(dsJobOffer.Tables[0].Rows[0]["SLG_ID"] == DBNull.Value))
                RDC_SALARYGROUP.SelectedValue = dsJobOffer.Tables[0].Rows[0]["SLG_ID"].ToString();
            else
                RDC_SALARYGROUP.SelectedIndex = 0;

            if (!(dsJobOffer.Tables[0].Rows[0]["SHT_ID"] == DBNull.Value))
                RDC_SHIFT.SelectedValue = dsJobOffer.Tables[0].Rows[0]["SHT_ID"].ToString();
            else
                RDC_SHIFT.SelectedIndex = 0;

            // Both dates are converted without a DBNull check, so the row must contain a joining
            // date and an offer date.
            RDP_JOININGDATE.SelectedDate = Convert.ToDateTime(dsJobOffer.Tables[0].Rows[0]["JFR_JOININGDATE"]);
            RDP_OFFERDATE.SelectedDate = Convert.ToDateTime(dsJobOffer.Tables[0].Rows[0]["JFR_DATE"].ToString());
            
        }

        /// <summary>
        /// Lists the candidates finalized for the selected request, with "Please Select" (value
        /// "-1") at index 0. An empty result leaves only the placeholder; a null dataset leaves the
        /// combo as it was.
        /// </summary>
        private void GetApplicant()
        {
            IBLCandidate _iblCand = RecruitmentBLFactory.GetCandidate();
            IEnvelope _envelope = new Envelope();

            _envelope.SetMaster(ddlJobPosition.SelectedValue);

            DataSet _dsCands = _iblCand.GetFinalizedByReqID(_envelope).GetMaster() as DataSet;

            DataView _dvCands = new DataView();

            if (_dsCands != null)
                if (_dsCands.Tables[0].Rows.Count > 0)
                {
                    ddlApplicant.DataSource = _dsCands.Tables[0];
                    ddlApplicant.DataTextField = "CND_NAME";
                    ddlApplicant.DataValueField = "CND_ID";
                    ddlApplicant.DataBind();
                    ddlApplicant.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "-1"));
                }
                else
                { 
                    ddlApplicant.Items.Clear();
                    ddlApplicant.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "-1"));
                    ddlApplicant.SelectedIndex = 0;
                }
        }

        /// <summary>
        /// Copies the request's DPT_ID and LOC_ID into the department and location combos; the
        /// dataset is expected to have a first table, and no row means no change.
        /// </summary>
        private void GetDepartmentAndLocation(int ReqId)
        {
            IBLRequest _iblReq = RecruitmentBLFactory.GetRequest();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(ReqId);
            DataSet _dsPosition = _iblReq.GetByReqID(_envelope).GetMaster() as DataSet;

            if (_dsPosition.Tables[0].Rows.Count > 0)
            {
                RDC_DEPARTMENTS.SelectedValue = _dsPosition.Tables[0].Rows[0]["DPT_ID"].ToString();
                RDC_LOCATION.SelectedValue = _dsPosition.Tables[0].Rows[0]["LOC_ID"].ToString();
            }
        }

        private void PopulateRequest(DataTable _dtJobOffer)
        {
        }

        private void GetReqID(string req_id)
        {            
            IBLCandidate _iblCand = RecruitmentBLFactory.GetCandidate();
            IEnvelope _envelope = new Envelope();

            _envelope.SetMaster(req_id);

            DataSet _dsReq = _iblCand.GetByID(_envelope).GetMaster() as DataSet;
            if (_dsReq.Tables[0].Rows.Count > 0)
            {
                PopulateRequest(_dsReq.Tables[0]);
            }
        }

        /// <summary>
        /// Requires integer M and S query string values; int.Parse throws otherwise, and since the
        /// catch blocks of the handlers call this too, such an error is not caught there.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new Button[] { SaveChanges, btn_Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }


        /// <summary>
        /// Generates a letter from one template for one candidate and offer. A single-row table
        /// with string columns CND_ID and JFR_ID carries the keys, and the template's Module_Id is
        /// looked up first. A missing template or an empty Module_Id returns 0 without generating
        /// anything; otherwise the generator's result is returned, and an exception is shown in the
        /// message label with 0 returned.
        /// </summary>
        private int Generate_AppCallLetters(int TemplateId, string _ApplicantId, string _JobOfrId)
        {
            IBLGenLetters _iblGenLetters = EmailsBLFactory.GetGenLettersBL();
            IBLReportTemplate _iblRepTemplt = CorespondenceBLFactory.GetReportTemplate();
            IEnvelope _objEnvelope = new Envelope();
            GenLettersSchema _LettersSchema = new GenLettersSchema();
            IEnvelope _envelope = new Envelope();

            DataTable _dt = new System.Data.DataTable();
            DataColumn _dcUserId = new System.Data.DataColumn("CND_ID");
            DataColumn _dcYear = new System.Data.DataColumn("JFR_ID");

            int result = 0;


            try
            {
                _dcUserId.DataType = System.Type.GetType("System.String");
                _dcYear.DataType = System.Type.GetType("System.String");
                _dt.Columns.Add(_dcUserId);
                _dt.Columns.Add(_dcYear);
                // The row is added first and then filled by column name, so the table holds
                // exactly one key pair.
                _dt.Rows.Add(_dt.NewRow());
                _dt.Rows[0]["CND_ID"] = _ApplicantId;
                _dt.Rows[0]["JFR_ID"] = _JobOfrId;
                _LettersSchema.dt = _dt;
                _LettersSchema.TemplateId = TemplateId;

                _objEnvelope.SetMaster(TemplateId.ToString());
                int _ModuleId;                
                DataSet _dsTemplt = _iblRepTemplt.GetByID(_objEnvelope).GetMaster() as DataSet;
                if (_dsTemplt.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString gives an empty string, so the second test catches a null
                    // Module_Id from the database.
                    if (_dsTemplt.Tables[0].Rows[0]["Module_Id"] != null && _dsTemplt.Tables[0].Rows[0]["Module_Id"].ToString() != "")
                    {
                        _ModuleId = Convert.ToInt32(_dsTemplt.Tables[0].Rows[0]["Module_Id"].ToString());
                    }
                    else
                    {
                        return 0;
                    }
                }
                else {
                    return 0;
                }
                // _ModuleId is assigned on every path that reaches here, since each path where it
                // was not set has already returned 0.
                _LettersSchema.ModuleId = _ModuleId;                
                _envelope.SetMaster(_LettersSchema);
                result = _iblGenLetters.GenerateLetters(_envelope);

            }
            catch (Exception ex)
            {
                string _message = Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                   Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();

            }
            return result;
        }

        /// <summary>
        /// Queues an email with the subject "Job Offer Letter" to one applicant using the same
        /// template, with the job offer ID as the document key. The recipient ID is wrapped in
        /// single quotes, so an applicant ID C12 is sent as 'C12'. Returns the email generator's
        /// result, or 0 after showing the error when it throws.
        /// </summary>
        private int SendEmails(int _TemplateId,string _ApplicantId,string _DocKeyValue)
        {
            int result = 0;
            try
            {
                IBLEmails _iblEmails = EmailsBLFactory.GetEmailsBL();
                EmailsSchema _EmailsSchema = new EmailsSchema();              
                IEnvelope _Envelope = new Envelope();
                _EmailsSchema.Case = "Applicants";
                _EmailsSchema.RecipientIds = "'" + _ApplicantId + "'";
                _EmailsSchema.Subject = "Job Offer Letter";
                _EmailsSchema.TemplateId = _TemplateId;
                _EmailsSchema.DocKeyValue = _DocKeyValue;

                _Envelope.SetMaster(_EmailsSchema);
                result = _iblEmails.GenerateEmails(_Envelope);

                return result;
            }
            catch (Exception ex)
            {
                string _message = Utilities.GetExceptionMessage(ex.Message);
                if (_message != null)
                    Utilities.SetMessage(lblMessage, _message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            return result;
        }

        /// <summary>
        /// Binds the active report templates and appends a placeholder row with Tmplt_Id "0" and
        /// title "-- Select --", then selects it by value. Because the row is appended, the
        /// placeholder appears at the end of the list rather than at the top.
        /// </summary>
        private void PopulateTemplates()
        {            
            IBLReportTemplate _iBLReportTemplate = CorespondenceBLFactory.GetReportTemplate();
            DataSet _dsTemplates = _iBLReportTemplate.GetAll(RecordStatus.Active).GetMaster() as DataSet;
            
            _dsTemplates.Tables[0].Rows.Add(1);
            _dsTemplates.Tables[0].Rows[_dsTemplates.Tables[0].Rows.Count - 1]["Tmplt_Id"] = "0";
            _dsTemplates.Tables[0].Rows[_dsTemplates.Tables[0].Rows.Count - 1]["Tmplt_Title"] = "-- Select --";

            ddlb_Template.DataSource = _dsTemplates.Tables[0];
            ddlb_Template.DataTextField = "Tmplt_Title";
            ddlb_Template.DataValueField = "Tmplt_Id";
            ddlb_Template.DataBind();
            ddlb_Template.SelectedValue = "0";
        }
        /// <summary>
        /// Validates that a template, a saved offer and a candidate are selected, returning with an
        /// error message on the first failure. The letter is then generated, and the email is
        /// queued only when generation returns 1. For example, template 5, offer 12 and candidate
        /// C12 produce a letter keyed by C12 and "12", then an email to 'C12' with document key
        /// "12".
        /// </summary>
        protected void GenerateLetters_Click(object sender, EventArgs e)
        {
            try
            {
                int _tmpltId;
                int _JobOffId;
                // "0" is the value of the appended "-- Select --" row, so choosing it fails this
                // check.
                if (ddlb_Template.SelectedValue != null && ddlb_Template.SelectedValue.ToString() != "0")
                {
                    _tmpltId = Convert.ToInt32(ddlb_Template.SelectedValue);
                }
                else {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please! Select valid template" , MessageType.Error);
                    return;                    
                }
                // "Auto" or an empty box means the offer has not been saved, so there is no ID to
                // key the letter by.
                if (txt_JobOfferID.Text != null && txt_JobOfferID.Text.ToString() != "" && txt_JobOfferID.Text.ToString().Trim() != "Auto")
                {
                     _JobOffId = int.Parse(txt_JobOfferID.Text);
                }
                else
                {                    
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please! Select valid job offer", MessageType.Error);
                    return;
                }
                string _strApplicantId;
                // "-1" is the applicant placeholder value set wherever the applicant combo is
                // bound.
                if (ddlApplicant.SelectedValue != null && ddlApplicant.SelectedValue.ToString() != "-1")
                {
                    _strApplicantId = ddlApplicant.SelectedValue.ToString();
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please! Select valid candidate", MessageType.Error);
                    return;
                }

                int _resLetterGen = Generate_AppCallLetters(_tmpltId, _strApplicantId, Convert.ToString(_JobOffId));
                if (_resLetterGen == 1)
                {
                    int _resEmailGen = SendEmails(_tmpltId, _strApplicantId, Convert.ToString(_JobOffId));
                    // Only an exact 1 from the email step counts as success; any other value shows
                    // "Email sending failed" even though the letter was already generated.
                    if (_resEmailGen == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Offer has sent successfully" , MessageType.Success);
                    }
                    else
                    { 
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, "Email sending failed", MessageType.Error);
                    }
                }
                else
                {                    
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Letter generation failed", MessageType.Error);                    
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
    }
}
