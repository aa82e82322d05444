/*
 * Gives a recruitment screen for recording candidate history actions, for either one candidate or
 * a cached batch of candidates. On the first request, Page_Load copies the query string into
 * hidden fields. It then fills the status, rating and published-request pickers and shows the
 * action table that matches the requested mode. When Save is clicked, SingleOperation or
 * BulkOperation reads the checked sections (interview details, job change, status change and
 * rating change) and builds candidate and status-history schema objects for them. It sends all of
 * these in one envelope to UpdateCandidateHistoryBulkStatus. Any validation message is thrown as
 * an exception and shown in lblMessage.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Linq;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.CORE;

using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class HistoryCandidateActions : BaseClass
    {

        /// <summary>
        /// Casts the cross-page PreviousPage to ManageCandidate. If the posting page is of another
        /// type, the cast throws InvalidCastException. If there was no cross-page post, it returns
        /// null.
        /// </summary>
        public ManageCandidate PreviousPage
        {
            get { return (ManageCandidate)base.PreviousPage; }
        }

        /// <summary>
        /// Does all its work only on the first GET. On postbacks the hidden fields already hold the
        /// query values through view state, and the bound lists keep their items, so nothing is
        /// reloaded.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            { }
            else
            {
                try
                {

                    // Each query value is copied only when present, so a missing key leaves the
                    // hidden field at its markup default. Later code reads these hidden fields,
                    // not the query string.
                    if (!string.IsNullOrEmpty(Request.QueryString["CndId"])) hCndID.Value = Request.QueryString["CndId"].ToString();
                    if (!string.IsNullOrEmpty(Request.QueryString["AppStatus"])) hAppStatus.Value = Request.QueryString["AppStatus"].ToString();
                    if (!string.IsNullOrEmpty(Request.QueryString["ReqId"])) hReqID.Value = Request.QueryString["ReqId"].ToString();
                    if (!string.IsNullOrEmpty(Request.QueryString["Action"])) hAction.Value = Request.QueryString["Action"].ToString();
                    if (!string.IsNullOrEmpty(Request.QueryString["Rating"])) hRating.Value = Request.QueryString["Rating"].ToString();
                    if (!string.IsNullOrEmpty(Request.QueryString["Name"])) hName.Value = Request.QueryString["Name"].ToString();

                    // The lists must be filled before ToggleActionTables runs. Both must run only
                    // once, because GetPublishedJobRequestList appends items and a second call
                    // would duplicate them.
                    PopulateForm();
                    ToggleActionTables();
                }
                catch (Exception ex)
                {
                    // Swaps the success image for the error image. It shows a mapped message when
                    // GetExceptionMessage returns one, and otherwise shows the raw exception text.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string err = Utilities.GetExceptionMessage(ex.Message);
                    if (null != err)
                        Utilities.SetMessage(lblMessage, err, MessageType.Error);
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        // Only the raw message is cut to its first 60 characters, for example a
                        // 200-character error shows as 60. A mapped message is shown in full.
                        if (lblMessage.Text.Length > 60) lblMessage.Text = lblMessage.Text.Substring(0, 60);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the interview-details table when chkHistory is checked. Unchecking it does not
        /// hide the table again, because there is no else branch.
        /// </summary>
        protected void chkClosedJob_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHistory.Checked)
            {
                tbHistoryCandidate.Style["display"] = "";
            }
        }
        /// <summary>
        /// Clears the previous result first, so a save that ends with nothing to report leaves an
        /// empty label and both images hidden.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);
                // hAction comes from the Action query value. Any value other than these two exact
                // strings saves nothing. Both operations catch their own exceptions, so the catch
                // below only sees failures in this method's own message and image updates.
                if (hAction.Value == "SingleOperation") SingleOperation();
                if (hAction.Value == "Bulk") BulkOperation();
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }

        }

        /// <summary>
        /// Fills lsbRequestBulk with the currently published requests. A null DataSet, a missing
        /// table or zero rows leave the list empty, and no error is raised.
        /// </summary>
        private void GetPublishedJobRequestList()
        {
            IBLRequest request = RecruitmentBLFactory.GetRequest();
            // The master returned by GetCurrentPublished is expected to be a DataSet. Any other
            // type makes the cast throw, and Page_Load catches and reports it.
            DataSet master = (DataSet)request.GetCurrentPublished().GetMaster();
            if (null != master)
            {
                if (master.Tables.Count > 0)
                {
                    if (master.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in master.Tables[0].Rows)
                        {
                            // Each item shows "title ( REQ_ID )" and stores
                            // "REQ_ID,REQ_HCM_REF_NO" as its value. For example, REQ_ID 42 with
                            // reference R9 gives the value "42,R9". The save methods later keep
                            // only the part before the first comma, 42.
                            lsbRequestBulk.Items.Add(new ListItem(row["JD_TITLE"].ToString() + " ( " + row["REQ_ID"].ToString() + " )", row["REQ_ID"].ToString() + "," + row["REQ_HCM_REF_NO"].ToString()));
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Loads the three pickers that both save paths read: status, published requests and
        /// rating.
        /// </summary>
        private void PopulateForm()
        {
            GetApplicationStatus();
            GetPublishedJobRequestList();
            GetRating();
        }
        /// <summary>
        /// Both modes show the same tbBulk table, so single and bulk saves read the same controls.
        /// Only Bulk also sets the modal title and makes the modal container visible.
        /// </summary>
        private void ToggleActionTables()
        {
            if (!string.IsNullOrEmpty(hAction.Value))
            {
                if (hAction.Value == "SingleOperation")
                {
                    tbBulk.Style["display"] = "";
                }
                if (hAction.Value != null)
                {
                    if (hAction.Value == "Bulk")
                    {
                        tbBulk.Style["display"] = "";
                        OnLoad("Bulk Operation");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the business layer's maximum status-history number for the candidate. The
        /// callers store this number as SequenceNo exactly as returned, without adding to it.
        /// </summary>
        private int getMaxCandidateSequenceNo(string CND_ID)
        {
            IBLCandidate thread = RecruitmentBLFactory.GetCandidate();
            return thread.GetMaxCandidateStatusHistoryID(CND_ID);
        }

        /// <summary>
        /// Binds ddlStatusBulk to the application statuses returned for the "CM" argument. It reads
        /// Tables[0] without a null or count check, so a result with no table throws, and Page_Load
        /// catches and reports it.
        /// </summary>
        private void GetApplicationStatus()
        {
            IBLCandidate candidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope envCity = new Envelope();
            DataSet master = (DataSet)candidate.GetCandidateAppStatus("CM").GetMaster();
            ddlStatusBulk.DataSource = master.Tables[0];
            ddlStatusBulk.DataValueField = "CNDST_ID";
            ddlStatusBulk.DataTextField = "CNDST_TITLE";
            ddlStatusBulk.DataBind();
            // The placeholder at index 0 has the value "0". This is why the save paths test
            // SelectedIndex > 0 instead of reading the value.
            ddlStatusBulk.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Please Select", "0"));
        }

        /// <summary>
        /// Binds ddlRatingBulk to all active ratings, with RAT_TITLE as the text and RAT_ID as the
        /// value.
        /// </summary>
        private void GetRating()
        {
            IBLOperations ratingBL = SetupBLFactory.GetRating();
            DataSet masterrating = (DataSet)ratingBL.GetAll(RecordStatus.Active).GetMaster();
            ddlRatingBulk.DataSource = masterrating.Tables[0];
            ddlRatingBulk.DataTextField = "RAT_TITLE";
            ddlRatingBulk.DataValueField = "RAT_ID";
            ddlRatingBulk.DataBind();
            // The string overload creates an item whose text and value are both "Please Select".
            // Because of that, the save paths detect the placeholder by its index 0.
            ddlRatingBulk.Items.Insert(0, "Please Select");
        }

        /// <summary>
        /// Applies the checked actions to every candidate row in the cached table. All records are
        /// collected first and sent in a single update call after the loop. A validation exception
        /// for any row therefore stops the whole batch before anything is sent.
        /// </summary>
        private void BulkOperation() 
        {
            List<object> recordsToUpdate = new List<object>();
            int xID = 0;
            int oID = 0;
            IEnvelope envCandidate;
            IBLCandidate candidate;
            CandidateSchema scheCandidate;
            CandidateSchema scheCandidate_ChangeJob;
            CandidateStatusHistorySchema scheCandidateStatus_ChangeJob ;
            CandidateSchema scheCandidate_ChangeStatus ; 
            CandidateStatusHistorySchema scheCandidateStatus_ChangeStatus;
            CandidateSchema scheCandidate_ChangeRating ;
            CandidateStatusHistorySchema scheCandidateStatus_ChangeRating;
         
            try
            {
                envCandidate = new Envelope();
                candidate = RecruitmentBLFactory.GetCandidate();
               
                // The candidate rows come from the Enterprise Library cache under
                // CommonMethods.CacheKey("DT"). When that entry is absent, the empty four-column
                // table from CreateCandidateDataTable is used instead. The loop then does nothing
                // and an empty list is sent.
                ICacheManager cacheManager = CacheFactory.GetCacheManager();
                DataTable thread = CreateCandidateDataTable();
                if (cacheManager.Contains(CommonMethods.CacheKey("DT")))
                {
                    thread = (DataTable)cacheManager.GetData(CommonMethods.CacheKey("DT"));
                }

                // Each row must provide CND_ID, REQ_ID, CND_APPLICATIONSTATE and CND_RATING,
                // because those columns are read by name below. A cached table without one of them
                // throws ArgumentException.
                foreach (DataRow row in thread.Rows)
                {
                    #region Intervewing Details
                    // In bulk mode every interview field is optional, and empty inputs are simply
                    // left unset. SingleOperation instead requires all of them.
                    if (chkHistory.Checked)
                    {
                        scheCandidate = new CandidateSchema();
                        scheCandidate.CandidateID = row["CND_ID"].ToString();
                        scheCandidate.HistoryTag = 1;
                        if (!string.IsNullOrEmpty(txtReferredBy.Text)) scheCandidate.ReferredBy = txtReferredBy.Text;
                        if (rdp_TestDate.SelectedDate.HasValue) scheCandidate.TestDate = Convert.ToDateTime(rdp_TestDate.SelectedDate);
                        // int.Parse throws FormatException on text like "8.5" or "abc". The catch
                        // below shows the error, and no record is sent.
                        if (!string.IsNullOrEmpty(txtScore.Text)) scheCandidate.Score = int.Parse(txtScore.Text);
                        if (rdp_InterviewDate.SelectedDate.HasValue) scheCandidate.Interview = Convert.ToDateTime(rdp_InterviewDate.SelectedDate);
                        if (!string.IsNullOrEmpty(txtTechAreaExp.Text)) scheCandidate.TechnicalAreaOfExp = txtTechAreaExp.Text;
                        if (!string.IsNullOrEmpty(txtSummary.Text)) scheCandidate.Summary = txtSummary.Text;
                        recordsToUpdate.Add(scheCandidate);
                    }
                    #endregion Intervewing Details
                    #region Change Job
                    // The job change is the only action that reads the selected request. The same
                    // selected request is applied to every row in the batch.
                    if (chkChangeJob.Checked)
                    {
                        scheCandidate_ChangeJob = new CandidateSchema();
                        scheCandidateStatus_ChangeJob = new CandidateStatusHistorySchema() ;
                        scheCandidate_ChangeJob.CandidateID = row["CND_ID"].ToString();
                        // The hidden field is cleared before the search, so a request left over
                        // from an earlier save cannot count as a selection now. After the loop it
                        // is empty unless an item was selected.
                        hSelectedReqId.Value = string.Empty;
                        ListItemCollection items = lsbRequestBulk.Items;
                        foreach (ListItem newitem in items)
                        {
                            if (newitem.Selected)
                            {
                                // Only the first selected item is used, because the loop breaks
                                // after it. Convert.ToInt32 parses the REQ_ID part of the stored
                                // value.
                                scheCandidate_ChangeJob.RequestID = Convert.ToInt32(newitem.Value.Split(',')[0]);
                                hSelectedReqId.Value = scheCandidate_ChangeJob.RequestID.ToString();
                                break;
                            }
                        }
                        if (!string.IsNullOrEmpty(hSelectedReqId.Value))
                        {
                            scheCandidateStatus_ChangeJob.CandidateID = row["CND_ID"].ToString();
                            // SequenceNo is looked up per candidate when the record is built.
                            // Nothing is saved until after the loop, so the job and status records
                            // of the same candidate both get the same number.
                            scheCandidateStatus_ChangeJob.SequenceNo = getMaxCandidateSequenceNo(scheCandidateStatus_ChangeJob.CandidateID);
                            scheCandidateStatus_ChangeJob.ChangedBy = Utilities.CurrentUserID;
                            scheCandidateStatus_ChangeJob.ChangedDate = System.DateTime.Now;
                            // The previous request is taken from the row's REQ_ID only when
                            // hAppStatus is non-empty. Otherwise CandidateHistoryPrevoius keeps
                            // its default.
                            if (!string.IsNullOrEmpty(hAppStatus.Value)) scheCandidateStatus_ChangeJob.CandidateHistoryPrevoius = row["REQ_ID"].ToString();
                            scheCandidateStatus_ChangeJob.CandidateHistoryCurrent = scheCandidate_ChangeJob.RequestID.ToString();
                            // Remarks are required. An empty box throws for the first row, so the
                            // user sees one message and nothing is saved.
                            if (!string.IsNullOrEmpty(txtChangeJobRemarksBulk.Text)) scheCandidateStatus_ChangeJob.Remarks = txtChangeJobRemarksBulk.Text;
                            else throw new Exception("Please enter job description remarks.");
                            scheCandidateStatus_ChangeJob.ActionType = "Change Job";
                            // JobTag = 1 is set on both records of the pair. This tag, and the
                            // HistoryTag, StatusTag or RatingTag in the other sections, is the
                            // only field here that tells which kind of change an entry in the
                            // mixed list carries.
                            scheCandidate_ChangeJob.JobTag = 1;
                            scheCandidateStatus_ChangeJob.JobTag = 1;


                            // Records go into the list in pairs: first the candidate schema, then
                            // its history schema. For each row the order is interview, job, status
                            // and rating.
                            recordsToUpdate.Add(scheCandidate_ChangeJob);
                            recordsToUpdate.Add(scheCandidateStatus_ChangeJob);

                        }
                        else
                            throw new Exception("Please select job description.");
                    }
                    #endregion Change Job
                    #region Change Status
                    // Needs a real status chosen (index above the placeholder) and non-empty
                    // remarks. Otherwise it throws before the pair is added.
                    if (chkStatus.Checked)
                    {
                        scheCandidate_ChangeStatus = new CandidateSchema();
                        scheCandidateStatus_ChangeStatus = new CandidateStatusHistorySchema();
                        // Convert.ToInt32 below relies on the bound CNDST_ID values being
                        // integers.
                        if (ddlStatusBulk.SelectedIndex > 0)
                        {
                            scheCandidate_ChangeStatus.CandidateID = row["CND_ID"].ToString();
                            scheCandidate_ChangeStatus.CandidateApplicationState = Convert.ToInt32(ddlStatusBulk.SelectedValue);
                            scheCandidateStatus_ChangeStatus.CandidateID = row["CND_ID"].ToString();
                            scheCandidateStatus_ChangeStatus.SequenceNo = getMaxCandidateSequenceNo(scheCandidateStatus_ChangeStatus.CandidateID);
                            scheCandidateStatus_ChangeStatus.ChangedBy = Utilities.CurrentUserID;
                            scheCandidateStatus_ChangeStatus.ChangedDate = System.DateTime.Now;
                            // The previous status always comes from the row's
                            // CND_APPLICATIONSTATE, without the hAppStatus check used by the job
                            // and rating sections.
                            scheCandidateStatus_ChangeStatus.CandidateHistoryPrevoius = row["CND_APPLICATIONSTATE"].ToString();
                            scheCandidateStatus_ChangeStatus.CandidateHistoryCurrent = scheCandidate_ChangeStatus.CandidateApplicationState.ToString();
                            if (!string.IsNullOrEmpty(txtStatusRemarksBulk.Text)) scheCandidateStatus_ChangeStatus.Remarks = txtStatusRemarksBulk.Text;
                            else throw new Exception("Please enter status remarks.");
                            scheCandidateStatus_ChangeStatus.ActionType = "Change Status";
                            scheCandidate_ChangeStatus.StatusTag = 1;
                            scheCandidateStatus_ChangeStatus.StatusTag = 1;

                            recordsToUpdate.Add(scheCandidate_ChangeStatus);
                            recordsToUpdate.Add(scheCandidateStatus_ChangeStatus);


                        }
                        else throw new Exception("Please select status.");
                    }
                    #endregion Change Status
                    #region Change Rating
                    // The rating is stored as the selected RAT_ID string. The history record shows
                    // the old and new rating values.
                    if (chkRating.Checked)
                    {
                        if (ddlRatingBulk.SelectedIndex > 0)
                        {
                            scheCandidate_ChangeRating = new CandidateSchema();
                            scheCandidateStatus_ChangeRating = new CandidateStatusHistorySchema();
                            scheCandidate_ChangeRating.CandidateID = row["CND_ID"].ToString();
                            scheCandidate_ChangeRating.CandidateRating = ddlRatingBulk.SelectedValue;
                            scheCandidateStatus_ChangeRating.CandidateID = row["CND_ID"].ToString(); ;
                            scheCandidateStatus_ChangeRating.ChangedBy = Utilities.CurrentUserID;
                            scheCandidateStatus_ChangeRating.ChangedDate = System.DateTime.Now;
                            // The old rating is copied from CND_RATING only when hAppStatus is
                            // non-empty, the same rule as for the previous request.
                            if (!string.IsNullOrEmpty(hAppStatus.Value)) scheCandidateStatus_ChangeRating.CandidateHistoryPrevoius = row["CND_RATING"].ToString();
                            scheCandidateStatus_ChangeRating.CandidateHistoryCurrent = scheCandidate_ChangeRating.CandidateRating;
                            if (!string.IsNullOrEmpty(txtRatingRemarksBulk.Text)) scheCandidateStatus_ChangeRating.Remarks = txtRatingRemarksBulk.Text;
                            else throw new Exception("Please enter rating remarks.");
                            scheCandidateStatus_ChangeRating.ActionType = "Change Rating";
                            scheCandidate_ChangeRating.RatingTag = 1;
                            scheCandidateStatus_ChangeRating.RatingTag = 1;

                            // Unlike the job and status records, this history record is added
                            // without a SequenceNo being set here.
                            recordsToUpdate.Add(scheCandidate_ChangeRating);
                            recordsToUpdate.Add(scheCandidateStatus_ChangeRating);
                        }
                        else
                            throw new Exception("Please select rating.");
                    }
                    #endregion Change Rating
                }
                // Keeps the interview table visible after the postback while chkHistory is still
                // checked.
                if (chkHistory.Checked)
                {
                    tbHistoryCandidate.Style["display"] = "";
                }
                if (recordsToUpdate != null)
                {
                    // The whole mixed list of CandidateSchema and CandidateStatusHistorySchema
                    // objects becomes the envelope's master for one business-layer call.
                    envCandidate.SetMaster(recordsToUpdate);
                   
                    // The success message depends only on a positive return value. A result of
                    // zero or less leaves the label empty, as btnSave_Click cleared it.
                    xID = candidate.UpdateCandidateHistoryBulkStatus(envCandidate);
                    if (xID > 0)
                    {
                        Utilities.SetMessage(lblMessage, "Change is updated successfully", MessageType.Success);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        cacheManager = null;
                        
                    }
                }

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false; ;
                imgerror.Visible = true;
                // Shows the mapped message when there is one, and otherwise the full raw message.
                // This catch does not cut the text to 60 characters, unlike Page_Load.
                string err = Utilities.GetExceptionMessage(ex.Message);
                if (null != err)
                    Utilities.SetMessage(lblMessage, err, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Builds an empty table with the four column names the save loops read. The
        /// DataColumn(string) constructor makes each column a string column. The table is the
        /// fallback when the cache has no candidate table.
        /// </summary>
        private DataTable CreateCandidateDataTable()
        {
            DataTable thread = new DataTable();
            DataColumn dcCandidateID = new DataColumn("CND_ID") ; 
            DataColumn dcCandidateApplicationState = new DataColumn("CND_APPLICATIONSTATE");
            DataColumn dcRequestID = new DataColumn("REQ_ID"); 
            DataColumn dcCndRating = new DataColumn("CND_RATING") ; 

            thread.Columns.Add(dcCandidateID);
            thread.Columns.Add(dcCandidateApplicationState);
            thread.Columns.Add(dcRequestID);
            thread.Columns.Add(dcCndRating);
            
            return thread;
        }




        /// <summary>
        /// A private overload taking a string, separate from Page.OnLoad(EventArgs). It sets the
        /// modal heading and makes the modal container visible.
        /// </summary>
        private void OnLoad(string _text)
        {
            contenttitle.InnerText = _text;
            contentcolumnModal.Visible = true;

        }
        /// <summary>
        /// Applies the checked actions to the one candidate in hCndID. It uses the previous
        /// request, status and rating values that Page_Load copied from the query string, and
        /// shares the send-and-report steps with BulkOperation.
        /// </summary>
        private void SingleOperation()
        {
            List<object> recordsToUpdate = new List<object>();
            int xID = 0;
            int oID = 0;
            IEnvelope envCandidate;
            IBLCandidate candidate;
            CandidateSchema scheCandidate;
            CandidateSchema scheCandidate_ChangeJob;
            CandidateStatusHistorySchema scheCandidateStatus_ChangeJob;
            CandidateSchema scheCandidate_ChangeStatus;
            CandidateStatusHistorySchema scheCandidateStatus_ChangeStatus;
            CandidateSchema scheCandidate_ChangeRating;
            CandidateStatusHistorySchema scheCandidateStatus_ChangeRating;
           
            try
            {
                envCandidate = new Envelope();
                candidate = RecruitmentBLFactory.GetCandidate();
                // The interview schema is created before the chkHistory check, but it is added to
                // the list only inside that branch.
                scheCandidate = new CandidateSchema();
                   
                ICacheManager cacheManager = CacheFactory.GetCacheManager();
                DataTable dt = CreateCandidateDataTable();
                if (cacheManager.Contains(CommonMethods.CacheKey("DT")))
                {
                   dt = (DataTable)cacheManager.GetData(CommonMethods.CacheKey("DT"));
                }
                #region Intervewing Details
                // Unlike bulk mode, every interview field is required here. The checks run in
                // order, so the first empty field decides the message.
                if (chkHistory.Checked)
                {
                    scheCandidate.CandidateID = hCndID.Value;
                    scheCandidate.HistoryTag = 1;
                    // Each missing value throws with its own message before anything is added. For
                    // example, a blank Test Date stops the save even when Referred By is filled.
                    if (!string.IsNullOrEmpty(txtReferredBy.Text)) scheCandidate.ReferredBy = txtReferredBy.Text; else throw new Exception("Please Enter for Referred By");
                    if (rdp_TestDate.SelectedDate.HasValue) scheCandidate.TestDate = Convert.ToDateTime(rdp_TestDate.SelectedDate); else throw new Exception("Please Enter Test Date");
                    if (!string.IsNullOrEmpty(txtScore.Text)) scheCandidate.Score = int.Parse(txtScore.Text); else throw new Exception("Please Enter Score");
                    if (rdp_InterviewDate.SelectedDate.HasValue) scheCandidate.Interview = Convert.ToDateTime(rdp_InterviewDate.SelectedDate); else throw new Exception("Please Enter Interview Date");
                    if (!string.IsNullOrEmpty(txtTechAreaExp.Text)) scheCandidate.TechnicalAreaOfExp = txtTechAreaExp.Text; else throw new Exception("Please Enter Technical Area Of Expertise");
                    if (!string.IsNullOrEmpty(txtSummary.Text)) scheCandidate.Summary = txtSummary.Text; else throw new Exception("Please Enter Summary");
                    recordsToUpdate.Add(scheCandidate);
                }
                #endregion  Intervewing Details
                #region Change Job
                // Same request selection as in bulk mode: the first selected list item, with the
                // REQ_ID before the comma parsed as an integer.
                if (chkChangeJob.Checked)
                {
                    scheCandidate_ChangeJob = new CandidateSchema();
                    scheCandidateStatus_ChangeJob = new CandidateStatusHistorySchema();
                    scheCandidate_ChangeJob.CandidateID = hCndID.Value;
                    hSelectedReqId.Value = string.Empty;
                    ListItemCollection items = lsbRequestBulk.Items;
                    foreach (ListItem newitem in items)
                    {
                        if (newitem.Selected)
                        {
                            scheCandidate_ChangeJob.RequestID = Convert.ToInt32(newitem.Value.Split(',')[0]);
                            hSelectedReqId.Value = scheCandidate_ChangeJob.RequestID.ToString();
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(hSelectedReqId.Value))
                    {
                        scheCandidateStatus_ChangeJob.CandidateID = hCndID.Value;
                        scheCandidateStatus_ChangeJob.SequenceNo = getMaxCandidateSequenceNo(scheCandidateStatus_ChangeJob.CandidateID);
                        scheCandidateStatus_ChangeJob.ChangedBy = Utilities.CurrentUserID;
                        scheCandidateStatus_ChangeJob.ChangedDate = System.DateTime.Now;
                        // The previous request is hReqID from the query string, set only when
                        // hAppStatus is non-empty.
                        if (!string.IsNullOrEmpty(hAppStatus.Value)) scheCandidateStatus_ChangeJob.CandidateHistoryPrevoius = hReqID.Value;
                        scheCandidateStatus_ChangeJob.CandidateHistoryCurrent = scheCandidate_ChangeJob.RequestID.ToString();
                        if (!string.IsNullOrEmpty(txtChangeJobRemarksBulk.Text)) scheCandidateStatus_ChangeJob.Remarks = txtChangeJobRemarksBulk.Text;
                        else throw new Exception("Please enter job description remarks.");
                        scheCandidateStatus_ChangeJob.ActionType = "Change Job";
                        scheCandidate_ChangeJob.JobTag = 1;
                        scheCandidateStatus_ChangeJob.JobTag = 1;
               
                        recordsToUpdate.Add(scheCandidate_ChangeJob);
                        recordsToUpdate.Add(scheCandidateStatus_ChangeJob);

                    }
                    else
                        throw new Exception("Please select job description.");
                }
                #endregion Change Job
                #region Change Status
                // The previous status below is the AppStatus query value. It is copied without a
                // check, so it stays empty when the query did not supply one.
                if (chkStatus.Checked)
                {
                    scheCandidate_ChangeStatus = new CandidateSchema();
                    scheCandidateStatus_ChangeStatus = new CandidateStatusHistorySchema();
                    if (ddlStatusBulk.SelectedIndex > 0)
                    {
                        scheCandidate_ChangeStatus.CandidateID = hCndID.Value;
                        scheCandidate_ChangeStatus.CandidateApplicationState = Convert.ToInt32(ddlStatusBulk.SelectedValue);
                        scheCandidateStatus_ChangeStatus.CandidateID = hCndID.Value;
                        scheCandidateStatus_ChangeStatus.SequenceNo = getMaxCandidateSequenceNo(scheCandidateStatus_ChangeStatus.CandidateID);
                        scheCandidateStatus_ChangeStatus.ChangedBy = Utilities.CurrentUserID;
                        scheCandidateStatus_ChangeStatus.ChangedDate = System.DateTime.Now;
                        // hAppStatus was filled from the AppStatus query key when the page first
                        // loaded.
                        scheCandidateStatus_ChangeStatus.CandidateHistoryPrevoius = hAppStatus.Value;
                        scheCandidateStatus_ChangeStatus.CandidateHistoryCurrent = scheCandidate_ChangeStatus.CandidateApplicationState.ToString();
                        if (!string.IsNullOrEmpty(txtStatusRemarksBulk.Text)) scheCandidateStatus_ChangeStatus.Remarks = txtStatusRemarksBulk.Text;
                        else throw new Exception("Please enter status remarks.");
                        scheCandidateStatus_ChangeStatus.ActionType = "Change Status";
                        scheCandidate_ChangeStatus.StatusTag = 1;
                        scheCandidateStatus_ChangeStatus.StatusTag = 1;

                        recordsToUpdate.Add(scheCandidate_ChangeStatus);
                        recordsToUpdate.Add(scheCandidateStatus_ChangeStatus);


                    }
                    else throw new Exception("Please select status.");
                }
                #endregion Change Status
                #region Change Rating
                // The old rating comes from the Rating query value in hRating, recorded only when
                // hAppStatus is non-empty.
                if (chkRating.Checked)
                {
                    if (ddlRatingBulk.SelectedIndex > 0)
                    {
                        scheCandidate_ChangeRating = new CandidateSchema();
                        scheCandidateStatus_ChangeRating = new CandidateStatusHistorySchema();
                        scheCandidate_ChangeRating.CandidateID = hCndID.Value;
                        scheCandidate_ChangeRating.CandidateRating = ddlRatingBulk.SelectedValue;
                        scheCandidateStatus_ChangeRating.CandidateID = hCndID.Value;
                        scheCandidateStatus_ChangeRating.ChangedBy = Utilities.CurrentUserID;
                        scheCandidateStatus_ChangeRating.ChangedDate = System.DateTime.Now;
                        // For example, with hAppStatus "3", hRating "2" and RAT_ID "5" selected,
                        // the history records previous "2" and current "5". With hAppStatus empty,
                        // only the current value is set.
                        if (!string.IsNullOrEmpty(hAppStatus.Value)) scheCandidateStatus_ChangeRating.CandidateHistoryPrevoius = hRating.Value;
                        scheCandidateStatus_ChangeRating.CandidateHistoryCurrent = scheCandidate_ChangeRating.CandidateRating;
                        if (!string.IsNullOrEmpty(txtRatingRemarksBulk.Text)) scheCandidateStatus_ChangeRating.Remarks = txtRatingRemarksBulk.Text;
                        else throw new Exception("Please enter rating remarks.");
                        scheCandidateStatus_ChangeRating.ActionType = "Change Rating";
                        scheCandidate_ChangeRating.RatingTag = 1;
                        scheCandidateStatus_ChangeRating.RatingTag = 1;
                       
                        recordsToUpdate.Add(scheCandidate_ChangeRating);
                        recordsToUpdate.Add(scheCandidateStatus_ChangeRating);
                    }
                    else
                        throw new Exception("Please select rating.");
                }
                #endregion Change Rating
                if (chkHistory.Checked)
                {
                    tbHistoryCandidate.Style["display"] = "";
                }
                if (recordsToUpdate != null)
                {
                    envCandidate.SetMaster(recordsToUpdate);
                   
                    // One call sends every record built above for this candidate. Only a positive
                    // result is shown as success.
                    xID = candidate.UpdateCandidateHistoryBulkStatus(envCandidate);
                    if (xID > 0)
                    {
                        Utilities.SetMessage(lblMessage, "Change is updated successfully", MessageType.Success);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        cacheManager = null;
                    }
                }


            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false; ;
                imgerror.Visible = true;
                // Same reporting as BulkOperation: the mapped text if GetExceptionMessage returns
                // one, otherwise the full exception message.
                string err = Utilities.GetExceptionMessage(ex.Message);
                if (null != err)
                    Utilities.SetMessage(lblMessage, err, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

    }
}
