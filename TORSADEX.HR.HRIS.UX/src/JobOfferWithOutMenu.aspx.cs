/*
 * Runs an ASP.NET Web Forms page where a user creates, edits, deletes, approves and records the
 * candidate's answer to a job offer tied to a published job request. On the first request,
 * PopulateForm binds every lookup combo and sets defaults. BindData then uses the CNDID query
 * string to decide whether to load an existing offer or prefill a new one. The text of
 * txt_JobOfferID acts as the shared mode flag: "Auto" means no stored offer, so SaveRecord inserts
 * and Delete_Click declines, while a number means edit. PopulateFields and the action handlers
 * keep the field locks and the four approve/accept buttons in step with the stored approver and
 * candidate decisions.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data;
using Telerik.Web.UI;
using TORSADEX.HR.SERVICES.EMAIL.CORE;
using TORSADEX.HR.SERVICES.EMAIL.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class JobOfferWithOutMenu : BaseClass
    {
        /// <summary>
        /// AssessedTag is set on every request, postbacks included, because it comes before the
        /// IsPostBack return. The binding below runs only on the first request; postback handlers
        /// then work with the controls as they were posted.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                CommonMethods.UserContext.AssessedTag = "1";
                if (Page.IsPostBack)
                    return;

                OnLoad();
                UXUtilities.Refresh(new LinkButton[] { SaveChanges, btn_Delete });

                // PopulateForm must run before BindData, because BindData and PopulateFields
                // select values by SelectedValue in combos whose items PopulateForm binds.
                PopulateForm();
                BindData();
            }
            
            catch (Exception Ex)
            {
                // Any failure while loading shows the error image and puts the exception text in
                // lblMessage.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// SaveRecord catches its own errors and returns its current result, so this catch only
        /// sees what escapes from Utilities.CheckInvalidCharacters, which SaveRecord calls outside
        /// its try.
        /// </summary>
        protected void SaveChanges_Click(object sender, System.EventArgs e)
        {
            int iResult = 0;
            try
            {
                 iResult = SaveRecord();

                // On 1 this replaces the message SaveRecord set, for example "Record Updated
                // Successfully" after an edit. Any other result leaves SaveRecord's own message,
                // including an error, on screen.
                if (iResult == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
                }

                
            }
            catch (Exception Ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Shared handler for btnApproverYes and btnApproverNo; the clicked button's ID chooses the
        /// stored action Y or N, and the current user and time are recorded with it.
        /// </summary>
        public void UpdateApproverAction(object sender, System.EventArgs e)
        {
            try
            {
                string canEmail = null;
                string canName = null;

                // send job offer email to candidate
                IBLJobOffer _IBLJobOfferACC = RecruitmentBLFactory.GetJobOffer();
                JobOfferSchema _JobOfferACC = new JobOfferSchema();
                // The candidate's name and email are looked up through the employee logic by the
                // CNDID query string. With no matching row, canEmail stays null and no approval
                // email is sent.
                string CandidateID = Request.QueryString["CNDID"];

               

                IBLJobOffer _IBLCan = RecruitmentBLFactory.GetJobOffer();
                IBLEmployee _IBLEmpCan = SetupBLFactory.GetEmployee();
                IEnvelope _Env = new Envelope();

                _Env.SetMaster(CandidateID);
                System.Data.DataSet _ApplicantDS = (System.Data.DataSet)(_IBLEmpCan.GetByCandidateID(_Env).GetMaster());
                if (_ApplicantDS.Tables[0].Rows.Count > 0)
                {
                    canName = _ApplicantDS.Tables[0].Rows[0]["cnd_name"].ToString();
                    canEmail = _ApplicantDS.Tables[0].Rows[0]["cnd_email"].ToString();
                }                
                // end email

                IEnvelope _Sender = new Envelope();
                // The cast requires a Button sender; an ID other than the two approver buttons
                // leaves JobOfferApproverAction unset.
                Button btn = (Button)sender;
                if (btn.ID == "btnApproverYes")
                {
                    _JobOfferACC.JobOfferApproverAction = "Y";
                }
                else if (btn.ID == "btnApproverNo")
                    _JobOfferACC.JobOfferApproverAction = "N";

                // While the ID still reads "Auto", int.Parse throws FormatException, so deciding
                // on an unsaved offer ends in the catch block with an error message.
                _JobOfferACC.JobOfferID = int.Parse(txt_JobOfferID.Text);
                _JobOfferACC.JobOfferApproverActionBy = Utilities.CurrentUserID;
                _JobOfferACC.JobOfferApproverActionDate = System.DateTime.Now;

                _Sender.SetMaster(_JobOfferACC);


                int i = _IBLJobOfferACC.UpdateApproverAction(_Sender);

                // Any positive count is treated as success; 0 leaves the screen unchanged apart
                // from RefreshUrl.
                if (i >= 1)
                {
                    UpdateApproveStatus(_JobOfferACC.JobOfferApproverAction);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;

                    Utilities.SetMessage(lblMessage, "Approver Action Successfully", MessageType.Success);

                    // Approval locks the offer fields and enables only the candidate buttons.
                    // Rejection reopens the fields and keeps the approver buttons, so the edited
                    // offer can be decided again. These are the same states PopulateFields
                    // restores on reload.
                    if (btn.ID == "btnApproverYes")
                    {
                        if (canEmail != null)
                            CommonMethods.CandidateApprovedEmail(canName, canEmail);
                        EnableControls(false);
                        EnableButtons(false, true);
                        
                    }
                    else
                    {
                        EnableControls(true);
                        EnableButtons(true, false);
                    }
                }
                // RefreshUrl runs whether or not the update counted any rows.
                RefreshUrl();
            }
            catch (Exception Ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // A non-null result from Utilities.GetExceptionMessage is shown in place of the
                // raw exception text; null falls back to Ex.Message.
                string msg = Utilities.GetExceptionMessage(Ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Handles btnCandidateYes and btnCandidateNo, storing A for accept or D for decline
        /// together with the current user and time.
        /// </summary>
        public void UpdateCandidateAction(object sender, System.EventArgs e)
        {
            try
            {
                JobOfferSchema _JobOfferACC = new JobOfferSchema();
                IBLJobOffer _IBLJobOfferACC = RecruitmentBLFactory.GetJobOffer();       
                IEnvelope _Sender = new Envelope();
                Button btn = (Button)sender;
                if (btn.ID == "btnCandidateYes")
                    _JobOfferACC.JobOfferCandidateAction = "A";
                else if (btn.ID == "btnCandidateNo")
                    _JobOfferACC.JobOfferCandidateAction = "D";
                
                // Same precondition as the approver handler: the offer must already be saved, or
                // int.Parse fails on "Auto".
                _JobOfferACC.JobOfferID = int.Parse(txt_JobOfferID.Text);
                _JobOfferACC.JobOfferCandidateActionBy = Utilities.CurrentUserID;
                _JobOfferACC.JobOfferCandidateActionDate = System.DateTime.Now;
                
                _Sender.SetMaster(_JobOfferACC);
                int i = _IBLJobOfferACC.UpdateCandidateAction(_Sender);

                if (i >= 1)
                {
                    UpdateCandidateStatus(_JobOfferACC.JobOfferCandidateAction);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;

                    Utilities.SetMessage(lblMessage, "Candidate Action Saved Successfully", MessageType.Success);
                    // Once the candidate has answered, all four decision buttons are disabled.
                    // PopulateFields produces the same state on reload whenever JFR_CAND_ACTION is
                    // not empty.
                    EnableButtons(false, false);
                }

                RefreshUrl();
            }
            catch (Exception Ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(Ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        protected void Delete_Click(object sender, System.EventArgs e)
        {
            try
            {
                // "Auto" means nothing is stored yet, so there is nothing to delete, and the
                // notice is shown with the success style rather than as an error.
                if (!txt_JobOfferID.Text.Equals("Auto"))
                {
                    // Deletion requires permission for the fixed action identifier below, within
                    // the system named by the sys query string. Without it, the thrown exception
                    // lands in the catch and is shown as an error.
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "fe99ad90-d0d8-495b-a2e8-2db3d8b80059"))
                    {
                        DeleteRecord();
                        RefreshUrl();
                    }
                    else
                    {
                        throw (new Exception("Your are not authorize to delete record"));
                    }
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Success);
                }
            }
            catch (Exception Ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Choosing a job request reloads the applicant list for that request and copies the
        /// request's department and location into the form.
        /// </summary>
        protected void ddlJobPosition_SelectedIndexChanged(object o, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Index 0 is the "-1" placeholder, so lookups happen only for a real request, whose
            // value is its REQ_ID.
            if (ddlJobPosition.SelectedIndex > 0)
            {
                GetApplicant();
                int _ReqId = int.Parse(ddlJobPosition.SelectedValue);
                GetDepartmentAndLocation(_ReqId);
            }
            else
            {
                // With the placeholder chosen, the applicant list is cut down to its own
                // placeholder, and department and location return to index 0.
                ddlApplicant.Items.Clear();
                ddlApplicant.Items.Insert(0, new RadComboBoxItem("Please Select", "-1"));
                ddlApplicant.SelectedIndex = 0;
                RDC_LOCATION.SelectedIndex = 0;
                RDC_DEPARTMENTS.SelectedIndex = 0;
            }
            // ResetForm runs in both branches. It leaves department and location alone, so the
            // values just copied from the request survive it.
            ResetForm();
        }
        /// <summary>
        /// Switches the form between editing the selected applicant's existing offer and starting a
        /// new one for them.
        /// </summary>
        protected void ddlApplicant_SelectedIndexChanged(object o, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                if (ddlApplicant.SelectedIndex > 0)
                {
                    IBLJobOffer _IBLJobOffer = RecruitmentBLFactory.GetJobOffer();
                    IEnvelope _Env = new Envelope();


                    _Env.SetMaster(ddlApplicant.SelectedValue);

                    // A returned row means the applicant already has an offer, so the form
                    // switches to edit mode and loads it.
                    DataSet _JobOfferDS = (DataSet)(_IBLJobOffer.GetByCandidateID(_Env).GetMaster());
                    if (_JobOfferDS.Tables[0].Rows.Count > 0)
                    {
                        SaveChanges.Text = "Save";
                        // Delete is visible only while a stored offer is shown; the "Save" text is
                        // also what DeleteRecord checks when CNDID is absent.
                        btn_Delete.Visible = true;
                        ResetForm();

                        PopulateFields(_JobOfferDS.Tables[0]);

                    }
                    else
                    {
                        DateTime? dtApplyDate;

                        dtApplyDate = RDP_OFFERDATE.SelectedDate;
                        // Expiry is set to the offer date plus 15 days before ResetForm runs.
                        // ResetForm does not touch RDP_ExpiryDate, so an offer date of day 1 still
                        // leaves an expiry of day 16.
                        if (RDP_OFFERDATE.SelectedDate.HasValue)
                        {
                            dtApplyDate = (DateTime)RDP_OFFERDATE.SelectedDate;
                            RDP_ExpiryDate.SelectedDate = dtApplyDate.Value.Date.AddDays(15.0);
                        }
                        // ResetForm puts "Auto" in the ID so the next save inserts, and sets the
                        // offer and joining dates to today. PopulateExpectedJoiningdate below then
                        // replaces the joining date with the request's expected date when one is
                        // stored.
                        ResetForm();
                        EnableControls(true);
                        // "Add" tells BindData and DeleteRecord that no stored offer is shown; an
                        // unsaved offer gets no decision buttons.
                        SaveChanges.Text = "Add";
                        btn_Delete.Visible = false;
                        EnableButtons(false, false);
                        lblApproverStatus.Text = "";
                        lblCandidateStatus.Text = "";

                        PopulateExpectedJoiningdate();
                    }
                }
                else
                {
                    EnableButtons(false, false);
                    lblApproverStatus.Text = "";
                    lblCandidateStatus.Text = "";
                }
            }
            catch (Exception Ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Sets each item's text and value from the JD_TITLE and REQ_ID columns of its bound row.
        /// </summary>
        protected void ddlJobPosition_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            try
            {
                e.Item.Text = ((DataRowView)(e.Item.DataItem))["JD_TITLE"].ToString();
                e.Item.Value = ((DataRowView)(e.Item.DataItem))["REQ_ID"].ToString();
            }
            catch (Exception Ex)
            {
                // A failure on one item is shown but not rethrown, and each remaining item raises
                // its own event.
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Same mapping for applicants, using CND_NAME as text and CND_ID as value.
        /// </summary>
        protected void ddlApplicant_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            try
            {
                e.Item.Text = ((DataRowView)(e.Item.DataItem))["CND_NAME"].ToString();
                e.Item.Value = ((DataRowView)(e.Item.DataItem))["CND_ID"].ToString();
            }
            catch (Exception Ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Builds a one-row table with string columns CND_ID and JFR_ID and asks the letters logic
        /// to generate a letter from the template chosen in ddlb_Template. The result is always 1;
        /// a failure is reported only through lblMessage.
        /// </summary>
        private int Generate_AppCallLetters(string _ApplicantId, string _JobOfrId)
        {
            IBLGenLetters _IBLAppCallLetters = EmailsBLFactory.GetGenLettersBL();
            GenLettersSchema _SchemaACL = new GenLettersSchema();
            IEnvelope _Env = new Envelope();
            System.Data.DataTable dt = new DataTable();

            System.Data.DataColumn Applicant = new System.Data.DataColumn("CND_ID");
            System.Data.DataColumn JOfferId = new System.Data.DataColumn("JFR_ID");
            try
            {
                Applicant.DataType = System.Type.GetType("System.String");
                JOfferId.DataType = System.Type.GetType("System.String");
                dt.Columns.Add(Applicant);
                dt.Columns.Add(JOfferId);
                dt.Rows.Add(dt.NewRow());
                dt.Rows[0]["CND_ID"] = _ApplicantId;
                dt.Rows[0]["JFR_ID"] = _JobOfrId;
                _SchemaACL.dt = dt;
                _SchemaACL.ModuleId = 4;
                // SaveRecord calls this only when the selected template value is above 0, so the
                // placeholder "0" never reaches this conversion.
                _SchemaACL.TemplateId = Convert.ToInt32(ddlb_Template.SelectedValue);
                _Env.SetMaster(_SchemaACL);
                int _iRslt = _IBLAppCallLetters.GenerateLetters(_Env);
               }
               catch (Exception Ex)
               {
                   string msg = Utilities.GetExceptionMessage(Ex.Message);
                   if (msg != null)
                       Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                   else
                       Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                    RefreshUrl();
               }

            return 1;
        }
        private void SendEmails(string _ApplicantId)
        {
            IBLEmails _IBLEmail = EmailsBLFactory.GetEmailsBL();
            EmailsSchema _SchemaEmails = new EmailsSchema();
            IEnvelope _Env = new Envelope();

            _SchemaEmails.Case = "Applicants";
            // The recipient ID is wrapped in single quotes, with embedded quotes doubled and null
            // treated as empty, so ab'c becomes 'ab''c' and null becomes ''.
            _SchemaEmails.RecipientIds = "'" + (_ApplicantId ?? string.Empty).Replace("'", "''") + "'";
            _SchemaEmails.Subject = "Job Offer";
            
            _Env.SetMaster(_SchemaEmails);

            int _iRslt = _IBLEmail.GenerateEmails(_Env);
        }
        /// <summary>
        /// Loads active report templates, appends a placeholder row with Tmplt_Id "0" and selects
        /// it. SaveRecord generates letters only for a template value above 0, so leaving the
        /// placeholder selected skips both letters and emails.
        /// </summary>
        private void PopulateTemplates()
        {
            IBLReportTemplate _IBLRepTmplt = CorespondenceBLFactory.GetReportTemplate();
            DataSet _ReportTempRS = _IBLRepTmplt.GetAll(RecordStatus.Active).GetMaster() as DataSet;
            // The new row is added at the end of the table and its Tmplt_Id and Tmplt_Title are
            // then overwritten, so the placeholder is listed last rather than first.
            _ReportTempRS.Tables[0].Rows.Add(new Object[] { 1 });
            _ReportTempRS.Tables[0].Rows[_ReportTempRS.Tables[0].Rows.Count - 1]["Tmplt_Id"] = "0";
            _ReportTempRS.Tables[0].Rows[_ReportTempRS.Tables[0].Rows.Count - 1]["Tmplt_Title"] = "-- Select --";
            ddlb_Template.DataSource = _ReportTempRS.Tables[0];
            ddlb_Template.DataTextField = "Tmplt_Title";
            ddlb_Template.DataValueField = "Tmplt_Id";
            ddlb_Template.DataBind();
            ddlb_Template.SelectedValue = "0";
        }
        /// <summary>
        /// Maps the stored approver code to label text: Y becomes Approved, N becomes Non-Approved,
        /// and anything else, including empty for undecided, leaves the label blank.
        /// </summary>
        private void UpdateApproveStatus(string approverLabel)
        {
            if (approverLabel == "Y")
                lblApproverStatus.Text = "Approved";
            else if (approverLabel=="N") 
                lblApproverStatus.Text = "Non-Approved";
            else
                lblApproverStatus.Text = string.Empty;
        }
        /// <summary>
        /// Maps the candidate code the same way: A becomes Accepted, D becomes Declined, and
        /// anything else leaves the label blank.
        /// </summary>
        private void UpdateCandidateStatus(string candidateLabel)
        {
            if (candidateLabel == "A")
                lblCandidateStatus.Text = "Accepted";
            else if (candidateLabel == "D")
                lblCandidateStatus.Text = "Declined";
            else
                lblCandidateStatus.Text = string.Empty;
        }
        /// <summary>
        /// Binds all active candidates with a "-1" placeholder at index 0. When the query returns
        /// no rows, the combo keeps whatever items it already had.
        /// </summary>
        private void PopulateApplicant()
        {
            IBLCandidate _IBLCandidate = RecruitmentBLFactory.GetCandidate();
            DataSet _CandidateDataSet = new DataSet();
            Envelope _Env = new Envelope();

            _CandidateDataSet = (DataSet)(_IBLCandidate.GetAllCandidate(RecordStatus.Active).GetMaster());

            if (_CandidateDataSet != null)
                if (_CandidateDataSet.Tables[0].Rows.Count > 0)
                {
                    ddlApplicant.DataSource = _CandidateDataSet;
                    ddlApplicant.DataValueField = "CND_ID";
                    ddlApplicant.DataTextField = "CND_NAME";
                    ddlApplicant.DataBind();
                    ddlApplicant.Items.Insert(0, new RadComboBoxItem("Please Select", "-1"));
                }
        }
        /// <summary>
        /// Copies the job request's expected joining date into RDP_JOININGDATE, passing the
        /// selected ddlJobPosition value (a REQ_ID) to GetByJobID. A DBNull date, or one that
        /// formats to the fixed date literal below, leaves the picker unchanged.
        /// </summary>
        private void PopulateExpectedJoiningdate()
        {
            IBLRequest _IBLRequest = RecruitmentBLFactory.GetRequest();
            IEnvelope _Env = new Envelope();

            if (ddlJobPosition.SelectedValue!=null)
            {
                _Env.SetMaster(ddlJobPosition.SelectedValue);
                DataSet _ReqDataSet = (DataSet)(_IBLRequest.GetByJobID(_Env).GetMaster());
                if (_ReqDataSet != null)
                {
                    if (_ReqDataSet.Tables[0].Rows.Count > 0)
                    {
                        if (!DBNull.Value.Equals(_ReqDataSet.Tables[0].Rows[0]["REQ_EXP_JOINING"]) && Convert.ToDateTime(_ReqDataSet.Tables[0].Rows[0]["REQ_EXP_JOINING"]).ToString("MM/dd/yyyy") != "01/01/1900")
                            RDP_JOININGDATE.SelectedDate = Convert.ToDateTime(_ReqDataSet.Tables[0].Rows[0]["REQ_EXP_JOINING"]);
                    }
                }
            }

        }
        /// <summary>
        /// Chooses the form's starting state. With CNDID and a stored offer, it loads that offer
        /// and locks the job and applicant combos. With CNDID but no offer, it preselects the
        /// candidate and their request, fills department and location, and leaves the form ready to
        /// add. Without CNDID it acts only in Add mode with an applicant already picked. SaveRecord
        /// calls it again after a successful edit.
        /// </summary>
        private void BindData() 
        {

            if (Request.QueryString["CNDID"] != null)
            {
                IBLJobOffer _IBLJobOffer = RecruitmentBLFactory.GetJobOffer();
                IEnvelope _Env = new Envelope();

                _Env.SetMaster(Request.QueryString["CNDID"]);

                String _CandidateID = Request.QueryString["CNDID"];

                DataSet _JobOfferDS = (DataSet)(_IBLJobOffer.GetByCandidateID(_Env).GetMaster());
                if (_JobOfferDS.Tables[0].Rows.Count > 0)
                {
                    // PopulateJobPosition clears the combo before binding, so calling it again
                    // after PopulateForm does not duplicate items.
                    PopulateJobPosition();
                    PopulateApplicant();
                    SaveChanges.Text = "Save";
                    btn_Delete.Visible = true;
                    // With both combos disabled, their SelectedIndexChanged handlers cannot reload
                    // or reset the form.
                    ddlJobPosition.Enabled = false; ddlJobPosition.Enabled = false; ddlApplicant.Enabled = false;
                    PopulateFields(_JobOfferDS.Tables[0]);

                }
                else
                {
                    PopulateJobPosition();
                    PopulateApplicant();
                    ddlApplicant.SelectedValue = _CandidateID;
                    // GetJobReqrest already selects the candidate's request in ddlJobPosition and
                    // returns its ID. GetJobPosition reselects it only when the request lookup
                    // returns a DataSet.
                    int temp_Id = GetJobReqrest(_CandidateID);

                    GetJobPosition(temp_Id);

                    GetDepartmentAndLocation(temp_Id);

                    ddlJobPosition.Enabled = false; ddlApplicant.Enabled = false;

                    EnableButtons(false, false);
                    lblApproverStatus.Text = "";
                    lblCandidateStatus.Text = "";
                    PopulateExpectedJoiningdate();
                }
            }
            else if (SaveChanges.Text == "Add")
            {

                // Reached only without CNDID; for the selected applicant it does what
                // ddlApplicant_SelectedIndexChanged does, minus the reset.
                if (ddlApplicant.Visible)
                {

                    if (ddlApplicant.SelectedIndex > 0)
                    {
                        IBLJobOffer _IBLJobOffer = RecruitmentBLFactory.GetJobOffer();
                        IEnvelope _Env = new Envelope();


                        _Env.SetMaster(ddlApplicant.SelectedValue);

                        DataSet _JobOfferDS = (DataSet)(_IBLJobOffer.GetByCandidateID(_Env).GetMaster());
                        if (_JobOfferDS.Tables[0].Rows.Count > 0)
                        {
                            SaveChanges.Text = "Save";
                            btn_Delete.Visible = true;
                            PopulateFields(_JobOfferDS.Tables[0]);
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
        /// Selects req in ddlJobPosition whenever the request lookup returns a DataSet, even an
        /// empty one; nothing inside the DataSet is read.
        /// </summary>
        private void GetJobPosition(int req)
        {
            IBLRequest _Request = RecruitmentBLFactory.GetRequest();
            IEnvelope _Env = new Envelope();

            _Env.SetMaster(req);

            DataSet dsRequest = _Request.GetByReqID(_Env).GetMaster() as DataSet;
            if (dsRequest != null)
            {
               
                ddlJobPosition.SelectedValue = req.ToString();
            }
        }
        /// <summary>
        /// Reads the candidate's REQ_ID, selects it in ddlJobPosition and returns it as an int. It
        /// expects the candidate lookup to return at least one row, since Rows[0] is read
        /// unconditionally.
        /// </summary>
        private int GetJobReqrest(string cand)
        {
            int req;

            IBLCandidate _IBLCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope _Env = new Envelope();
            _Env.SetMaster(cand);

            DataSet dsCandidate = _IBLCandidate.GetByID(_Env).GetMaster() as DataSet;
            if (dsCandidate != null)
                ddlJobPosition.SelectedValue = dsCandidate.Tables[0].Rows[0]["REQ_ID"].ToString();

            req = Convert.ToInt32(dsCandidate.Tables[0].Rows[0]["REQ_ID"]);
            return req;
        }
        /// <summary>
        /// Toggles the offer fields together with Save and Delete, so while an offer is approved it
        /// can be neither edited nor deleted from the page.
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
        /// The first flag drives the approver pair and the second the candidate pair. Together they
        /// mark the stage: (true,false) means awaiting approval, (false,true) means awaiting the
        /// candidate, and (false,false) means decided or unsaved.
        /// </summary>
        private void EnableButtons(bool _approve, bool _accept)
        {
            btnApproverYes.Enabled = _approve;
            btnApproverNo.Enabled = _approve;
            btnCandidateYes.Enabled = _accept;
            btnCandidateNo.Enabled = _accept;
        }
        /// <summary>
        /// Loads row 0 of a job offer table into every form field, then sets the status labels,
        /// locks and buttons from the stored approver and candidate codes. The table must hold at
        /// least one row.
        /// </summary>
        private void PopulateFields(System.Data.DataTable _dtJobOffer)
        {
            txt_JobOfferID.Text = _dtJobOffer.Rows[0]["JFR_ID"].ToString();
            // A date that is DBNull or formats to the fixed date literal is skipped, so the picker
            // keeps its current value.
            if (!DBNull.Value.Equals(_dtJobOffer.Rows[0]["JFR_DATE"]) && Convert.ToDateTime(_dtJobOffer.Rows[0]["JFR_DATE"]).ToString("MM/dd/yyyy") != "01/01/1900")
                RDP_OFFERDATE.SelectedDate = Convert.ToDateTime(_dtJobOffer.Rows[0]["JFR_DATE"].ToString());
            ddlApplicant.SelectedValue = _dtJobOffer.Rows[0]["CND_ID"].ToString();
            ddlJobPosition.SelectedValue = _dtJobOffer.Rows[0]["REQ_ID"].ToString();
            int _ReqId = Convert.ToInt32(_dtJobOffer.Rows[0]["REQ_ID"]);
            GetJobPosition(_ReqId);
            RDC_DEPARTMENTS.SelectedValue = _dtJobOffer.Rows[0]["DPT_ID"].ToString();
            RDC_LOCATION.SelectedValue = _dtJobOffer.Rows[0]["LOC_ID"].ToString();
            RDC_SALARYGROUP.SelectedValue = _dtJobOffer.Rows[0]["SLG_ID"].ToString();
            TXT_VACATIONS.Text = _dtJobOffer.Rows[0]["JFR_VACATIONS"].ToString();
            if (!DBNull.Value.Equals(_dtJobOffer.Rows[0]["JFR_JOININGDATE"]) && Convert.ToDateTime(_dtJobOffer.Rows[0]["JFR_JOININGDATE"]).ToString("MM/dd/yyyy") != "01/01/1900")
                RDP_JOININGDATE.SelectedDate = Convert.ToDateTime(_dtJobOffer.Rows[0]["JFR_JOININGDATE"].ToString());
            TXT_GROSSSALARY.Text = _dtJobOffer.Rows[0]["JFR_GROSSSALARY"].ToString();
            RDC_LEAVEGROUP.SelectedValue = _dtJobOffer.Rows[0]["LVG_ID"].ToString();
            RDC_ACCESSGROUP.SelectedValue = _dtJobOffer.Rows[0]["ACG_ID"].ToString();
            RDC_SHIFT.SelectedValue = _dtJobOffer.Rows[0]["SHT_ID"].ToString();
            RDC_SECTION.SelectedValue = _dtJobOffer.Rows[0]["SEC_ID"].ToString();
            RDC_GRADE.SelectedValue = _dtJobOffer.Rows[0]["GRD_ID"].ToString();
            if (!DBNull.Value.Equals(_dtJobOffer.Rows[0]["JFR_EXPIRYDATE"]) && Convert.ToDateTime(_dtJobOffer.Rows[0]["JFR_EXPIRYDATE"]).ToString("MM/dd/yyyy") != "01/01/1900")
                RDP_ExpiryDate.SelectedDate = Convert.ToDateTime(_dtJobOffer.Rows[0]["JFR_EXPIRYDATE"]);
            txtCompensationDetail.Text = _dtJobOffer.Rows[0]["JFR_COMP_DETAIL"].ToString();
            UpdateApproveStatus(_dtJobOffer.Rows[0]["JFR_APPR_ACTION"].ToString());
            UpdateCandidateStatus(_dtJobOffer.Rows[0]["JFR_CAND_ACTION"].ToString());

            // An empty or N approver code means the offer is still editable and awaiting approval.
            // Otherwise the fields are locked and the candidate buttons are enabled only while
            // JFR_CAND_ACTION is empty; for example, Y with an empty candidate code gives
            // EnableButtons(false, true).
            if (_dtJobOffer.Rows[0]["JFR_APPR_ACTION"].ToString() == string.Empty || _dtJobOffer.Rows[0]["JFR_APPR_ACTION"].ToString()=="N")
            {
                EnableControls(true);
                EnableButtons(true, false);

            }
            else
            {
                EnableControls(false);
                if (_dtJobOffer.Rows[0]["JFR_CAND_ACTION"].ToString() != string.Empty)
                    EnableButtons(false, false);
                else
                    EnableButtons(false, true);
            }
        }
        /// <summary>
        /// Sets the page title and shows the modal content container. Having no parameters, it is a
        /// separate private method and not an override of Control.OnLoad.
        /// </summary>
        private void OnLoad()
        {


            contenttitle.InnerText = "Job Offer";
            contentcolumnModal.Visible = true;
        }
        /// <summary>
        /// Binds every lookup combo from active records, each with a "Please Select" item of value
        /// "0" at index 0. It then sets new-offer defaults: today's offer date, an expiry 15 days
        /// later, zero vacations and salary, and a read-only "Auto" ID. SaveRecord reads a combo
        /// only when SelectedIndex is above 0, so a placeholder is never saved.
        /// </summary>
        private void PopulateForm()
        {
            IBLOperations _IBLOps;

            IEnvelope _Envelope = new Envelope();

            _IBLOps = SetupBLFactory.GetDepartment();


            _Envelope = new Envelope();


            DataSet _LevDepDS = (DataSet)(_IBLOps.GetAll(RecordStatus.Active).GetMaster());
            RDC_DEPARTMENTS.DataSource = _LevDepDS.Tables[0];
            RDC_DEPARTMENTS.DataValueField = "DPT_ID";
            RDC_DEPARTMENTS.DataTextField = "DPT_TITLE";
            RDC_DEPARTMENTS.DataBind();
            RDC_DEPARTMENTS.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            _IBLOps = SetupBLFactory.GetSalaryGroup();


            _Envelope = new Envelope();


            DataSet _JobRqtDS = (DataSet)(_IBLOps.GetAll(RecordStatus.Active).GetMaster());
            RDC_SALARYGROUP.DataSource = _JobRqtDS.Tables[0];
            RDC_SALARYGROUP.DataTextField = "SLG_TITLE";
            RDC_SALARYGROUP.DataValueField = "SLG_ID";
            RDC_SALARYGROUP.DataBind();
            RDC_SALARYGROUP.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            _IBLOps = SetupBLFactory.GetLocation();


            _Envelope = new Envelope();


            DataSet _LocationRqtDS = (DataSet)(_IBLOps.GetAll(RecordStatus.Active).GetMaster());
            RDC_LOCATION.DataSource = _LocationRqtDS.Tables[0];
            RDC_LOCATION.DataTextField = "LOC_TITLE";
            RDC_LOCATION.DataValueField = "LOC_ID";
            RDC_LOCATION.DataBind();
            RDC_LOCATION.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            // Job positions are bound here too, but their placeholder value is "-1" rather than
            // "0".
            PopulateJobPosition();

            _IBLOps = SetupBLFactory.GetSection();


            _Envelope = new Envelope();


            DataSet _SecRqtDS = (DataSet)(_IBLOps.GetAll(RecordStatus.Active).GetMaster());
            RDC_SECTION.DataSource = _SecRqtDS.Tables[0];
            RDC_SECTION.DataValueField = "SEC_ID";
            RDC_SECTION.DataTextField = "SEC_TITLE";
            RDC_SECTION.DataBind();
            RDC_SECTION.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            _IBLOps = SetupBLFactory.GetLeaveGroup();


            _Envelope = new Envelope();


            DataSet _LevGrDS = (DataSet)(_IBLOps.GetAll(RecordStatus.Active).GetMaster());
            RDC_LEAVEGROUP.DataSource = _LevGrDS.Tables[0];
            RDC_LEAVEGROUP.DataTextField = "LVG_TITLE";
            RDC_LEAVEGROUP.DataValueField = "LVG_ID";
            RDC_LEAVEGROUP.DataBind();
            RDC_LEAVEGROUP.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            _IBLOps = SetupBLFactory.GetAccessGroup();


            _Envelope = new Envelope();


            DataSet _AccGrDS = (DataSet)(_IBLOps.GetAll(RecordStatus.Active).GetMaster());
            RDC_ACCESSGROUP.DataSource = _AccGrDS.Tables[0];
            RDC_ACCESSGROUP.DataTextField = "ACG_TITLE";
            RDC_ACCESSGROUP.DataValueField = "ACG_ID";
            RDC_ACCESSGROUP.DataBind();
            RDC_ACCESSGROUP.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            _IBLOps = SetupBLFactory.GetShift();


            _Envelope = new Envelope();


            DataSet _ShfDS = (DataSet)(_IBLOps.GetAll(RecordStatus.Active).GetMaster());
            RDC_SHIFT.DataSource = _ShfDS.Tables[0];
            RDC_SHIFT.DataTextField = "SHT_TITLE";
            RDC_SHIFT.DataValueField = "SHT_ID";
            RDC_SHIFT.DataBind();
            RDC_SHIFT.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            _IBLOps = SetupBLFactory.GetEmployeeGrade();


            _Envelope = new Envelope();


            DataSet _ShfDSG = (DataSet)(_IBLOps.GetAll(RecordStatus.Active).GetMaster());
            RDC_GRADE.DataSource = _ShfDSG.Tables[0];
            RDC_GRADE.DataTextField = "EMPG_TITLE";
            RDC_GRADE.DataValueField = "EMPG_ID";
            RDC_GRADE.DataBind();
            RDC_GRADE.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));



            RDP_OFFERDATE.SelectedDate = System.DateTime.Now.Date;

            TXT_VACATIONS.Text = "0";
            TXT_GROSSSALARY.Text = "0";

            IBLJobOffer _IBLJobOffer = RecruitmentBLFactory.GetJobOffer();
            txt_JobOfferID.Text = "Auto";
            txt_JobOfferID.ReadOnly = true;
            DateTime _dtExpiryDate;
            if (RDP_OFFERDATE.SelectedDate.HasValue)
            {
                _dtExpiryDate = (DateTime)RDP_OFFERDATE.SelectedDate;
                RDP_ExpiryDate.SelectedDate = _dtExpiryDate.Date.AddDays(15.0);
            }
            PopulateTemplates();

            // Clears any message left from earlier work.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }
        /// <summary>
        /// Lists only currently published job requests, with JD_TITLE as text, REQ_ID as value and
        /// a "-1" placeholder first.
        /// </summary>
        private void PopulateJobPosition()
        {
            ddlJobPosition.Items.Clear();
            IBLRequest _IBLReq = RecruitmentBLFactory.GetRequest();
            DataSet _DataSet = (DataSet)(_IBLReq.GetCurrentPublished().GetMaster());
            ddlJobPosition.DataSource = _DataSet.Tables[0];
            ddlJobPosition.DataTextField = "JD_TITLE";
            ddlJobPosition.DataValueField = "REQ_ID";
            ddlJobPosition.DataBind();
            ddlJobPosition.Items.Insert(0, new RadComboBoxItem("Please Select", "-1"));
        }
        /// <summary>
        /// Inserts or updates the offer depending on txt_JobOfferID: "Auto" inserts under a new
        /// number, and anything else is parsed as the ID to edit. After a successful save with a
        /// real template chosen, it generates letters and emails the applicant. Errors inside the
        /// try are shown in lblMessage, and the current iResult, usually 0, is returned.
        /// </summary>
        private int SaveRecord()
        {
            // This call sits outside the try, so anything it throws is handled by
            // SaveChanges_Click instead of the catch below.
            Utilities.CheckInvalidCharacters(txtCompensationDetail.Text);
            IBLJobOffer _BLJobOffer = RecruitmentBLFactory.GetJobOffer();
            JobOfferSchema _Schema = new JobOfferSchema();
            IEnvelope _Env = new Envelope();
            int iResult = 0;

            try
            {
                if (txt_JobOfferID.Text != "Auto")
                {
                    // The ID, salary and vacations are parsed with the current culture;
                    // unparseable text throws into the catch.
                    _Schema.JobOfferID = int.Parse(txt_JobOfferID.Text);

                    if (RDP_OFFERDATE.SelectedDate.HasValue)
                        _Schema.JobOfferDate = (DateTime)RDP_OFFERDATE.SelectedDate;
                    if (!string.IsNullOrEmpty(TXT_GROSSSALARY.Text))
                        _Schema.JobOfferGrossSalary = double.Parse(TXT_GROSSSALARY.Text);
                    else
                        _Schema.JobOfferGrossSalary = 0;
                    if (RDP_JOININGDATE.SelectedDate.HasValue)
                        _Schema.JobOfferJoiningDate = (DateTime)RDP_JOININGDATE.SelectedDate;
                    if (TXT_VACATIONS.Text != "")
                        _Schema.JobOfferVacations = Int32.Parse(TXT_VACATIONS.Text);
                    
                     

                    // Each lookup is copied only when a real item is chosen; with the placeholder
                    // at index 0, the schema property keeps its default.
                    if (RDC_LEAVEGROUP.SelectedIndex > 0)
                        _Schema.LeaveGroupID = RDC_LEAVEGROUP.SelectedValue;
                    if (RDC_LOCATION.SelectedIndex > 0)
                        _Schema.LocationID = RDC_LOCATION.SelectedValue;
                    if (ddlJobPosition.SelectedIndex > 0)
                        _Schema.RequestID = int.Parse(ddlJobPosition.SelectedValue);
                    if (RDC_SALARYGROUP.SelectedIndex > 0)
                        _Schema.SalaryGroupID = RDC_SALARYGROUP.SelectedValue;
                    if (RDC_SECTION.SelectedIndex > 0)
                        _Schema.SectionID = RDC_SECTION.SelectedValue;
                    if (RDC_SHIFT.SelectedIndex > 0)
                        _Schema.ShiftID = RDC_SHIFT.SelectedValue;
                    if (RDC_DEPARTMENTS.SelectedIndex > 0)
                        _Schema.DepartmentID = RDC_DEPARTMENTS.SelectedValue;

                    // Grade is the only lookup explicitly set to null when nothing is chosen.
                    if (RDC_GRADE.SelectedIndex > 0)
                        _Schema.GradeID = RDC_GRADE.SelectedValue;
                    else
                        _Schema.GradeID = null;


                    if (ddlApplicant.SelectedIndex > 0)
                        _Schema.ApplicantID = ddlApplicant.SelectedValue;

                    if (RDC_ACCESSGROUP.SelectedIndex > 0)
                        _Schema.AccessGroupID = RDC_ACCESSGROUP.SelectedValue;

                    if (ddlApplicant.SelectedIndex > 0)
                        _Schema.ApplicantID = ddlApplicant.SelectedValue;

                    // Expiry must be strictly after the offer date. The lifted comparison is false
                    // when the offer date is empty, so a set expiry with no offer date also
                    // throws. For example, offer day 1 with expiry day 1 throws, while expiry day
                    // 2 passes.
                    if (RDP_ExpiryDate.SelectedDate.HasValue)
                    {
                        if (RDP_ExpiryDate.SelectedDate > RDP_OFFERDATE.SelectedDate)
                            _Schema.JobOfferExpiryDate = (DateTime)RDP_ExpiryDate.SelectedDate;

                        else
                            throw new Exception("Expiry date should greater than apply date.");
                    } 
                    // A comparison of nullable dates is false if either is empty, so this rejects
                    // only a joining date strictly before a set offer date.
                    if (RDP_JOININGDATE.SelectedDate < RDP_OFFERDATE.SelectedDate)
                    {
                        throw new Exception("Joining date should greater than apply date.");
                    }

                       _Schema.JobOfferCompensationDetail = txtCompensationDetail.Text;

                        _Env.SetMaster(_Schema);
                        iResult = _BLJobOffer.Edit(_Env);

                        if(iResult==1)
                        {
                            // Reloads through BindData, which reloads the offer only when CNDID is
                            // present or the form is in Add mode.
                            BindData();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        }
                   
                }
                else
                {
                     // The new ID comes from GetNextJobOfferNumber and is written back to the form
                     // after a successful insert.
                     if (txt_JobOfferID.Text.Equals("Auto"))
                         _Schema.JobOfferID = _BLJobOffer.GetNextJobOfferNumber();
                     else
                         _Schema.JobOfferID = 0;

                     if (RDP_OFFERDATE.SelectedDate.HasValue)
                         _Schema.JobOfferDate = (DateTime)RDP_OFFERDATE.SelectedDate;
                     if (!string.IsNullOrEmpty(TXT_GROSSSALARY.Text))
                         _Schema.JobOfferGrossSalary = double.Parse(TXT_GROSSSALARY.Text);
                     else
                         _Schema.JobOfferGrossSalary = 0;
                     if (RDP_JOININGDATE.SelectedDate.HasValue)
                         _Schema.JobOfferJoiningDate = (DateTime)RDP_JOININGDATE.SelectedDate;
                     if (TXT_VACATIONS.Text != "")
                         _Schema.JobOfferVacations = Int32.Parse(TXT_VACATIONS.Text);
                    
                    

                     if (RDC_LEAVEGROUP.SelectedIndex > 0)
                         _Schema.LeaveGroupID = RDC_LEAVEGROUP.SelectedValue;
                     if (RDC_LOCATION.SelectedIndex > 0)
                         _Schema.LocationID = RDC_LOCATION.SelectedValue;
                     if (ddlJobPosition.SelectedIndex > 0)
                         _Schema.RequestID = int.Parse(ddlJobPosition.SelectedValue);
                     if (RDC_SALARYGROUP.SelectedIndex > 0)
                         _Schema.SalaryGroupID = RDC_SALARYGROUP.SelectedValue;
                     if (RDC_SECTION.SelectedIndex > 0)
                         _Schema.SectionID = RDC_SECTION.SelectedValue;
                     if (RDC_SHIFT.SelectedIndex > 0)
                         _Schema.ShiftID = RDC_SHIFT.SelectedValue;
                     if (RDC_DEPARTMENTS.SelectedIndex > 0)
                        _Schema.DepartmentID = RDC_DEPARTMENTS.SelectedValue;
                     if (RDC_GRADE.SelectedIndex > 0)
                         _Schema.GradeID = RDC_GRADE.SelectedValue;
                     else
                         _Schema.GradeID = null;
                    
                    
                    
                     if (ddlApplicant.SelectedIndex > 0)
                         _Schema.ApplicantID = ddlApplicant.SelectedValue;
                    
                     if (RDC_ACCESSGROUP.SelectedIndex > 0)
                         _Schema.AccessGroupID = RDC_ACCESSGROUP.SelectedValue;
                    
                          if (RDP_ExpiryDate.SelectedDate.HasValue)
                        {
                            if (RDP_ExpiryDate.SelectedDate > RDP_OFFERDATE.SelectedDate)
                                _Schema.JobOfferExpiryDate = (DateTime)RDP_ExpiryDate.SelectedDate;

                            else
                                throw new Exception("Expiry date should greater than apply date.");
                        

                    }
                    
                        _Schema.JobOfferCompensationDetail = txtCompensationDetail.Text;

                        _Env.SetMaster(_Schema);
                        iResult = _BLJobOffer.Insert(_Env);

                        // After insert, the page switches to edit mode because the ID is no longer
                        // "Auto", and the candidate's offer state is set to 1. iResult then
                        // carries that update's result, so letters depend on both steps
                        // succeeding.
                        if(iResult==1)
                        {
                            txt_JobOfferID.Text = _Schema.JobOfferID.ToString();
                            iResult = UpdateOfferStat(_Schema.ApplicantID, 1);
                        }
                        RefreshUrl();
                }
                // Letters and the "Job Offer" email are produced only after a successful save, and
                // only when a template other than the "0" placeholder is chosen.
                int _ConfigTemp= Convert.ToInt32(ddlb_Template.SelectedValue);
                if (iResult == 1 && _ConfigTemp>0)
                {
                    int _Temp = Generate_AppCallLetters(_Schema.ApplicantID, Convert.ToString(_Schema.JobOfferID));

                    if (_Temp == 1)
                        SendEmails(_Schema.ApplicantID);
                }
            }
            catch (Exception Ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string msg = Utilities.GetExceptionMessage(Ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                RefreshUrl();
            }
            return iResult;
        }
        /// <summary>
        /// Returns the fields to new-offer defaults and sets the ID to "Auto" so the next save
        /// inserts. Department, location, expiry, job position and applicant are left untouched,
        /// which the two selection handlers depend on to keep what they just filled.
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
            RDP_JOININGDATE.SelectedDate = System.DateTime.Now.Date;
            RDP_OFFERDATE.SelectedDate = System.DateTime.Now.Date;
            txtCompensationDetail.Text = string.Empty;
        }
        /// <summary>
        /// Removes the offer when the page was opened with CNDID or is in edit mode ("Save"); both
        /// paths send the ID and the selected applicant. Otherwise iResult stays 0 and nothing
        /// changes. A successful remove sets the candidate's offer state back to 0, and the form
        /// resets to Add mode only if that update also returns 1.
        /// </summary>
        private void DeleteRecord()
        {
            IBLJobOffer _BLJobOffer = RecruitmentBLFactory.GetJobOffer();
            IEnvelope _Env = new Envelope();
            JobOfferSchema _Schema = new JobOfferSchema();

            int iResult = 0;
            if (Request.QueryString["CNDID"] != null)
            {
                _Schema.JobOfferID = int.Parse(txt_JobOfferID.Text);
                _Schema.ApplicantID = ddlApplicant.SelectedValue;

                _Env.SetMaster(_Schema);
                iResult = _BLJobOffer.Remove(_Env);
            }
            else if (SaveChanges.Text == "Save")
            {
                _Schema.JobOfferID = int.Parse(txt_JobOfferID.Text);
                _Schema.ApplicantID = ddlApplicant.SelectedValue;

                _Env.SetMaster(_Schema);
                iResult = _BLJobOffer.Remove(_Env);
            }
            if (iResult == 1)
            {
                iResult = UpdateOfferStat(_Schema.ApplicantID, 0);

                if (iResult == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    ResetForm();
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                    // The "Add" text and a hidden Delete put the page back in new-offer mode,
                    // matching the "Auto" ID that ResetForm has just written.
                    SaveChanges.Text = "Add";
                    btn_Delete.Visible = false;
                    PopulateExpectedJoiningdate();
                }
            }
        }
        /// <summary>
        /// Writes the candidate's offer state (1 after insert, 0 after delete) and returns the
        /// logic layer's result, which both callers treat as success only when it equals 1.
        /// </summary>
        private int UpdateOfferStat(string ApplicantID, int offerstat)
        {
            int result = 0;
            IBLCandidate _IBLCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope _Env = new Envelope();
            CandidateSchema _CandidateSchema = new CandidateSchema();
            _CandidateSchema.CandidateID = ApplicantID;
            _CandidateSchema.CandidateOfferState = offerstat;
            _Env.SetMaster(_CandidateSchema);
            result = _IBLCandidate.UpdateOfferStat(_Env);

            return result;
        }
        /// <summary>
        /// Fills a subset of fields from row 0 of the given DataSet, returning early when the set,
        /// its first table or its rows are missing. A combo whose ID column is DBNull falls back to
        /// its placeholder at index 0.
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
            
            if (!(dsJobOffer.Tables[0].Rows[0]["JFR_ID"] == DBNull.Value))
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
                RDC_LEAVEGROUP.SelectedIndex = 0;
            
            if (!(dsJobOffer.Tables[0].Rows[0]["SHT_ID"] == DBNull.Value))
                RDC_SHIFT.SelectedValue = dsJobOffer.Tables[0].Rows[0]["SHT_ID"].ToString();
            else
                RDC_SHIFT.SelectedIndex = 0;

            if (!DBNull.Value.Equals(dsJobOffer.Tables[0].Rows[0]["JFR_JOININGDATE"]) || Convert.ToDateTime(dsJobOffer.Tables[0].Rows[0]["JFR_JOININGDATE"]).ToString("MM/dd/yyyy") != "01/01/1900")
                RDP_JOININGDATE.SelectedDate = Convert.ToDateTime(dsJobOffer.Tables[0].Rows[0]["JFR_JOININGDATE"]);

            if (!DBNull.Value.Equals(dsJobOffer.Tables[0].Rows[0]["JFR_DATE"].ToString()) || Convert.ToDateTime(dsJobOffer.Tables[0].Rows[0]["JFR_DATE"].ToString()).ToString("MM/dd/yyyy") != "01/01/1900")
                RDP_OFFERDATE.SelectedDate = Convert.ToDateTime(dsJobOffer.Tables[0].Rows[0]["JFR_DATE"].ToString());

        }
        /// <summary>
        /// Rebinds ddlApplicant to the candidates of the selected request, with a "-1" placeholder
        /// first. With no candidates the list holds only the placeholder, and with a null DataSet
        /// it is left untouched.
        /// </summary>
        private void GetApplicant()
        {
            DataSet _CandidateDataSet = new DataSet();

            IBLCandidate _IBLCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope _Env = new Envelope();
            _Env.SetMaster(ddlJobPosition.SelectedValue);
            _CandidateDataSet = (DataSet)(_IBLCandidate.GetByReqID(_Env).GetMaster());
            if (_CandidateDataSet != null)
                if (_CandidateDataSet.Tables[0].Rows.Count > 0)
                {
                    ddlApplicant.DataSource = _CandidateDataSet.Tables[0];
                    ddlApplicant.DataTextField = "CND_NAME";
                    ddlApplicant.DataValueField = "CND_ID";
                    ddlApplicant.DataBind();
                    ddlApplicant.Items.Insert(0, new RadComboBoxItem("Please Select", "-1"));
                }
                else
                {
                    ddlApplicant.Items.Clear();
                    ddlApplicant.Items.Insert(0, new RadComboBoxItem("Please Select", "-1"));
                    ddlApplicant.SelectedIndex = 0;
                }
        }
        /// <summary>
        /// Selects the request's DPT_ID and LOC_ID in the department and location combos; an empty
        /// result leaves both as they were.
        /// </summary>
        private void GetDepartmentAndLocation(int ReqId)
        {
            IBLRequest _IBLRequest = RecruitmentBLFactory.GetRequest();
            IEnvelope _Env = new Envelope();
            _Env.SetMaster(ReqId);
            DataSet dsRequest = (DataSet)_IBLRequest.GetByReqID(_Env).GetMaster();
            if (dsRequest.Tables[0].Rows.Count > 0)
            {

                RDC_DEPARTMENTS.SelectedValue = dsRequest.Tables[0].Rows[0]["DPT_ID"].ToString();
                RDC_LOCATION.SelectedValue = dsRequest.Tables[0].Rows[0]["LOC_ID"].ToString();
            }
        }
        private void PopulateRequest(System.Data.DataTable _dtJobOffer)
        {


        }
        /// <summary>
        /// Loads a candidate by ID and passes the table to PopulateRequest only when it has rows.
        /// </summary>
        private void GetReqID(string req_id)
        {
            IBLCandidate _IBLCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope _Env = new Envelope();
            _Env.SetMaster(req_id);

            DataSet dsCandidate = (DataSet)(_IBLCandidate.GetByID(_Env).GetMaster());
            if (dsCandidate.Tables[0].Rows.Count > 0)
            {
                PopulateRequest(dsCandidate.Tables[0]);
            }

        }
        /// <summary>
        /// Repeats the UXUtilities.Refresh call that Page_Load makes for the Save and Delete link
        /// buttons; the handlers call it after their work or in their error paths.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, btn_Delete });
        }
    }
}
