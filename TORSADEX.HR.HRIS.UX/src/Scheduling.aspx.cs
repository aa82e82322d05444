/*
 * Drives an ASP.NET recruitment page that searches candidates by job request, assessment form,
 * assessor, status and schedule date, then shows each candidate with a nested grid of their
 * interview schedules. A search builds a SQL-style criteria fragment in the static _strCriteria
 * and binds grdParent. Row binding then reuses that fragment to query each candidate's inner
 * schedules. Static fields carry values between postbacks: the final-state combo and candidate ID
 * are saved on change and read by the Yes handler. Delete, bulk-schedule and status-change
 * handlers write through the recruitment business-logic factories and then rerun the search to
 * rebind. Search filters persist in CommonMethods.UserContext so they survive a return to the
 * page.
 */
using Telerik.Web.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.SERVICES.EMAIL.CORE;
using System.Data.SqlClient;
using System.IO;


namespace TORSADEX.HR.HRIS.UX
{    
    public partial class Scheduling : BaseClass
    {
        /// <summary>
        /// Static fields belong to the class, not the page instance, so their values outlive the
        /// request that set them and are read on later postbacks. CanId is set by
        /// AddSchedule_Click.
        /// </summary>
        public static String CanId;
        /// <summary>
        /// Schedule and candidate identifiers; among the shown members only SchIdDel is written, by
        /// grdInner_RowDeleting, which reads the schedule ID from the inner grid's third cell.
        /// </summary>
        public static Int32 SchId;
        public static String SchCanId;
        public static Int32 SchIdDel;
        /// <summary>
        /// Criteria fragment built by SearchForScheduling_Click. Once the search finishes it starts
        /// with " AND " so grdParent_OnRowDataBound can append it after its own WHERE clause. Row
        /// binding reads it, so it must be set before any parent-grid bind.
        /// </summary>
        public static StringBuilder _strCriteria;
        /// <summary>
        /// The final-state combo whose selection last changed, and the candidate on that row.
        /// DDFinalState_SelectedIndexChanged saves both; btnStatusYes_Click reads them on the
        /// following postback.
        /// </summary>
        public static RadComboBox dd;
        public static string CandidateID;
        /// <summary>
        /// Application root path resolved once per page instance from the "~" virtual path.
        /// </summary>
        String root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// _dsCri holds the last search result; paging rebinds grdParent from it without querying
        /// again. _dsInner holds the last inner-schedule result and is replaced for every parent
        /// row bound.
        /// </summary>
        public static DataSet _dsCri;
        public static DataSet _dsInner;

        /// <summary>
        /// Private link-button fields; lnkDeleteInner is assigned in grdInner_RowDeleting from the
        /// row being deleted, and row-binding code uses local variables of the same names instead.
        /// </summary>
        private LinkButton Add_Schedul;
        private LinkButton lnkDeleteInner;
        private LinkButton lnkEditInner;

        /// <summary>
        /// Controls declared in the page markup, which ASP.NET assigns to these protected fields by
        /// matching control IDs.
        /// </summary>
        protected HtmlGenericControl Style1;
        protected HtmlImage imgdelete;
        protected LinkButton SearchEvaluation;
        protected LinkButton btn_GenerateLetters;
        protected UpdatePanel UpdtPnel_Template;
        protected RadComboBox ddlb_Template;
        protected CheckBox chkClosed;
        protected RadComboBox ddlJobRequest;
        protected RadComboBox ddlEvaluationForm;
        protected RadDateTimePicker From_Date_Time;
        protected RadDateTimePicker To_Date_Time;
        protected RadComboBox ddlAssessor;
        protected RadTextBox txtCandidate;
        protected RadComboBox ddlFinalStatus;
        protected RadComboBox ddlOfferStatus;
        protected RadComboBox ddlJoinStatus;
        protected RadComboBox ddlAssessmentStatus;
        protected CheckBox BlkCheckBox;
        protected Label lblblkSchtitle;
        protected Label Label8;
        protected RadTextBox txtblkSchTitle;
        protected Label BlkSchedule;
        protected RadDateTimePicker rdpBlkScheduleOn;
        protected Label BlkAssessor;
        protected RadComboBox ddl_BlkAssessor;
        protected Label BlkEvaluation;
        protected RadComboBox ddl_BlkAssesmentForm;
        protected Button btnBlkSaveSchedule;
        protected GridView grdParent;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected RadToolTip rdtpRemove;
        protected UpdatePanel Up1;
        protected Label lblRejReas;
        protected RadComboBox ddlRejectReason;
        protected LinkButton btnStatusYes;
        protected LinkButton btnStatusNo;


        /// <summary>
        /// Runs on every request, but all loading and filling happens only on the first GET.
        /// Postbacks return early and keep the control state that ASP.NET restores.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Added on every request, postbacks included, so clicking Yes always runs the
            // client-side CloseRemoveToolTip before the server event.
            btnStatusYes.Attributes.Add("onclick", "javascript:CloseRemoveToolTip()");

            if (Page.IsPostBack == true)
                return;
            // The combos must be filled from the business layer before FillAllDropDowns selects
            // the saved values, so the Get* calls come before it. GetFinalizedEvaluationForm fills
            // both the search and bulk evaluation-form combos.
            OnLoad();
            UXUtilities.Refresh(new LinkButton[] { btnStatusNo, btnStatusYes, SearchEvaluation });
            GetAssessor();
            GetJobRequestID();
            GetAssessorForSheduling();
            GetFinalizedEvaluationForm();
            GetRejectReason();
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            FillAllDropDowns();

            BlkCheckBox.Enabled = false;

            // AssessedTag "1" means the page is being reopened with saved criteria: every filter
            // is restored and the search reruns at once. The tag is then reset to "0" so a later
            // plain visit starts with defaults instead.
            if (CommonMethods.UserContext.AssessedTag == "1")
            {
                FillSearchCriteriaForRefreshScreen();
                SearchForScheduling_Click(null, null);
                CommonMethods.UserContext.AssessedTag = "0";
            }
            else
            {
                KillSearchCriteria();
            }
        }

        #region PRIVATE MEMBERS
        /// <summary>
        /// Re-selects the job request and assessor saved in UserContext. It must run after those
        /// combos are filled; otherwise there are no items to select.
        /// </summary>
        private void FillAllDropDowns()
        {
            CommonMethods.FillDropDown(ddlJobRequest, CommonMethods.UserContext.JobRequest);
            CommonMethods.FillDropDown(ddlAssessor, CommonMethods.UserContext.Assessor);
        }
        /// <summary>
        /// Sets the master page title and content column, shows menus and groups, and fills the
        /// letter-template combo. It reads Request.QueryString["S"], which must be present and an
        /// integer, or ToString or int.Parse throws.
        /// </summary>
        private void OnLoad()
        {
            var _contentTitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            _contentTitle.InnerText = "Scheduling";

            var _contentColumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            _contentColumn.Visible = true;

            UXUtilities.ShowMenus(this.Master, 1, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 1);

            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            PopulateTemplates();
        }

        /// <summary>
        /// Restores every search filter from UserContext, the exact values RetainDropdownvalues
        /// stored at the last search, so the following SearchForScheduling_Click builds the same
        /// criteria again.
        /// </summary>
        private void FillSearchCriteriaForRefreshScreen()
        {
            CommonMethods.FillDropDown(ddlJobRequest, CommonMethods.UserContext.JobRequest);
            CommonMethods.FillDropDown(ddlEvaluationForm, CommonMethods.UserContext.EvaluationForm);
            CommonMethods.FillDropDown(ddlAssessor, CommonMethods.UserContext.Assessor);
            CommonMethods.FillDropDown(ddlFinalStatus, CommonMethods.UserContext.FinalStatus);
            CommonMethods.FillDropDown(ddlOfferStatus, CommonMethods.UserContext.OfferStatus);
            CommonMethods.FillDropDown(ddlJoinStatus, CommonMethods.UserContext.JoinStatus);
            CommonMethods.FillDropDown(ddlAssessmentStatus, CommonMethods.UserContext.AssessmentStatus);

            CommonMethods.FillTextBox(txtCandidate, CommonMethods.UserContext.Candidate);
            CommonMethods.FillDateTimePicker(From_Date_Time, CommonMethods.UserContext.FromDateTIme);
            CommonMethods.FillDateTimePicker(To_Date_Time, CommonMethods.UserContext.ToDateTIme);
        }

