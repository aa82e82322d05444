/*
 * Runs an interview assessment page where one assessor rates one candidate against each question
 * of an assessment form for one schedule. On the first request, BindData builds a filter from the
 * CNDID, ASRID, ASFID and SCHID query values, loads the form rows once and keeps them in view
 * state. The rows are bound to a repeater whose rating dropdowns are filled as each item binds,
 * and the stored ratings are then selected. Changing a dropdown recomputes the total, the rounded
 * average and the matching rating title. Save writes the per-question ratings first and then the
 * overall status, and the isNew flag decides whether both are inserts or edits.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
#endregion Namespaces


namespace TORSADEX.HR.HRIS.UX
{
    public partial class CandidateAssessment : BaseClass
    {
        #region Properties
        /// <summary>
        /// Tells both save methods whether to insert or edit. The getter unboxes the view state
        /// entry, so it must be set before it is read; Page_Load sets it on the first request and
        /// view state carries it to postbacks.
        /// </summary>
        public bool isNew
        {
            get
            {
                return (bool)ViewState["isNew"];
            }
            set
            {
                ViewState["isNew"] = value;
            }
        }
        /// <summary>
        /// Holds the assessment rows loaded on the first request, so postbacks reuse them without
        /// going back to the database. Returns null when nothing has been stored yet.
        /// </summary>
        public DataSet dsCandidateAssessment
        {
            get
            {
                DataSet _dsCandidateAssessment = (DataSet)ViewState["dsCandidateAssessment"];
                if (_dsCandidateAssessment != null)
                    return _dsCandidateAssessment;
                return null;
            }
            set
            {
                ViewState["dsCandidateAssessment"] = value;
            }
        }
        #endregion Properties
        #region References
        /// <summary>
        /// Resolves the application root to an absolute virtual path, such as "/" or "/app".
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        #endregion References

        #region Page Load
        /// <summary>
        /// AssessedTag is set on every request, postbacks included, because it comes before the
        /// early return. Loading, binding and the read-only check run only on the first request;
        /// the read-only check comes last because it disables repeater items that BindData creates.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            CommonMethods.UserContext.AssessedTag = "1";
            if (Page.IsPostBack)
                return;
            isNew = true;
            OnLoad();
            BindData();
            ReadOnlyCandidateAssessmentOfFinalizedCandidate();
        }
        #endregion Page Load

        #region Data Bind
        /// <summary>
        /// Sets the heading, shows the modal content column and clears any message.
        /// </summary>
        private void OnLoad()
        {
            contenttitle.InnerText = "Candidate Assessment";
            contentcolumnModal.Visible = true;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// Reads the M and S query values with int.Parse, so a missing or non-numeric value throws.
        /// M selects the menu group and S the item inside it.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new Button[] { btn_Save, btn_Back });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal. For example,
        /// O'Neil becomes O''Neil. Null comes back as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Missing query values stay as empty strings, so the filter still compares against ''. The
        /// form is fetched only when nothing is cached in view state yet.
        /// </summary>
        private void BindData()
        {
            DataSet _dsAssessmentForm = new DataSet();
            string _Candidateid = string.Empty;
            string _Assessorid = string.Empty;
            string _AssesmentFormid = string.Empty;
            string _SchId = string.Empty;
            if (Request.QueryString["CNDID"] != null)
            {
                 _Candidateid = Request.QueryString["CNDID"];
            }
            if (Request.QueryString["ASRID"] != null)
            {
                _Assessorid = Request.QueryString["ASRID"];
            }
            if (Request.QueryString["ASFID"] != null)
            {
                 _AssesmentFormid = Request.QueryString["ASFID"];
            }
            if (Request.QueryString["SCHID"] != null)
            {
                _SchId = Request.QueryString["SCHID"];
            }
            // The four escaped values are joined into a single WHERE fragment that the assessment
            // form business object receives as the envelope master.
            string whereClause = " RSF.ASF_ID ='" + EscapeSqlValue(_AssesmentFormid) + "' AND RC.CND_ID = '" + EscapeSqlValue(_Candidateid) + "' AND SA.EMP_ID ='" + EscapeSqlValue(_Assessorid) + "' AND RS.SCH_ID ='" + EscapeSqlValue(_SchId) + "'";

            IBLAssesmentForm _BL = RecruitmentBLFactory.GetAssesmentForm();
            IEnvelope _env = new Envelope();
            _env.SetMaster(whereClause);

            if (dsCandidateAssessment == null)
            {
                _dsAssessmentForm = (DataSet)_BL.GetCandidateAssesment(_env).GetMaster();
                if (_dsAssessmentForm.Tables.Count > 0)
                    if (_dsAssessmentForm.Tables[0].Rows.Count > 0)
                    {
                        // The candidate's phone is shown in brackets after the name only when the
                        // CND_CELL value is not empty.
                        string mobile = !string.IsNullOrEmpty(_dsAssessmentForm.Tables[0].Rows[0]["CND_CELL"].ToString()) ? "(" + _dsAssessmentForm.Tables[0].Rows[0]["CND_CELL"].ToString() + ")" : string.Empty;
                        lbl_Accessor.Text = "Assessor: " + _dsAssessmentForm.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        lbl_Candidate.Text = "Candidate: " + _dsAssessmentForm.Tables[0].Rows[0]["CND_NAME"].ToString() + mobile;
                        lbl_CandidateEmail.Text = _dsAssessmentForm.Tables[0].Rows[0]["CND_EMAIL"].ToString();
                        lbl_FormType.Text = "Form : Interview Rating Form (" + _dsAssessmentForm.Tables[0].Rows[0]["ASF_TITLE"].ToString() + ")";
                        lbl_ScheduledOn.Text = "Schedule On: " + Convert.ToDateTime(_dsAssessmentForm.Tables[0].Rows[0]["SCH_ON"]).ToString("dd-MMM-yyyy");
                        lblSchedule.Text = _dsAssessmentForm.Tables[0].Rows[0]["SCH_ID"].ToString();
                        lblSeqNo.Text = _dsAssessmentForm.Tables[0].Rows[0]["ASF_SEQ_NO"].ToString();
                        txtOtherComments.Text = _dsAssessmentForm.Tables[0].Rows[0]["ASM_OTHERCOMMENTS"].ToString();
                        // The recommendation is selected only when one is stored. An empty value
                        // leaves the radio list without a selection.
                        if (_dsAssessmentForm.Tables[0].Rows[0]["ASM_RECOMMENDATION"].ToString() != string.Empty)
                            rdblistRecommendation.SelectedValue = _dsAssessmentForm.Tables[0].Rows[0]["ASM_RECOMMENDATION"].ToString();

                        int auotSeqNumber = 0;
                        int totalRating = 0;
                        int totalRatingUpTO = 0;
                        // Adds a ReqRating column so each row can carry the title of its required
                        // rating for display in the repeater.
                        _dsAssessmentForm.Tables[0].Columns.Add("ReqRating");
                        // Each row makes its own GetByID call, which turns the ASF_REQRATING id
                        // into a title. int.Parse throws if that id is empty. The loop also adds
                        // up ASF_SEQ_NO and the stored ASC_RATING values.
                        foreach (DataRow dr in _dsAssessmentForm.Tables[0].Rows)
                        {
                            if (dr["ASF_SEQ_NO"] != null && dr["ASF_SEQ_NO"].ToString() != string.Empty)
                                totalRatingUpTO += Convert.ToInt16(dr["ASF_SEQ_NO"]);

                            if (dr["ASC_RATING"] != null && dr["ASC_RATING"].ToString() != string.Empty)
                                totalRating += Convert.ToInt16(dr["ASC_RATING"]);
                            IBLOperations _BLRating = SetupBLFactory.GetRating();
                            _env = new Envelope();
                            _env.SetMaster(int.Parse(dr["ASF_REQRATING"].ToString())); ;
                            DataSet _dsRatin = (DataSet)_BLRating.GetByID(_env).GetMaster();
                            if (_dsRatin.Tables[0].Rows.Count > 0)
                                dr["ReqRating"] = _dsRatin.Tables[0].Rows[0]["RAT_TITLE"].ToString();
                        }

                        // Appends the number to the label's existing text. SaveAssessmentStatus
                        // later reads the total back as the text after the last colon.
                        lbl_TotalObtained.Text += totalRating;
                        // A stored rating on the first row means the assessment has already been
                        // saved, so later saves edit the existing records instead of inserting new
                        // ones.
                        if (_dsAssessmentForm.Tables[0].Rows[0]["ASC_RATING"] != DBNull.Value)
                            isNew = false;
                    }
                dsCandidateAssessment = _dsAssessmentForm; 
            }
            
            rpt_CandidateAssessment.DataSource = dsCandidateAssessment;
            rpt_CandidateAssessment.DataBind();
            // Must run after DataBind, because the item-bound handler fills each dropdown before
            // BindRating selects the stored value in it.
            BindRating(_dsAssessmentForm, rpt_CandidateAssessment);

            // The average and its rating title are shown only when a schedule id was given.
            // Convert.ToInt32 throws if that id is not numeric.
            if (_SchId != string.Empty)
            {
                BindAverageScoreRating(Convert.ToInt32(_SchId));
            }
        }
        /// <summary>
        /// Reads the saved status of the schedule. When it has an ASM_RATING, this shows that
        /// stored average and looks up its title, so a saved assessment shows its rating without
        /// recomputing it.
        /// </summary>
        private void BindAverageScoreRating(int SCh_ID)
        {
            IBLScheduling _BLMg = RecruitmentBLFactory.GetScheduling();
            IEnvelope _env = new Envelope();
            _env.SetMaster(SCh_ID);
            DataSet _dsetAssessStatus = (DataSet)_BLMg.GetStatusByID(_env).GetMaster();
            if (_dsetAssessStatus != null)
                if (_dsetAssessStatus.Tables[0].Rows.Count > 0)
                {
                    if (_dsetAssessStatus.Tables[0].Rows[0]["ASM_RATING"] != null && _dsetAssessStatus.Tables[0].Rows[0]["ASM_RATING"].ToString() != string.Empty)
                    {
                        int AverRating = Convert.ToInt32(_dsetAssessStatus.Tables[0].Rows[0]["ASM_RATING"]);
                        lbl_TotalAveRating.Text = "Average  :  "+_dsetAssessStatus.Tables[0].Rows[0]["ASM_RATING"].ToString();
                        GetRatingByAverageScore(AverRating);
                    }
                }
        }
        /// <summary>
        /// Matches repeater items to data rows by position, so the repeater must have one item for
        /// each row, in the same order.
        /// </summary>
        private void BindRating(DataSet _dsAssessmentForm, Repeater rpt_CandidateAssessment)
        {

            for (int index = 0; index < _dsAssessmentForm.Tables[0].Rows.Count; index++)
            {
                DropDownList dll_AssessRating = rpt_CandidateAssessment.Items[index].FindControl("dll_AssessRating") as DropDownList;
                dll_AssessRating.SelectedValue = _dsAssessmentForm.Tables[0].Rows[index]["ASC_RATING"].ToString();
            }

        }
        /// <summary>
        /// Only LBLSTAT values "2", "4" and "7" lock the page. In that case Save, the
        /// recommendation list and every rating dropdown are disabled. Any other value, or no
        /// value, leaves the page editable.
        /// </summary>
        private void ReadOnlyCandidateAssessmentOfFinalizedCandidate()
        {
            string candidateStatus = string.Empty;
            if (Request.QueryString["LBLSTAT"] != null)
            {
                candidateStatus = Request.QueryString["LBLSTAT"];
                if (candidateStatus == "2" || candidateStatus == "4" || candidateStatus == "7")
                {
                    btn_Save.Enabled = false;
                    rdblistRecommendation.Enabled = false;
                    for (int index = 0; index < rpt_CandidateAssessment.Items.Count; index++)
                    {
                        DropDownList dll_AssessRating = rpt_CandidateAssessment.Items[index].FindControl("dll_AssessRating") as DropDownList;
                        dll_AssessRating.Enabled = false;
                    }
                }

            }
        }
        #endregion Data Bind

        #region Repeater
        /// <summary>
        /// Runs once for each repeater item during DataBind, so every question's dropdown gets the
        /// rating list before BindRating sets its selection.
        /// </summary>
        protected void rpt_CandidateAssessment_OnItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            DropDownList dll_AssessRating = e.Item.FindControl("dll_AssessRating") as DropDownList;
            GetRating(dll_AssessRating);
        }
        #endregion Repeater

        #region Get Ratings
        /// <summary>
        /// Loads every rating record, whatever its status, with one call per dropdown. Items show
        /// RAT_TITLE and carry RAT_ID as their value. "Please Select" is inserted at index 0, so
        /// SelectedIndex &gt; 0 means a real rating was chosen.
        /// </summary>
        private void GetRating(DropDownList dll_AssessRating)
        {
            IBLOperations _BL = SetupBLFactory.GetRating();
            IEnvelope _env = new Envelope();
            DataSet _dsAddress = (DataSet)_BL.GetAll(RecordStatus.All).GetMaster();
            dll_AssessRating.DataSource = _dsAddress.Tables[0];
            dll_AssessRating.DataTextField = "RAT_TITLE";
            dll_AssessRating.DataValueField = "RAT_ID";
            dll_AssessRating.DataBind();
            dll_AssessRating.Items.Insert(0, "Please Select");

        }
        #endregion Get Ratings

        #region Ddl
        /// <summary>
        /// Recomputes the total from every dropdown. An unselected question adds nothing but still
        /// counts toward the divisor. For example, four questions rated 3, 5, unselected and 4 give
        /// a total of 12 and an average of 12 / 4 = 3.
        /// </summary>
        protected void dll_AssessRating_SelectedIndexChanged(object sender, EventArgs e)
        {
            int NoOfQues = 0;
            int ToltalOb = 0;
            NoOfQues = rpt_CandidateAssessment.Items.Count;
            for (int index = 0; index < rpt_CandidateAssessment.Items.Count; index++)
            {
                DropDownList dll_AssessRating = rpt_CandidateAssessment.Items[index].FindControl("dll_AssessRating") as DropDownList;
                if (dll_AssessRating != null)
                    if (dll_AssessRating.SelectedIndex > 0)
                    {
                        // The number added is the RAT_ID of the selected item. Because
                        // GetRatingByAverageScore later looks the average up as a rating id,
                        // rating ids also serve as scores.
                        ToltalOb += int.Parse(dll_AssessRating.SelectedValue);
                    }
            }
            lbl_TotalObtained.Text = "Total Obtained : " + ToltalOb;
            if (NoOfQues == rpt_CandidateAssessment.Items.Count)
            {
                Average(NoOfQues, ToltalOb);
            }
        }
        #endregion Ddl
        #region Average
        /// <summary>
        /// Does nothing when the total or the question count is zero, which also prevents division
        /// by zero. Math.Round on a decimal rounds halves to the nearest even number. For example,
        /// 17 / 4 = 4.25 becomes 4, 4.5 becomes 4 and 5.5 becomes 6.
        /// </summary>
        private void Average(int NoOfQues, int ToltalOb)
        {
            if (ToltalOb > 0)
            {
                if (NoOfQues > 0)
                {
                    decimal TotAv = Convert.ToDecimal(ToltalOb) / Convert.ToDecimal(NoOfQues);
                    if (TotAv > 0)
                    {
                        decimal roundofAve = Math.Round(TotAv);
                        lbl_TotalAveRating.Text = "Average  :  "+roundofAve.ToString();
                        GetRatingByAverageScore(Convert.ToInt32(roundofAve));
                    }
                }
            }
        }
        /// <summary>
        /// Uses the rounded average as a rating id and shows that record's title. When no record
        /// has that id, the rating label keeps its previous text.
        /// </summary>
        private void GetRatingByAverageScore(int AverScore)
        {
            IBLOperations _BL = SetupBLFactory.GetRating();
            IEnvelope _env = new Envelope();
            _env.SetMaster(AverScore);
            DataSet _dsetRating = (DataSet)_BL.GetByID(_env).GetMaster();
            if (_dsetRating != null)
            {
                if (_dsetRating.Tables[0].Rows.Count > 0)
                {
                    lbl_Rating.Text = "Rating  :  " + _dsetRating.Tables[0].Rows[0]["RAT_TITLE"].ToString();
                }
            }
        }
        #endregion Average

        #region Current Rating
        /// <summary>
        /// Finds the stored rating for one question of a form by its sequence number and form id,
        /// and returns 0 when no row matches. int.Parse throws if the stored rating is empty.
        /// </summary>
        private int getCurrentRating(string asfId, int questionId)
        {
            IBLOperations _BL = RecruitmentBLFactory.GetCandidateAssessment();
            IEnvelope _env = new Envelope();
            StringBuilder bldSearch = new StringBuilder();
            bldSearch.Append("RECT_ASSESSMENTCANDIDATE.ASF_SEQ_NO=" + questionId);
            bldSearch.Append(" AND ");
            bldSearch.Append("RECT_ASSESSMENTCANDIDATE.ASF_ID='" + EscapeSqlValue(asfId) + "'");
            _env.SetMaster(bldSearch.ToString());
            DataSet dsCandidate = _BL.GetByID(_env).GetMaster() as DataSet;
            if (dsCandidate != null)
                if (dsCandidate.Tables.Count > 0)
                    if (dsCandidate.Tables[0].Rows.Count > 0)
                        return int.Parse(dsCandidate.Tables[0].Rows[0]["ASC_RATING"].ToString());
            return 0;
        }
        #endregion Current Rating

        #region Save
        /// <summary>
        /// The per-question ratings are saved before the status. If either step throws, the error
        /// image is shown. Utilities.GetExceptionMessage gets a chance to supply a friendlier
        /// message, and the raw exception text is used only when it returns null. If the first save
        /// throws, the status is never saved.
        /// </summary>
        protected void btn_Save_Click(Object sender, EventArgs e)
        {

            try
            {
                SaveCanidateAssessment();
                SaveAssessmentStatus();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string mgsErMessage = Utilities.GetExceptionMessage(ex.Message);
                if (mgsErMessage != null) Utilities.SetMessage(lblMessage, mgsErMessage, MessageType.Error);
                else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }

        }
        /// <summary>
        /// Builds one record for each repeater item: the form id from the query string, the
        /// schedule id from the label filled by BindData, the selected rating (0 when none is
        /// chosen) and the question's sequence number. All records are sent in a single Insert or
        /// Edit call.
        /// </summary>
        private void SaveCanidateAssessment()
        {
            IBLOperations _BLO = RecruitmentBLFactory.GetCandidateAssessment();
            CandidateAssessmentSchema[] _schemaArray = new CandidateAssessmentSchema[rpt_CandidateAssessment.Items.Count];
            IEnvelope _env = new Envelope();
            CandidateAssessmentSchema _schemaAssess = null;
            int returnVal = 0;
            for (int index = 0; index < rpt_CandidateAssessment.Items.Count; index++)
            {
                _schemaAssess = new CandidateAssessmentSchema();
                if (!string.IsNullOrEmpty(Request.QueryString["ASFID"]))
                    _schemaAssess.AssesmentFormID = Request.QueryString["ASFID"];
                _schemaAssess.SchedulingID = int.Parse(lblSchedule.Text);
                DropDownList dll_AssessRating = rpt_CandidateAssessment.Items[index].FindControl("dll_AssessRating") as DropDownList;
                Label lbl_SeqNo = rpt_CandidateAssessment.Items[index].FindControl("lbl_SeqNo") as Label;
                if (dll_AssessRating != null)
                {
                    if (dll_AssessRating.SelectedIndex > 0)
                        _schemaAssess.CandidateAssesmentRating = int.Parse(dll_AssessRating.SelectedValue);
                    else
                        _schemaAssess.CandidateAssesmentRating = 0;
                }
                if (lbl_SeqNo != null)
                {
                    if (!string.IsNullOrEmpty(lbl_SeqNo.Text))
                        _schemaAssess.QuestionSequenceNo = int.Parse(lbl_SeqNo.Text);
                    else
                        _schemaAssess.QuestionSequenceNo = 0;
                }
                _schemaArray[index] = _schemaAssess;

            }
            _env.SetMaster(_schemaArray);
            
            // This check runs before SaveAssessmentStatus can clear isNew. On a first save, both
            // the per-question records and the status record are therefore inserted.
            if (isNew)
            {
                returnVal = _BLO.Insert(_env);
            }
            else
            {
                returnVal = _BLO.Edit(_env);
            }
            // A success message is shown only when the call returns 1. Any other value leaves the
            // message area as it was.
            if (returnVal == 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
            }
        }
        /// <summary>
        /// Stores the overall result for the schedule with status 1. The score is the total read
        /// back from the label, and the rating is that total divided by the number of cached rows
        /// and then rounded. For example, "Total Obtained : 17" over 4 rows gives a score of 17 and
        /// a rating of 4.
        /// </summary>
        private void SaveAssessmentStatus()
        {
            IBLScheduling _BLO = RecruitmentBLFactory.GetScheduling();
            AssessmentStatusSchema _schemaAssessStatus = new AssessmentStatusSchema();
            IEnvelope _env = new Envelope();
            int returnVal = 0;
            _schemaAssessStatus.SchedulingID = int.Parse(lblSchedule.Text);
            _schemaAssessStatus.AssessmentStatus = 1;
            // Takes the text after the last colon and trims it. For example, "Total Obtained : 17"
            // becomes "17". The leading colon check handles text that still starts with one after
            // trimming.
            string totalobtainedStr = lbl_TotalObtained.Text.Substring(lbl_TotalObtained.Text.LastIndexOf(':') + 1).Trim();
            if (totalobtainedStr.StartsWith(":"))
            {
                totalobtainedStr = totalobtainedStr.Remove(0, 1);
            }
            decimal average = decimal.Parse(totalobtainedStr) / dsCandidateAssessment.Tables[0].Rows.Count;
            _schemaAssessStatus.AssessmentRating = (int)Math.Round(average);
            _schemaAssessStatus.AssessmentSore = int.Parse(totalobtainedStr);
            _schemaAssessStatus.AssessmentOtherComments = txtOtherComments.Text;
            // The recommendation is set only when the radio list has a selection. Otherwise the
            // schema keeps its default value.
            if (rdblistRecommendation.SelectedValue!=null && rdblistRecommendation.SelectedValue!=string.Empty )
            _schemaAssessStatus.AssessmentRecommendation = int.Parse(rdblistRecommendation.SelectedValue);
            _env.SetMaster(_schemaAssessStatus);
            if (isNew)
            {
                returnVal = _BLO.InsertStatus(_env);
            }
            else
            {
                returnVal = _BLO.EditStatus(_env);
            }
            if (returnVal == 1)
            {
                // Clearing isNew after a successful save makes the next Save on this page edit the
                // records instead of inserting them again.
                isNew = false;
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
            }
        }
        #endregion Save


        #region Back
        protected void btn_Back_Click(object sender, EventArgs e)
        {

        }
        #endregion Back

        /// <summary>
        /// Totals the ratings typed into numeric text boxes. Each value is checked against its
        /// row's cap in the cached rows. An invalid value is reset to "0" and left out of the
        /// total. The message shown reflects the last non-empty box that was checked.
        /// </summary>
        protected void txt_Changed(object sender, EventArgs e)
        {
            int totalRating = 0;
            for (int index = 0; index < rpt_CandidateAssessment.Items.Count; index++)
            {
                RadNumericTextBox txt_AssessRating = rpt_CandidateAssessment.Items[index].FindControl("txt_AssessRating") as RadNumericTextBox;
                if (txt_AssessRating != null)
                    if (!string.IsNullOrEmpty(txt_AssessRating.Text))
                    {

                        if (!isValidRating(index, int.Parse(txt_AssessRating.Text)))
                        {
                            Utilities.SetMessage(lblMessage, "Invalid Rating", MessageType.Error);
                            txt_AssessRating.Text = "0";
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "", MessageType.Success);
                            totalRating += int.Parse(txt_AssessRating.Text);
                        }
                    }
            }
            lbl_TotalObtained.Text = "Total Obtained : " + totalRating;
        }
        /// <summary>
        /// Accepts a rating only when it is at or below the row's ASF_RATINGUPTO cap. For example,
        /// with a cap of 5, a 5 passes and a 6 fails. It returns false when no rows are cached, and
        /// rowindex must be within the cached rows.
        /// </summary>
        private bool isValidRating(int rowindex, int rating)
        {
            bool status = false;
            if (dsCandidateAssessment != null)
            {
                DataSet _dsAssessmentForm = dsCandidateAssessment;
                if (_dsAssessmentForm.Tables.Count > 0)
                    if (_dsAssessmentForm.Tables[0].Rows.Count > 0)
                    {
                        if (_dsAssessmentForm.Tables[0].Rows[rowindex]["ASF_RATINGUPTO"] != null)
                        {
                            int ratingUpTo = Convert.ToInt16(_dsAssessmentForm.Tables[0].Rows[rowindex]["ASF_RATINGUPTO"]);
                            if (rating <= ratingUpTo)
                                status = true;
                          
                        }
                    }

            }
            return status;
        }
    }
}