        /// <summary>
        /// Saves the current filter values into UserContext. An empty date picker converts to
        /// DateTime.MinValue, and that value round-trips through
        /// FillSearchCriteriaForRefreshScreen.
        /// </summary>
        private void RetainDropdownvalues()
        {
            CommonMethods.UserContext.JobRequest = ddlJobRequest.SelectedValue;
            CommonMethods.UserContext.Assessor = ddlAssessor.SelectedValue;

            CommonMethods.UserContext.EvaluationForm = ddlEvaluationForm.SelectedValue;

            // SelectedDate is a nullable DateTime; when no date is picked, Convert.ToDateTime of
            // the boxed null gives DateTime.MinValue instead of throwing.
            CommonMethods.UserContext.FromDateTIme = Convert.ToDateTime(From_Date_Time.SelectedDate);
            CommonMethods.UserContext.ToDateTIme = Convert.ToDateTime(To_Date_Time.SelectedDate);
            CommonMethods.UserContext.Candidate = txtCandidate.Text;

            CommonMethods.UserContext.FinalStatus = ddlFinalStatus.SelectedValue;
            CommonMethods.UserContext.OfferStatus = ddlOfferStatus.SelectedValue;
            CommonMethods.UserContext.JoinStatus = ddlJoinStatus.SelectedValue;
            CommonMethods.UserContext.AssessmentStatus = ddlAssessmentStatus.SelectedValue;
        }

        /// <summary>
        /// Resets the stored filters to fixed defaults: "Please Select" for combos, an empty
        /// candidate name and DateTime.MinValue for both dates.
        /// </summary>
        private void KillSearchCriteria()
        {
            CommonMethods.UserContext.JobRequest = "Please Select";
            CommonMethods.UserContext.Assessor = "Please Select";
            CommonMethods.UserContext.EvaluationForm = "Please Select";
            CommonMethods.UserContext.FromDateTIme = Convert.ToDateTime("01/01/0001 12:00:00 AM");
            CommonMethods.UserContext.ToDateTIme = Convert.ToDateTime("01/01/0001 12:00:00 AM");
            CommonMethods.UserContext.Candidate = string.Empty;
            CommonMethods.UserContext.FinalStatus = "Please Select";
            CommonMethods.UserContext.OfferStatus = "Please Select";
            CommonMethods.UserContext.JoinStatus = "Please Select";
            CommonMethods.UserContext.AssessmentStatus = "Please Select";
        }

        /// <summary>
        /// Binds the search assessor combo to employee full names keyed by EMP_ID. A "Please
        /// Select" item with value "0" is inserted at index 0 after binding, so SelectedIndex &gt;
        /// 0 means a real assessor was chosen.
        /// </summary>
        private void GetAssessor()
        {
            IBLEmployee objempBL = SetupBLFactory.GetEmployee();

            IEnvelope objEnvelope = new Envelope();

            DataSet dataObj = (DataSet)objempBL.GetEmployeeFullNameForWorkFlow().GetMaster();

            ddlAssessor.DataSource = dataObj.Tables[0];
            ddlAssessor.DataTextField = "EMP_FULLNAME";
            ddlAssessor.DataValueField = "EMP_ID";
            ddlAssessor.DataBind();
            ddlAssessor.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Fills the rejection-reason combo used by btnStatusYes_Click. The "0" placeholder at
        /// index 0 lets that handler test SelectedIndex &gt; 0 to see whether a reason was picked.
        /// </summary>
        private void GetRejectReason()
        {
            IBLOperations objempBL = SetupBLFactory.GetRejectionReason();

            IEnvelope objEnvelope = new Envelope();

            DataSet dataObj = (DataSet)objempBL.GetAll(RecordStatus.All).GetMaster();

            ddlRejectReason.DataSource = dataObj.Tables[0];
            ddlRejectReason.DataTextField = "RJR_TITLE";
            ddlRejectReason.DataValueField = "RJR_ID";
            ddlRejectReason.DataBind();
            ddlRejectReason.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Same employee list as GetAssessor, bound to the bulk-scheduling assessor combo but with
        /// no placeholder, so its first employee is selected by default and BulkSaveRecord always
        /// has a value to use.
        /// </summary>
        private void GetAssessorForSheduling()
        {
            IBLEmployee objempBL = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();
            DataSet dataObj = (DataSet)objempBL.GetEmployeeFullNameForWorkFlow().GetMaster();

            ddl_BlkAssessor.DataSource = dataObj.Tables[0];
            ddl_BlkAssessor.DataTextField = "EMP_FULLNAME";
            ddl_BlkAssessor.DataValueField = "EMP_ID";
            ddl_BlkAssessor.DataBind();
        }

        /// <summary>
        /// Rebuilds the job-request combo from currently published requests, shown by JD_TITLE with
        /// REQ_ID as value. Items are cleared first so repeated calls from chkClosed_CheckedChanged
        /// never duplicate entries.
        /// </summary>
        private void GetJobRequestID()
        {
            IBLRequest objReqBL = RecruitmentBLFactory.GetRequest();
            IEnvelope objEnvelope = new Envelope();

            RequestSchema objReqSchema = new RequestSchema();
            DataSet dataObj = (DataSet)objReqBL.GetCurrentPublished().GetMaster();
            ddlJobRequest.Items.Clear();
            ddlJobRequest.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            if (dataObj.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in dataObj.Tables[0].Rows)
                    ddlJobRequest.Items.Add(new RadComboBoxItem(row["JD_TITLE"].ToString(), row["REQ_ID"].ToString()));
            }
        }
        /// <summary>
        /// Lists published and closed requests. Each label is prefixed with REQ_ID padded to four
        /// digits, so REQ_ID 27 with title "Clerk" shows as "0027-Clerk".
        /// </summary>
        private void GetPublishedandClosedJobRequest()
        {
            IBLRequest objReqBL = RecruitmentBLFactory.GetRequest();
            IEnvelope objEnvelope = new Envelope();

            RequestSchema objReqSchema = new RequestSchema();
            DataSet dataObj = (DataSet)objReqBL.GetCurrentPublishedandClosed().GetMaster();
            ddlJobRequest.Items.Clear();
            ddlJobRequest.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            if (dataObj.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in dataObj.Tables[0].Rows)
                    ddlJobRequest.Items.Add(new RadComboBoxItem(row["REQ_ID"].ToString().PadLeft(4, '0') + "-" + row["JD_TITLE"].ToString(), row["REQ_ID"].ToString()));
            }
        }

        /// <summary>
        /// Binds the bulk assessment-form combo to all assessment data with no placeholder.
        /// </summary>
        private void GetAssessmentFormType()
        {
            IBLAssesmentForm objEvaluationBL = RecruitmentBLFactory.GetAssesmentForm();
            IEnvelope objEnvelope = new Envelope();
            DataSet dataObj = (DataSet)objEvaluationBL.GetAllAssessmentData(RecordStatus.All).GetMaster();

            ddl_BlkAssesmentForm.DataSource = dataObj.Tables[0];
            ddl_BlkAssesmentForm.DataTextField = "ASF_TITLE";
            ddl_BlkAssesmentForm.DataValueField = "ASF_ID";
            ddl_BlkAssesmentForm.DataBind();
        }

        /// <summary>
        /// Binds the search evaluation-form combo to all assessment data and inserts the "0"
        /// placeholder at index 0.
        /// </summary>
        private void EvaluationForm()
        {
            IBLAssesmentForm objEvaluationBL = RecruitmentBLFactory.GetAssesmentForm();
            IEnvelope objEnvelope = new Envelope();
            DataSet dataObj = (DataSet)objEvaluationBL.GetAllAssessmentData(RecordStatus.All).GetMaster();

            ddlEvaluationForm.DataSource = dataObj.Tables[0];
            ddlEvaluationForm.DataTextField = "ASF_TITLE";
            ddlEvaluationForm.DataValueField = "ASF_ID";
            ddlEvaluationForm.DataBind();
            ddlEvaluationForm.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        // To get only finalized form types
        private void GetFinalizedEvaluationForm()
        {

            // Fills both evaluation-form combos from one result. Only the search combo gets the
            // "0" placeholder; the bulk combo starts on its first real form.
            IBLAssesmentForm objEvaluationBL = RecruitmentBLFactory.GetAssesmentForm();
            IEnvelope objEnvelope = new Envelope();
            DataSet dataObj = (DataSet)objEvaluationBL.GetAllEvaluationForm(RecordStatus.All).GetMaster();

            ddl_BlkAssesmentForm.DataSource = dataObj.Tables[0];
            ddl_BlkAssesmentForm.DataTextField = "ASF_TITLE";
            ddl_BlkAssesmentForm.DataValueField = "ASF_ID";
            ddl_BlkAssesmentForm.DataBind();

            ddlEvaluationForm.DataSource = dataObj.Tables[0];
            ddlEvaluationForm.DataTextField = "ASF_TITLE";
            ddlEvaluationForm.DataValueField = "ASF_ID";
            ddlEvaluationForm.DataBind();
            ddlEvaluationForm.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Builds the parent grid from the current _strCriteria, adding offer and join link columns
        /// for each candidate.
        /// </summary>
        private void BindData()
        {
            IBLScheduling objSchBL = RecruitmentBLFactory.GetScheduling();
            IEnvelope objEnvelope = new Envelope();

            DataSet dataObj = new DataSet();
            // The criteria is sent only when empty (no filter) or longer than 5 characters. With 1
            // to 5 characters, dataObj stays an empty DataSet with no tables, so nothing is bound.
            if (_strCriteria.Length == 0)
            {
                objEnvelope.SetMaster(_strCriteria.ToString());
                dataObj = (DataSet)objSchBL.GetAllDataByCriteria(objEnvelope).GetMaster();
            }
            else if ((_strCriteria.Length) > 5)
            {
                objEnvelope.SetMaster(_strCriteria.ToString());
                dataObj = (DataSet)objSchBL.GetAllDataByCriteria(objEnvelope).GetMaster();
            }
            if (dataObj != null)
            {
                if (dataObj.Tables.Count > 0)
                {
                    // Display-only columns added to the returned table; the grid markup reads them
                    // as HTML strings.
                    dataObj.Tables[0].Columns.Add("MakeOffer");
                    dataObj.Tables[0].Columns.Add("JoinState");
                    dataObj.Tables[0].Columns.Add("OverAllScore");

                    if (dataObj.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow temprow in dataObj.Tables[0].Rows)
                        {
                            // One job-offer lookup per row. Any offer row turns the link into
                            // "Offered", pointing at JobOfferWithOutMenu.aspx; otherwise
                            // openNewWindow gets the candidate ID and the session token from
                            // Session["User"].
                            IBLJobOffer objJBL = RecruitmentBLFactory.GetJobOffer();
                            objEnvelope.SetMaster(temprow["CND_ID"].ToString());
                            DataSet dobj = (DataSet)objJBL.GetByCandidateID(objEnvelope);
                            if (dobj.Tables[0].Rows.Count > 0)
                            {
                                temprow["MakeOffer"] = "<a href=JobOfferWithOutMenu.aspx?&CNDID=" + temprow["CND_ID"].ToString() + ">&nbsp;Offered</a>";
                            }
                            else
                            {
                                temprow["MakeOffer"] = "<a style=color:Blue href=javascript:openNewWindow('" + temprow["CND_ID"].ToString() + "','" + ((Dictionary<string, string>)Session["User"])["Token"] + "');>&nbsp;Make Offer</a>";
                            }
                            //for joining state
                            if (dobj.Tables[0].Rows.Count > 0)
                            {
                                temprow["JoinState"] = "<a style=color:Blue href=javascript:NewWindow('" + temprow["CND_ID"].ToString() + "');>&nbsp;JoinState</a>";
                            }
                            else
                            {
                                temprow["JoinState"] = "<a style=color:Blue href=javascript:NewWindow('" + temprow["CND_ID"].ToString() + "');>&nbsp;JoinState</a>";
                            }
                        }
                    }
                    grdParent.DataSource = dataObj;
                    grdParent.DataBind();
                }
            }
        }

        #endregion
        #region PUBLIC EVENTS & METHODS
        /// <summary>
        /// Reads the candidate ID from the clicked row's hidden label into the static CanId and
        /// clears any message and status image.
        /// </summary>
        protected void AddSchedule_Click(object sender, EventArgs e)
        {
            GridViewRow row = (GridViewRow)((LinkButton)sender).NamingContainer;
            Label lblCandidateID = (Label)row.FindControl("LblCandidateID");
            Label lblCandidateName = (Label)row.FindControl("lblCandidate");
            CanId = lblCandidateID.Text;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            RefreshUrl();
        }

        /// <summary>
        /// Streams the candidate's stored resume bytes as a download. The file name's extension
        /// comes from whichever of .doc, .docx, .pdf and .xml copies exists under ~/rec/Resumes for
        /// that candidate.
        /// </summary>
        protected void DownloadCV_Click(object sender, EventArgs e)
        {
            ClientScriptManager cs = Page.ClientScript;
            GridViewRow row = (GridViewRow)((LinkButton)sender).NamingContainer;
            Label lblCandidateID = (Label)row.FindControl("LblCandidateID");
            DataSet dataObj;

            try
            {
                IBLCandidate objCand = RecruitmentBLFactory.GetCandidate();
                dataObj = new DataSet();
                // Single quotes in the ID are doubled before the ID is placed inside the quoted
                // literal of the where-fragment.
                String str = " RECT_CANDIDATE.CND_ID='" + lblCandidateID.Text.ToString().Replace("'", "''") + "'";
                dataObj = (DataSet)objCand.GetCandidateByID(str).GetMaster();

                // Assumes the lookup returns at least one row; an empty table makes Rows[0] throw,
                // which the catch below reports as an error message.
                if (!string.IsNullOrEmpty(dataObj.Tables[0].Rows[0]["CND_RESUMEFILE"].ToString()))
                {
                    byte[] CV = (byte[])dataObj.Tables[0].Rows[0]["CND_RESUMEFILE"];

                    Response.Buffer = true;
                    Response.Charset = "";
                    Response.Cache.SetCacheability(HttpCacheability.NoCache);

                    int ExtensionParameter = 0;
                    String ExtensionFile = "";

                    // Probes in order .doc, .docx, .pdf, .xml. ExtensionParameter records the
                    // first found after .doc: 1, 2 or 3. It stays 0 when .doc exists and also when
                    // none is found, and either way the .doc file name is used.
                    ExtensionFile = Server.MapPath("~/rec/Resumes/" + lblCandidateID.Text.ToString() + ".doc");
                    Response.ContentType = "application/msword";
                    if (!System.IO.File.Exists(ExtensionFile))
                    {
                        ExtensionFile = Server.MapPath("~/rec/Resumes/" + lblCandidateID.Text.ToString() + ".docx");
                        if (System.IO.File.Exists(ExtensionFile))
                        {
                            ExtensionParameter = 1;
                        }
                        Response.ContentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                        if (!System.IO.File.Exists(ExtensionFile))
                        {
                            ExtensionFile = Server.MapPath("~/rec/Resumes/" + lblCandidateID.Text.ToString() + ".pdf");
                            Response.ContentType = "application/pdf";
                            if (System.IO.File.Exists(ExtensionFile))
                            {
                                ExtensionParameter = 2;
                            }
                            if (!System.IO.File.Exists(ExtensionFile))
                            {
                                ExtensionFile = Server.MapPath("~/rec/Resumes/" + lblCandidateID.Text.ToString() + ".xml");
                                Response.ContentType = "text/xml";
                                if (System.IO.File.Exists(ExtensionFile))
                                {
                                    ExtensionParameter = 3;
                                }
                            }
                        }
                    }
                    else
                    {
                        Response.ContentType = "text/xml";
                    }
                    if (ExtensionParameter == 0)
                    {
                        Response.AddHeader("content-disposition", "attachment;filename=Resume_" + dataObj.Tables[0].Rows[0]["CND_NAME"].ToString() + "_" + dataObj.Tables[0].Rows[0]["CND_LASTNAME"].ToString() + ".doc");
                    }
                    else if (ExtensionParameter == 1)
                    {
                        Response.AddHeader("content-disposition", "attachment;filename=Resume_" + dataObj.Tables[0].Rows[0]["CND_NAME"].ToString() + "_" + dataObj.Tables[0].Rows[0]["CND_LASTNAME"].ToString() + ".docx");
                    }
                    else if (ExtensionParameter == 2)
                    {
                        Response.AddHeader("content-disposition", "attachment;filename=Resume_" + dataObj.Tables[0].Rows[0]["CND_NAME"].ToString() + "_" + dataObj.Tables[0].Rows[0]["CND_LASTNAME"].ToString() + ".pdf");
                    }
                    else if (ExtensionParameter == 3)
                    {
                        Response.AddHeader("content-disposition", "attachment;filename=Resume_" + dataObj.Tables[0].Rows[0]["CND_NAME"].ToString() + "_" + dataObj.Tables[0].Rows[0]["CND_LASTNAME"].ToString() + ".xml");
                    }

                    // The bytes always come from CND_RESUMEFILE in the database; the files on disk
                    // only decide the name's extension. Response.End stops the page from rendering
                    // after the file.
                    Response.BinaryWrite(CV);
                    Response.Flush();
                    Response.End();
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No CV available", MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                dataObj = new DataSet();
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }

        /// <summary>
        /// Has the client-side showAlert open cn_assesmentform.aspx for the row's candidate, using
        /// a startup script registered through ScriptManager so it also runs after a partial
        /// postback.
        /// </summary>
        protected void DownloadAssesmentForm_Click(object sender, EventArgs e)
        {
            GridViewRow row = (GridViewRow)((LinkButton)sender).NamingContainer;
            Label lblCandidateID = (Label)row.FindControl("LblCandidateID");

            string url = "cn_assesmentform.aspx?cid=" + lblCandidateID.Text.ToString();
            ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + url + "');", true);
        }

        /// <summary>
        /// Stores the job request and assessor selections; RetainDropdownvalues, called next,
        /// writes these same two values again along with the rest.
        /// </summary>
        private void ChangeDropDownValues()
        {
            CommonMethods.UserContext.JobRequest = ddlJobRequest.SelectedValue;
            CommonMethods.UserContext.Assessor = ddlAssessor.SelectedValue;
        }
        /// <summary>
        /// Main search: clears messages, saves filters, builds _strCriteria from each chosen
        /// filter, fetches matching rows, collapses duplicates, then adds score, offer and join
        /// columns and binds grdParent. Other handlers call it with null arguments to refresh after
        /// a change.
        /// </summary>
        protected void SearchForScheduling_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Error);
            ChangeDropDownValues();
            RetainDropdownvalues();

            _strCriteria = new StringBuilder();

            // Each chosen filter appends a condition ending in " AND ". Text values have single
            // quotes doubled; numeric IDs go through long.Parse, which throws if a combo value is
            // not a number.
            if (ddlEvaluationForm.SelectedIndex > 0)
            {
                _strCriteria.Append(" RAF.ASF_ID= '" + (ddlEvaluationForm.SelectedValue ?? string.Empty).Replace("'", "''") + "' AND ");
            }

            if (ddlJobRequest.SelectedIndex > 0)
            {
                _strCriteria.Append(" RC.REQ_ID=" + long.Parse(ddlJobRequest.SelectedValue) + " AND ");
            }

            if (ddlAssessmentStatus.SelectedIndex > 0)
            {
                _strCriteria.Append("RAS.ASM_STATUS=" + long.Parse(ddlAssessmentStatus.SelectedValue) + " AND ");
            }

            DateTime _strfromdt;
            _strfromdt = new DateTime();
            DateTime _strTodt;
            _strTodt = new DateTime();

            _strfromdt = Convert.ToDateTime(From_Date_Time.SelectedDate);
            _strTodt = Convert.ToDateTime(To_Date_Time.SelectedDate);

            // DateTime.MinValue marks an empty picker. With both dates set, SCH_ON BETWEEN the two
            // dates formatted dd/MMM/yyyy is used. With one date, only that day matches: SCH_ON >=
            // day D and < day D+1.
            if (_strfromdt != Convert.ToDateTime("01-01-0001") && _strTodt != Convert.ToDateTime("01-01-0001"))
                _strCriteria.Append("RS.SCH_ON Between '" + Convert.ToDateTime(From_Date_Time.SelectedDate).ToString("dd/MMM/yyyy") + "' AND  '" + Convert.ToDateTime(To_Date_Time.SelectedDate).ToString("dd/MMM/yyyy") + "' AND  ");
            else
            {
                if (_strfromdt != Convert.ToDateTime("01-01-0001"))
                    _strCriteria.Append("RS.SCH_ON >= '" + Convert.ToDateTime(From_Date_Time.SelectedDate).ToString("dd/MMM/yyyy") + "' AND RS.SCH_ON < '" + Convert.ToDateTime(From_Date_Time.SelectedDate).AddDays(1).ToString("dd/MMM/yyyy") + "' AND ");

                if (_strTodt != Convert.ToDateTime("01-01-0001"))
                    _strCriteria.Append("RS.SCH_ON >= '" + Convert.ToDateTime(To_Date_Time.SelectedDate).ToString("dd/MMM/yyyy") + "' AND RS.SCH_ON < '" + Convert.ToDateTime(To_Date_Time.SelectedDate).AddDays(1).ToString("dd/MMM/yyyy") + "' AND ");
            }

            if (ddlAssessor.SelectedIndex > 0)
            {
                _strCriteria.Append("SA.EMP_ID='" + (ddlAssessor.SelectedValue ?? string.Empty).Replace("'", "''") + "' AND ");
            }

            // The name is compared with LIKE after uppercasing both sides. No wildcard is added,
            // so the text matches as typed, including any % the user enters.
            if (txtCandidate.Text != "")
            {
                _strCriteria.Append("UPPER ( RC.CND_NAME ) " + "Like " + " UPPER ( '" + (txtCandidate.Text ?? string.Empty).Replace("'", "''") + "' ) " + " " + " AND ");
            }

            if (ddlFinalStatus.SelectedIndex > 0)
            {
                _strCriteria.Append("RC.CND_APPLICATIONSTATE=" + long.Parse(ddlFinalStatus.SelectedValue) + " AND ");
            }

            if (ddlOfferStatus.SelectedIndex > 0)
            {
                _strCriteria.Append("RC.CND_OFFERSTAT=" + long.Parse(ddlOfferStatus.SelectedValue) + " AND ");
            }
            if (ddlJoinStatus.SelectedIndex > 0)
            {
                _strCriteria.Append("RC.CND_JOINSTAT=" + long.Parse(ddlJoinStatus.SelectedValue) + " AND ");
            }
          
           IBLScheduling objSchBL = RecruitmentBLFactory.GetScheduling();
           IEnvelope objEnvelope = new Envelope();
           _dsCri = new DataSet();


           // Trims the final connector. For "RC.REQ_ID=12 AND " (17 characters), Remove(12, 4)
           // deletes " AND" and leaves "RC.REQ_ID=12 ". An empty criteria is left as is, and the
           // query then runs with no filter.
           if (_strCriteria.Length != 0)
               _strCriteria = _strCriteria.Remove(_strCriteria.Length - 5, 4);

           objEnvelope.SetMaster(_strCriteria.ToString());
           _dsCri = (DataSet)objSchBL.GetAllDataByCriteria(objEnvelope).GetMaster();

          if (_dsCri != null)
          {
              if (_dsCri.Tables.Count > 0)
              {
                  _dsCri.Tables[0].Columns.Add("MakeOffer");
                  _dsCri.Tables[0].Columns.Add("JoinState");
                  _dsCri.Tables[0].Columns.Add("OverAllScore");

                  // DsDummy is an independent copy of the result, taken before rows are removed or
                  // filled in.
                  DataSet DsDummy = _dsCri.Copy();

                  if (_dsCri.Tables[0].Rows.Count > 0)
                  {
                      ArrayList alForDel = new ArrayList();

                      // Collapses adjacent rows with the same CND_ID, keeping the last. After
                      // RemoveAt, i-- rechecks the same index against its new neighbour. A,A,B:
                      // index 0 is removed, giving A,B; A vs B then differs. Only neighbouring
                      // duplicates go, so rows must arrive grouped by candidate.
                      for (int i = 0; i < _dsCri.Tables[0].Rows.Count - 1; i++)
                      {
                          DataRow dr = _dsCri.Tables[0].Rows[i];
                          if (dr["CND_ID"].ToString() == _dsCri.Tables[0].Rows[i + 1]["CND_ID"].ToString())
                          {
                              alForDel.Add(i);
                              _dsCri.Tables[0].Rows.RemoveAt(i);
                              i--;
                          }
                      }
                      // One ratings call per candidate. The average is trimmed of '0' then '.', so
                      // "3.500" shows as 3.5 and "4.000" as 4; no ratings shows 0.
                      for (int i = 0; i < _dsCri.Tables[0].Rows.Count; i++)
                      {
                          DataRow dr = _dsCri.Tables[0].Rows[i];

                          IEnvelope objEnv = RecruitmentBLFactory.GetCandidate().GetCandidateRatings(_dsCri.Tables[0].Rows[i]["CND_ID"].ToString());
                          DataTable dt = ((DataSet)objEnv.GetMaster()).Tables[0];

                          if (dt.Rows.Count > 0)
                          {
                              dr["OverAllScore"] = "&nbsp;OverAll Score (Avg) : " + dt.Rows[0]["AverageRating"].ToString().Trim('0').Trim('.');
                          }
                          else
                              dr["OverAllScore"] = "&nbsp;OverAll Score (Avg) : " + 0;
                      }
                      // Picks the offer link text from CND_OFFERSTAT: 1 gives "View Offer"; 0 and
                      // every other value give "Make Offer". Both open openNewWindow with the
                      // candidate ID and session token.
                      for (int i = 0; i < _dsCri.Tables[0].Rows.Count; i++)
                      {
                          if (_dsCri.Tables[0].Rows[i]["CND_OFFERSTAT"].ToString() != "" || _dsCri.Tables[0].Rows[i]["CND_OFFERSTAT"].ToString() != string.Empty)
                          {
                              if (Convert.ToInt32(_dsCri.Tables[0].Rows[i]["CND_OFFERSTAT"]) == 0 || _dsCri.Tables[0].Rows[i]["CND_OFFERSTAT"] == DBNull.Value)
                              {
                                  _dsCri.Tables[0].Rows[i]["MakeOffer"] = "<a style=color:Blue href=javascript:openNewWindow('" + _dsCri.Tables[0].Rows[i]["CND_ID"].ToString() + "','" + ((Dictionary<string, string>)Session["User"])["Token"] + "');>&nbsp;Make Offer</a>";
                              }
                              else if (Convert.ToInt32(_dsCri.Tables[0].Rows[i]["CND_OFFERSTAT"]) == 1)
                              {
                                  _dsCri.Tables[0].Rows[i]["MakeOffer"] = "<a style=color:Blue href=javascript:openNewWindow('" + _dsCri.Tables[0].Rows[i]["CND_ID"].ToString() + "','" + ((Dictionary<string, string>)Session["User"])["Token"] + "');>&nbsp;View Offer</a>";
                              }
                              else
                              {
                                  _dsCri.Tables[0].Rows[i]["MakeOffer"] = "<a style=color:Blue href=javascript:openNewWindow('" + _dsCri.Tables[0].Rows[i]["CND_ID"].ToString() + "','" + ((Dictionary<string, string>)Session["User"])["Token"] + "');>&nbsp;Make Offer</a>";
                              }
                          }
                          // Join label from CND_JOINSTAT: 0 shows "Not Joined"; 1 and every other
                          // value show "Joined".
                          if (_dsCri.Tables[0].Rows[i]["CND_JOINSTAT"].ToString() != "" || _dsCri.Tables[0].Rows[i]["CND_JOINSTAT"].ToString() != string.Empty)
                          {
                              if (Convert.ToInt32(_dsCri.Tables[0].Rows[i]["CND_JOINSTAT"]) == 0 || _dsCri.Tables[0].Rows[i]["CND_JOINSTAT"] == DBNull.Value)
                              {
                                  _dsCri.Tables[0].Rows[i]["JoinState"] = "<a style=color:Blue href=javascript:NewWindow('" + _dsCri.Tables[0].Rows[i]["CND_ID"].ToString() + "');>Status&nbsp;:&nbsp;Not&nbsp;Joined</a>";
                              }
                              else
                              {
                                  if (Convert.ToInt32(_dsCri.Tables[0].Rows[i]["CND_JOINSTAT"]) == 1)
                                  {
                                      _dsCri.Tables[0].Rows[i]["JoinState"] = "<a style=color:Blue href=javascript:NewWindow('" + _dsCri.Tables[0].Rows[i]["CND_ID"].ToString() + "');>Status&nbsp;:&nbsp;Joined</a>";
                                  }
                                  else
                                      _dsCri.Tables[0].Rows[i]["JoinState"] = "<a style=color:Blue href=javascript:NewWindow('" + _dsCri.Tables[0].Rows[i]["CND_ID"].ToString() + "');>Status&nbsp;:&nbsp;Joined</a>";
                              }
                              continue;
                          }
                      }
                  }
                  // Prefixes " AND " so grdParent_OnRowDataBound can append the criteria after its
                  // own WHERE conditions. This must happen before DataBind, which fires that event
                  // for each row.
                  if (_strCriteria.Length != 0)
                      _strCriteria.Insert(0, " AND ");
                  grdParent.DataSource = _dsCri;
                  grdParent.DataBind();
                  // Bulk scheduling is offered only when the search returned at least one row.
                  if (grdParent.Rows.Count > 0)
                      BlkCheckBox.Enabled = true;
                  else
                      BlkCheckBox.Enabled = false;
                  
              }
          }
          else
          {
              // Reached only when the business layer returned no DataSet.
              Fillgrid(_dsCri, grdParent);
          }
        }

        /// <summary>
        /// Any parent-grid command only re-applies the menu state; the real work is done by the
        /// buttons' own click handlers.
        /// </summary>
        protected void grdParent_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            RefreshUrl();
        }
        /// <summary>
        /// Per parent row: sets up the final-state combo, enables or disables actions by the
        /// candidate's stat value, then loads and binds that candidate's schedules into the nested
        /// grdInner.
        /// </summary>
        protected void grdParent_OnRowDataBound(object source, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                // This local dd hides the static field; the static one is set only in
                // DDFinalState_SelectedIndexChanged. Changing the combo shows the confirmation
                // tooltip on the client.
                RadComboBox dd = (RadComboBox)e.Row.FindControl("DDFinalState");
                dd.Attributes.Add("onchange", "ShowRemoveToolTip('" + dd.ClientID + "')");

                GridView grdInner = (GridView)e.Row.FindControl("grdInner");
                // The candidate's current status comes from a custom "stat" attribute on
                // lblCandidate and selects the combo item with that value.
                String status = ((Label)e.Row.FindControl("lblCandidate")).Attributes["stat"].ToString();
                dd.SelectedValue = status;
                // Stat "2" locks the status combo and the add-schedule link but keeps the inner
                // grid enabled.
                if (status == "2")
                {
                    dd.Enabled = false;
                    LinkButton lnk = (LinkButton)e.Row.FindControl("Add_Schedul");
                    lnk.Enabled = false;
                    grdInner.Enabled = true;
                }
                else if (status == "4" || status == "7")
                {
                    dd.Enabled = false;
                    LinkButton lnk = (LinkButton)e.Row.FindControl("Add_Schedul");
                    lnk.Enabled = false;
                    Label lblMakeOffer = (Label)e.Row.FindControl("LblMakeOffer");
                    Label lblJoinStatus = (Label)e.Row.FindControl("LblStatus");
                    lblMakeOffer.Text = " Make Offer";
                    lblMakeOffer.Enabled = false;
                    lblJoinStatus.Text = " Status&nbsp;:&nbsp;Not&nbsp;Joined";
                    lblJoinStatus.Enabled = false;                    
                }
                else
                {
                    // Every other stat keeps the combo and add-schedule link enabled but also
                    // shows the offer and join labels as fixed, disabled text.
                    Label lblMakeOffer = (Label)e.Row.FindControl("LblMakeOffer");
                    Label lblJoinStatus = (Label)e.Row.FindControl("LblStatus");
                    lblMakeOffer.Text = " Make Offer";
                    lblMakeOffer.Enabled = false;
                    lblJoinStatus.Text = " Status&nbsp;:&nbsp;Not&nbsp;Joined";
                    lblJoinStatus.Enabled = false;   
                }

                // The grid's DataKeys supplies the candidate ID for this row index.
                Object CandidateID = grdParent.DataKeys[e.Row.RowIndex].Value;

                if (CandidateID != null)
                {
                    String _strCandidateID = CandidateID.ToString();
                    if (!string.IsNullOrEmpty(_strCandidateID))
                    {
                        IBLScheduling objSchedulingBL = RecruitmentBLFactory.GetScheduling();
                        IEnvelope objEnvelope = new Envelope();
                        _dsInner = new DataSet();
                        String StrEmpId = Utilities.CurrentUserID;

                        // Limits inner rows to schedules the current user submitted to or created,
                        // for this candidate, plus the search criteria. _strCriteria already
                        // starts with " AND ", or is empty, and must not be null here.
                        objEnvelope.SetMaster("WHERE (RS.SCH_SUBMIT_TO ='" + StrEmpId + "' OR RS.SCH_CREATED_BY='" + StrEmpId + "') " + "AND RC.CND_ID = '" + _strCandidateID.ToString() + "'" + _strCriteria.ToString() + "" + "order by RS.SCH_ON desc");
                        _dsInner = (DataSet)objSchedulingBL.GetAllByCandidateID(objEnvelope).GetMaster();



                        ArrayList alForDel = new ArrayList();

                        // Collects indexes of rows with no SCH_ID and removes them from last to
                        // first, so removing one never shifts the index of another still waiting.
                        for (int i = 0; i < _dsInner.Tables[0].Rows.Count; i++)
                        {
                            DataRow dr = _dsInner.Tables[0].Rows[i];
                            if (dr["SCH_ID"].ToString() == "")
                            {
                                alForDel.Add(i);
                            }
                        }
                        for (int i = alForDel.Count - 1; i >= 0; i--)
                        {
                            _dsInner.Tables[0].Rows.RemoveAt(Convert.ToInt32(alForDel[i]));
                        }
                        if (_dsInner != null)
                            if (_dsInner.Tables.Count > 0)
                                if (_dsInner.Tables[0].Rows.Count > 0)
                                {
                                    // Columns the inner grid reads: ASS_STATUS and DEL are display
                                    // values; EDITSCHEDULE and DELETESCHEDULE hold client-side
                                    // script for the edit and delete buttons.
                                    _dsInner.Tables[0].Columns.Add("ASS_STATUS");
                                    _dsInner.Tables[0].Columns.Add("ASS_RATING");
                                    _dsInner.Tables[0].Columns.Add("DEL");  // for delete column
                                    _dsInner.Tables[0].Columns.Add("EDITSCHEDULE"); // for popup validation window
                                    _dsInner.Tables[0].Columns.Add("DELETESCHEDULE");
                                    foreach (DataRow dr in _dsInner.Tables[0].Rows)
                                    {
                                        dr["DEL"] = "DEL";
                                        if (dr["SCH_ON"].ToString() == "" && dr["SCH_ON"].ToString() == string.Empty && dr["ASM_STATUS"].ToString() == "" && dr["ASM_STATUS"].ToString() == string.Empty
                                            && dr["ASM_RATING"].ToString() == "" || dr["ASM_RATING"].ToString() == string.Empty && dr["SCH_ID"].ToString() == string.Empty && dr["SCH_0N"].ToString() == string.Empty && dr["ASR_ID"].ToString() == "") { }
                                        else
                                        {
                                            //assessment Status
                                            if (dr["ASM_STATUS"].ToString() != "" || dr["ASM_STATUS"].ToString() != string.Empty)
                                            {
                                                // ASM_STATUS 0 gives a "Not Assessed" link, plus
                                                // edit via OpenAddScheduleWindow and delete via
                                                // ConfirmDelete. 1 gives "Assessed", passing the
                                                // parent stat as LBLSTAT, and its edit and delete
                                                // only show messages and return false so no postback
                                                // happens.
                                                switch (Convert.ToInt16(dr["ASM_STATUS"]))
                                                {
                                                    case 0:
                                                        dr["ASS_STATUS"] = "<a style=color:Blue href='#' onClick=window.open('CandidateAssessment.aspx?M=1&S=3&CNDID=" + dr["CND_ID"].ToString() + "&ASRID=" + dr["ASR_ID"].ToString() + "&ASFID=" + dr["ASF_ID"].ToString() + "&SCHID=" + dr["SCH_ID"].ToString() + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"] + "','','left=30,width=950px,height=630px'); return false;>Not Assessed</a>";
                                                        dr["EDITSCHEDULE"] = "OpenAddScheduleWindow('" + dr["CND_ID"].ToString() + "','" + dr["SCH_ID"].ToString() + "','"
                                                            + dr["CND_NAME"].ToString() + "','" + dr["CND_CELL"].ToString() + "','" + dr["CND_EMAIL"].ToString() + "','" + ((Dictionary<string, string>)Session["User"])["Token"] + "')";
                                                        dr["DELETESCHEDULE"] = "ConfirmDelete()";
                                                        break;
                                                    case 1:
                                                        dr["ASS_STATUS"] = "<a style=color:Blue href='#' onClick=window.open('CandidateAssessment.aspx?M=1&S=3&CNDID=" + dr["CND_ID"].ToString() + "&ASRID=" + dr["ASR_ID"].ToString() + "&ASFID=" + dr["ASF_ID"].ToString() + "&SCHID=" + dr["SCH_ID"].ToString() + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"] + "&LBLSTAT=" + status + "','','left=30,width=950px,height=630px'); return false;>Assessed</a>";
                                                        dr["EDITSCHEDULE"] = "ShowMsgForEditAssessed(); return false;";
                                                        dr["DELETESCHEDULE"] = "ShowMsgForDeleteAssessed(); return false;";
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                dr["ASS_STATUS"] = "<a style=color:Blue href='#' onClick=window.open('CandidateAssessment.aspx?M=1&S=3&CNDID=" + dr["CND_ID"].ToString() + "&ASRID=" + dr["ASR_ID"].ToString() + "&ASFID=" + dr["ASF_ID"].ToString() + "&SCHID=" + dr["SCH_ID"].ToString() + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"] + "','','left=30,width=950px,height=630px'); return false;>Not Assessed</a>";
                                                dr["EDITSCHEDULE"] = "OpenAddScheduleWindow('" + dr["CND_ID"].ToString() + "','" + dr["SCH_ID"].ToString() + "','"
                                                    + dr["CND_NAME"].ToString() + "','" + dr["CND_CELL"].ToString() + "','" + dr["CND_EMAIL"].ToString() + "')";
                                                dr["DELETESCHEDULE"] = "ConfirmDelete()";                                                
                                            }
                                            //assessment recommendation

                                            if (dr["ASM_RECOMMENDATION"].ToString() != "" || dr["ASM_RECOMMENDATION"].ToString() != string.Empty)
                                            {
                                                // Appends the recommendation text to RAT_TITLE, e.g.
                                                // 1 adds "(Hire)"; codes outside 0 to 4 add nothing.
                                                switch (Convert.ToInt16(dr["ASM_RECOMMENDATION"]))
                                                {
                                                    case 0:
                                                        dr["RAT_TITLE"] += "(No Recommendation)";
                                                        break;
                                                    case 1:
                                                        dr["RAT_TITLE"] += "(Hire)";
                                                        break;
                                                    case 2:
                                                        dr["RAT_TITLE"] += "(Do Not Hire)";
                                                        break;
                                                    case 3:
                                                        dr["RAT_TITLE"] += "(Future Interest)";
                                                        break;
                                                    case 4:
                                                        dr["RAT_TITLE"] += "(No Further Assessment Require)";
                                                        break;
                                                }
                                            }
                                            // The inner grid is rebound inside the row loop, once
                                            // per inner row, with the whole table each time; the
                                            // last bind is what displays.
                                            grdInner.DataSource = _dsInner;
                                            grdInner.DataBind();
                                            // When the inner grid is disabled, each delete
                                            // button's client-side confirm script is cleared.
                                            if (!grdInner.Enabled)
                                            {
                                                foreach (GridViewRow row in grdInner.Rows)
                                                {
                                                    LinkButton lnkDeleteInner = (LinkButton)row.FindControl("lnkDeleteInner");
                                                    if (lnkDeleteInner != null)
                                                    {
                                                        lnkDeleteInner.OnClientClick = string.Empty;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else { }
                    }
                    // For status "-1", the add-schedule link opens OpenAddScheduleWindow with
                    // schedule ID 0 and the name, cell number and email read from the row's
                    // labels.
                    if (dd.SelectedValue == "-1")
                    {
                        Label lblCandName = (Label)e.Row.FindControl("lblCandName");
                        Label lblCandCellNo = (Label)e.Row.FindControl("lblCandCellNo");
                        Label lblCandEmail = (Label)e.Row.FindControl("lblCandEmail");
                        LinkButton lnk = (LinkButton)e.Row.FindControl("Add_Schedul");
                        lnk.Attributes.Add("onClick", "OpenAddScheduleWindow('" + _strCandidateID + "',0,'"
                            + lblCandName.Text + "','" + lblCandCellNo.Text + "','" + lblCandEmail.Text + "')");
                    }
                }
            }
            // Runs for every row type, header and footer included, so menus are reshown for each
            // row bound.
            RefreshUrl();
        }
        


        /// <summary>
        /// Deletes one inner schedule. Schedules with an assessment status are removed only when
        /// that status is 0. When no status row exists, RemoveMaster is used instead.
        /// </summary>
        protected void grdInner_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            try
            {

                GridViewRow row = (GridViewRow)((GridView)sender).NamingContainer;
                Label lblIndex = (Label)row.FindControl("lblIndex");
                GridView grdpopup = (GridView)sender;
                // The schedule ID is read from the third cell's text, so that column's position in
                // the inner grid markup must not change; non-numeric text throws into the catch.
                SchIdDel = Convert.ToInt32(grdpopup.Rows[e.RowIndex].Cells[2].Text.ToString());
                lnkDeleteInner = (LinkButton)grdpopup.Rows[e.RowIndex].FindControl("lnkDeleteInner");
                RefreshUrl();

                IBLScheduling objSchedulingBL = RecruitmentBLFactory.GetScheduling();
                IEnvelope objEnvelope = new Envelope();
                DataSet dataObj = new DataSet();
                objEnvelope.SetMaster(SchIdDel);
                dataObj = (DataSet)objSchedulingBL.GetStatusByID(objEnvelope).GetMaster();
                if (dataObj != null)
                    if (dataObj.Tables.Count > 0)
                        if (dataObj.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dataObj.Tables[0].Rows)
                            {
                                // Convert.ToInt32 of a DBNull ASM_STATUS throws, and the catch
                                // below reports it.
                                Int32 status = Convert.ToInt32(dr["ASM_STATUS"]);

                                if (status == 0)
                                {
                                    objEnvelope.SetMaster(SchIdDel);
                                    Int32 Result = objSchedulingBL.Remove(objEnvelope);
                                    if (Result == 1)
                                    {
                                        // The search runs first because it clears lblMessage; the
                                        // success message is set afterwards so it stays visible.
                                        // The bulk checkbox is unticked after a change.
                                        SearchForScheduling_Click(null, null);
                                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Information);
                                        imgsuccess.Visible = true;
                                        imgerror.Visible = false;
                                        BlkCheckBox.Checked = false;
                                    }
                                }
                                else
                                {
                                    imgsuccess.Visible = false;
                                    imgerror.Visible = true;
                                    Utilities.SetMessage(lblMessage, "Assessed Record can not be deleted.", MessageType.Error);
                                }
                            }
                        }
                        else
                        {
                            objEnvelope.SetMaster(SchIdDel);
                            Int32 Result = objSchedulingBL.RemoveMaster(objEnvelope);
                            if (Result == 1)
                            {
                                SearchForScheduling_Click(null, null);
                                Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Information);
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                BlkCheckBox.Checked = false;
                            }
                        }
                RefreshUrl();
            }

            catch (System.Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // To Show the Custom exception
                string _exceptionMsg = Utilities.GetExceptionMessage(ex.Message);
                if (_exceptionMsg != null)
                    Utilities.SetMessage(lblMessage, _exceptionMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// For Grid Refresh
        /// </summary>
        private void Fillgrid(DataSet _ds, GridView gv)
        {
            if (_ds.Tables[0].Rows.Count > 0)
            {
                gv.DataSource = _ds;
                gv.DataBind();
            }
            else
            {

                _ds.Tables[0].Rows.Add(_ds.Tables[0].NewRow());
                gv.DataSource = _ds;
                gv.DataBind();
                int columncount = gv.Rows[0].Cells.Count;
                gv.Rows[0].Cells.Clear();
                gv.Rows[0].Cells.Add(new TableCell());
                gv.Rows[0].Cells[0].ColumnSpan = columncount;
                gv.Rows[0].Cells[0].Text = "No Record Found";
            }
        }

        /// <summary>
        /// Runs the bulk insert and shows any exception's message with the error image.
        /// </summary>
        protected void BlkSaveSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                BulkSaveRecord();
                RefreshUrl();
            }
            catch (System.Exception ex)
            {
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Inserts one schedule, with the shared bulk title, date, assessor and form, for every
        /// parent row whose stat is "3". Rows with other stats are skipped.
        /// </summary>
        private void BulkSaveRecord()
        {
            IBLScheduling objSchBL = RecruitmentBLFactory.GetScheduling();
            // One schema instance is reused for every row, so any field not reassigned keeps the
            // previous row's value; SchedulingOn is set only when a date is picked.
            SchedulingSchema objSchSchema = new SchedulingSchema();
            IEnvelope objEnvelope = new Envelope();
            int result = 0;
            String strSubmissionID = string.Empty;


            foreach (GridViewRow row in grdParent.Rows)
            {
                String status = ((Label)row.FindControl("lblCandidate")).Attributes["stat"].ToString();
                if (status != null)
                {
                    if (status == "3")
                    {
                        Label lblCandID = (Label)row.FindControl("LblCandidateID");

                        objSchSchema.SchedulingCandidateID = lblCandID.Text;
                        objSchSchema.SchedulingID = GetMaxScheduleID(lblCandID.Text);
                        if (rdpBlkScheduleOn.SelectedDate.HasValue)
                            objSchSchema.SchedulingOn = Convert.ToDateTime(rdpBlkScheduleOn.SelectedDate);
                        objSchSchema.AssessorID = ddl_BlkAssessor.SelectedValue.ToString();
                        objSchSchema.AssesmentFormID = ddl_BlkAssesmentForm.SelectedValue.ToString();
                        objSchSchema.SchedulingCreatedBy = Utilities.CurrentUserID;

                        // The submitted-to value is the user account linked to the chosen
                        // assessor's employee ID, not the employee ID itself.
                        strSubmissionID = GetUserIDByEmpID(ddl_BlkAssessor.SelectedValue);

                        objSchSchema.SchedulingSubmitedTo = strSubmissionID;
                        objSchSchema.SchedulingTitle = txtblkSchTitle.Text;
                        objEnvelope.SetMaster(objSchSchema);
                        result = objSchBL.Insert(objEnvelope);
                    }
                }
            }
            // result holds only the last insert's return value, so the success message and refresh
            // depend on the last row. With no stat "3" rows it stays 0 and nothing is shown.
            if (result == 1)
            {
                SearchForScheduling_Click(null, null);
                Utilities.SetMessage(lblMessage, "Bulk Scheduling saved Successfully.", MessageType.Information);
                imgsuccess.Visible = true;
                BlkCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Maps an employee ID to a USER_ID through the scheduling business layer. Returns an empty
        /// string when no DataSet comes back; an empty table makes Rows[0] throw.
        /// </summary>
        private String GetUserIDByEmpID(String Empid)
        {
            IBLScheduling objSchBL = RecruitmentBLFactory.GetScheduling();
            IEnvelope objEnvelope = new Envelope();
            String strEmpID = string.Empty; ;
            objEnvelope.SetMaster(Empid);
            DataSet dataObj = (DataSet)objSchBL.GetUserIDByEmpID(objEnvelope).GetMaster();
            if (dataObj != null)
            {
                strEmpID = dataObj.Tables[0].Rows[0]["USER_ID"].ToString();
                return strEmpID;
            }
            else
                return strEmpID;
        }

        /// <summary>
        /// Pages a nested grid by setting the new page index and replaying the parent row-bound
        /// handler for the row that contains it, which requeries and rebinds that candidate's
        /// schedules.
        /// </summary>
        protected void grdInner_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView grid = (GridView)sender;
            grid.PageIndex = 1;
            grid.PageIndex = e.NewPageIndex;
            grdParent_OnRowDataBound(grdParent, new GridViewRowEventArgs((GridViewRow)grid.NamingContainer));

            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            RefreshUrl();
        }

        /// <summary>
        /// Saves the changed combo and its row's candidate ID in static fields for
        /// btnStatusYes_Click. Wires the No button to reset the tooltip on the client and return
        /// false so it never posts back.
        /// </summary>
        protected void DDFinalState_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadComboBox ddlSender = (RadComboBox)sender;
            dd = ddlSender;
            dd.Attributes.Add("onchange", "ShowRemoveToolTip('" + dd.ClientID + "')");
            Label lblCandID = (Label)((Control)ddlSender).Parent.FindControl("LblCandidateID");
            CandidateID = lblCandID.Text;
            btnStatusNo.Attributes.Add("onclick", "javascript:RefreshRemoveToolTip('" + dd.ClientID + "'); return false;"); 
        }

        /// <summary>
        /// Updates the candidate's application state from the saved combo and writes a
        /// status-history record with it. It requires DDFinalState_SelectedIndexChanged to have run
        /// first so dd and CandidateID are set.
        /// </summary>
        protected void btnStatusYes_Click(object sender, EventArgs e)
        {
            try
            {
                IBLCandidate objCandBL = RecruitmentBLFactory.GetCandidate();
                CandidateSchema objCandStatus = new CandidateSchema();
                CandidateStatusHistorySchema objCandStatusHist = new CandidateStatusHistorySchema();
                IEnvelope objEnv = new Envelope();
                Int32 _flag = 0;

                if (dd.SelectedIndex > 0)
                {
                    objCandStatus.CandidateApplicationState = Convert.ToInt32(dd.SelectedValue);
                    objCandStatus.CandidateID = CandidateID;
                    // Only "Rejected" takes a reason. If no reason is picked, RejectReasonID and
                    // the history remark are left unset; any other state clears the reason and
                    // uses the state's text as the remark.
                    if (dd.SelectedItem.Text == "Rejected")
                    {
                        if (ddlRejectReason.SelectedIndex > 0)
                        {
                            objCandStatus.RejectReasonID = ddlRejectReason.SelectedValue;
                            objCandStatusHist.Remarks = ddlRejectReason.SelectedItem.Text;
                        }
                    }
                    else
                    {
                        objCandStatus.RejectReasonID = string.Empty;
                        objCandStatusHist.Remarks = dd.SelectedItem.Text;
                    }
                    objEnv.SetMaster(objCandStatus);

                    // "Create the Schema for History"

                    GridViewRow row = (GridViewRow)((Control)dd).NamingContainer;
                    String candshistprev = ((Label)row.FindControl("lblCandidate")).Attributes["stat"].ToString();

                    objCandStatusHist.CandidateID = CandidateID;
                    objCandStatusHist.SequenceNo = getMaxCandidateSequenceNo(objCandStatusHist.CandidateID);
                    objCandStatusHist.ChangedBy = Utilities.CurrentUserID;
                    objCandStatusHist.ChangedDate = DateTime.Now;
                    if (candshistprev != string.Empty)
                        objCandStatusHist.CandidateHistoryPrevoius = candshistprev;
                    if (dd.SelectedValue != string.Empty)
                        objCandStatusHist.CandidateHistoryCurrent = dd.SelectedValue;
                    objCandStatusHist.ActionType = "Change Status";
                    // The candidate update travels as the envelope's master and the history record
                    // as its detail, both in one UpdateApplicationState call; 1 means success.
                    objEnv.SetDetail(objCandStatusHist);
                    _flag = objCandBL.UpdateApplicationState(objEnv);
                    if (_flag == 1)
                    {
                        SearchForScheduling_Click(null, null);
                        Utilities.SetMessage(lblMessage, "Final State Update Successfully.", MessageType.Information);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        lblMessage.Focus();
                    }
                }
                else
                {
                    // The placeholder at index 0 is not a valid state; the message is sent as
                    // Information type but shown with the error image.
                    Utilities.SetMessage(lblMessage, "Please Select any Final Status.", MessageType.Information);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    lblMessage.Focus();
                }

            }
            catch (System.Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _exceptionMsg = Utilities.GetExceptionMessage(ex.Message);
                // To Show the Custom exception
                if (_exceptionMsg != null)
                    Utilities.SetMessage(lblMessage, _exceptionMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        protected void btnStatusNo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pages the parent grid from the cached _dsCri without querying again. Rebinding fires row
        /// binding, which uses the current _strCriteria for the inner grids.
        /// </summary>
        protected void grdParent_PageIndexChanging1(object sender, GridViewPageEventArgs e)
        {
            // Only the second assignment takes effect; the page shown is e.NewPageIndex.
            grdParent.PageIndex = 1;
            grdParent.PageIndex = e.NewPageIndex;
            grdParent.DataSource = _dsCri;
            grdParent.DataBind();
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            RefreshUrl();
        }

        /// <summary>
        /// Re-applies menu and group visibility from the M and S query parameters; both must be
        /// present and integers or int.Parse throws. Handlers call it at the end of each postback.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Fetches the candidate's status-history sequence number from the business layer for the
        /// new history record.
        /// </summary>
        private int getMaxCandidateSequenceNo(string CND_ID)
        {
            IBLCandidate objCandBL = RecruitmentBLFactory.GetCandidate();
            return objCandBL.GetMaxCandidateStatusHistoryID(CND_ID);
        }

        #endregion
        #region "GENERATING APPPOINTMENT CALL LETTERS FUNC."
        /// <summary>
        /// Uses the first cell of the business layer's result as the schedule ID; an empty value
        /// gives 1.
        /// </summary>
        private int GetMaxScheduleID(String CNDID)
        {
            IBLScheduling objSchBL = RecruitmentBLFactory.GetScheduling();
            DataSet dataObj = (DataSet)objSchBL.GettMaxScheduleID(CNDID).GetMaster();

            if (dataObj.Tables[0].Rows[0][0].ToString() == "" || dataObj.Tables[0].Rows[0][0].ToString() == null)
                return 1;
            else
                return int.Parse(dataObj.Tables[0].Rows[0][0].ToString());
        }
        #endregion

        /// <summary>
        /// Switches the job-request list between published-only and published-plus-closed. Either
        /// load clears the list, so any earlier selection is lost.
        /// </summary>
        protected void chkClosed_CheckedChanged(object sender, EventArgs e)
        {
            if (chkClosed.Checked)
            {
                GetPublishedandClosedJobRequest();
            }
            else
            {
                GetJobRequestID();
            }
        }

        /// <summary>
        /// Generates appointment letters for one candidate and schedule. A one-row table carries
        /// CND_ID and SCH_ID, and the template's Module_Id is looked up first. Returns 0 when the
        /// template is missing or has no Module_Id; otherwise returns GenerateLetters' result, or 0
        /// if an exception is reported.
        /// </summary>
        private int Generate_AppCallLetters(int TemplateId, string _ApplicantId, string _ScheduleId)
        {
            IBLGenLetters objBL = TORSADEX.HR.SERVICES.EMAIL.BUSINESSLOGIC.EmailsBLFactory.GetGenLettersBL();
            IBLReportTemplate objbl = TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC.CorespondenceBLFactory.GetReportTemplate();
            IEnvelope objEnv = new Envelope();

            GenLettersSchema objGenLetters = new GenLettersSchema();
            IEnvelope objGenEnv = new Envelope();
            DataTable dt = new DataTable();
            DataColumn _App = new DataColumn("CND_ID");
            DataColumn _Sch = new DataColumn("SCH_ID");
            Int32 result = 0;

            try
            {
                // Both columns are typed as String before being added to the table.
                _App.DataType = System.Type.GetType("System.String");
                _Sch.DataType = System.Type.GetType("System.String");
                dt.Columns.Add(_App);
                dt.Columns.Add(_Sch);

                dt.Rows.Add(dt.NewRow());

                dt.Rows[0]["CND_ID"] = _ApplicantId;
                dt.Rows[0]["SCH_ID"] = _ScheduleId;

                objGenLetters.dt = dt;
                objGenLetters.TemplateId = TemplateId;
                objEnv.SetMaster(TemplateId.ToString());
                int _moduleId;
                DataSet ds = objbl.GetByID(objEnv).GetMaster() as DataSet;

                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["Module_Id"] != null && ds.Tables[0].Rows[0]["Module_Id"].ToString() != "")
                    {
                        _moduleId = Convert.ToInt32(ds.Tables[0].Rows[0]["Module_Id"].ToString());
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }

                objGenLetters.ModuleId = _moduleId;

                objGenEnv.SetMaster(objGenLetters);

                result = objBL.GenerateLetters(objGenEnv);
            }
            catch (System.Exception exp)
            {
                string _exceptionMsg = Utilities.GetExceptionMessage(exp.Message);
                // To Show the Custom exception
                if (_exceptionMsg != null)
                    Utilities.SetMessage(lblMessage, _exceptionMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                
                RefreshUrl();
            }
            return result;
        }

        /// <summary>
        /// Queues "Interview Schedule" emails to one applicant using the given template. The
        /// applicant ID is wrapped in single quotes as RecipientIds; returns GenerateEmails'
        /// result, or 0 if an exception is caught and reported.
        /// </summary>
        private int SendEmails(int _TemplateId, string _ApplicantId, string _DocKeyValue)
        {
            Int32 result = 0;
            try
            {
                IBLEmails objMailBL = TORSADEX.HR.SERVICES.EMAIL.BUSINESSLOGIC.EmailsBLFactory.GetEmailsBL();
                EmailsSchema objEmails = new EmailsSchema();
                IEnvelope objEnvelope = new Envelope();

                objEmails.Case = "Applicants";
                objEmails.RecipientIds = "'" + _ApplicantId + "'";
                objEmails.Subject = "Interview Schedule";
                objEmails.TemplateId = _TemplateId;
                objEmails.DocKeyValue = _DocKeyValue;
                objEnvelope.SetMaster(objEmails);

                result = objMailBL.GenerateEmails(objEnvelope);

            }
            catch (System.Exception exp)
            {
                string _exceptionMsg = Utilities.GetExceptionMessage(exp.Message);
                // To Show the Custom exception
                if (_exceptionMsg != null)
                    Utilities.SetMessage(lblMessage, _exceptionMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                
                RefreshUrl();
            }

            return result;
        }
        /// <summary>
        /// Binds every report template into ddlb_Template and appends a "-- Select --" row with ID
        /// "0", which is then selected. The appended row's first column is set to 1 by the object
        /// array and then overwritten by the two assignments.
        /// </summary>
        private void PopulateTemplates()
        {
            IBLReportTemplate objbl = TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC.CorespondenceBLFactory.GetReportTemplate();

            DataSet ds = objbl.GetAll(RecordStatus.All).GetMaster() as DataSet;

            ds.Tables[0].Rows.Add(new Object[] { 1 });

            ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["Tmplt_Id"] = "0";
            ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["Tmplt_Title"] = "-- Select --";

            ddlb_Template.DataSource = ds.Tables[0];
            ddlb_Template.DataTextField = "Tmplt_Title";
            ddlb_Template.DataValueField = "Tmplt_Id";
            ddlb_Template.DataBind();
            ddlb_Template.SelectedValue = "0";
        }
        /// <summary>
        /// Opens Letter.aspx in a popup through a startup script, passing the session token as sys.
        /// Returns without doing anything when there is no user in session.
        /// </summary>
        protected void GenerateLetters_Click(object sender, EventArgs e)
        {
            try
            {
                string _sys = "";
                if (HttpContext.Current.Session["User"] == null) return;
                _sys = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];

                var url = "../rec/Letter.aspx?M=1&S=3&sys=" + _sys;
                var s = "window.open('" + url + "', 'popup_window', 'width=1024,height=600,left=100,top=100,resizable=yes');";
                ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
            }
            catch (System.Exception exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                RefreshUrl();
            }
        }
    }
}
