/*
 * Shows one submitted workflow request as a read-only form and lets the current actor act on it,
 * cancel it, or choose the actors of the next stage. Page_Load takes the template table, template
 * id, sequence number, workflow and stage from the query string. It rebuilds the field table from
 * the request's field rows and loads the actions allowed at the current stage. SubmitRequest_Click
 * writes a history row and moves the stored stage; for a "Posted" action it also pushes leave,
 * attendance or reimbursement data onward before notifying by email. State between postbacks lives
 * in label texts, view-state properties and the "attenGrid" session key, and each handler rebuilds
 * the dynamic field table itself.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using AjaxControlToolkit;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using TORSADEX.HR.ADMIN.CORE;
    using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ESS.CORE;
    using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.WORKFLOW.CORE;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Linq;
    using System.Transactions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;

    public class ActionOnRequest : BaseClass
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tbEvi1;
        protected global::System.Web.UI.HtmlControls.HtmlImage img1;
        protected global::System.Web.UI.WebControls.LinkButton aEvi1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdAttachEvi;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img2;
        protected global::System.Web.UI.WebControls.LinkButton aAttachEvi1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liPrint;
        protected global::System.Web.UI.WebControls.LinkButton print;
        /// <summary>
        /// From here to lblExpenseDetailShowTag the labels act as page state. Handlers read their
        /// Text on later postbacks as identifiers, stage numbers, creator data, leave dates and
        /// tags that were captured on first load or while the field table was built. Most are
        /// parsed with Convert.ToInt32 or Convert.ToDateTime, so they must still hold the values
        /// the earlier steps wrote.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblTmpName;
        /// <summary>
        /// Template data table name from the query string. Dropping its first character and
        /// prefixing "H" gives the history table name kept in lblHisTableName.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblTmpTableName;
        protected global::System.Web.UI.WebControls.Label lblHisTableName;
        protected global::System.Web.UI.WebControls.Label lblTmp_Id;
        /// <summary>
        /// Sequence number of the request within its template. Nearly every data call parses it
        /// with Convert.ToInt32, so a non-numeric value makes each action fail in its catch block.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSeqNo;
        protected global::System.Web.UI.WebControls.Label lblWF_Id;
        /// <summary>
        /// Stage the request was at when the page opened. SubmitRequest_Click adds the chosen
        /// action's stage step to it to get lblNextStage.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCurrStage_No;
        protected global::System.Web.UI.WebControls.Label lblWSGId;
        /// <summary>
        /// Written during submit as the current stage plus the action's step, or as the current
        /// stage for Reject and Close. The actor popup, the completion check and btnOk_Click's
        /// revert all parse it afterwards.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblNextStage;
        /// <summary>
        /// User id of the last actor on the request. It is filled after a cancel and passed to the
        /// notification email.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblLastActionByUserId;
        /// <summary>
        /// Leave range text set by CreateDateValueLabel when it renders the from-date and to-date
        /// fields. Leave posting converts both back with Convert.ToDateTime, so both must be filled
        /// for a leave posting to run.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblLeaveFromDate;
        protected global::System.Web.UI.WebControls.Label lblLeaveToDate;
        protected global::System.Web.UI.WebControls.Label lblLeaveType;
        protected global::System.Web.UI.WebControls.Label lblLeaveTotal;
        protected global::System.Web.UI.WebControls.Label lblLeaveExcluded;
        /// <summary>
        /// The request creator's employee id. CreateLabel sets it for employee-view fields, and the
        /// evidence and submit-status lookups also set it. Posting, image loading and the grids all
        /// key on this value.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCreatorEmpId;
        protected global::System.Web.UI.WebControls.Label lblCreatorEmpCode;
        /// <summary>
        /// Leave type id captured by CreateLabel from the leave-type field. GetLeaveTypeByLeaveCode
        /// turns it into the leave code used by every posting step.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblAttributeValue;
        protected global::System.Web.UI.WebControls.Label lblScheduleDate;
        /// <summary>
        /// ENTITY_ID of the template's attendance or leave-type field. A "Posted" action compares
        /// it with "16" and "17" to decide which schedule update to run.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblEntityTableId;
        /// <summary>
        /// Full "dd MMM yyyy HH:mm:ss" text of the time-in and time-out fields, set by
        /// CreateTimeValueLabel while the visible cell shows only the time part.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblTimeIn;
        protected global::System.Web.UI.WebControls.Label lblTimeOut;
        /// <summary>
        /// Reimbursement type and group ids, filled from the type and policy fields while the table
        /// is built. The utilization record written on posting uses them.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblReimTypeID;
        protected global::System.Web.UI.WebControls.Label lblReimGroupID;
        protected global::System.Web.UI.WebControls.Label lblEvidenceRequrie;
        protected global::System.Web.UI.WebControls.Label lblRequestDate;
        /// <summary>
        /// Amount set by the amount helpers. Choosing a "Posted" action copies it into
        /// txtClaimAmount.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblUtilizedAmount;
        /// <summary>
        /// Description half of the selected action value, the text after the comma. "Posted" here
        /// triggers data posting and forces the completed tag.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblRequestAction;
        /// <summary>
        /// Tags read from the template row. The evidence tag goes into the history insert, the
        /// print tag drives CheckPrintOption, and the expense tag decides whether the expense grid
        /// is shown.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblEvidenceTag;
        protected global::System.Web.UI.WebControls.Label lblPrintTag;
        protected global::System.Web.UI.WebControls.Label lblTmpAttachEvidenceTag;
        protected global::System.Web.UI.WebControls.Label lblExpenseDetailShowTag;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblImage;
        protected global::System.Web.UI.WebControls.Image Empimg;
        protected global::System.Web.UI.WebControls.Table ctrlTable;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbLoan;
        protected global::System.Web.UI.WebControls.Label lblLoanGridName;
        protected global::Telerik.Web.UI.RadGrid GridLoan;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbLeave;
        protected global::System.Web.UI.WebControls.Label lblLeaveGridName;
        protected global::Telerik.Web.UI.RadGrid GridLeave;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbAttendance;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::Telerik.Web.UI.RadGrid GridAttendance;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbExpenseDetail;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::Telerik.Web.UI.RadGrid RadGridExpense;
        protected global::System.Web.UI.WebControls.Panel PrePopup;
        protected global::System.Web.UI.WebControls.Label label8;
        protected global::System.Web.UI.WebControls.ImageButton btnOk;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Image imgerror2;
        protected global::System.Web.UI.WebControls.Image imgsuccess2;
        protected global::System.Web.UI.WebControls.Label lblMessage2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.LinkButton btnSubmitActor;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.ListBox lstActorModifiy;
        protected global::AjaxControlToolkit.ListSearchExtender lseActorM;
        protected global::System.Web.UI.WebControls.Button btnModelPopup;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupActor;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbAction;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel;
        protected global::System.Web.UI.WebControls.DropDownList ddlAction;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.CheckBox chkComment;
        protected global::System.Web.UI.WebControls.Button btnSubmitRequest;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trClaimAmount;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::Telerik.Web.UI.RadNumericTextBox txtClaimAmount;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtComment;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCancel;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::Telerik.Web.UI.RadGrid WSGrid;

        /// <summary>
        /// Reimbursement amount captured from an FLD_REIM_AMOUNT field of Int data type while the
        /// table is built. View state keeps it for the posting postback, and an unset entry reads
        /// as 0.
        /// </summary>
        private decimal Reim_Amount
        {
            get { return ViewState["Reim_Amount"] == null ? 0 : (decimal)ViewState["Reim_Amount"]; }
            set { ViewState["Reim_Amount"] = value; }
        }
        /// <summary>
        /// Stays 0 until the actor popup's submit button is pressed. btnOk_Click undoes the stage
        /// move only while it is 0, so closing the popup without choosing actors rolls the request
        /// back. Page_Load resets it for each fresh request.
        /// </summary>
        private int _pressSubmitBtn
        {
            get { return ViewState["_pressSubmitBtn"] == null ? 0 : (int)ViewState["_pressSubmitBtn"]; }
            set { ViewState["_pressSubmitBtn"] = value; }
        }

        /// <summary>
        /// Request field data last loaded by BindRequestControlsAsReadOnly. It is kept in view
        /// state so that email calls on later postbacks receive the field values. It is null until
        /// the first bind.
        /// </summary>
        public DataSet _dstemplateData
        {
            get
            {
                DataSet templateData = (DataSet)ViewState["dstemplateData"];
                if (templateData != null)
                    return templateData;
                else
                    return null;
            }
            set
            {
                ViewState["dstemplateData"] = value;
            }
        }

        /// <summary>
        /// History rows last loaded by BindRequestHistory, with the ACTIONBY and COMMENT columns
        /// added. Every notification email receives this value.
        /// </summary>
        public DataSet _dstemplateHis
        {
            get
            {
                DataSet templateHis = (DataSet)ViewState["dstemplateHis"];
                if (templateHis != null)
                    return templateHis;
                else
                    return null;
            }
            set
            {
                ViewState["dstemplateHis"] =
                    value;
            }
        }

        /// <summary>
        /// Attendance rows from AttendanceGrid with the two M_TIME columns added.
        /// GridAttendance_NeedDataSource binds from this view-state copy instead of querying again.
        /// </summary>
        public DataTable dtAttendence
        {
            get
            {
                if (ViewState["_dtAttendence"] == null)
                    return null;
                else
                    return (DataTable)ViewState["_dtAttendence"];
            }
            set
            {
                ViewState["_dtAttendence"] = value;
            }
        }

        /// <summary>
        /// All work happens on the first request only. Postback handlers rebuild the dynamic field
        /// table and panels themselves, because controls added to ctrlTable in code are not
        /// recreated by ASP.NET on postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
            }
            else
            {
                try
                {
                    // A Grid value of "Outbox" opens the request for viewing, so the action list
                    // and submit button are disabled. Any other value enables them, and a missing
                    // value leaves the markup defaults.
                    if (!string.IsNullOrEmpty(Request.QueryString["Grid"]))
                    {
                        if (Request.QueryString["Grid"].ToString() == "Outbox")
                        {
                            btnSubmitRequest.Enabled = false;
                            ddlAction.Enabled = false;
                        }
                        else
                        {
                            btnSubmitRequest.Enabled = true;
                            ddlAction.Enabled = true;
                        }
                    }
                    // Cleared on every fresh load. BindRequestControlsAsReadOnly sets it to "1"
                    // when the template has an attendance grid field, and SubmitRequest_Click
                    // reads it to choose roster posting.
                    Session["attenGrid"] = "0";
                    // Without all three of TableName, TMPID and SeqNo nothing is loaded and only
                    // the title is set by OnLoad.
                    if (!string.IsNullOrEmpty(Request.QueryString["TableName"])
                        && !string.IsNullOrEmpty(Request.QueryString["TMPID"]) && !string.IsNullOrEmpty(Request.QueryString["SeqNo"]))
                    {
                        _pressSubmitBtn = 0;
                        // WFId and CurrStageNo are read without a null check, so they must come
                        // along with the three parameters tested above. If one is missing,
                        // ToString throws and the catch below shows the message.
                        lblWF_Id.Text = Request.QueryString["WFId"].ToString();
                        lblTmpTableName.Text = Request.QueryString["TableName"].ToString();
                        lblTmp_Id.Text = Request.QueryString["TMPID"].ToString();
                        lblSeqNo.Text = Request.QueryString["SeqNo"].ToString();
                        lblCurrStage_No.Text = Request.QueryString["CurrStageNo"].ToString();
                        // For example, a table name "Tabc" gives history table "Habc".
                        // MakeInsertHistoryScript later rewrites this name with spaces replaced
                        // and upper case.
                        lblHisTableName.Text = "H" + lblTmpTableName.Text.Substring(1);
                        // The table is built first because it fills labels that the following
                        // steps read: the print tag, the creator id for employee fields, the leave
                        // dates, the expense tag and the "attenGrid" session flag.
                        BindRequestControlsAsReadOnly(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text));
                        // Must run after the table build, since it reads lblPrintTag set from the
                        // template row.
                        CheckPrintOption();
                        // The wfimage setting must exist; indexing a missing key returns null and
                        // ToString then throws. The picture is loaded for lblCreatorEmpId as
                        // filled so far, which depends on the template having an employee-view
                        // field.
                        if (ConfigurationManager.AppSettings["wfimage"].ToString() == "1")
                        {
                            LoadEmpPicture(lblCreatorEmpId.Text.ToString());
                            tblImage.Style.Add("display", "block");

                            //for image Width in chrome
                            HttpBrowserCapabilities bc = Request.Browser;
                            string browsername = bc.Browser.ToString();
                            // Browser name is compared in lower case; only Chrome gets the shifted
                            // margins, and other browsers keep the markup layout.
                            if (browsername.ToLower() == "chrome")
                            {
                                Empimg.Style.Add("margin-top", "10px");
                                Empimg.Style.Add("margin-left", "-0px");
                                ctrlTable.Style.Add("margin-top", "-70px");
                            }
                        }
                        else
                        {
                            tblImage.Style.Add("Display", "none");
                        }

                        // Sets the creator id from the history table and wires both evidence
                        // links' onclick to the attachment page, in attach mode and in view mode.
                        AllowEveidenceAttachedForAllTemplate();
                        // The tag comes from TMP_REQUIRE_DETAIL_EXP in the first field row; "1"
                        // binds the expense grid and un-hides its table.
                        if (lblExpenseDetailShowTag.Text == "1")
                        {
                            BindExpenseDetail();
                            tbExpenseDetail.Style["display"] = "";
                        }
                        // The first else pairs with the inner test and the second with the outer
                        // one, so a missing Htag takes the same action-panel path as any value
                        // other than "1".
                        if (!string.IsNullOrEmpty(Request.QueryString["Htag"]))
                            if (Request.QueryString["Htag"].ToString() == "1")
                            {
                                // In history mode (Htag "1") only the cancel panel is shown, and
                                // CheckLoginUserSubmitStatus decides whether the creator may still
                                // cancel.
                                CheckLoginUserSubmitStatus();
                                tbCancel.Style["display"] = "";
                                tbAction.Style["display"] = "none";
                            }
                            else
                            {
                                tbAction.Style["display"] = "";
                                tbCancel.Style["display"] = "none";
                                if (!string.IsNullOrEmpty(Request.QueryString["CurrStageNo"]))
                                {
                                    lblWF_Id.Text = Request.QueryString["WFId"].ToString();
                                    lblCurrStage_No.Text = Request.QueryString["CurrStageNo"].ToString();
                                    // The action list is built from the stage row for this
                                    // workflow and stage. A CurrStageNo that is not numeric makes
                                    // Convert throw into the catch below.
                                    BindWFAction(lblWF_Id.Text, Convert.ToInt32(lblCurrStage_No.Text));
                                }
                            }
                        else
                        {
                            tbAction.Style["display"] = "";
                            tbCancel.Style["display"] = "none";
                            if (!string.IsNullOrEmpty(Request.QueryString["CurrStageNo"]))
                            {
                                lblWF_Id.Text = Request.QueryString["WFId"].ToString();
                                lblCurrStage_No.Text = Request.QueryString["CurrStageNo"].ToString();
                                BindWFAction(lblWF_Id.Text, Convert.ToInt32(lblCurrStage_No.Text));
                            }
                        }
                        // BindRequestHistory only assigns the grid's data source; the explicit
                        // DataBind renders it.
                        BindRequestHistory();
                        WSGrid.DataBind();
                    }
                    // Runs even when the request parameters are missing, so the page title is
                    // always set from TmpName.
                    OnLoad();
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage returns a mapped message or null. With null, the raw
                    // message is shown, cut to its first 60 characters.
                    string eMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (eMsg != null)
                        Utilities.SetMessage(lblMessage, eMsg, MessageType.Error);
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        if (lblMessage.Text.Length > 60)
                            lblMessage.Text = lblMessage.Text.Substring(0, 60);
                    }
                }
            }
        }

        /// <summary>
        /// Builds an AttendanceScheduleSchema for the current user's shift from the shift row and
        /// the time-in and time-out labels. It throws when the shift, its start or end time, the
        /// period id or the remarks are missing. Several tags are assigned more than once, and the
        /// later assignment always wins.
        /// </summary>
        private void Ploicies()
        {
            AttendanceScheduleSchema objasc = new AttendanceScheduleSchema();
            IBLAttendanceShift iblshift = AttendanceBLFactory.GetAttendanceShift();
            IEnvelope evpshift = new Envelope();
            evpshift.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet dstshift = (DataSet)(iblshift.GetByID(evpshift)).GetMaster();
            // Rows[0] must exist. An empty ATS_ID means no shift is assigned and stops the method
            // with an exception.
            string shiftid = dstshift.Tables[0].Rows[0]["ATS_ID"].ToString();

            if (string.IsNullOrEmpty(shiftid))
                throw new Exception("There is no Shift assign");

            // First pass: tags are computed against the shift's early and late limits when those
            // columns have values.
            if (dstshift.Tables[0].Rows[0]["ATS_START_TIME"] != DBNull.Value)
            {
                if (dstshift.Tables[0].Rows[0]["ATS_TIME_EARLYIN"] != DBNull.Value)
                    objasc.EarlyInTag = this.CalcualteEarlyIn(Convert.ToDateTime(dstshift.Tables[0].Rows[0]["ATS_START_TIME"]),
                    Convert.ToDateTime(dstshift.Tables[0].Rows[0]["ATS_TIME_EARLYIN"]),
                    Convert.ToDateTime(lblTimeIn.Text));
            }
            else
                throw new Exception("Arrival time is missing in assigned shift");

            if (dstshift.Tables[0].Rows[0]["ATS_TIME_END"] != DBNull.Value)
            {
                if (dstshift.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"] != DBNull.Value)
                    objasc.EarlyOutTag = this.CalcualteEarlyOut(Convert.ToDateTime(dstshift.Tables[0].Rows[0]["ATS_TIME_END"]),
                    Convert.ToDateTime(dstshift.Tables[0].Rows[0]["ATS_TIME_EARLYOUT"]),
                    Convert.ToDateTime(lblTimeOut.Text));
            }
            else
                throw new Exception("Departure time is missing in assigned shift");


            if (dstshift.Tables[0].Rows[0]["ATS_TIME_LATEIN"] != DBNull.Value)
            {
                objasc.LateInTag = this.CalcualteLateIn(Convert.ToDateTime(dstshift.Tables[0].Rows[0]["ATS_TIME_LATEIN"]),
                    Convert.ToDateTime(lblTimeIn.Text));
            }

            if (dstshift.Tables[0].Rows[0]["ATS_TIME_LATEOUT"] != DBNull.Value)
            {
                objasc.LateOutTag = this.CalcualteLateOut(Convert.ToDateTime(dstshift.Tables[0].Rows[0]["ATS_TIME_LATEOUT"]),
                    Convert.ToDateTime(lblTimeOut.Text));
            }

            // The early-in tag is recomputed here from arrival against shift start, replacing the
            // value set above whenever time-in text is present.
            if (!string.IsNullOrEmpty(lblTimeIn.Text))
            {
                objasc.EarlyInTag = this.CalcualteeEarlyIn(Convert.ToDateTime(lblTimeIn.Text),
                    Convert.ToDateTime(dstshift.Tables[0].Rows[0]["ATS_START_TIME"]));
            }
            // The late-in tag is forced to 0 when ATD_DISASTER_TAG is "1" or "3" or
            // ATD_LATEIN_ALLOWED is "1". Otherwise it is 1 when arrival is later than the shift
            // start.
            if (dstshift.Tables[0].Rows[0]["ATD_DISASTER_TAG"].ToString() != "1" && dstshift.Tables[0].Rows[0]["ATD_DISASTER_TAG"].ToString() != "3"
                && dstshift.Tables[0].Rows[0]["ATD_LATEIN_ALLOWED"].ToString() != "1")
            {
                if (!string.IsNullOrEmpty(lblTimeIn.Text))
                {
                    objasc.LateInTag = this.CalcualteLatein(Convert.ToDateTime(lblTimeIn.Text),
                       Convert.ToDateTime(dstshift.Tables[0].Rows[0]["ATS_START_TIME"]));
                }
            }
            else
            {
                objasc.LateInTag = 0;
            }
            // Early-out is evaluated only when the disaster tag is neither "2" nor "3" and
            // ATD_EARLYOUT_ALLOWED is not "1". Otherwise the earlier value stays.
            if (dstshift.Tables[0].Rows[0]["ATD_DISASTER_TAG"].ToString() != "2" && dstshift.Tables[0].Rows[0]["ATD_DISASTER_TAG"].ToString() != "3")
            {
                if (dstshift.Tables[0].Rows[0]["ATD_EARLYOUT_ALLOWED"].ToString() != "1")
                {
                    if (!string.IsNullOrEmpty(lblTimeOut.Text))
                    {
                        objasc.EarlyOutTag = this.CalcualteEarlyOut(Convert.ToDateTime(lblTimeOut.Text),
                            Convert.ToDateTime(dstshift.Tables[0].Rows[0]["ATS_TIME_END"]));
                    }
                }
            }

            if (!string.IsNullOrEmpty(lblTimeOut.Text))
            {
                objasc.LateOutTag = this.CalcualteLateLateOut(Convert.ToDateTime(lblTimeOut.Text),
                    Convert.ToDateTime(dstshift.Tables[0].Rows[0]["ATS_TIME_END"]));
            }

            if (!string.IsNullOrEmpty(dstshift.Tables[0].Rows[0]["EMP_ID"].ToString()))
                objasc.EmployeeID = dstshift.Tables[0].Rows[0]["EMP_ID"].ToString();

            if (!string.IsNullOrEmpty(dstshift.Tables[0].Rows[0]["CLP_ID"].ToString()))
                objasc.PeriodID = Convert.ToInt32(dstshift.Tables[0].Rows[0]["CLP_ID"].ToString());
            else
                throw new Exception("Period Id is missing");

            // Missing time-in or time-out text sets the matching miss tag to 1 and leaves the
            // actual time unset.
            if (!string.IsNullOrEmpty(lblTimeIn.Text))
            {
                objasc.ActualArrivalTime = Convert.ToDateTime(lblTimeIn.Text);
                objasc.InMissTag = 0;
            }
            else
                objasc.InMissTag = 1;

            objasc.WorkedHours = 0;
            if (!string.IsNullOrEmpty(lblTimeOut.Text))
            {
                objasc.ActualDepartureTime = Convert.ToDateTime(lblTimeOut.Text);
                objasc.OutMissTag = 0;
            }
            else
                objasc.OutMissTag = 1;

            objasc.WorkedHours = 0;

            if (!string.IsNullOrEmpty(dstshift.Tables[0].Rows[0]["LT_ID"].ToString()))
                objasc.LeaveTypeID = dstshift.Tables[0].Rows[0]["LT_ID"].ToString();
            else
                objasc.LeaveTypeID = null;

            // WorkedHours is overwritten again just below; the final value is the computed hours
            // only when both times are present, else 0.
            objasc.WorkedHours = Convert.ToDecimal(this.CalculateWorkHours(objasc.ActualArrivalTime, objasc.ActualDepartureTime));
            
            objasc.Status = 1;

            if (!string.IsNullOrEmpty(lblTimeIn.Text) && !string.IsNullOrEmpty(lblTimeOut.Text))
                objasc.WorkedHours = Convert.ToDecimal(this.CalculateWorkHours(objasc.ActualArrivalTime, objasc.ActualDepartureTime));
            else
                objasc.WorkedHours = 0;

            // Remarks are required; an empty comment box stops the method with an exception.
            if (!string.IsNullOrEmpty(txtComment.Text))
                objasc.Remarks = txtComment.Text;
            else
                throw new Exception("Please Enter Remarks");

            if (!string.IsNullOrEmpty(lblTimeIn.Text) && !string.IsNullOrEmpty(lblTimeOut.Text))
            {
                // With both times present, no leave type is attached.
                objasc.LeaveTypeID = null;
            }

            if (!string.IsNullOrEmpty(lblTimeIn.Text) && !string.IsNullOrEmpty(lblTimeOut.Text))
            {
                // Only the full date-time values are compared, so a time-out on a later date than
                // time-in passes even when its clock time is earlier.
                if (Convert.ToDateTime(lblTimeOut.Text) < Convert.ToDateTime(lblTimeIn.Text))
                    throw new Exception("Time Out should be greater than Time In");
            }
            // When ATD_LATE_IN is not "0", late minutes are counted from shift start to arrival.
            // For example, a 09:00 start and a 09:20 arrival give 20. An arrival at or before
            // start, or an ATD_LATE_IN of "0", gives 0.
            if (dstshift.Tables[0].Rows[0]["ATD_LATE_IN"].ToString() != "0")
            {
                if (!string.IsNullOrEmpty(lblTimeIn.Text) && Convert.ToDateTime(lblTimeIn.Text).TimeOfDay > Convert.ToDateTime(dstshift.Tables[0].Rows[0]["ATS_START_TIME"]).TimeOfDay)
                {
                    objasc.LateMinutes = Convert.ToDecimal(
                    CalculateMinutes(Convert.ToDateTime(dstshift.Tables[0].Rows[0]["ATS_START_TIME"]), objasc.ActualArrivalTime));
                }
                else
                    objasc.LateMinutes = 0;
            }
            else if (dstshift.Tables[0].Rows[0]["ATD_LATE_IN"].ToString() == "0")
                objasc.LateMinutes = 0;
        }

        /// <summary>
        /// Builds a " BETWEEN x AND y" SQL fragment from the start of the current week to today,
        /// with both dates formatted for the configured database by
        /// GlobalVariableClass.SetDateFormat.
        /// </summary>
        private string CurrentWeekAttendanceCriteria()
        {
            string criteria = string.Empty;
            DateTime date = DateTime.Now.Date;
            DateTime currentDate = DateTime.Now.Date;
            Database dBase = DatabaseFactory.CreateDatabase();

            int currentDayOfWeek = Convert.ToInt32(DateTime.Now.DayOfWeek);

            // The loop walks back DayOfWeek minus one days. On a Wednesday (3) it steps back two
            // days to Monday. On Monday (1) and on Sunday (0) it does not move, so the range is
            // today only.
            for (int count = 1; count < currentDayOfWeek; count++)
            {
                date = date.AddDays(-1);
            }
            criteria = " BETWEEN " + GlobalVariableClass.SetDateFormat(date, dBase) +
                " AND " + GlobalVariableClass.SetDateFormat(currentDate, dBase);
            return criteria;
        }

        /// <summary>
        /// Maps null or empty text to "00:00:00" so time parsing downstream always has a value. Any
        /// other text is returned unchanged.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string value = string.Empty;
            if (_value == "")
                value = "00:00:00";
            else if (_value == null)
                value = "00:00:00";
            else
                value = _value;
            return value;
        }

        /// <summary>
        /// Returns the span between two times as hours.minutes packed into a double, not decimal
        /// hours. For example, 09:00 to 17:45 gives 8.45 and 09:00 to 16:05 gives 7.05.
        /// </summary>
        private double CalculateWorkHours(DateTime _in, DateTime _out)
        {
            string timeSpanString = string.Empty;
            double timeSpanFloat = 0;
            int hours = 0;
            int minutes = 0;

            // A time whose text equals the default DateTime value means "not set", so the result
            // is 0.
            if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return timeSpanFloat;
            }
            else if (_out.ToString() == "01/01/0001 12:00:00 AM")
            {
                return timeSpanFloat;
            }

            if (_in <= _out)
            {
                TimeSpan timeSpan = _out.Subtract(_in);
                // Only the Hours and Minutes components are used, so a span of 24 hours or more
                // keeps only its hour-of-day part. An out time earlier than the in time returns 0.
                hours = timeSpan.Hours;
                minutes = timeSpan.Minutes;
                timeSpanString = hours.ToString() + "." + minutes.ToString("00");
                // The text is parsed with the current culture's number format, so the "." must be
                // that culture's decimal separator.
                timeSpanFloat = Convert.ToDouble(timeSpanString);
                return timeSpanFloat;
            }
            else
                return timeSpanFloat;
        }

        /// <summary>
        /// Returns whole minutes from the shift time to the arrival time, and 0 when arrival is not
        /// later or either value is unset. For example, shift 08:00 and arrival 10:05 give 2*60+5 =
        /// 125.
        /// </summary>
        private double CalculateMinutes(DateTime _shiftTime, DateTime _in)
        {
            string timeSpanString = string.Empty;
            double timeSpanFloat = 0;
            int hours = 0;
            int minutes = 0;

            if (_shiftTime.ToString() == "01/01/0001 12:00:00 AM")
            {
                return timeSpanFloat;
            }
            else if (_in.ToString() == "01/01/0001 12:00:00 AM")
            {
                return timeSpanFloat;
            }

            if (_in > _shiftTime)
            {
                TimeSpan timeSpan = _in.Subtract(_shiftTime);
                hours = timeSpan.Hours;
                minutes = timeSpan.Minutes;
                timeSpanString = hours.ToString() + "." + minutes.ToString();
                timeSpanFloat = hours * 60 + minutes;
                return timeSpanFloat;
            }
            else
                return timeSpanFloat;
        }

        #region -------------Calculate Attendance---

        /// <summary>
        /// Returns 1 when arrival falls in the early window: at or after the early-in limit but
        /// before shift start. Start 09:00, limit 08:30: arrival 08:45 gives 1, arrival 08:15 gives
        /// 0. Only time of day is compared.
        /// </summary>
        private int CalcualteEarlyIn(DateTime _shiftStartTime, DateTime _shiftearlyIn, DateTime _actualin)
        {
            if (_actualin.TimeOfDay >= _shiftearlyIn.TimeOfDay && _actualin.TimeOfDay < _shiftStartTime.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when departure is at or after the shift end and no later than the early-out
        /// limit column. Only the time of day is compared, so the date part of each value is
        /// ignored.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _shiftEndTime, DateTime _shiftearlyOut, DateTime _actualOut)
        {
            if (_shiftearlyOut.TimeOfDay >= _actualOut.TimeOfDay && _shiftEndTime.TimeOfDay <= _actualOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when arrival is at or after the shift's late-in limit. For example, limit
        /// 09:15 and arrival 09:15 gives 1.
        /// </summary>
        private int CalcualteLateIn(DateTime _shifLateIn, DateTime _actualIn)
        {
            if (_actualIn.TimeOfDay >= _shifLateIn.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when departure is at or after the shift's late-out limit; only the clock time
        /// is compared.
        /// </summary>
        private int CalcualteLateOut(DateTime _shifLateOut, DateTime _actualOut)
        {
            if (_actualOut.TimeOfDay >= _shifLateOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when the first time of day is earlier than the second. Ploicies passes arrival
        /// then shift start, so arriving at 08:50 for a 09:00 start gives 1.
        /// </summary>
        private int CalcualteeEarlyIn(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay < _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when the first time of day is later than the second. Ploicies passes arrival
        /// then shift start, so 09:05 against 09:00 gives 1.
        /// </summary>
        private int CalcualteLatein(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Two-argument overload: returns 1 when departure is earlier than the shift end by clock
        /// time. For example, leaving at 16:30 for a 17:00 end gives 1.
        /// </summary>
        private int CalcualteEarlyOut(DateTime _TimeOut, DateTime _TimeEnd)
        {
            if (_TimeOut.TimeOfDay < _TimeEnd.TimeOfDay)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns 1 when the first time of day is later than the second. Ploicies passes departure
        /// then shift end, so leaving at 17:10 for a 17:00 end gives 1.
        /// </summary>
        private int CalcualteLateLateOut(DateTime _shifTimein, DateTime _TimeOut)
        {
            if (_shifTimein.TimeOfDay > _TimeOut.TimeOfDay)
                return 1;
            else
                return 0;
        }

        #endregion

        #region ------------Buttons---

        /// <summary>
        /// Applies the selected action. It writes a history row, moves the stored stage, optionally
        /// posts leave, attendance or reimbursement data, sets the completed tag, then either opens
        /// the actor popup or sends the notification email, and marks system approval. The work
        /// runs inside a TransactionScope so that enlisted database work commits together.
        /// </summary>
        protected void SubmitRequest_Click(object sender, EventArgs e)
        {
            int result = 0;
            int nextStage, currentStage;
            int stageActionStep = 0;
            int hasnextStageRow, hasCompletedStatus;
            string action = string.Empty;
            try
            {
                IBLCreateTemplateRequest _blCreateTmp = WFBLFactory.GetCreateTemplateRequest();

                IBLWFTemplate _blWFTemp = WFBLFactory.GetWFTemplate();
                DataSet _dsActionData = (DataSet)_blWFTemp.GetRequestLastActor(lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), lblHisTableName.Text, lblCreatorEmpId.Text).GetMaster();


                // The insert script is built before the scope opens. With no action selected it
                // throws "Please Select Action" and nothing is written.
                string histQuery = MakeInsertHistoryScript(_blCreateTmp);
                // Disposing the scope without Complete rolls back work enlisted in the ambient
                // transaction. Complete is called only after every step below has returned.
                TransactionScope trans = new TransactionScope();
                try
                {
                    // A result other than 1 skips all stage and posting work, and the scope still
                    // completes.
                    result = _blCreateTmp.InsertTemplateData(histQuery);
                    currentStage = Convert.ToInt32(lblCurrStage_No.Text);
                    if (result == 1)
                    {
                        IBLWFActions _blActions = (IBLWFActions)WFBLFactory.GetWFActions();
                        WFActionsSchema _actionSchema = new WFActionsSchema();
                        IEnvelope _env = new Envelope();

                        // Index 0 is the "Please Select" entry added by BindWFAction.
                        if (ddlAction.SelectedIndex > 0)
                        {
                            // Item values are "WAC_ID,WAC_DESCRIPTION" as built in BindWFAction.
                            // Part 0 identifies the action row and part 1 is the description
                            // checked for "Recommend" and "Posted".
                            _actionSchema.WorkFlowActionID = this.ddlAction.SelectedValue.Split(',')[0];
                            this.lblRequestAction.Text = this.ddlAction.SelectedValue.Split(',')[1];

                            _env.SetMaster(_actionSchema);
                            DataSet _dsData = (DataSet)_blActions.GetByID(_env).GetMaster();
                            if (_dsData != null)
                            {
                                if (_dsData.Tables[0].Rows.Count > 0)
                                {
                                    // A "Recommend" description or a null WAC_STAGEACTION forces a
                                    // step of 1 in the in-memory row before it is read.
                                    if (lblRequestAction.Text.Contains("Recommend"))
                                    {
                                        _dsData.Tables[0].Rows[0]["WAC_STAGEACTION"] = 1;
                                    }
                                    if (_dsData.Tables[0].Rows[0]["WAC_STAGEACTION"] == DBNull.Value)
                                    {
                                        _dsData.Tables[0].Rows[0]["WAC_STAGEACTION"] = 1;
                                    }
                                    if (_dsData.Tables[0].Rows[0]["WAC_STAGEACTION"] != DBNull.Value)
                                    {
                                        if (!string.IsNullOrEmpty(_dsData.Tables[0].Rows[0]["WAC_STAGEACTION"].ToString()))
                                        {
                                            stageActionStep = Convert.ToInt32(_dsData.Tables[0].Rows[0]["WAC_STAGEACTION"]);

                                            currentStage = Convert.ToInt32(lblCurrStage_No.Text);
                                            // For example, current stage 2 with step 1 gives next
                                            // stage 3, which is written to the template table at
                                            // once.
                                            nextStage = currentStage + stageActionStep;
                                            lblNextStage.Text = nextStage.ToString();
                                            hasnextStageRow = _blCreateTmp.EditTemplateCurrentStage(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), Convert.ToInt32(lblNextStage.Text));

                                            action = _dsData.Tables[0].Rows[0]["WAC_TITLE"].ToString();
                                            // Reject and Close keep the label at the current stage
                                            // and set the completed tag. The stored stage was
                                            // already written as current plus step above.
                                            switch (action)
                                            {
                                                case "Reject":
                                                    nextStage = currentStage;
                                                    lblNextStage.Text = nextStage.ToString();
                                                    hasCompletedStatus = _blCreateTmp.EditTemplateCompletedTag(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), 1); //1 = completed
                                                    break;
                                                case "Close":
                                                    nextStage = currentStage;
                                                    lblNextStage.Text = nextStage.ToString();
                                                    hasCompletedStatus = _blCreateTmp.EditTemplateCompletedTag(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), 1); //1 = completed
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                            // Only a "Posted" description pushes data onward. The creator and
                            // submit date are re-read from the history table first because later
                            // steps depend on them.
                            if (lblRequestAction.Text.Trim() == "Posted")
                            {
                                IBLCreateTemplateRequest _bloanguarentor = WFBLFactory.GetCreateTemplateRequest();
                                DataSet dsRecord = (DataSet)_bloanguarentor.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();
                                if (dsRecord != null && dsRecord.Tables[0].Rows.Count > 0)
                                {
                                    if (dsRecord.Tables[0].Rows.Count > 0)
                                    {
                                        lblCreatorEmpId.Text = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();
                                        lblRequestDate.Text = dsRecord.Tables[0].Rows[0]["HIS_SUBMIT_DATE"].ToString();
                                    }
                                }

                                // The employee code is needed by the leave schedule and leave form
                                // records built below.
                                IBLEmployee _blEmp = SetupBLFactory.GetEmployee();
                                IEnvelope _envEmp = new Envelope();
                                _envEmp.SetMaster(lblCreatorEmpId.Text);
                                DataSet _dsEmp = (DataSet)_blEmp.GetByID(_envEmp).GetMaster();
                                if (_dsEmp != null && _dsEmp.Tables[0].Rows.Count > 0)
                                {
                                    if (_dsEmp.Tables[0].Rows[0]["EMP_CODE"] != DBNull.Value)
                                        lblCreatorEmpCode.Text = _dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString();
                                }

                                int hasAttenEntry = 0;
                                List<object> lstAtt = new List<object>();
                                IBLWF workflow = WFBLFactory.GetWF();
                                IBLCalenderPeriod ibl_clp = SetupBLFactory.GetCalenderPeriod();
                                IBLAttendanceSchedule ibl = AttendanceBLFactory.GetAttendanceSchedule();
                                IEnvelope environment = new Envelope();
                                IEnvelope environmentschduele = new Envelope();
                                WFSchema wfSch = new WFSchema();
                                wfSch.WorkFlowID = lblWF_Id.Text;
                                environment.SetMaster(wfSch);
                                DataSet dsWF = (DataSet)(workflow.GetByID(environment)).GetMaster();
                                // The session flag set by the attendance grid field takes priority
                                // over the workflow entity checks.
                                if (Session["attenGrid"].ToString() == "1")
                                {
                                    PostAttendenceToRoster();
                                }
                                else if (dsWF != null && dsWF.Tables[0].Rows.Count > 0)
                                {
                                    // With WFE_ID "5", entity "16" posts a leave range day by day
                                    // and entity "17" updates one schedule day's times.
                                    if (dsWF.Tables[0].Rows[0]["WFE_ID"].ToString() == "5")
                                    {
                                        if (lblEntityTableId.Text == "16")
                                        {
                                            if (!string.IsNullOrEmpty(lblLeaveFromDate.Text))
                                            {
                                                int countHoliday = 0;
                                                int countOgazatee = 0;
                                                DateTime fromDate = Convert.ToDateTime(lblLeaveFromDate.Text);
                                                DateTime toDate = Convert.ToDateTime(lblLeaveToDate.Text);

                                                // With Sandwich "0", off days and gazetted days
                                                // inside the range are counted so they can be left
                                                // out of the day total below.
                                                if (ConfigurationManager.AppSettings["Sandwich"].ToString() == "0")
                                                {
                                                    OffDaysSchema objoffDaysSchema = new OffDaysSchema();

                                                    objoffDaysSchema.start_date = fromDate;
                                                    objoffDaysSchema.end_date = toDate;
                                                    objoffDaysSchema.od_period = CommonMethods.UserContext.ActivePeriodID;
                                                    objoffDaysSchema.emp_id = lblCreatorEmpId.Text;
                                                    environment.SetMaster(objoffDaysSchema);
                                                    IBLOffDays oblOffDays = SetupBLFactory.GetOffDaysSetup();
                                                    DataSet dsOffDays = (DataSet)oblOffDays.getOffDaysCount(environment).GetMaster();
                                                    if (dsOffDays != null && dsOffDays.Tables[0].Rows.Count > 0)
                                                    {
                                                        countHoliday = Convert.ToInt32(dsOffDays.Tables[0].Rows[0]["counts"]);
                                                    }
                                                    DataSet dsOgazateeDays = (DataSet)oblOffDays.getOGazetteDaysCount(environment).GetMaster();
                                                    if (dsOgazateeDays != null && dsOgazateeDays.Tables[0].Rows.Count > 0)
                                                    {
                                                        countOgazatee = Convert.ToInt32(dsOgazateeDays.Tables[0].Rows[0]["counts"]);
                                                    }
                                                }

                                                IBLWFTemplate _blwftemp = WFBLFactory.GetWFTemplate();
                                                DataSet ds = (DataSet)(_blwftemp.GetRequestInitiatorCheckBox(lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), lblTmpTableName.Text, lblCreatorEmpId.Text).GetMaster());

                                                int totalDays = 0;
                                                // With LeavesTotalDays "1", weekends are removed: a
                                                // Friday to the following Monday gives 4 inclusive
                                                // days minus 2 weekend days = 2. Otherwise the
                                                // off-day counts are removed instead; these stay 0
                                                // unless Sandwich is "0".
                                                if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
                                                {
                                                    int TotalofLeaveDays = toDate.Subtract(fromDate).Days + 1;
                                                    int WeekEnds = CountWeekends(fromDate, toDate);
                                                    totalDays = TotalofLeaveDays - WeekEnds;
                                                }
                                                else
                                                {
                                                    totalDays = toDate.Subtract(fromDate).Days - countHoliday - countOgazatee + 1;
                                                }

                                                DateTime myDate = fromDate;
                                                // One schedule entry is built per leave day,
                                                // advancing myDate one day after each.
                                                for (int i = 0; i < totalDays; i++)
                                                {
                                                    // The else belongs to the outer if, so only one kind
                                                    // of skipping applies. Weekends are skipped when
                                                    // LeavesTotalDays is "1", otherwise off days are
                                                    // skipped when Sandwich is "0".
                                                    if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
                                                        while (myDate.DayOfWeek == DayOfWeek.Saturday || myDate.DayOfWeek == DayOfWeek.Sunday)
                                                            myDate = myDate.AddDays(1);
                                                    else if (ConfigurationManager.AppSettings["Sandwich"].ToString() == "0")
                                                        while (IsOffDay(myDate))
                                                            myDate = myDate.AddDays(1);
                                                    // Each day's period is looked up separately, so a
                                                    // range crossing a period boundary splits correctly;
                                                    // a day with no period stops the whole submit.
                                                    int periodID = ibl_clp.GetPeriodByDate(myDate);
                                                    if (periodID == 0)
                                                        throw new Exception("There is no period for giving date ( " + myDate.ToString("dd/MMM/yyyy") + " )");

                                                    AttendanceScheduleSchema objSchema = new AttendanceScheduleSchema();
                                                    objSchema.EmployeeID = lblCreatorEmpId.Text;
                                                    objSchema.EmployeeCode = lblCreatorEmpCode.Text;
                                                    objSchema.LeaveTypeID = lblAttributeValue.Text;
                                                    objSchema.LeaveTypeCode = GetLeaveTypeByLeaveCode();
                                                    objSchema.PeriodID = periodID;
                                                    objSchema.Remarks = txtComment.Text;
                                                    objSchema.ScheduleDate = myDate;
                                                    // Status 2 and the logged-in employee are recorded
                                                    // on every entry.
                                                    objSchema.Status = 2;
                                                    objSchema.LoginUserId = CommonMethods.UserContext.EmployeeID;
                                                    objSchema.RosterIday = myDate.Day;

                                                    // HALF_LEAVE "1" in the initiator checkbox data
                                                    // marks every built day as a half leave; a missing
                                                    // row or column gives 0.
                                                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                                                    {
                                                        if (ds.Tables[0].Columns.Contains("HALF_LEAVE"))
                                                        {
                                                            if (ds.Tables[0].Rows[0]["HALF_LEAVE"] != null && ds.Tables[0].Rows[0]["HALF_LEAVE"].ToString() == "1")
                                                            {
                                                                objSchema.HalfLeave = 1;
                                                            }
                                                            else
                                                                objSchema.HalfLeave = 0;
                                                        }
                                                        else
                                                            objSchema.HalfLeave = 0;
                                                    }
                                                    else
                                                        objSchema.HalfLeave = 0;

                                                    lstAtt.Add(objSchema);
                                                    myDate = myDate.AddDays(1);
                                                }
                                                environmentschduele.SetMaster(lstAtt);
                                                // Leave form and leave detail records are always
                                                // written. The roster update follows only when
                                                // CheckRosterEnabledonPayroll returns true.
                                                PostingLeavesInHcm();

                                                if (ibl.CheckRosterEnabledonPayroll())
                                                    hasAttenEntry = ibl.UpdateLeavesOnPosting(environmentschduele);
                                            }
                                        }
                                        // Entity "17" overwrites one schedule day's arrival and
                                        // departure from the time labels; an empty label leaves
                                        // that time unset on the schema.
                                        if (lblEntityTableId.Text == "17")
                                        {
                                            if (!string.IsNullOrEmpty(lblScheduleDate.Text))
                                            {
                                                DateTime myDate = Convert.ToDateTime(lblScheduleDate.Text);
                                                AttendanceScheduleSchema objSchema = new AttendanceScheduleSchema();
                                                objSchema.EmployeeID = lblCreatorEmpId.Text;
                                                objSchema.Remarks = txtComment.Text;
                                                objSchema.ScheduleDate = myDate;
                                                if (!string.IsNullOrEmpty(lblTimeIn.Text))
                                                    objSchema.ActualArrivalTime = Convert.ToDateTime(lblTimeIn.Text);

                                                if (!string.IsNullOrEmpty(lblTimeOut.Text))
                                                    objSchema.ActualDepartureTime = Convert.ToDateTime(lblTimeOut.Text);

                                                objSchema.LoginUserId = CommonMethods.UserContext.EmployeeID;
                                                objSchema.Status = 2;
                                                environmentschduele.SetMaster(objSchema);
                                                hasAttenEntry = ibl.EditScheduleTimeInOutOnPosting(environmentschduele);
                                            }
                                        }
                                    }

                                    // With WFE_ID "6" a utilization record is written. It uses the
                                    // active period's reimbursement year, not the request date's.
                                    if (dsWF.Tables[0].Rows[0]["WFE_ID"].ToString() == "6")
                                    {
                                        IBLOpeningBalance _blreimoptype = REIMBURSEMENTBLFactory.GetOpeningBalance();
                                        IBLCalenderPeriod ibl_Cl = SetupBLFactory.GetCalenderPeriod();
                                        IEnvelope environmentreim = new Envelope();
                                        OpeningUtilizedDetailSchema objOU = new OpeningUtilizedDetailSchema();

                                        //setting active period reimbursement year in case of posting prior to case
                                        objOU.PeriodId = CommonMethods.UserContext.ActivePeriodID;
                                        // An empty reimbursement year stops posting with an
                                        // exception, before any utilization record is written.
                                        objOU.Year = ibl_Cl.GetReimbursementYear(Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID));
                                        if (string.IsNullOrWhiteSpace(objOU.Year))
                                            throw new Exception("Current Reimbursement Year Not Defined in Payroll");


                                        objOU.EmployeeId = lblCreatorEmpId.Text;
                                        objOU.EmployeeCode = _blreimoptype.GetEmpCodeByID(lblCreatorEmpId.Text);
                                        objOU.ApproveEmployeeId = CommonMethods.UserContext.EmployeeID;
                                        objOU.ApproveEmployeeCode = CommonMethods.UserContext.EmployeeCode;
                                        objOU.ReimTypeId = lblReimTypeID.Text;
                                        objOU.ReimGroupId = lblReimGroupID.Text;
                                        objOU.RequestDate = Convert.ToDateTime(lblRequestDate.Text);
                                        objOU.ApproveDate = DateTime.Now;
                                        // Reim_Amount is the view-state value captured from the
                                        // request's amount field, not the txtClaimAmount box.
                                        objOU.Utilized = Reim_Amount;
                                        environmentreim.SetMaster(objOU);


                                        // The same record goes to two stores; only the second
                                        // call's result remains in result.
                                        result = _blreimoptype.InsertDetail(environmentreim);
                                        result = _blreimoptype.InsertReimUtilDetailPayroll(environmentreim);
                                    }
                                }
                            }
                        }
                        else
                            throw new Exception("Please Select Action");

                        // Sets the completed tag when the next stage exceeds the workflow's stage
                        // count or the action is "Posted".
                        UpdateTemplateCompletedTag(Convert.ToInt32(lblNextStage.Text), _blCreateTmp);

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        // The field table is rebuilt from fresh data so it shows the updated
                        // request after this postback.
                        BindRequestControlsAsReadOnly(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text));
                        ControlActionAndCancelButton();

                        btnSubmitRequest.Enabled = false;

                        // "Response" actions skip the actor check and always notify.
                        if (ddlAction.SelectedItem.Text != "Response")
                        {
                            if (!string.IsNullOrEmpty(lblNextStage.Text))
                                if (Convert.ToInt32(lblNextStage.Text) > Convert.ToInt32(lblCurrStage_No.Text))
                                {
                                    IBLWFStages _blStage = (IBLWFStages)WFBLFactory.GetWFStages();
                                    DataSet _dsData = (DataSet)_blStage.GetActorModifiableStage(lblWF_Id.Text, lblNextStage.Text).GetMaster();
                                    if (_dsData != null)
                                        if (_dsData.Tables[0].Rows.Count > 0)
                                        {
                                            lblWSGId.Text = _dsData.Tables[0].Rows[0]["WSG_ID"].ToString();
                                            // WSG_ACTOR_MODIFY "1" fills the actor list and shows
                                            // the popup. The email is then sent from SubmitActor
                                            // once actors are chosen, and btnOk_Click reverts the
                                            // move if none are chosen.
                                            if (!string.IsNullOrEmpty(_dsData.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString()))
                                                if (_dsData.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString() == "1")
                                                {
                                                    CheckWorkFlowForActorModifiable(Convert.ToInt32(lblNextStage.Text), lblTmpTableName.Text);
                                                    this.ModalPopupActor.Show();
                                                }
                                                else
                                                {
                                                    BindRequestHistory();
                                                    CommonMethods.SendingEmailForEssTemplate(lblWF_Id.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), Convert.ToInt32(lblCurrStage_No.Text), _dstemplateData, _dstemplateHis, lblTmpName.Text, lblHisTableName.Text, lblLastActionByUserId.Text);
                                                }
                                        }
                                        else
                                        {
                                            BindRequestHistory();
                                            CommonMethods.SendingEmailForEssTemplate(lblWF_Id.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), Convert.ToInt32(lblCurrStage_No.Text), _dstemplateData, _dstemplateHis, lblTmpName.Text, lblHisTableName.Text, lblLastActionByUserId.Text);
                                        }
                                }
                                else
                                {
                                    // The unbraced else covers only the history rebind. The email
                                    // call after it runs for every case that reaches this branch.
                                    if (ddlAction.SelectedItem.Text == "Inquiry")
                                    {
                                        BindRequestHistory();
                                        CommonMethods.SendingEmailForEssTemplate(lblWF_Id.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), Convert.ToInt32(lblCurrStage_No.Text), _dstemplateData, _dstemplateHis, lblTmpName.Text, lblHisTableName.Text, lblLastActionByUserId.Text);
                                    }
                                    else
                                        BindRequestHistory();
                                    CommonMethods.SendingEmailForEssTemplate(lblWF_Id.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), Convert.ToInt32(lblCurrStage_No.Text), _dstemplateData, _dstemplateHis, lblTmpName.Text, lblHisTableName.Text, lblLastActionByUserId.Text);
                                }
                        }
                        else
                        {
                            BindRequestHistory();
                            CommonMethods.SendingEmailForEssTemplate(lblWF_Id.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), Convert.ToInt32(lblCurrStage_No.Text), _dstemplateData, _dstemplateHis, lblTmpName.Text, lblHisTableName.Text, lblLastActionByUserId.Text);
                        }

                        // Runs after the popup or email step, with the action's WAC_ID parsed from
                        // the selected value.
                        CommonMethods.MarkSystemApprove(_blCreateTmp, CommonMethods.UserContext.EmployeeID, lblWF_Id.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), lblTmpTableName.Text, Convert.ToInt32(lblNextStage.Text), Convert.ToInt32(this.ddlAction.SelectedValue.Split(',')[0]));

                        BindRequestHistory();
                        WSGrid.DataBind();
                    }
                    // Complete marks the enlisted work to commit. The Dispose that follows ends
                    // the scope, and the finally block disposes again.
                    trans.Complete();
                    trans.Dispose();
                }
                catch (TransactionException ex)
                {
                    trans.Dispose();
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
                finally
                {
                    if (trans != null) trans.Dispose();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string eMsg = Utilities.GetExceptionMessage(ex.Message);
                // One exact provider message text is replaced with a readable transaction-state
                // message.
                if(ex.Message.Equals("Unable to get error message (6107) (0)."))
                {
                    eMsg = "The operation is not valid for the state of the transaction.";
                }

                if (eMsg != null)
                    Utilities.SetMessage(lblMessage, eMsg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
                // The table is rebuilt even on failure because its dynamic controls are not kept
                // across postbacks.
                BindRequestControlsAsReadOnly(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text));
            }
        }

        /// <summary>
        /// Copies the attendance grid's approved times into existing roster rows. Paging is
        /// switched off so that every grid row is visited, then restored. Rows with no changed
        /// time, or with no roster row for that employee, period and date, are skipped.
        /// </summary>
        private void PostAttendenceToRoster()
        {
            IBLTempWFAttendence _bl = EssBLFactory.GetTempWFAttendence();
            RosterAttendenceSchema objRAS = new RosterAttendenceSchema();
            IEnvelope _env = new Envelope();
            int result = 0;
            // Paging is turned off and the grid is rebound so that MasterTableView.Items covers
            // every row, not just the current page.
            GridAttendance.AllowPaging = false;
            GridAttendance.Rebind();

            foreach (GridDataItem item in GridAttendance.MasterTableView.Items)
            {
                // The grid must expose these columns and data keys, including TWF_TIME_IN,
                // TWF_TIME_OUT and TWF_REMARKS through GetDataKeyValue.
                string empID = item["EMP_ID"].Text;
                string empCode = item["EMP_CODE"].Text;
                string tmpID = item["TMP_ID"].Text;
                string period = item["PERIOD"].Text;
                string mIn = Convert.ToDateTime(item["M_TIME_IN"].Text.ToString()).TimeOfDay.ToString();
                string mOut = Convert.ToDateTime(item["M_TIME_OUT"].Text.ToString()).TimeOfDay.ToString();
                string twfIn = Convert.ToDateTime(item.GetDataKeyValue("TWF_TIME_IN").ToString()).TimeOfDay.ToString();
                string twfOut = Convert.ToDateTime(item.GetDataKeyValue("TWF_TIME_OUT").ToString()).TimeOfDay.ToString();
                decimal totWH = Convert.ToDecimal(item["TWF_WORK_HOURS"].Text);
                DateTime twfDate = Convert.ToDateTime(item["TWF_DATE"].Text).Date;
                string twfDay = item["TWF_DAY"].Text;
                string twfRemarks = item.GetDataKeyValue("TWF_REMARKS").ToString();

                // A time of day of "00:00:00" means no time was given. The date-time is still
                // built, but its update flag stays false.
                if (twfIn.ToString() != "00:00:00")
                {
                    objRAS.RSD_DATEENTRYTIME = Convert.ToDateTime(twfDate.Date.ToShortDateString() + " " + twfIn);
                    objRAS.ISUpdateDateentryTime = true;
                }
                else
                {
                    objRAS.RSD_DATEENTRYTIME = Convert.ToDateTime(twfDate.Date.ToShortDateString() + " " + twfIn);
                    objRAS.ISUpdateDateentryTime = false;
                }

                if (twfOut.ToString() != "00:00:00")
                {
                    objRAS.RSD_DATELEAVETIME = Convert.ToDateTime(twfDate.Date.ToShortDateString() + " " + twfOut);
                    objRAS.ISUpdateDateleaveTime = true;
                }
                else
                {
                    objRAS.RSD_DATELEAVETIME = Convert.ToDateTime(twfDate.Date.ToShortDateString() + " " + twfOut);
                    objRAS.ISUpdateDateleaveTime = false;
                }

                // At least one of the two times must be flagged for the roster row to be touched.
                if (objRAS.ISUpdateDateentryTime || objRAS.ISUpdateDateleaveTime)
                {
                    objRAS.RSD_SEMPLOYEE = empCode.ToString();
                    objRAS.RSD_IDAY = twfDate.Day;
                    objRAS.RSD_ISERIAL = 1;
                    objRAS.RSD_IPERIOD = Convert.ToInt32(period);
                    objRAS.RSD_DECTOT_WORK_HOURS = totWH;
                    objRAS.RSD_SREMARKS = twfRemarks;
                    objRAS.RSD_SOTTYPE = "0";
                    objRAS.RSD_IFREEZE = 9;
                    objRAS.RSD_IDEFAULT = 1;
                    objRAS.RSD_IONDUTY = 0;
                    _env.SetMaster(objRAS);

                    // Only existing roster rows are updated; no row is inserted when the lookup
                    // returns nothing.
                    DataSet dsAtt = (DataSet)_bl.SelectRosterAttenByEmpcodeandCri(empCode, period, twfDate).GetMaster();

                    if (dsAtt.Tables[0].Rows.Count > 0)
                    {
                        result = _bl.UpdateRosterDetail(_env);
                    }
                }
            }
            // Paging is restored and the grid is rebound for display.
            GridAttendance.AllowPaging = true;
            GridAttendance.Rebind();
        }

        /// <summary>
        /// Lets the creator cancel the request. It writes a "Canceled" history row, sets the
        /// canceled tag, disables the cancel button in the browser and emails the previous stage.
        /// There is no transaction here, so the history row stays even if setting the tag fails.
        /// </summary>
        protected void CancelRequest_Click(object sender, EventArgs e)
        {
            try
            {
                int cancel = 1;
                int result = 0;
                int hasComplete = 0;
                IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();
                // The script also needs the current history serial number, fetched inside the
                // builder.
                string histQuery = MakeInsertHistoryScriptForCancelRequest(_bl);

                hasComplete = _bl.InsertTemplateData(histQuery);
                // Only a successful history insert (result 1) goes on to set the canceled tag.
                if (hasComplete == 1)
                {
                    // A value of 1 is written to the canceled tag for this template id and
                    // sequence.
                    result = _bl.EditTemplateCanceledTag(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), cancel);

                    if (result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        BindRequestHistory();
                        WSGrid.DataBind();

                        IBLWFTemplate _bltemp = WFBLFactory.GetWFTemplate();
                        // The last actor's user id is read after the cancel row exists and is
                        // passed to the email.
                        DataSet _dsActionData = (DataSet)_bltemp.GetRequestLastActor(lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), lblHisTableName.Text, lblCreatorEmpId.Text).GetMaster();
                        if (_dsActionData != null && _dsActionData.Tables[0].Rows.Count > 0)
                            lblLastActionByUserId.Text = _dsActionData.Tables[0].Rows[0]["ACTOR_USER_ID"].ToString();

                        // The button turns visually disabled and its onclick returns false so it
                        // cannot post again.
                        btnCancel.CssClass = "";
                        btnCancel.CssClass = "button-d";
                        btnCancel.Attributes.Add("OnClick", "javascript:// return false;");
                        BindRequestHistory();

                        // The email is sent for the stage before the current one.
                        CommonMethods.SendingEmailForEssTemplate(lblWF_Id.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), Convert.ToInt32(lblCurrStage_No.Text) - 1, _dstemplateData, _dstemplateHis, lblTmpName.Text, lblHisTableName.Text, lblLastActionByUserId.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string eMsg = Utilities.GetExceptionMessage(ex.Message);
                if (eMsg != null)
                    Utilities.SetMessage(lblMessage, eMsg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
            // Runs whether or not cancel succeeded, because the dynamic table and panels must be
            // rebuilt on every postback.
            BindRequestControlsAsReadOnly(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text));
            ControlActionAndCancelButton();
        }

        /// <summary>
        /// Telerik asks for data whenever the history grid needs it. History is reloaded and the
        /// action or cancel panel is reset from Htag.
        /// </summary>
        protected void WSGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindRequestHistory();
            ControlActionAndCancelButton();
        }

        /// <summary>
        /// For a workflow whose WFE_ID is "6", choosing an action whose description is "Posted"
        /// shows the claim amount row, pre-filled with the computed amount; any other action hides
        /// it. The dynamic table is then rebuilt because this postback would otherwise lose it.
        /// </summary>
        protected void ddlAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region try
            try
            {
                string actiontitle = string.Empty;
                IBLWF _blwf = WFBLFactory.GetWF();
                IEnvelope environment = new Envelope();
                WFSchema wfSchema = new WFSchema();
                wfSchema.WorkFlowID = lblWF_Id.Text;
                environment.SetMaster(wfSchema);
                DataSet dsWF = (DataSet)(_blwf.GetByID(environment)).GetMaster();
                // Rows[0] must exist for this workflow id, otherwise the indexer throws into the
                // catch below.
                if (dsWF.Tables[0].Rows[0]["WFE_ID"].ToString() == "6")
                {
                    if (ddlAction.SelectedIndex > 0)
                    {
                        actiontitle = ddlAction.SelectedValue.Split(',')[1];
                        if (actiontitle == "Posted")
                        {
                            trClaimAmount.Style["display"] = "";
                            txtClaimAmount.Text = lblUtilizedAmount.Text;
                        }
                        else
                        {
                            trClaimAmount.Style["display"] = "none";
                        }
                    }
                }
                // Rebuilt for every selection change, on both the success and error paths before
                // the catch.
                BindRequestControlsAsReadOnly(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text));

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string eMsg = Utilities.GetExceptionMessage(ex.Message);
                if (eMsg != null)
                    Utilities.SetMessage(lblMessage, eMsg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
            #endregion
        }

        #endregion

        #region -------------Modal Popup Events----

        /// <summary>
        /// Submits the actors chosen in the popup. The flag is set first so that a later OK click
        /// does not revert the stage move.
        /// </summary>
        protected void btnSubmitActor_Click(object sender, EventArgs e)
        {
            try
            {
                // Set before SubmitActor, so even a failed submit prevents btnOk_Click from
                // reverting.
                _pressSubmitBtn = 1;
                imgsuccess2.Visible = false;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage2, "", MessageType.Success);
                // SubmitActor throws when no employee is selected, and the message appears in the
                // popup's own label.
                SubmitActor();
            }
            catch (Exception ex)
            {
                imgerror2.Visible = true;
                imgsuccess2.Visible = false;
                Utilities.SetMessage(lblMessage2, ex.Message, MessageType.Error);
            }
            // The table is rebuilt after the popup action because dynamic controls are lost on
            // postback.
            BindRequestControlsAsReadOnly(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text));
            ControlActionAndCancelButton();
        }

        /// <summary>
        /// Closes the actor popup. If no actors were submitted, it deletes the history row, moves
        /// the stage back one and clears the completed tag, leaving the request as it was before
        /// submit.
        /// </summary>
        protected void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess2.Visible = false;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage2, "", MessageType.Success);
                // Zero means the popup is being closed without choosing actors.
                if (_pressSubmitBtn == 0)
                {
                    int hasChange = 0;
                    IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
                    IBLCreateTemplateRequest _bltemp = WFBLFactory.GetCreateTemplateRequest();
                    // For example, a next stage of 3 reverts to 2, while a next stage of 1 stays
                    // at 1 since the stage never drops below 1.
                    int revertStage = 1;
                    if (Convert.ToInt32(lblNextStage.Text) > 1)
                        revertStage = Convert.ToInt32(lblNextStage.Text) - 1;

                    // Removes the history row written by the last submit for this template and
                    // sequence.
                    hasChange = _bltemp.DeleteTemplateReqBySerialNo(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text));
                    hasChange = _bltemp.EditTemplateCurrentStage(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), revertStage);
                    hasChange = _bltemp.EditTemplateCompletedTag(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), 0);

                    // The user sees the revert reported as an error-style "Request has been
                    // Cancelled" message.
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "Request has been Cancelled", MessageType.Error);

                }
                ((List<object>)GlobalVariableClass.LstActorModify).Clear();
                // The shared actor list filled by SubmitActor is cleared on the line above before
                // the popup closes.
                this.ModalPopupActor.Hide();
                BindRequestControlsAsReadOnly(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text));
                ControlActionAndCancelButton();
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        #endregion

        #region -----------Control Events----------

        /// <summary>
        /// Evidence link handler: checks the history tag and, when it is "1", wires the view link
        /// and shows its cell.
        /// </summary>
        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            CheckEveidenceAttached();
        }
        #endregion

        #region -----------SUMMERY LINKS------
        /// <summary>
        /// Re-wires both evidence links for this request.
        /// </summary>
        protected void LinkButton5_Click(object sender, EventArgs e)
        {
            AllowEveidenceAttachedForAllTemplate();
        }
        #endregion

        #region ----------Utillity Functions-----------
        /// <summary>
        /// when Page Load happen it's called
        /// </summary>
        private void OnLoad()
        {
            // The title is built from the TmpName parameter when present, otherwise from whatever
            // lblTmpName already holds.
            if (!string.IsNullOrEmpty(Request.QueryString["TmpName"]))
                lblTmpName.Text = Request.QueryString["TmpName"].ToString();
            contenttitle.InnerText = "Request-" + lblTmpName.Text;
            contentcolumnModal.Visible = true;
        }

        /// <summary>
        /// Rebuilds ctrlTable from the request's field rows, two fields per row, with a caption
        /// cell and a value cell per field. The value renderer is chosen by FELMNT_ID and, for type
        /// 7, by FLD_FIELD_CONTROL or the entity view name. The build also captures state into
        /// labels, view state and the session, so callers must run it on every postback before
        /// reading those values.
        /// </summary>
        private void BindRequestControlsAsReadOnly(string _tableName, string _tmpId, int _seqNo)
        {
            // The old controls are removed first so a rebuild does not append a second copy.
            this.ctrlTable.Controls.Clear();
            int halfNoOfCount;
            int hasOddFieldCount = 0;
            int alignCount = 0;
            int fieldIndex = 0;
            int maxCount = 0;
            int rowCount = 0;
            string cellName = string.Empty;
            string title = string.Empty;
            IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();
            DataSet ds = (DataSet)_bl.GetRequestDataByTmpIdAndSeqNo(_tableName, _tmpId, _seqNo).GetMaster();
            // The raw field data is stored for emails sent later in the same or following
            // requests.
            _dstemplateData = ds;
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Holds the field count here and becomes the number of table rows below.
                halfNoOfCount = ds.Tables[0].Rows.Count;

                // A single field gets one field per row; otherwise each row holds two fields.
                if (halfNoOfCount == 1)
                {
                    hasOddFieldCount = 1;
                    maxCount = 1;
                }
                else
                {
                    hasOddFieldCount = 0;
                    maxCount = 2;
                }


                // Odd counts round up and flag the last row as single. For example, 5 fields give
                // 3 rows (fields 0-1, 2-3, 4) and 4 fields give 2 rows.
                if (halfNoOfCount % 2 != 0)
                {
                    halfNoOfCount = (halfNoOfCount / 2) + 1;
                    hasOddFieldCount = 1;
                }
                else
                    halfNoOfCount = halfNoOfCount / 2;
                // Counts fields placed and is passed to the helpers as their n argument.
                int totalGrid = 0;

                // Evidence and print tags come from the first field row only.
                if (ds.Tables[0].Rows[0]["TMP_EVIDENCE_TAG"] != DBNull.Value)
                    lblEvidenceTag.Text = ds.Tables[0].Rows[0]["TMP_EVIDENCE_TAG"].ToString();

                if (ds.Tables[0].Rows[0]["TMP_PRINT_TAG"] != DBNull.Value)
                    lblPrintTag.Text = ds.Tables[0].Rows[0]["TMP_PRINT_TAG"].ToString();

                for (rowCount = 0; rowCount < halfNoOfCount; rowCount++)
                {
                    //Create new Row
                    TableRow tr = new TableRow();
                    TableCell tc;
                    for (alignCount = 1; alignCount <= maxCount; alignCount++)
                    {
                        // For every type other than 7, the value column name is "FLD_" plus the
                        // cleaned caption with spaces as underscores; a cleaned caption "Leave
                        // Reason" reads column FLD_Leave_Reason. Type 7 keeps the previous name
                        // until a branch reassigns it.
                        if (ds.Tables[0].Rows[fieldIndex]["FELMNT_ID"].ToString() != "7")
                        {
                            cellName = CommonMethods.RemoveSpecialCharacters(ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString());
                            cellName = "FLD_" + cellName.Replace(" ", "_");
                        }
                        //Create cell controls in column no 1
                        if (ds.Tables[0].Rows[fieldIndex]["FELMNT_ID"].ToString() == "1")
                        {
                            tc = new TableCell();
                            this.CreateCaptionLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString());

                            tc = new TableCell();
                            this.CreateValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex][cellName].ToString());
                        }

                        //Create cell controls in column no 2
                        if (ds.Tables[0].Rows[fieldIndex]["FELMNT_ID"].ToString() == "2")
                        {
                            tc = new TableCell();
                            this.CreateCaptionLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString());

                            tc = new TableCell();
                            this.CreateValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex][cellName].ToString());
                        }


                        //Create cell control in List box
                        if (ds.Tables[0].Rows[fieldIndex]["FELMNT_ID"].ToString() == "3")
                        {
                            tc = new TableCell();
                            this.CreateCaptionLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString());

                            tc = new TableCell();
                            IBLCreateTemplateRequest _bloanguarentor = WFBLFactory.GetCreateTemplateRequest();
                            // Types 3 and 4 fetch the caption of the stored option by field id,
                            // stored value and template id. When no caption row comes back, the
                            // raw stored value is shown.
                            DataSet dsguarentor = (DataSet)_bl.GetDropdownCaption(ds.Tables[0].Rows[fieldIndex]["FLD_ID"].ToString(), ds.Tables[0].Rows[fieldIndex][cellName].ToString(), ds.Tables[0].Rows[fieldIndex]["TMP_ID"].ToString()).GetMaster();
                            if (dsguarentor.Tables[0].Rows.Count > 0)
                                this.CreateValueLabel(tr, tc, dsguarentor.Tables[0].Rows[0]["FLDVAL_CAPTION"].ToString());
                            else
                                this.CreateValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex][cellName].ToString());
                        }

                        if (ds.Tables[0].Rows[fieldIndex]["FELMNT_ID"].ToString() == "4")
                        {
                            tc = new TableCell();
                            this.CreateCaptionLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString());

                            tc = new TableCell();
                            IBLCreateTemplateRequest _bloanguarentor = WFBLFactory.GetCreateTemplateRequest();
                            DataSet dsguarentor = (DataSet)_bl.GetDropdownCaption(ds.Tables[0].Rows[fieldIndex]["FLD_ID"].ToString(), ds.Tables[0].Rows[fieldIndex][cellName].ToString(), ds.Tables[0].Rows[fieldIndex]["TMP_ID"].ToString()).GetMaster();
                            if (dsguarentor.Tables[0].Rows.Count > 0)
                                this.CreateValueLabel(tr, tc, dsguarentor.Tables[0].Rows[0]["FLDVAL_CAPTION"].ToString());
                            else
                                this.CreateValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex][cellName].ToString());
                        }

                        //Create cell control in Date fild
                        if (ds.Tables[0].Rows[fieldIndex]["FELMNT_ID"].ToString() == "5")
                        {
                            tc = new TableCell();
                            this.CreateCaptionLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString());

                            tc = new TableCell();
                            // Type 5 dates also fill the leave and schedule date labels when their
                            // column name matches.
                            this.CreateDateValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex][cellName].ToString(), cellName);
                        }

                        if (ds.Tables[0].Rows[fieldIndex]["FELMNT_ID"].ToString() == "6")
                        {
                            string value = string.Empty;
                            tc = new TableCell();
                            this.CreateCaptionLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString());

                            tc = new TableCell();
                            // Type 6 shows FLD_FIXEDVALUE from the field row; the request's stored
                            // column is not read.
                            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[fieldIndex]["FLD_FIXEDVALUE"].ToString()))
                                value = ds.Tables[0].Rows[fieldIndex]["FLD_FIXEDVALUE"].ToString();

                            this.CreateValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_FIXEDVALUE"].ToString());
                        }

                        //For all calculation fields
                        if (ds.Tables[0].Rows[fieldIndex]["FELMNT_ID"].ToString() == "7")
                        {
                            tc = new TableCell();
                            this.CreateCaptionLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString());

                            tc = new TableCell();

                            // Type 7 picks its renderer by FLD_FIELD_CONTROL when that is set, and
                            // by the ENTITY_DTABLE view name when it is empty.
                            if (ds.Tables[0].Rows[fieldIndex]["FLD_FIELD_CONTROL"] != null)
                            {
                                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[fieldIndex]["FLD_FIELD_CONTROL"].ToString()))
                                {
                                    //DropDown
                                    if (ds.Tables[0].Rows[fieldIndex]["FLD_FIELD_CONTROL"].ToString() == "DropDown")
                                    {
                                        // Leave type, loan type and reimbursement type or group
                                        // dropdowns all render through CreateLabel, which resolves
                                        // titles for some of them.
                                        if (ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString() == "LT_ID" || ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString() == "lt_description")
                                        {
                                            this.CreateLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()
                                                , ds.Tables[0].Rows[fieldIndex][ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATT_DATATYPE"].ToString()
                                                , ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString(), totalGrid);

                                        }
                                        else if (ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString() == "FLD_LOAN_TYPE")
                                        {
                                            this.CreateLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()
                                                , ds.Tables[0].Rows[fieldIndex][ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATT_DATATYPE"].ToString()
                                                , ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString(), totalGrid);
                                        }
                                        else if (ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString() == "FLD_REIM_TYPE")
                                        {
                                            this.CreateLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()
                                               , ds.Tables[0].Rows[fieldIndex][ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATT_DATATYPE"].ToString()
                                               , ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString(), totalGrid);
                                        }
                                        else if (ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString() == "FLD_REIM_GROUP")
                                        {
                                            this.CreateLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()
                                               , ds.Tables[0].Rows[fieldIndex][ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATT_DATATYPE"].ToString()
                                               , ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString(), totalGrid);
                                        }
                                    }
                                    //Date
                                    else if (ds.Tables[0].Rows[fieldIndex]["FLD_FIELD_CONTROL"].ToString() == "Date")
                                    {
                                        // Date, DateTime and Time controls read the column named
                                        // by FLD_ATTRIBUTE, not the caption-based name.
                                        cellName = ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString();
                                        this.CreateDateValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex][cellName].ToString(), cellName);
                                    }
                                    //DateTime
                                    else if (ds.Tables[0].Rows[fieldIndex]["FLD_FIELD_CONTROL"].ToString() == "DateTime")
                                    {
                                        cellName = ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString();
                                        this.CreateDateValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex][cellName].ToString(), cellName);
                                    }
                                    //Time
                                    else if (ds.Tables[0].Rows[fieldIndex]["FLD_FIELD_CONTROL"].ToString() == "Time")
                                    {
                                        cellName = ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString();
                                        // Time fields named FLD_TIME_IN or FLD_TIME_OUT also fill
                                        // lblTimeIn and lblTimeOut.
                                        this.CreateTimeValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex][cellName].ToString(), cellName);
                                    }
                                    //CheckBox
                                    else if (ds.Tables[0].Rows[fieldIndex]["FLD_FIELD_CONTROL"].ToString() == "checkbox")
                                    {
                                        // The checkbox cell shows the HALF_LEAVE value from the
                                        // initiator checkbox data, not the stored column.
                                        cellName = ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString();
                                        this.CreateCheckBoxLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()
                                       , ds.Tables[0].Rows[fieldIndex][ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATT_DATATYPE"].ToString()
                                       , ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString(), totalGrid);
                                    }
                                    //TextBox
                                    else if (ds.Tables[0].Rows[fieldIndex]["FLD_FIELD_CONTROL"].ToString() == "TextBox")
                                    {
                                        cellName = ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString();
                                        this.CreateLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()
                                            , ds.Tables[0].Rows[fieldIndex][ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATT_DATATYPE"].ToString()
                                            , ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString(), totalGrid);
                                    }
                                }
                                else
                                {
                                    // Employee-view fields first try column "FLD_" plus the
                                    // upper-cased caption with underscores. Failing that, they use
                                    // the attribute column through CreateLabel; if neither exists,
                                    // no value cell is added.
                                    if (ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString().ToLower() == "RPT_VU_Employee".ToLower())
                                    {
                                        cellName = "FLD_" + ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString().Replace(" ", "_").ToUpper();
                                        if (ds.Tables[0].Columns.Contains(cellName))
                                            this.CreateValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex][cellName].ToString());
                                        else if (ds.Tables[0].Columns.Contains(ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()))
                                            this.CreateLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()
                                            , ds.Tables[0].Rows[fieldIndex][ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATT_DATATYPE"].ToString()
                                            , ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString(), totalGrid);
                                    }
                                    //For Leave Type form total Days calculation
                                    else if (ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString().ToLower() == "RPT_VU_LEAVETYPE".ToLower())
                                    {
                                        // Total_Days is computed here from the form's from-date
                                        // and to-date rows instead of being read from storage.
                                        if (ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString() == "Total_Days")
                                        {
                                            Label objlbl = new Label();
                                            objlbl.ID = "lbl_totaldays";
                                            objlbl.CssClass = "lbl";
                                            objlbl.Attributes.Add("runat", "Server");
                                            //calculate total days here
                                            string _totalDays = "0";
                                            string fromD = string.Empty;
                                            string toD = string.Empty;

                                            // The date rows are found by FLD_ATTRIBUTE. Each value
                                            // is read from the column whose name is that row's own
                                            // attribute.
                                            DataRow _drFromD = ds.Tables[0].Select("FLD_ATTRIBUTE = 'FLD_FORM_DATE'").FirstOrDefault();
                                            DataRow _drToD = ds.Tables[0].Select("FLD_ATTRIBUTE = 'FLD_TO_DATE'").FirstOrDefault();
                                            if (_drFromD != null && _drToD != null)
                                            {
                                                fromD = ds.Tables[0].Rows[ds.Tables[0].Rows.IndexOf(_drFromD)][ds.Tables[0].Rows[ds.Tables[0].Rows.IndexOf(_drFromD)]["FLD_ATTRIBUTE"].ToString()].ToString();
                                                toD = ds.Tables[0].Rows[ds.Tables[0].Rows.IndexOf(_drToD)][ds.Tables[0].Rows[ds.Tables[0].Rows.IndexOf(_drToD)]["FLD_ATTRIBUTE"].ToString()].ToString();

                                                if (!string.IsNullOrWhiteSpace(fromD) && !string.IsNullOrWhiteSpace(toD))
                                                {
                                                    DateTime eD = Convert.ToDateTime(fromD);
                                                    DateTime aD = Convert.ToDateTime(toD);

                                                    int daysBetween;
                                                    // With LeavesTotalDays "1", weekends are removed: a
                                                    // Friday to the following Monday gives 4 - 2 = 2.
                                                    // Otherwise every day is counted inclusively.
                                                    if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
                                                    {
                                                        int TotalofLeaveDays = aD.Subtract(eD).Days + 1;
                                                        int WeekEnds = CountWeekends(eD, aD);
                                                        daysBetween = TotalofLeaveDays - WeekEnds;
                                                    }
                                                    else
                                                    {
                                                        daysBetween = (aD.Subtract(eD)).Days + 1;
                                                    }

                                                    // The HALF_LEAVE row's value, not a day count, goes
                                                    // into _totalDays.
                                                    DataRow _drHLeave = ds.Tables[0].Select("FLD_ATTRIBUTE = 'HALF_LEAVE'").FirstOrDefault();
                                                    if (_drHLeave != null)
                                                    {
                                                        _totalDays = ds.Tables[0].Rows[ds.Tables[0].Rows.IndexOf(_drHLeave)][ds.Tables[0].Rows[ds.Tables[0].Rows.IndexOf(_drHLeave)]["FLD_ATTRIBUTE"].ToString()].ToString();
                                                    }
                                                    // A half-leave flag of "1" takes half a day off the
                                                    // count, so 3 days show as 2.5. A missing date row
                                                    // or empty date shows "0".
                                                    if (_totalDays == "1")
                                                    {
                                                        objlbl.Text = Convert.ToString(Convert.ToDouble(daysBetween) - 0.5);
                                                    }
                                                    else
                                                    {
                                                        objlbl.Text = Convert.ToString(daysBetween);
                                                    }
                                                }
                                                else { objlbl.Text = "0"; }

                                            }
                                            else { objlbl.Text = "0"; }


                                            tc.Controls.Add(objlbl);
                                            tc.Style.Add("width", "35%");
                                            tc.HorizontalAlign = HorizontalAlign.Left;
                                            tr.Cells.Add(tc);
                                        }
                                        if (ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString() == "Leave_Applied_Date")
                                        {
                                            this.CreateDateValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex][ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()].ToString()
                                           , ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString());
                                        }

                                    }
                                    //For Loan Bind
                                    else if (ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString().ToLower() == "rpt_vu_loaninformation")
                                    {
                                        if (ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString() == "Loan_DBR")
                                        {
                                            this.CreateLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()
                                               , ds.Tables[0].Rows[fieldIndex][ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATT_DATATYPE"].ToString()
                                               , ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString(), totalGrid);
                                        }
                                        if (ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString() == "Sys_Date")
                                        {
                                            this.CreateDateValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex][ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()].ToString()
                                            , ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString());
                                        }
                                        if (ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString() == "Limit_Amount")
                                        {
                                            this.CreateLabel(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()
                                               , ds.Tables[0].Rows[fieldIndex][ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATT_DATATYPE"].ToString()
                                               , ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString(), totalGrid);
                                        }



                                    }
                                }
                            }
                            // These view-name branches run after the renderer above. For
                            // reimbursement views they add their own value cell besides whatever
                            // that renderer added.
                            if (ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"] != null)
                            {
                                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString()))
                                {
                                    // The attendance and leave-type views record ENTITY_ID, which
                                    // posting compares with "16" and "17".
                                    if (ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString() == "VU_ATTENDANCETEMPLATE")
                                        lblEntityTableId.Text = ds.Tables[0].Rows[fieldIndex]["ENTITY_ID"].ToString();
                                    else if (ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString() == "RPT_VU_LeaveType")
                                        lblEntityTableId.Text = ds.Tables[0].Rows[fieldIndex]["ENTITY_ID"].ToString();
                                    //For Reim Type Bind
                                    else if (ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString().ToLower() == "VU_REIMBRUSTYPETEMPLATE".ToLower())
                                    {

                                        if (ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString().ToLower() == "RTYP_ID".ToLower())
                                        {
                                            this.CreateLabelForReimType(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString(), "RTYP_TITLE", ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE_VALUE"].ToString()
                                               , ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString(), totalGrid);
                                        }

                                    }
                                    //For Reim Policy Bind
                                    else if (ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString().ToLower() == "VU_REIMBRUSPOLICYTEMPLATE".ToLower())
                                    {
                                        // Type and group ids are taken from the policy row only
                                        // when the type or group fields have not already set them.
                                        if (string.IsNullOrWhiteSpace(lblReimTypeID.Text))
                                            lblReimTypeID.Text = ds.Tables[0].Rows[fieldIndex]["FLD_REIM_TYPE"].ToString();
                                        if (string.IsNullOrWhiteSpace(lblReimGroupID.Text))
                                            lblReimGroupID.Text = ds.Tables[0].Rows[fieldIndex]["FLD_REIM_GROUP"].ToString();

                                        // Label controls on the policy view render the group
                                        // description for RGP_ID and a policy column for any other
                                        // attribute, filtered by the current reimbursement type
                                        // id.
                                        if (ds.Tables[0].Rows[fieldIndex]["FLD_FIELD_CONTROL"].ToString().ToLower() == "Label".ToLower() && ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString().ToLower() == "RGP_ID".ToLower())
                                            this.CreateLabelForReimGroup(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE_VALUE"].ToString(), lblReimTypeID.Text
                                                , ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString(), totalGrid);
                                        else if (ds.Tables[0].Rows[fieldIndex]["FLD_FIELD_CONTROL"].ToString().ToLower() == "Label".ToLower() && ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString().ToLower() != "RGP_ID".ToLower())
                                            this.CreateLabelForReimPolicy(tr, tc, ds.Tables[0].Rows[fieldIndex]["FLD_CAPTION"].ToString(), ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString(), lblReimTypeID.Text
                                                , ds.Tables[0].Rows[fieldIndex]["ENTITY_DTABLE"].ToString(), totalGrid);
                                        else if (ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString() == "Reim_Applied_Date")
                                        {
                                            this.CreateDateValueLabel(tr, tc, ds.Tables[0].Rows[fieldIndex][ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString()].ToString()
                                           , ds.Tables[0].Rows[fieldIndex]["FLD_ATTRIBUTE"].ToString());
                                        }

                                    }

                                }
                            }

                        }
                        // Type 8 fields show an extra grid chosen by FLD_GRID: "1" loan, "2" leave
                        // balances, "3" attendance. Only the attendance grid also sets the session
                        // flag.
                        if (ds.Tables[0].Rows[fieldIndex]["FELMNT_ID"].ToString() == "8")
                        {
                            if (ds.Tables[0].Rows[fieldIndex]["FLD_GRID"].ToString() == "1")
                            {
                                this.LoanGrid(totalGrid);
                                this.GridLoan.DataBind();
                                tbLoan.Style["display"] = "";
                            }
                            else if (ds.Tables[0].Rows[fieldIndex]["FLD_GRID"].ToString() == "2")
                            {
                                this.LeaveGrid(totalGrid);
                                this.GridLeave.DataBind();
                                tbLeave.Style["display"] = "";
                            }
                            else if (ds.Tables[0].Rows[fieldIndex]["FLD_GRID"].ToString() == "3")
                            {
                                // The flag makes a later "Posted" action copy grid times into the
                                // roster instead of running the workflow-entity posting.
                                Session["attenGrid"] = "1";
                                this.AttendanceGrid(totalGrid);
                                this.GridAttendance.DataBind();
                                tbAttendance.Style["display"] = "";
                            }
                        }
                        // fieldIndex advances once per field, across rows.
                        fieldIndex++;
                        // After the odd last field, both counters drop to 1 so the loop's
                        // increment ends the row. With 5 fields this happens once field 4 is
                        // placed.
                        if (hasOddFieldCount == 1 && fieldIndex == ds.Tables[0].Rows.Count)
                        {
                            maxCount = 1;
                            alignCount = 1;

                        }
                        totalGrid++;
                    }
                    //End For loop
                    this.ctrlTable.Rows.Add(tr);
                }
                // Read after the loop so BindExpenseDetail can be chosen by the caller.
                if (ds.Tables[0].Rows[0]["TMP_REQUIRE_DETAIL_EXP"] != DBNull.Value)
                    lblExpenseDetailShowTag.Text = ds.Tables[0].Rows[0]["TMP_REQUIRE_DETAIL_EXP"].ToString();
            }
        }
        /// <summary>
        /// Counts Saturdays and Sundays from startDate through endDate inclusive. A Friday to the
        /// following Monday visits Fri, Sat, Sun and Mon and returns 2. Duration makes the span
        /// absolute, but days are always counted forward from startDate.
        /// </summary>
        private static int CountWeekends(DateTime startDate, DateTime endDate)
        {
            int weekendDayCounter = 0;

            TimeSpan totalTimeSpan = endDate.Subtract(startDate).Duration();
            for (int i = 0; i <= totalTimeSpan.TotalDays; i++)
            {
                DateTime thisDate = startDate.AddDays(i);
                if (thisDate.DayOfWeek == DayOfWeek.Saturday || thisDate.DayOfWeek == DayOfWeek.Sunday)
                {
                    weekendDayCounter++;
                }
            }

            return weekendDayCounter;
        }
        /// <summary>
        /// Reads the creator and the evidence tag from the history table. Only a tag of "1" wires
        /// the view link and makes its cell visible.
        /// </summary>
        private void CheckEveidenceAttached()
        {
            IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();
            DataSet dsRecord = (DataSet)_bl.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();

            if (dsRecord.Tables[0].Rows.Count > 0)
            {
                lblCreatorEmpId.Text = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();
                lblEvidenceTag.Text = dsRecord.Tables[0].Rows[0]["HIS_EVIDENCE_TAG"].ToString();

                if (!string.IsNullOrEmpty(lblEvidenceTag.Text))
                {
                    if (lblEvidenceTag.Text == "1")
                    {
                        // Values pass through JsQueryValue so they fit inside the quoted script
                        // string; return false stops the link from posting back.
                        aEvi1.Attributes.Add("onclick", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" + JsQueryValue(lblTmp_Id.Text) + "&SeqNo=" + JsQueryValue(lblSeqNo.Text) + "&WFId=" + JsQueryValue(lblWF_Id.Text) + "&EmpId=" + JsQueryValue(lblCreatorEmpId.Text) + "&Mode=View'); return false;");
                        tbEvi1.Style["display"] = "";
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup as CheckEveidenceAttached, but when the tag is "1" it registers a script
        /// that opens the attach window as soon as the page loads.
        /// </summary>
        private void AllowEveidenceAttachedForReimbusement()
        {
            IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();
            DataSet dsRecord = (DataSet)_bl.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();

            if (dsRecord != null && dsRecord.Tables.Count > 0 && dsRecord.Tables[0].Rows.Count > 0)
            {
                lblCreatorEmpId.Text = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();
                lblEvidenceTag.Text = dsRecord.Tables[0].Rows[0]["HIS_EVIDENCE_TAG"].ToString();

                if (!string.IsNullOrEmpty(lblEvidenceTag.Text))
                {
                    if (lblEvidenceTag.Text == "1")
                    {
                        ClientScriptManager cs = Page.ClientScript;
                        // RegisterClientScriptBlock with addScriptTags true emits the call inside
                        // a script block, so the window opens on page load rather than on a click.
                        cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" + JsQueryValue(lblTmp_Id.Text) + "&SeqNo=" + JsQueryValue(lblSeqNo.Text) + "&WFId=" + JsQueryValue(lblWF_Id.Text) + "&EmpId=" + JsQueryValue(lblCreatorEmpId.Text) + "&Mode=Attach');", true);
                    }
                }
            }
        }

        /// <summary>
        /// Wires both evidence links whenever a history row exists, without checking the evidence
        /// tag. It also sets the creator id used by later steps.
        /// </summary>
        private void AllowEveidenceAttachedForAllTemplate()
        {
            IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();
            DataSet dsRecord = (DataSet)_bl.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();

            if (dsRecord.Tables[0].Rows.Count > 0)
            {
                lblCreatorEmpId.Text = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();

                this.aAttachEvi1.Attributes.Add("onclick", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" + JsQueryValue(lblTmp_Id.Text) + "&SeqNo=" + JsQueryValue(lblSeqNo.Text) + "&WFId=" + JsQueryValue(lblWF_Id.Text) + "&EmpId=" + JsQueryValue(lblCreatorEmpId.Text) + "&Mode=Attach');return false;");
                this.aEvi1.Attributes.Add("onclick", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" + JsQueryValue(lblTmp_Id.Text) + "&SeqNo=" + JsQueryValue(lblSeqNo.Text) + "&WFId=" + JsQueryValue(lblWF_Id.Text) + "&EmpId=" + JsQueryValue(lblCreatorEmpId.Text) + "&Mode=View'); return false;");

            }

        }

        /// <summary>
        /// A day counts as off when either the off-days count or the gazetted-days count for the
        /// creator in the active period is above zero. Both queries must return a row.
        /// </summary>
        private bool IsOffDay(DateTime _date)
        {
            OffDaysSchema objoffDaysSchema = new OffDaysSchema();
            objoffDaysSchema.start_date = _date;
            objoffDaysSchema.end_date = _date;
            objoffDaysSchema.od_period = CommonMethods.UserContext.ActivePeriodID;
            objoffDaysSchema.emp_id = lblCreatorEmpId.Text;
            IEnvelope _env = new Envelope();
            _env.SetMaster(objoffDaysSchema);
            IBLOffDays oblOffDays = SetupBLFactory.GetOffDaysSetup();
            return Convert.ToInt32(((DataSet)oblOffDays.getOffDaysCount(_env).GetMaster()).Tables[0].Rows[0]["counts"]) > 0
                || Convert.ToInt32(((DataSet)oblOffDays.getOGazetteDaysCount(_env).GetMaster()).Tables[0].Rows[0]["counts"]) > 0;
        }

        /// <summary>
        /// URL-encodes the value for the query string, then escapes it for use inside a
        /// single-quoted script literal in onclick handlers.
        /// </summary>
        private static string JsQueryValue(string _value)
        {
            return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(_value));
        }

        ///-------------------With Tr And Td -Create Label text box and set multiline value----------------
        private void CreateCaptionLabel(TableRow tr, TableCell tc, string _caption)
        {
            // Caption cells take 15% width and are right-aligned next to their 35% value cells.
            Label objlbl = new Label();
            objlbl.Text = "<b>" + _caption + "</b>";
            objlbl.CssClass = "lbl";
            tc.Controls.Add(objlbl);
            tc.Style.Add("width", "15%");
            tc.HorizontalAlign = HorizontalAlign.Right;
            tr.Cells.Add(tc);
        }

        /// <summary>
        /// Any value that parses as a date is shown as "dd MMM yyyy". The text is HTML-encoded
        /// before it goes into the label.
        /// </summary>
        private void CreateValueLabel(TableRow tr, TableCell tc, string _value)
        {
            DateTime enteredDate;
            if (DateTime.TryParse(_value, out enteredDate))
            {
                if (!string.IsNullOrWhiteSpace(_value))
                    _value = Convert.ToDateTime(_value).ToString("dd MMM yyyy");
            }

            Label objlbl = new Label();
            objlbl.Text = HttpUtility.HtmlEncode(_value);
            objlbl.CssClass = "lbl";
            tc.Controls.Add(objlbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            tr.Cells.Add(tc);
        }

        /// <summary>
        /// A parseable time stores its full date-time text in the time-in or time-out label, then
        /// shows only "HH:mm:ss" in the cell. Unparseable text is shown as given.
        /// </summary>
        private void CreateTimeValueLabel(TableRow tr, TableCell tc, string _value, string _colName)
        {
            DateTime enteredDate;
            if (DateTime.TryParse(_value, out enteredDate))
            {
                if (!string.IsNullOrWhiteSpace(_value))
                    _value = Convert.ToDateTime(_value).ToString("dd MMM yyyy HH:mm:ss");
                if (_colName == "FLD_TIME_IN")
                    lblTimeIn.Text = _value;
                else if (_colName == "FLD_TIME_OUT")
                    lblTimeOut.Text = _value;
                _value = Convert.ToDateTime(_value).ToString("HH:mm:ss");
            }

            Label objlbl = new Label();
            objlbl.Text = _value;
            objlbl.CssClass = "lbl";
            tc.Controls.Add(objlbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            tr.Cells.Add(tc);
        }

        /// <summary>
        /// Shows dates as "dd MMM yyyy" and copies the text into the leave or schedule labels by
        /// field name. Text that TryParse rejects is parsed strictly as "MM/dd/yyyy hh:mm:ss", so
        /// other text throws.
        /// </summary>
        private void CreateDateValueLabel(TableRow tr, TableCell tc, string _value, string _fieldName)
        {
            DateTime enteredDate;
            DateTime result;
            if (DateTime.TryParse(_value, out enteredDate))
            {
                if (!string.IsNullOrWhiteSpace(_value))
                {
                    result = Convert.ToDateTime(_value);
                    _value = result.ToString("dd MMM yyyy");
                }
            }
            else
            {
                // A trailing ".000" is cut off by removing the last four characters so the exact
                // format can match.
                if (_value.Contains(".000"))
                {
                    _value = _value.Remove(_value.Length - 4);
                }
               result= Convert.ToDateTime(DateTime.ParseExact(_value, "MM/dd/yyyy hh:mm:ss", null));
                result = result.Date;
                _value = result.ToString("dd MMM yyyy");
            }
            // FLD_FORM_DATE and FLD_FROM_DATE both feed the leave start label, which leave posting
            // reads.
            if (_fieldName == "FLD_FORM_DATE" || _fieldName == "FLD_FROM_DATE")
                lblLeaveFromDate.Text = _value;
            else if (_fieldName == "FLD_TO_DATE")
                lblLeaveToDate.Text = _value;
            else if (_fieldName == "ATD_SCHEULE_DATE")
                lblScheduleDate.Text = _value;
            Label objlbl = new Label();
            // Fixed IDs let client script find the from and to date labels.
            if (_fieldName == "FLD_FORM_DATE" || _fieldName == "FLD_FROM_DATE")
            {
                objlbl.ID = "lbl_FromDate";
                objlbl.Attributes.Add("runat", "Server");
            }
            else if (_fieldName == "FLD_TO_DATE")
            {
                objlbl.ID = "lbl_ToDate";
                objlbl.Attributes.Add("runat", "Server");
            }
            objlbl.Text = _value;
            objlbl.CssClass = "lbl";
            tc.Controls.Add(objlbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            tr.Cells.Add(tc);
        }

        /// <summary>
        /// Puts the text unchanged into a 35% left-aligned value cell.
        /// </summary>
        private void CreateDropDownValueLabel(TableRow tr, TableCell tc, string _value)
        {
            Label objlbl = new Label();
            objlbl.Text = _value;
            objlbl.CssClass = "lbl";
            tc.Controls.Add(objlbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            tr.Cells.Add(tc);
        }

        private void LoadEmpPicture(string _empId)
        {
            //images file names against employee id
            string jpgImageName = _empId + ".JPEG";
            // File names are tried in this order: JPEG, JPG, GIF, TIFF, PNG, and then a default
            // image.
            string jpgImageName_2 = _empId + ".JPG";
            string gifImageName = _empId + ".GIF";
            string tifImageName = _empId + ".TIFF";
            string pngImageName = _empId + ".PNG";

            // Nothing is set when imageFromDB is "0".
            if (ConfigurationManager.AppSettings["imageFromDB"].ToString() != "0")
            {
                IBLSaveDB _blsaveDB = EssBLFactory.GetsaveDb();
                BindImageDBSchema _schemaBindImageDB = new BindImageDBSchema();
                _schemaBindImageDB.ei_semployee = _empId;
                IEnvelope _envelopeBindImageDB = new Envelope();
                _envelopeBindImageDB.SetMaster(_schemaBindImageDB);
                IEnvelope _envelope = _blsaveDB.GetByID(_envelopeBindImageDB);
                // A DataSet master means stored bytes, sent inline as a PNG data URI; any other
                // master falls back to the image folder.
                if (_envelope.GetMaster() is DataSet)
                {
                    DataSet dsBindImage = (DataSet)(_blsaveDB.GetByID(_envelopeBindImageDB)).GetMaster();
                    if (dsBindImage != null && dsBindImage.Tables[0].Rows.Count > 0)
                    {
                        byte[] mybytearrayDB = (byte[])dsBindImage.Tables[0].Rows[0]["ei_bimage"];
                        string base64StringDB = Convert.ToBase64String(mybytearrayDB, 0, mybytearrayDB.Length);
                        Empimg.ImageUrl = "data:image/png;base64," + base64StringDB;
                    }
                }
                else
                {
                    if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + jpgImageName)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + jpgImageName;
                    }
                    else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + jpgImageName_2)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + jpgImageName_2;
                    }
                    else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + gifImageName)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + gifImageName;
                    }
                    else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + tifImageName)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + tifImageName;
                    }
                    else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + pngImageName)))
                    {
                        Empimg.ImageUrl = "~/Ess/EmpImages/" + pngImageName;
                    }
                    else
                    {
                        Empimg.ImageUrl = "~/Images/unknowndefaultProfile.jpg";
                    }
                }
            }
        }

        /// <summary>
        /// Shows the initiator's HALF_LEAVE value for this request, or an empty label when no
        /// initiator row comes back.
        /// </summary>
        private void CreateCheckBoxLabel(TableRow tr, TableCell tc, string _caption, string _selectcol, string _valueCol, string _colDataType, string _viewName, int n)
        {
            string criteria = string.Empty;
            string empID = string.Empty;
            string selectData = string.Empty;
            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            Label objlbl = new Label();
            IBLCreateTemplateRequest _blCreateTmp = WFBLFactory.GetCreateTemplateRequest();
            // The creator's id comes from the history table's submit record.
            DataSet dsRecord = (DataSet)_blCreateTmp.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();

            if (dsRecord.Tables[0].Rows.Count > 0)
            {
                empID = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();
            }

            criteria = "WHERE EMP_ID='" + empID + "'";

            IBLWFTemplate temDistrict = WFBLFactory.GetWFTemplate();
            DataSet _ds = (DataSet)(temDistrict.GetRequestInitiatorCheckBox(lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), lblTmpTableName.Text, empID).GetMaster());


            objlbl.Text = _caption;

            // The caption set above is replaced whenever a row exists.
            if (_ds != null && _ds.Tables[0].Rows.Count > 0)
            {
                if (_ds.Tables[0].Rows[0]["HALF_LEAVE"] != null)
                    objlbl.Text = _ds.Tables[0].Rows[0]["HALF_LEAVE"].ToString();
            }
            else
                objlbl.Text = "";


            objlbl.CssClass = "lbl";
            tc.Controls.Add(objlbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            tr.Cells.Add(tc);

        }

        /// <summary>
        /// Resolves and formats a field value for display. It looks up employee or leave-type data
        /// by view name, formats by data type, then applies overrides for loan, salary, join date
        /// and reimbursement fields. It also captures leave type, leave totals and the
        /// reimbursement amount into labels and view state.
        /// </summary>
        private void CreateLabel(TableRow tr, TableCell tc, string _caption, string _selectcol, string _valueCol, string _colDataType, string _viewName, int n)
        {
            string criteria = string.Empty;
            string empID = string.Empty;
            string selectData = string.Empty;
            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            Label objlbl = new Label();

            // Employee views read the column from the creator's own row and record the creator id.
            if (_viewName.ToLower() == "RPT_VU_Employee".ToLower())
            {
                IBLCreateTemplateRequest _blCreateTmp = WFBLFactory.GetCreateTemplateRequest();
                DataSet dsRecord = (DataSet)_blCreateTmp.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();

                if (dsRecord.Tables[0].Rows.Count > 0)
                {
                    empID = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();
                    lblCreatorEmpId.Text = empID;
                }
                criteria = "WHERE EMP_ID='" + empID + "'";
                // The criteria text is built with the id quoted into it before the lookup.
                selectData = _bl.GetSystemFieldsOfEmployee(_selectcol, _viewName, criteria);
            }
            else if (_viewName.ToLower() == "RPT_VU_LeaveType".ToLower())
            {
                // Leave type ids are turned into LT_DESCRIPTION, and the raw id is kept in
                // lblAttributeValue for posting.
                if (_selectcol.ToString() == "LT_ID" || _selectcol.ToString() == "lt_description")
                {
                    criteria = "WHERE LT_ID='" + _valueCol + "'";
                    selectData = _bl.GetSystemFieldsOfEmployee("LT_DESCRIPTION", _viewName, criteria);
                    lblAttributeValue.Text = _valueCol;
                }
                // Excluded and total leave values are stored as given for later use.
                if (_selectcol == "EXCLUDED_LEAVE")
                {
                    lblLeaveExcluded.Text = _valueCol;
                }
                else if (_selectcol.ToUpper() == "TOTAL_LEAVES")
                {
                    lblLeaveTotal.Text = _valueCol;
                }
            }

            objlbl.CssClass = "lbl";

            // String and other types show the looked-up text, which is empty for views that did no
            // lookup. Int and Decimal fall back to the raw value.
            if (_colDataType.ToLower() == "String".ToLower())
                objlbl.Text = selectData;
            else if (_colDataType.ToLower() == "Date".ToLower())
            {
                if (!string.IsNullOrEmpty(selectData))
                    objlbl.Text = Convert.ToDateTime(selectData).ToString("dd/MM/yyy");
                else
                    objlbl.Text = selectData;
            }
            else if (_colDataType.ToLower() == "Int".ToLower())
            {
                // Right alignment applies only when a lookup value was found.
                if (!string.IsNullOrEmpty(selectData))
                {
                    objlbl.Text = selectData;
                    tc.Style.Add("text-align", "right");
                }
                else
                    objlbl.Text = _valueCol;
            }
            else if (_colDataType.ToLower() == "Decimal".ToLower())
            {
                if (!string.IsNullOrEmpty(selectData))
                {
                    objlbl.Text = selectData;
                    tc.Style.Add("text-align", "right");
                }
                else
                    objlbl.Text = _valueCol;
            }
            else
                objlbl.Text = selectData;

            //To Set Loan Type title
            if (_viewName.ToLower() == "RPT_vu_LoanInformation".ToLower() && _selectcol == "FLD_LOAN_TYPE")
            {
                // The loan type id is replaced by its payroll description when one exists.
                IBLStaffLoan _blloantype = (IBLStaffLoan)SetupBLFactory.GetStaffLoan();
                IEnvelope _enveloptype = new Envelope();
                DataSet dstype = (DataSet)_blloantype.GetLoanTitleByLoanTypeIDPayroll(_valueCol).GetMaster();
                if (dstype.Tables[0].Rows.Count > 0)
                {
                    objlbl.Text = dstype.Tables[0].Rows[0]["lt_sloan_description"].ToString();
                }
            }

            //To Set Loan Amount
            if (_viewName.ToLower() == "RPT_vu_LoanInformation".ToLower() && _selectcol == "Loan_Amount")
            {
                // Amounts use the n0 format, so 1234567.8 shows with group separators and no
                // decimals as 1,234,568 in a culture that groups with commas.
                objlbl.Text = string.Format("{0:n0}", Convert.ToDouble(_valueCol));
            }

            //For Gross Payroll Pattern BOUND
            if (_viewName == "RPT_VU_Employee" && _selectcol == "GROSS_SALARY")
            {
                objlbl.Text = string.Format("{0:n0}", Convert.ToDouble(_valueCol));
            }
            if (_viewName == "RPT_VU_Employee" && _selectcol == "SIXTY_GROSS_SALARY")
            {
                objlbl.Text = string.Format("{0:n0}", Convert.ToDouble(_valueCol));
            }

            // && binds tighter than ||, so EMP_JOINDATE is reformatted for any view while
            // EMP_JOINDATENEW is reformatted only for RPT_VU_Employee.
            if (_viewName == "RPT_VU_Employee" && _selectcol == "EMP_JOINDATENEW" || _selectcol == "EMP_JOINDATE")
            {
                DateTime result;

                if (DateTime.TryParse(_valueCol, out result))
                {
                    objlbl.Text = Convert.ToDateTime(_valueCol).ToString("dd MMM yyyy");
                }
                else
                {
                    // Text that TryParse rejects goes through the same ".000" trim and exact
                    // "MM/dd/yyyy hh:mm:ss" parse as CreateDateValueLabel.
                    if (_valueCol.Contains(".000"))
                    {
                        _valueCol = _valueCol.Remove(_valueCol.Length - 4);
                    }
                    result = Convert.ToDateTime(DateTime.ParseExact(_valueCol, "MM/dd/yyyy hh:mm:ss", null));
                    result = result.Date;
                    objlbl.Text = result.ToString("dd MMM yyyy");
                }
            }
            //To Set Loan DBR
            if (_viewName.ToLower() == "RPT_vu_LoanInformation".ToLower() && _selectcol == "Loan_DBR")
            {
                objlbl.Text = _valueCol;
            }

            //To Set Limit Amount
            if (_viewName.ToLower() == "RPT_vu_LoanInformation".ToLower() && _selectcol == "Limit_Amount")
            {
                objlbl.Text = string.Format("{0:n0}", Convert.ToDouble(_valueCol));
            }
            //For Label Reim Type
            if (_viewName.ToLower() == "vu_reimbruspolicytemplate".ToLower() && _selectcol == "FLD_REIM_TYPE")
            {
                IBLTypesofSetup _blreimtype = (IBLTypesofSetup)REIMBURSEMENTBLFactory.GetTypesOfSetup();
                IEnvelope _envType = new Envelope();
                DataSet dstype = (DataSet)_blreimtype.GetReimTypeTitleByID(_valueCol).GetMaster();
                if (dstype.Tables[0].Rows.Count > 0)
                {
                    objlbl.Text = dstype.Tables[0].Rows[0]["RTYP_TITLE"].ToString();
                }
            }

            //For Label Reim Group
            if (_viewName.ToLower() == "vu_reimbruspolicytemplate".ToLower() && _selectcol == "FLD_REIM_GROUP")
            {
                IBLGROUPTYPES _blreimgrou = (IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes();
                IEnvelope _envGroup = new Envelope();
                DataSet dsReimGroup = (DataSet)_blreimgrou.GetReimGroupTitleByID(_valueCol).GetMaster();
                if (dsReimGroup.Tables[0].Rows.Count > 0)
                {
                    objlbl.Text = dsReimGroup.Tables[0].Rows[0]["RGP_DESC"].ToString();
                }
            }

            //Bind Amount here
            if (_viewName.ToLower() == "vu_reimbruspolicytemplate".ToLower() && _selectcol == "FLD_REIM_AMOUNT" && _colDataType.ToLower() == "Int".ToLower())
            {
                // Only an Int-typed amount field updates Reim_Amount, which reimbursement posting
                // later writes as the utilized value.
                Reim_Amount = Convert.ToDecimal(_valueCol);
            }

            tc.Controls.Add(objlbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            tr.Cells.Add(tc);
        }

        /// <summary>
        /// Returns one column of the creator's row from the given view. An empty result means the
        /// creator or the column value was not found.
        /// </summary>
        private string GetAttributeValue(string _colname, string _viewName)
        {
            string criteria = string.Empty;
            string empID = string.Empty;
            string selectData = string.Empty;
            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            IBLCreateTemplateRequest _blCreateTmp = WFBLFactory.GetCreateTemplateRequest();
            DataSet dsRecord = (DataSet)_blCreateTmp.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();

            if (dsRecord.Tables[0].Rows.Count > 0)
            {
                empID = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();
            }
            criteria = "WHERE EMP_ID='" + empID + "'";
            selectData = _bl.GetSystemFieldsOfEmployee(_colname, _viewName, criteria);
            return selectData;
        }
        /// <summary>
        /// Shows the reimbursement type title for the creator in the active period and records the
        /// type id that later group and policy lookups filter on.
        /// </summary>
        private void CreateLabelForReimType(TableRow tr, TableCell tc, string _caption,string _colText, string _colValueId, string _viewName, int n)
        {
            string criteria = string.Empty;
            string empID = string.Empty;
            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            Label objlbl = new Label();
            IBLCreateTemplateRequest _blCreateTmp = WFBLFactory.GetCreateTemplateRequest();
            DataSet dsRecord = (DataSet)_blCreateTmp.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();

            if (dsRecord.Tables[0].Rows.Count > 0)
            {
                empID = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();
            }

            // Criteria combine creator, active period and type id. The caption is set on the label
            // but replaced by the looked-up value.
            criteria = "WHERE EMP_ID='" + empID + "' AND CLP_ID=" + CommonMethods.UserContext.ActivePeriodID + " AND RTYP_ID ='" + _colValueId + "'";
            string colValue = _bl.GetSystemFieldsOfEmployee(_colText, _viewName, criteria);

            lblReimTypeID.Text = _colValueId;
            objlbl.Text = _caption;
            objlbl.CssClass = "lbl";
            objlbl.Text = colValue;
            tc.Controls.Add(objlbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            tr.Cells.Add(tc);

        }

        /// <summary>
        /// Stores the type id found for the given employee in the active period. A multi-row match
        /// yields whatever single value the business call returns.
        /// </summary>
        private void GetReimtypeIDByCri(string _colText, string _empID, string _viewName)
        {
            string criteria = string.Empty;
            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            criteria = "WHERE EMP_ID='" + _empID + "' AND CLP_ID=" + CommonMethods.UserContext.ActivePeriodID;
            string colValue = _bl.GetSystemFieldsOfEmployee(_colText, _viewName, criteria);
            lblReimTypeID.Text = colValue;
        }

        /// <summary>
        /// Same lookup as GetReimtypeIDByCri, storing the group id instead.
        /// </summary>
        private void GetReimGroupIDByCri(string _colText, string _empID, string _viewName)
        {
            string criteria = string.Empty;
            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            criteria = "WHERE EMP_ID='" + _empID + "' AND CLP_ID=" + CommonMethods.UserContext.ActivePeriodID;
            string colValue = _bl.GetSystemFieldsOfEmployee(_colText, _viewName, criteria);
            lblReimGroupID.Text = colValue;
        }
        /// <summary>
        /// Shows the group description for the creator, active period and type. It also records
        /// RGP_ID as the group id that posting writes.
        /// </summary>
        private void CreateLabelForReimGroup(TableRow tr, TableCell tc, string _caption, string _colText, string _colValueId, string _viewName, int n)
        {
            string criteria = string.Empty;
            string empID = string.Empty;
            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            Label objlbl = new Label();
            IBLCreateTemplateRequest _blCreateTmp = WFBLFactory.GetCreateTemplateRequest();
            DataSet dsRecord = (DataSet)_blCreateTmp.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();

            if (dsRecord.Tables[0].Rows.Count > 0)
            {
                empID = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();
            }

            criteria = "WHERE EMP_ID='" + empID + "' AND CLP_ID=" + CommonMethods.UserContext.ActivePeriodID + " AND RTYP_ID ='" + _colValueId + "'";
            // An empty column list asks for the view's full row; the first row supplies both
            // values.
            DataSet _ds = (DataSet)_bl.GetSystemFieldsData(string.Empty, _viewName, criteria).GetMaster();

            if (_ds.Tables[0].Rows.Count > 0)
            {
                objlbl.Text = _ds.Tables[0].Rows[0]["RGP_DESC"].ToString();
                lblReimGroupID.Text = _ds.Tables[0].Rows[0]["RGP_ID"].ToString();
            }

            objlbl.CssClass = "lbl";
            tc.Controls.Add(objlbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            tr.Cells.Add(tc);

        }

        /// <summary>
        /// Shows one policy column for the creator, active period and type. The caption argument is
        /// not shown.
        /// </summary>
        private void CreateLabelForReimPolicy(TableRow tr, TableCell tc, string _caption, string _colText, string _colValueId, string _viewName, int n)
        {
            string criteria = string.Empty;
            string empID = string.Empty;
            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            Label objlbl = new Label();
            IBLCreateTemplateRequest _blCreateTmp = WFBLFactory.GetCreateTemplateRequest();
            DataSet dsRecord = (DataSet)_blCreateTmp.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();

            if (dsRecord.Tables[0].Rows.Count > 0)
            {
                empID = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();
            }

            criteria = "WHERE EMP_ID='" + empID + "' AND CLP_ID=" + CommonMethods.UserContext.ActivePeriodID + " AND RTYP_ID ='" + _colValueId + "'";
            string colValue = _bl.GetSystemFieldsOfEmployee(_colText, _viewName, criteria);
            objlbl.Text = colValue;
            objlbl.CssClass = "lbl";
            tc.Controls.Add(objlbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            tr.Cells.Add(tc);
        }

        /// <summary>
        /// Computes the amount still available under the creator's reimbursement group. It shows
        /// that amount and stores it in lblUtilizedAmount, and it also flags evidence as required
        /// when the group says so.
        /// </summary>
        private void CreateLabelForAmount(TableRow tr, TableCell tc, string _caption, int n, string _viewName, string _typeId)
        {
            string criteria = string.Empty;
            string empID = string.Empty;
            double utilAmount = 0;
            double excessAmount = 0;
            double sumAmount = 0;

            IBLCreateTemplateRequest _blCreateTmp = WFBLFactory.GetCreateTemplateRequest();
            DataSet dsRecord = (DataSet)_blCreateTmp.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();

            if (dsRecord.Tables[0].Rows.Count > 0)
            {
                empID = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();
            }

            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            Label objlbl = new Label();
            criteria = "WHERE EMP_ID='" + empID + "' AND CLP_ID=" + CommonMethods.UserContext.ActivePeriodID + " AND rtyp_id='" + _typeId + "'";
            DataSet _ds = (DataSet)_bl.GetSystemFieldsData(string.Empty, _viewName, criteria).GetMaster();

            if (_ds.Tables[0].Rows.Count > 0)
            {
                if (_ds.Tables[0].Rows[0]["RGP_ENTITLE_ON_TAG"] != DBNull.Value)
                {
                    if (_ds.Tables[0].Rows[0]["RGP_ENTITLE_ON_TAG"].ToString() == "1")
                    {
                        if (_ds.Tables[0].Rows[0]["RGP_EVID_REQ_TAG"] != DBNull.Value)
                            if (_ds.Tables[0].Rows[0]["RGP_EVID_REQ_TAG"].ToString() == "1")
                            {
                                lblEvidenceRequrie.Text = "1";
                            }

                        if (_ds.Tables[0].Rows[0]["RGP_PRORATE_TYPE"] != DBNull.Value)
                        {
                            if (_ds.Tables[0].Rows[0]["RGP_PRORATE_TYPE"].ToString() == "1")
                            {
                                // With prorate type "1", the monthly limit minus this month's use
                                // is available: a limit of 500 with 120 used gives 380.
                                if (_ds.Tables[0].Rows[0]["op_monthly_limit"] != DBNull.Value)
                                {
                                    if (_ds.Tables[0].Rows[0]["OP_CM_UTILIZED"] != DBNull.Value)
                                        utilAmount = Convert.ToDouble(_ds.Tables[0].Rows[0]["op_monthly_limit"]) - Convert.ToDouble(_ds.Tables[0].Rows[0]["OP_CM_UTILIZED"]);
                                    else
                                        utilAmount = Convert.ToDouble(_ds.Tables[0].Rows[0]["op_monthly_limit"]);
                                }
                            }
                            else
                            {
                                if (_ds.Tables[0].Rows[0]["op_balance"] != DBNull.Value)
                                {
                                    // Otherwise the balance minus this month's use and earlier use
                                    // is available: a balance of 1000 with 200 and 100 used gives
                                    // 700. A missing part counts as 0.
                                    if (_ds.Tables[0].Rows[0]["OP_CM_UTILIZED"] != DBNull.Value && _ds.Tables[0].Rows[0]["OP_UPTO_UTILIZED"] != DBNull.Value)
                                    {
                                        sumAmount = Convert.ToDouble(_ds.Tables[0].Rows[0]["OP_CM_UTILIZED"]) + Convert.ToDouble(_ds.Tables[0].Rows[0]["OP_UPTO_UTILIZED"]);
                                        utilAmount = Convert.ToDouble(_ds.Tables[0].Rows[0]["op_balance"]) - sumAmount;
                                    }
                                    else if (_ds.Tables[0].Rows[0]["OP_UPTO_UTILIZED"] != DBNull.Value)
                                    {
                                        utilAmount = Convert.ToDouble(_ds.Tables[0].Rows[0]["op_balance"]) - Convert.ToDouble(_ds.Tables[0].Rows[0]["OP_UPTO_UTILIZED"]);
                                    }
                                    else if (_ds.Tables[0].Rows[0]["OP_CM_UTILIZED"] != DBNull.Value)
                                    {
                                        utilAmount = Convert.ToDouble(_ds.Tables[0].Rows[0]["op_balance"]) - Convert.ToDouble(_ds.Tables[0].Rows[0]["OP_CM_UTILIZED"]);
                                    }
                                    else
                                        utilAmount = Convert.ToDouble(_ds.Tables[0].Rows[0]["op_balance"]);
                                }
                            }
                        }

                        // Allowed excess is added on top, so 700 with an excess of 50 shows 750.
                        if (_ds.Tables[0].Rows[0]["RGP_ALLOW_EXCESS_TAG"] != DBNull.Value)
                            if (_ds.Tables[0].Rows[0]["RGP_ALLOW_EXCESS_TAG"].ToString() == "1")
                            {
                                if (_ds.Tables[0].Rows[0]["RGP_EXCESS_AMOUNT"] != DBNull.Value)
                                    if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["RGP_EXCESS_AMOUNT"].ToString()))
                                    {
                                        excessAmount = Convert.ToDouble(_ds.Tables[0].Rows[0]["RGP_EXCESS_AMOUNT"]);
                                        utilAmount = utilAmount + excessAmount;
                                    }
                            }
                    }
                    // The amount is written whenever the entitlement tag has a value; a tag other
                    // than "1" shows 0.
                    objlbl.Text = utilAmount.ToString();
                    lblUtilizedAmount.Text = utilAmount.ToString();
                }
            }

            objlbl.CssClass = "lbl";
            tc.Controls.Add(objlbl);
            tc.Style.Add("width", "35%");
            tr.Cells.Add(tc);
        }

        /// <summary>
        /// Shows a given amount and records it as the available amount that a "Posted" selection
        /// copies into the claim box.
        /// </summary>
        private void CreateValuForAmount(TableRow tr, TableCell tc, string _value)
        {
            Label objlbl = new Label();
            objlbl.Text = _value;
            objlbl.CssClass = "lbl";
            tc.Controls.Add(objlbl);
            tc.Style.Add("width", "35%");
            tc.HorizontalAlign = HorizontalAlign.Left;
            tr.Cells.Add(tc);
            lblUtilizedAmount.Text = _value;
        }
        /// <summary>
        /// Assigns the creator's loan data for the active period; the caller then calls DataBind.
        /// </summary>
        private void LoanGrid(int n)
        {
            IBLEmployee _bl = SetupBLFactory.GetEmployee();
            string empID = string.Empty;
            DataSet ds = (DataSet)_bl.GetReportLoanInformation(lblCreatorEmpId.Text, CommonMethods.UserContext.ActivePeriodID, string.Empty).GetMaster();
            this.GridLoan.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// Loads the creator's leave balances for the active period and adds a CLOSING column.
        /// Empty values are replaced so the grid always shows numbers.
        /// </summary>
        private void LeaveGrid(int n)
        {
            IBLCreateTemplateRequest _blCreateTmp = WFBLFactory.GetCreateTemplateRequest();
            DataSet dsRecord = (DataSet)_blCreateTmp.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();

            if (dsRecord.Tables[0].Rows.Count > 0)
            {
                string empID = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();

                IBLEmployee _bl = SetupBLFactory.GetEmployee();
                DataSet ds = (DataSet)(_bl.GetReportLeaveInfoCurrent(dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString(), CommonMethods.UserContext.ActivePeriodID).GetMaster());

                // CLOSING is added as a text column, so the formatted strings below are stored as
                // given.
                ds.Tables[0].Columns.Add("CLOSING");

                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Closing is opening minus encashed minus utilized, leaving out empty
                        // parts. For example, 20 - 2 - 5.5 gives 12.5, formatted with "0.##".
                        if (!string.IsNullOrEmpty(row["LI_OPENING"].ToString()) && !string.IsNullOrEmpty(row["ENCASHED"].ToString()) && !string.IsNullOrEmpty(row["UTILIZED"].ToString()))
                        {
                            row["CLOSING"] = Convert.ToDouble(row["LI_OPENING"]) - Convert.ToDouble(row["ENCASHED"]) - Convert.ToDouble(row["UTILIZED"]);
                            row["CLOSING"] = string.Format("{0:0.##}", row["CLOSING"]);
                        }
                        else if (!string.IsNullOrEmpty(row["LI_OPENING"].ToString()) && !string.IsNullOrEmpty(row["ENCASHED"].ToString()))
                        {
                            row["CLOSING"] = Convert.ToDouble(row["LI_OPENING"]) - Convert.ToDouble(row["ENCASHED"]);
                            row["CLOSING"] = string.Format("{0:0.##}", row["CLOSING"]);
                        }
                        else if (!string.IsNullOrEmpty(row["LI_OPENING"].ToString()) && !string.IsNullOrEmpty(row["UTILIZED"].ToString()))
                        {
                            row["CLOSING"] = Convert.ToDouble(row["LI_OPENING"]) - Convert.ToDouble(row["UTILIZED"]);
                            row["CLOSING"] = string.Format("{0:0.##}", row["CLOSING"]);
                        }
                        else
                        {
                            row["CLOSING"] = row["LI_OPENING"];
                        }

                        // Empty encashed and closing values display as "0.00".
                        if (string.IsNullOrEmpty(row["ENCASHED"].ToString()))
                        {
                            row["ENCASHED"] = "0.00";
                        }
                        if (string.IsNullOrEmpty(row["CLOSING"].ToString()))
                        {
                            row["CLOSING"] = "0.00";
                        }

                    }
                }

                this.GridLeave.DataSource = ds.Tables[0];
            }
        }

        /// <summary>
        /// Loads this request's attendance lines and adds default "00:00:00" manual time columns.
        /// ItemDataBound replaces these from the roster.
        /// </summary>
        private void AttendanceGrid(int n)
        {

            IBLTempWFAttendence _bl = EssBLFactory.GetTempWFAttendence();
            DataSet ds = (DataSet)_bl.GetTempWFAttbyCriteria(lblWF_Id.Text, lblTmp_Id.Text, lblSeqNo.Text).GetMaster();

            // The table is stored in view state through dtAttendence before columns are added;
            // later NeedDataSource calls read it back from there.
            dtAttendence = ds.Tables[0];
            dtAttendence.Columns.Add("M_TIME_IN");
            dtAttendence.Columns.Add("M_TIME_OUT");
            for (int c = 0; c <= dtAttendence.Rows.Count - 1; c++)
            {
                dtAttendence.Rows[c]["M_TIME_IN"] = "00:00:00";
                dtAttendence.Rows[c]["M_TIME_OUT"] = "00:00:00";
            }
            this.GridAttendance.DataSource = dtAttendence;
        }

        /// <summary>
        /// Feeds the attendance grid from view state so paging and sorting do not query again.
        /// </summary>
        protected void GridAttendance_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Rebinds caused by Rebind() calls, as in PostAttendenceToRoster, do not assign a
                // source here.
                if (e.RebindReason != GridRebindReason.ExplicitRebind)
                {
                    this.GridAttendance.DataSource = dtAttendence;
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// For each attendance row: colours weekend rows, copies roster times into the M_TIME cells
        /// and highlights days that have a leave request. The grid's data keys must include
        /// TWF_DATE and EMP_ID.
        /// </summary>
        protected void GridAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                DateTime dateVal;
                dateVal = Convert.ToDateTime(item.GetDataKeyValue("TWF_DATE"));
                string year = dateVal.Year.ToString();
                string attendanceDate = dateVal.ToString("dd-MMM-yyyy");
                if (!string.IsNullOrWhiteSpace(attendanceDate))
                {
                    IBLTempWFAttendence _blPlan = EssBLFactory.GetTempWFAttendence();
                    IEnvelope _env = new Envelope();
                    string criteria = string.Empty;
                    criteria = ((GridEditableItem)item).GetDataKeyValue("EMP_ID").ToString();
                    DataSet dsEmployeeCode = (DataSet)_blPlan.GetEmployeeDatabyEmpID(criteria).GetMaster();

                    // Rows whose day name contains "saturday" or "sunday" turn pale green.
                    if (((GridEditableItem)item)["TWF_DAY"].Text.ToString().ToLower().Contains("saturday")
                            || ((GridEditableItem)item)["TWF_DAY"].Text.ToString().ToLower().Contains("sunday"))
                    {
                        item.BackColor = System.Drawing.Color.PaleGreen;
                    }

                    // An existing roster row supplies the manual in and out times shown beside the
                    // requested ones.
                    DataSet _ds = (DataSet)_blPlan.SelectRosterAttenByEmpcodeandCri(((GridEditableItem)item)["EMP_CODE"].Text, ((GridEditableItem)item)["PERIOD"].Text, dateVal).GetMaster();

                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        ((GridEditableItem)item)["M_TIME_IN"].Text = Convert.ToDateTime(_ds.Tables[0].Rows[0]["RSD_DATEENTRYTIME"].ToString()).ToString("HH:mm:ss");
                        ((GridEditableItem)item)["M_TIME_OUT"].Text = Convert.ToDateTime(_ds.Tables[0].Rows[0]["RSD_DATELEAVETIME"].ToString()).ToString("HH:mm:ss");
                    }

                    // The employee-code lookup must return a row. A leave request on that date
                    // turns the row aquamarine, replacing the weekend colour.
                    DataSet dsLeaveRequest = (DataSet)_blPlan.CheckLeaveRequestDate(dsEmployeeCode.Tables[0].Rows[0]["EMP_CODE"].ToString(), Convert.ToDateTime(attendanceDate)).GetMaster();
                    if (dsLeaveRequest != null)
                    {
                        if (dsLeaveRequest.Tables[0].Rows.Count > 0)
                        {
                            item.BackColor = System.Drawing.Color.Aquamarine;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Fills the action list with the actions of the stage row matching this workflow and
        /// current stage, behind a "Please Select" entry at index 0.
        /// </summary>
        private void BindWFAction(string _wfID, int _currStage)
        {
            DataSet ds = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfID, _currStage);

            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string _wsgID = ds.Tables[0].Rows[0]["WSG_ID"].ToString();
                    DataSet _dstemplateAction = CommonMethods.GetWorkFlowStageActionByStageID(_wsgID);

                    // ID joins WAC_ID and WAC_DESCRIPTION with a comma, the format every handler
                    // splits on.
                    _dstemplateAction.Tables[0].Columns.Add("ID");

                    foreach (DataRow dr in _dstemplateAction.Tables[0].Rows)
                    {
                        dr["ID"] = dr["WAC_ID"] + "," + dr["WAC_DESCRIPTION"];
                    }
                    ddlAction.DataSource = _dstemplateAction.Tables[0];
                    ddlAction.DataTextField = "WAC_TITLE";
                    ddlAction.DataValueField = "ID";
                    ddlAction.DataBind();
                    ddlAction.Items.Insert(0, new ListItem("Please Select", "0"));
                }
            }
            // Stage 0 also gets "Please Select" and a "Response" entry whose value carries action
            // id 5 and description "Responded". Both are inserted ahead of any bound items.
            if (_currStage == 0)
            {
                ddlAction.Items.Insert(0, new ListItem("Please Select", "0"));
                ddlAction.Items.Insert(1, new ListItem("Response", "5,Responded"));
            }

        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal. Null is
        /// returned as null.
        /// </summary>
        private static string EscapeSqlText(string _value)
        {
            if (_value == null)
                return _value;
            return _value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only names made of letters, digits and underscores; anything else, including
        /// empty text, throws "Invalid table name".
        /// </summary>
        private static string CheckTableName(string _name)
        {
            if (string.IsNullOrEmpty(_name) || !_name.All(c => char.IsLetterOrDigit(c) || c == '_'))
                throw new Exception("Invalid table name");
            return _name;
        }

        /// <summary>
        /// Builds the INSERT for the history row of this action, with the next serial number,
        /// actor, active period, comment, show-comment flag, action description, submit time,
        /// evidence tag and creator. It also rewrites lblHisTableName with the normalized table
        /// name.
        /// </summary>
        private string MakeInsertHistoryScript(IBLCreateTemplateRequest _bl)
        {
            Database dBase = DatabaseFactory.CreateDatabase();
            string insertScript = string.Empty;
            string hisComment = string.Empty;
            string action = string.Empty;
            int isShow = 0;

            // The table name "Tabc def" becomes "HABC_DEF". CheckTableName rejects any other
            // character before the name reaches the SQL.
            string hisTName = CheckTableName("H" + lblTmpTableName.Text.Substring(1).Replace(" ", "_").ToUpper());
            lblHisTableName.Text = hisTName;
            int sequenceNo = Convert.ToInt32(lblSeqNo.Text);
            // The serial number is fetched before the insert, so two submits at the same moment
            // can compute the same value.
            int serialNo = _bl.GetNexMaxSerialNumber(hisTName, lblTmp_Id.Text, sequenceNo);

            // The checkbox controls HIS_SHOW_COMMENT, which BindRequestHistory uses to hide or
            // show the comment.
            if (chkComment.Checked)
                isShow = 1; // show comment
            else
                isShow = 0; //--do not show comment

            hisComment = EscapeSqlText(txtComment.Text);
            // The stored status is the action's description half, escaped like the other text
            // values.
            if (ddlAction.SelectedIndex > 0)
                action = EscapeSqlText(ddlAction.SelectedValue.Split(',')[1]);
            else
                throw new Exception("Please Select Action");

            // The provider's type name decides the date syntax: Oracle gets to_date with a 24-hour
            // pattern, and SQL Server gets a "dd/MMM/yyyy hh:mm:ss tt" literal.
            if (dBase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                insertScript = "INSERT INTO "
                    + hisTName + " (SERIAL_NO,TMP_ID,FLD_SEQUENCENO,EMP_ID,CLP_ID,HIS_COMMENTS,HIS_SHOW_COMMENT,HIS_STATUS,HIS_SUBMIT_DATE,HIS_EVIDENCE_TAG,CREATOR_EMP_ID)"
                    + " VALUES(" + serialNo + ",'" + EscapeSqlText(lblTmp_Id.Text) + "'," + sequenceNo + ",'" + CommonMethods.UserContext.EmployeeID + "','" + CommonMethods.UserContext.ActivePeriodID + "','"
                    + hisComment + "'," + isShow + ",'" + action + "'," + "to_date('" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS'),'" + EscapeSqlText(lblEvidenceTag.Text) + "','" + EscapeSqlText(lblCreatorEmpId.Text) + "')";
            }
            else if (dBase.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                insertScript = "INSERT INTO "
                    + hisTName + " (SERIAL_NO,TMP_ID,FLD_SEQUENCENO,EMP_ID,CLP_ID,HIS_COMMENTS,HIS_SHOW_COMMENT,HIS_STATUS,HIS_SUBMIT_DATE,HIS_EVIDENCE_TAG,CREATOR_EMP_ID)"
                    + " VALUES(" + serialNo + ",'" + EscapeSqlText(lblTmp_Id.Text) + "'," + sequenceNo + ",'" + CommonMethods.UserContext.EmployeeID + "','" + CommonMethods.UserContext.ActivePeriodID + "','"
                    + hisComment + "'," + isShow + ",'" + action + "'," + "'" + System.DateTime.Now.ToString("dd/MMM/yyyy hh:mm:ss tt") + "','" + EscapeSqlText(lblEvidenceTag.Text) + "','" + EscapeSqlText(lblCreatorEmpId.Text) + "')";
            }
            // With neither provider matched, the script is empty.
            return insertScript;
        }

        /// <summary>
        /// Builds the history INSERT for a cancel, with status "Canceled" and the current user id
        /// in ACTOR_USER_ID instead of the evidence and creator columns.
        /// </summary>
        private string MakeInsertHistoryScriptForCancelRequest(IBLCreateTemplateRequest _bl)
        {
            Database dBase = DatabaseFactory.CreateDatabase();
            string insertScript = string.Empty;
            string hisComment = string.Empty;
            string action = string.Empty;
            int isShow = 0;

            string hisTName = CheckTableName("H" + lblTmpTableName.Text.Substring(1).Replace(" ", "_").ToUpper());
            lblHisTableName.Text = hisTName;
            int sequenceNo = Convert.ToInt32(lblSeqNo.Text);
            int serialNo = _bl.GetNexMaxSerialNumber(hisTName, lblTmp_Id.Text, sequenceNo);

            if (chkComment.Checked)
                isShow = 1; // show comment
            else
                isShow = 0; //--do not show comment
            hisComment = EscapeSqlText(txtComment.Text);
            // The status is fixed; no action needs to be selected for a cancel.
            action = "Canceled";

            if (dBase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Same provider-specific date handling as MakeInsertHistoryScript.
                insertScript = "INSERT INTO "
                    + hisTName + " (SERIAL_NO,TMP_ID,FLD_SEQUENCENO,EMP_ID,CLP_ID,HIS_COMMENTS,HIS_SHOW_COMMENT,HIS_STATUS,HIS_SUBMIT_DATE,ACTOR_USER_ID)"
                    + " VALUES(" + serialNo + ",'" + EscapeSqlText(lblTmp_Id.Text) + "'," + sequenceNo + ",'" + CommonMethods.UserContext.EmployeeID + "','" + CommonMethods.UserContext.ActivePeriodID + "','"
                    + hisComment + "'," + isShow + ",'" + action + "'," + "to_date('" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS'), '" + CommonMethods.UserContext.UserID + "')";
            }
            else if (dBase.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                insertScript = "INSERT INTO "
                    + hisTName + " (SERIAL_NO,TMP_ID,FLD_SEQUENCENO,EMP_ID,CLP_ID,HIS_COMMENTS,HIS_SHOW_COMMENT,HIS_STATUS,HIS_SUBMIT_DATE,ACTOR_USER_ID)"
                    + " VALUES(" + serialNo + ",'" + EscapeSqlText(lblTmp_Id.Text) + "'," + sequenceNo + ",'" + CommonMethods.UserContext.EmployeeID + "','" + CommonMethods.UserContext.ActivePeriodID + "','"
                    + hisComment + "'," + isShow + ",'" + action + "'," + "'" + System.DateTime.Now.ToString("dd/MMM/yyyy hh:mm:ss tt") + "','" + CommonMethods.UserContext.UserID + "')";
            }
            return insertScript;
        }

        /// <summary>
        /// Returns 1 when the given stage is past the workflow's WF_NOOFSTAGES, else 0. With 3
        /// stages, stage 4 gives 1 and stage 3 gives 0; with no workflow row, any stage above 0
        /// gives 1.
        /// </summary>
        private int CheckNoofStageEqualToCurrentStage(int _currntstage)
        {
            int noOfStages = 0;
            IBLWF _blWF = WFBLFactory.GetWF();
            IEnvelope _env = new Envelope();
            WFSchema wfSchema = new WFSchema();
            wfSchema.WorkFlowID = lblWF_Id.Text;
            _env.SetMaster(wfSchema);
            DataSet dsWF = (DataSet)(_blWF.GetByID(_env)).GetMaster();
            if (dsWF.Tables[0].Rows.Count > 0)
                noOfStages = Convert.ToInt32(dsWF.Tables[0].Rows[0]["WF_NOOFSTAGES"]);

            if (_currntstage > noOfStages)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Marks the request completed when the next stage passes the last one, or when the action
        /// is "Posted".
        /// </summary>
        private void UpdateTemplateCompletedTag(int _currStage, IBLCreateTemplateRequest _bll)
        {
            int isstageEqu = 0;
            int hasCompletedStatus = 0;
            isstageEqu = CheckNoofStageEqualToCurrentStage(_currStage);
            if (isstageEqu == 1)
                hasCompletedStatus = _bll.EditTemplateCompletedTag(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), 1); //1 = completed

            // "Posted" completes the request regardless of stage.
            if (lblRequestAction.Text.Trim() == "Posted")
            {
                hasCompletedStatus = _bll.EditTemplateCompletedTag(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), 1); //1 = completed
            }
        }

        /// <summary>
        /// Loads the request's history, adds ACTIONBY as first plus last name and COMMENT shown
        /// only when HIS_SHOW_COMMENT is 1. It assigns the grid source without binding and keeps
        /// the data for emails.
        /// </summary>
        private void BindRequestHistory()
        {
            IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();
            DataSet ds = (DataSet)_bl.GetRequestHistoryByTmpIdAndSeqNo(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();

            if (ds.Tables[0].Rows[0] != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ds.Tables[0].Columns.Add("ACTIONBY");
                    ds.Tables[0].Columns.Add("COMMENT");

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        // HIS_SHOW_COMMENT must be numeric; a hidden comment shows as empty text.
                        if (Convert.ToInt32(dr["HIS_SHOW_COMMENT"]) == 1)
                            dr["COMMENT"] = dr["HIS_COMMENTS"];
                        else
                            dr["COMMENT"] = "";
                        dr["ACTIONBY"] = dr["EMP_FIRSTNAME"] + " " + dr["EMP_LASTNAME"];


                    }
                }
            }

            else
            {
                throw new Exception("Bind Request History Dataset");
            }


            // Callers call WSGrid.DataBind when they need the grid redrawn now.
            WSGrid.DataSource = ds.Tables[0];
            _dstemplateHis = ds;
        }

        /// <summary>
        /// Re-applies the panel choice from Htag after postbacks. "1" shows cancel, any other value
        /// shows actions, and a missing value leaves both as they are.
        /// </summary>
        private void ControlActionAndCancelButton()
        {
            if (!string.IsNullOrEmpty(Request.QueryString["Htag"]))
                if (Request.QueryString["Htag"].ToString() != "1")
                {
                    tbAction.Style["display"] = "";
                    tbCancel.Style["display"] = "none";
                }
                else
                {
                    tbCancel.Style["display"] = "";
                    tbAction.Style["display"] = "none";
                }
        }

        /// <summary>
        /// Enables cancel only when the logged-in employee created the request and the Canceltag
        /// parameter is "0". Otherwise the button is disabled and its onclick returns false.
        /// </summary>
        private void CheckLoginUserSubmitStatus()
        {
            IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();

            DataSet dsRecord = (DataSet)_bl.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();
            if (dsRecord.Tables[0].Rows.Count > 0)
            {
                lblCreatorEmpId.Text = dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString();
                // Canceltag is read without a null check, so it must be in the query string
                // whenever a history record exists.
                if (dsRecord.Tables[0].Rows[0]["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID && Request.QueryString["Canceltag"].ToString() == "0")
                {
                    btnCancel.Enabled = true;
                    btnCancel.CssClass = "";
                    btnCancel.CssClass = "button";
                }
                else
                {
                    btnCancel.Enabled = false;
                    btnCancel.Attributes.Add("OnClick", "javascript:// return false;");
                    btnCancel.CssClass = "";
                    btnCancel.CssClass = "button-d";
                }
            }
            else
                btnCancel.Enabled = false;
        }

        /// <summary>
        /// Moves the stored stage by the title of the selected action. Accept, Approve and Submit
        /// go forward one stage, Inquiry goes back one, Hold keeps the stage, Reject and Close set
        /// the completed tag, and Response only computes the stage.
        /// </summary>
        private void CheckActionStage(int _currStage, IBLCreateTemplateRequest _bl)
        {
            int nextStage;
            int result = 0;
            string action = string.Empty;
            IBLWFActions _blActions = (IBLWFActions)WFBLFactory.GetWFActions();

            IEnvelope _env = new Envelope();

            if (ddlAction.SelectedIndex > 0)
            {
                _env.SetMaster(ddlAction.SelectedValue.Split(',')[0]);
                DataSet _dsData = (DataSet)_blActions.GetByID(_env).GetMaster();
                if (_dsData.Tables[0].Rows.Count > 0)
                    action = _dsData.Tables[0].Rows[0]["WAC_TITLE"].ToString();

                // Unknown titles, or an empty title when the action row is missing, change
                // nothing.
                switch (action)
                {
                    case "Accept":
                        nextStage = _currStage + 1;
                        result = _bl.EditTemplateCurrentStage(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), nextStage);
                        break;
                    case "Reject":
                        nextStage = _currStage;
                        result = _bl.EditTemplateCompletedTag(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), 1); //1 = completed
                        break;
                    case "Inquiry":
                        nextStage = _currStage - 1;
                        result = _bl.EditTemplateCurrentStage(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), nextStage);
                        break;
                    case "Approve":
                        nextStage = _currStage + 1;
                        result = _bl.EditTemplateCurrentStage(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), nextStage);
                        break;
                    case "Response":
                        nextStage = _currStage + 1;
                        break;
                    case "Close":
                        nextStage = _currStage;
                        result = _bl.EditTemplateCompletedTag(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), 1); //1 = completed
                        break;
                    case "Submit":
                        nextStage = _currStage + 1;
                        result = _bl.EditTemplateCurrentStage(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), nextStage);
                        break;
                    case "Hold":
                        nextStage = _currStage;
                        result = _bl.EditTemplateCurrentStage(lblTmpTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), nextStage);
                        break;
                }
            }
        }

        /// <summary>
        /// Saves one actor record for each employee selected in the popup for the next stage. It
        /// then notifies and closes the popup.
        /// </summary>
        private void SubmitActor()
        {
            int result = 0;
            IBLWFModifyActor _iblModifyActor = (IBLWFModifyActor)WFBLFactory.GetWFModifyActor();
            IEnvelope _env = new Envelope();
            List<object> modifyActor = new List<object>();
            WFModifyActorSchema wfmod;
            int valueCount = 0;
            foreach (ListItem objItem in this.lstActorModifiy.Items)
            {
                wfmod = new WFModifyActorSchema();
                // A schema is created for every item, but only selected items are filled and
                // added.
                if (objItem.Selected)
                {
                    wfmod.WorkFlowID = lblWF_Id.Text;
                    wfmod.StageID = lblWSGId.Text;
                    wfmod.TemplateID = lblTmp_Id.Text;
                    wfmod.TemplateSequenceNo = Convert.ToInt32(lblSeqNo.Text);
                    wfmod.StageSeqNo = Convert.ToInt32(lblNextStage.Text);
                    wfmod.EmployeeID = objItem.Value;
                    modifyActor.Add(wfmod);
                    valueCount++;
                }
            }

            // At least one employee must be selected.
            if (valueCount == 0)
                throw new Exception("Please Select Employee.");
            // The list is published before the insert; btnOk_Click clears it when the popup
            // closes.
            GlobalVariableClass.LstActorModify = modifyActor;
            _env.SetMaster(modifyActor);
            // Only a result of 1 shows success, refreshes history, emails and hides the popup.
            result = _iblModifyActor.Insert(_env);
            if (result == 1)
            {
                imgsuccess2.Visible = true;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage2, "Request Sent Successfully.", MessageType.Success);

                BindRequestHistory();
                CommonMethods.SendingEmailForEssTemplate(lblWF_Id.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), Convert.ToInt32(lblCurrStage_No.Text), _dstemplateData, _dstemplateHis, lblTmpName.Text, lblHisTableName.Text, lblLastActionByUserId.Text);

                ModalPopupActor.Hide();
            }
        }

        /// <summary>
        /// Saves a single actor record for the next stage with the text "Default Workflow" as its
        /// employee.
        /// </summary>
        private void SubmitDefaultWorrkFlowOnCrossButton()
        {
            int result = 0;
            IBLWFModifyActor _iblModifyActor = (IBLWFModifyActor)WFBLFactory.GetWFModifyActor();
            IEnvelope _env = new Envelope();
            List<object> modifyActor = new List<object>();
            WFModifyActorSchema wfmod = new WFModifyActorSchema();
            wfmod.WorkFlowID = lblWF_Id.Text;
            wfmod.StageID = lblWSGId.Text;
            wfmod.TemplateID = lblTmp_Id.Text;
            wfmod.TemplateSequenceNo = Convert.ToInt32(lblSeqNo.Text);
            wfmod.StageSeqNo = Convert.ToInt32(lblNextStage.Text);
            wfmod.EmployeeID = "Default Workflow";
            modifyActor.Add(wfmod);
            _env.SetMaster(modifyActor);
            result = _iblModifyActor.Insert(_env);

        }

        /// <summary>
        /// Checks whether the given stage lets the actor choose the next actors. If so, it fills
        /// the list and shows the popup; otherwise, or when no stage row exists, it refreshes
        /// history and emails.
        /// </summary>
        private void CheckWorkFlowStageActorModifiable(int _currStage, string _tableName)
        {
            IBLWFStages _blStage = (IBLWFStages)WFBLFactory.GetWFStages();
            DataSet _dsData = (DataSet)_blStage.GetActorModifiableStage(lblWF_Id.Text, _currStage.ToString()).GetMaster();
            if (_dsData.Tables[0].Rows.Count > 0)
            {
                lblWSGId.Text = _dsData.Tables[0].Rows[0]["WSG_ID"].ToString();
                if (!string.IsNullOrEmpty(_dsData.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString()))
                    if (_dsData.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString() == "1")
                    {
                        CheckWorkFlowForActorModifiable(_currStage, _tableName);
                        this.ModalPopupActor.Show();
                    }
                    else
                    {
                        BindRequestHistory();
                        CommonMethods.SendingEmailForEssTemplate(lblWF_Id.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), Convert.ToInt32(lblCurrStage_No.Text), _dstemplateData, _dstemplateHis, lblTmpName.Text, lblHisTableName.Text, lblLastActionByUserId.Text);
                    }
            }
            else
            {
                BindRequestHistory();
                CommonMethods.SendingEmailForEssTemplate(lblWF_Id.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), Convert.ToInt32(lblCurrStage_No.Text), _dstemplateData, _dstemplateHis, lblTmpName.Text, lblHisTableName.Text, lblLastActionByUserId.Text);
            }
        }

        /// <summary>
        /// Fills the actor list according to the stage's WSG_ACTORS value: "0" immediate boss, "1"
        /// the stage's specific employees, "2" the stage's roles for this template. Any other value
        /// leaves the list as it was.
        /// </summary>
        private void CheckWorkFlowForActorModifiable(int _currStage, string _tableName)
        {
            DataSet _dsResult = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(lblWF_Id.Text, _currStage);
            if (_dsResult != null && _dsResult.Tables != null && _dsResult.Tables[0].Rows[0] != null && _dsResult.Tables[0].Rows != null)
            {
                if (_dsResult.Tables[0].Rows.Count > 0)
                {
                    IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();
                    ImplementTemplate _implementTemplate = new ImplementTemplate();

                    // Rows[0] must exist here; the null checks above do not cover an empty table.
                    switch (_dsResult.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                    {
                        case "0":

                            //Get recommendee , just the very boss
                            DataSet _dsBoss = new DataSet();
                            // The boss is looked up for the logged-in employee, not for the
                            // request creator.
                            _dsBoss = CommonMethods.GetImmediateBossByEmpID(CommonMethods.UserContext.EmployeeID);
                            if (_dsBoss.Tables[0].Rows.Count > 0)
                            {
                                BindActorListBox(_dsBoss);
                            }

                            break;
                        case "1":
                            // The specific employees come from the stage id.
                            DataSet _dsSpecificEmployee = CommonMethods.GetSpecificEmployee(_dsResult.Tables[0].Rows[0]["WSG_ID"].ToString());
                            if (_dsSpecificEmployee.Tables[0].Rows.Count > 0)
                            {
                                BindActorListBox(_dsSpecificEmployee);
                            }

                            break;
                        case "2":


                            // Roles are resolved against the stage, template and table, with the
                            // "ESS" argument.
                            DataSet _dsTemplateRoles = CommonMethods.GetSpecificRoles(_dsResult.Tables[0].Rows[0]["WSG_ID"].ToString(), lblTmp_Id.Text, _tableName, "ESS");
                            if (_dsTemplateRoles.Tables[0].Rows.Count > 0)
                            {
                                BindActorListBox(_dsTemplateRoles);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the workflow's row has WFE_ID "5". A missing row gives false.
        /// </summary>
        private bool CheckAttendanceEntity()
        {
            IBLWF _blwf = WFBLFactory.GetWF();
            IBLCalenderPeriod _blCal = SetupBLFactory.GetCalenderPeriod();
            IEnvelope environment = new Envelope();
            environment.SetMaster(lblWF_Id.Text);
            DataSet dsWF = (DataSet)(_blwf.GetByID(environment)).GetMaster();
            if (dsWF.Tables[0].Rows.Count > 0)
            {
                if (dsWF.Tables[0].Rows[0]["WFE_ID"].ToString() == "5")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lists employees for the given RTID value as actor choices.
        /// </summary>
        private void SelectMangersAndOthersExceptImmediate(int _rtid)
        {
            IBLEmployee _bl = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)_bl.GetEmployeeByRTID(_rtid).GetMaster();
            BindActorListBox(ds);
        }

        /// <summary>
        /// EMP_ID is the value SubmitActor stores for each selected item.
        /// </summary>
        private void BindActorListBox(DataSet _ds)
        {
            lstActorModifiy.DataSource = _ds.Tables[0];
            lstActorModifiy.DataTextField = "EMPFULLNAME";
            lstActorModifiy.DataValueField = "EMP_ID";
            lstActorModifiy.DataBind();
        }

        /// <summary>
        /// For workflow type "6" and action "Posted", a claim amount text of exactly "0" throws
        /// "Please Enter Claim Amount".
        /// </summary>
        public void CheckEntityIsReimbursment(string _action)
        {
            IBLWF _bl = WFBLFactory.GetWF();
            IEnvelope environment = new Envelope();
            WFSchema wfSchema = new WFSchema();
            wfSchema.WorkFlowID = lblWF_Id.Text;
            environment.SetMaster(wfSchema);
            DataSet dsWF = (DataSet)(_bl.GetByID(environment)).GetMaster();
            if (dsWF.Tables[0].Rows[0]["WFE_ID"].ToString() == "6")
            {
                if (_action == "Posted")
                {
                    if (txtClaimAmount.Text == "0")
                        throw new Exception("Please Enter Claim Amount");
                }
            }

        }

        #region ---------Request the Expense Detail form Posting page----

        /// <summary>
        /// Binds the request's expense lines right away, since Page_Load calls this only on first
        /// load.
        /// </summary>
        private void BindExpenseDetail()
        {
            IBLCreateTemplateRequest _blCreateTmp = WFBLFactory.GetCreateTemplateRequest();
            DataSet ds = (DataSet)_blCreateTmp.GetExpenseDetailForTemplate(lblWF_Id.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();
            RadGridExpense.DataSource = ds.Tables[0];
            RadGridExpense.DataBind();
        }
        #endregion


        /// <summary>
        /// Returns CY_SYEAR for the active period, or 0 when no row comes back.
        /// </summary>
        private int GetYearFromPeriod()
        {
            IBLLeaveDetail _blLeaveDetail = EssBLFactory.GetLeaveDetail();
            IEnvelope _env = new Envelope();
            DataSet _dsData = new DataSet();
            _dsData = (DataSet)_blLeaveDetail.GetPeriodforleave((CommonMethods.UserContext.ActivePeriodID)).GetMaster();
            int _newPeriod = 0;
            if (_dsData.Tables.Count > 0)
            {
                if (_dsData.Tables[0].Rows.Count > 0)
                {
                    _newPeriod = Convert.ToInt32(_dsData.Tables[0].Rows[0]["CY_SYEAR"]);
                }
            }
            return _newPeriod;

        }


        /// <summary>
        /// Rewrites leave detail totals per period for the creator. It reads the day-level leave
        /// form rows for the range, marks the first row of each run of equal PeriodID, deletes the
        /// existing detail for that period and inserts the period's day count.
        /// </summary>
        private void InsertLeaveDetailNew(string Empcode, DateTime _startDate, DateTime _endDate)
        {
            string leavetypeid = GetLeaveTypeByLeaveCode();
            int result = 0;
            IBLLeaveDetail iblleaveDetail = EssBLFactory.GetLeaveDetail();
            IEnvelope envldeail = new Envelope();
            LeaveDetailSchema lvlSchema = new LeaveDetailSchema();
            IBLWFTemplate _WFTemp = WFBLFactory.GetWFTemplate();
            DataSet ds = (DataSet)(_WFTemp.GetRequestInitiatorCheckBox(lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text), lblTmpTableName.Text, lblCreatorEmpId.Text).GetMaster());
            // The first day of the start month is passed to the lookup along with the range.
            DateTime _firstDayOfMonth = new DateTime(_startDate.Year, _startDate.Month, 1).Date;
            DataSet _ds = null;

            // LeavesTotalDays "1" uses the lookup filtered by leave type. Otherwise all leave
            // types in the range are returned.
            if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
            {
                _ds = (DataSet)iblleaveDetail.check_leave_Form_details(Empcode, leavetypeid, _startDate, _endDate, _firstDayOfMonth).GetMaster();
            }
            else
            {
                _ds = (DataSet)iblleaveDetail.check_leave_Form_detail(Empcode, _startDate, _endDate, _firstDayOfMonth).GetMaster();
            }


            int tempPeriod = 0;
            // Rows must arrive grouped by period. For periods 7, 7, 8 the first and third rows get
            // LFD_IFUTURE "2".
            for (int i = 0; i < _ds.Tables[0].Rows.Count; i++)
            {

                if (i == 0)
                {
                    tempPeriod = Convert.ToInt32(_ds.Tables[0].Rows[i]["PeriodID"].ToString());
                    _ds.Tables[0].Rows[i]["LFD_IFUTURE"] = "2";
                }

                if (i != 0)
                {
                    if (Convert.ToInt32(_ds.Tables[0].Rows[i]["PeriodID"].ToString()) != tempPeriod)
                    {
                        tempPeriod = Convert.ToInt32(_ds.Tables[0].Rows[i]["PeriodID"].ToString());
                        _ds.Tables[0].Rows[i]["LFD_IFUTURE"] = "2";
                    }
                }
            }
            // One marked row per period is copied out to drive the delete and insert loop.
            DataTable _dt = _ds.Tables[0].Select("LFD_IFUTURE = '2'").CopyToDataTable();

            if (_ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < _dt.Rows.Count; i++)
                {
                    // The year of the active period, looked up inside the loop for each period.
                    int getPeriodYear = GetYearFromPeriod();

                    // Deletes use the leave type and the active period's year under
                    // LeavesTotalDays "1", otherwise the year of the row's from-date.
                    if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
                    {
                        result = iblleaveDetail.DeleteLeaveDetails(_dt.Rows[i]["lfd_semployee"].ToString(), _dt.Rows[i]["PeriodID"].ToString(), getPeriodYear.ToString(), leavetypeid.ToString());
                    }
                    else
                    {
                        result = iblleaveDetail.DeleteLeaveDetail(_dt.Rows[i]["lfd_semployee"].ToString(), _dt.Rows[i]["PeriodID"].ToString(), Convert.ToDateTime(_dt.Rows[i]["LFD_DATEAPPLIED_FROM"].ToString()).Year.ToString());
                    }
                    lvlSchema.ld_semployee = _dt.Rows[i]["lfd_semployee"].ToString();
                    lvlSchema.ld_iperiod = Convert.ToInt32(_dt.Rows[i]["PeriodID"].ToString());

                    if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
                    {
                        lvlSchema.ld_ileave_year = getPeriodYear;
                    }
                    else
                    {
                        lvlSchema.ld_ileave_year = Convert.ToDateTime(_dt.Rows[i]["LFD_DATEAPPLIED_FROM"].ToString()).Year;
                    }
                    lvlSchema.ld_sleave_type = _dt.Rows[i]["lfd_sleave_type"].ToString();
                    lvlSchema.ld_icashed_leaves = 0;
                    lvlSchema.ld_decrate_per_day = 0.0M;
                    lvlSchema.ld_decamount = 0.0M;
                    lvlSchema.ld_ileave_calc_period = Convert.ToInt32(_dt.Rows[i]["PeriodID"].ToString());
                    lvlSchema.ld_decJoin_Fset_LWP = 0;


                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds.Tables[0].Columns.Contains("HALF_LEAVE"))
                        {
                            if (ds.Tables[0].Rows[0]["HALF_LEAVE"] != null && ds.Tables[0].Rows[0]["HALF_LEAVE"].ToString() == "1")
                            {
                                // Each period's total is its count of day rows. With periods 7, 7,
                                // 8 that gives 2 and 1, or 1.5 and 0.5 when HALF_LEAVE is "1".
                                lvlSchema.ld_ileave = Convert.ToInt32(_ds.Tables[0].Compute("Count(PeriodID)", " PeriodID = " + Convert.ToInt32(_dt.Rows[i]["PeriodID"].ToString()))) - 0.5;
                            }
                            else
                                lvlSchema.ld_ileave = Convert.ToInt32(_ds.Tables[0].Compute("Count(PeriodID)", " PeriodID = " + Convert.ToInt32(_dt.Rows[i]["PeriodID"].ToString())));

                        }
                        else
                            lvlSchema.ld_ileave = Convert.ToInt32(_ds.Tables[0].Compute("Count(PeriodID)", " PeriodID = " + Convert.ToInt32(_dt.Rows[i]["PeriodID"].ToString())));

                    }
                    else
                    {
                        lvlSchema.ld_ileave = Convert.ToInt32(_ds.Tables[0].Compute("Count(PeriodID)", " PeriodID = " + Convert.ToInt32(_dt.Rows[i]["PeriodID"].ToString())));
                    }

                    envldeail.SetMaster(lvlSchema);
                    result = iblleaveDetail.Insert(envldeail);
                }
            }
            else
            {
                // With no rows in the range, existing detail for the start year is deleted.
                result = iblleaveDetail.DeleteLeaveDetail(Empcode, tempPeriod.ToString(), Convert.ToString(_startDate.Year));
            }
        }


        /// <summary>
        /// Posts an approved leave into payroll. It checks the start and end periods and the leave
        /// calendar, writes one leave form record per day (editing days that already exist), then
        /// rebuilds the period leave totals through InsertLeaveDetailNew.
        /// </summary>
        private void PostingLeavesInHcm()
        {
            List<Object> attlvl = new List<object>();
            int periodIDForST = 0;
            int periodIDForEND = 0;
            string leavetypeid = GetLeaveTypeByLeaveCode();
            IBLCalenderPeriod _blCalPeriod = SetupBLFactory.GetCalenderPeriod();
            DateTime _stTime = Convert.ToDateTime(lblLeaveFromDate.Text);
            DateTime _edTime = Convert.ToDateTime(lblLeaveToDate.Text);
            DateTime _firstDayOfMonth = _stTime;
            DateTime _lastDayOfMonth = _edTime;
            // The periods holding the start and end dates are looked up; a row with no period id
            // stops posting.
            DataSet _dsPeriod = (DataSet)_blCalPeriod.GetPeriodAndStartDateByDate(_stTime).GetMaster();
            DataSet _dsPeriod1 = (DataSet)_blCalPeriod.GetPeriodAndStartDateByDate(_edTime).GetMaster();

            if (_dsPeriod != null)
            {
                if (_dsPeriod.Tables[0].Rows.Count > 0)
                {
                    // The period end and start dates found here are kept in local variables only.
                    if (_dsPeriod.Tables[0].Rows[0]["CLP_DATEEND"] != DBNull.Value)
                        _lastDayOfMonth = Convert.ToDateTime(_dsPeriod.Tables[0].Rows[0]["CLP_DATEEND"]);
                    if (_dsPeriod.Tables[0].Rows[0]["CLP_ID"] != DBNull.Value)
                        periodIDForST = Convert.ToInt32(_dsPeriod.Tables[0].Rows[0]["CLP_ID"]);
                    if (periodIDForST == 0)
                        throw new Exception("There is no period for giving from date ( " + _stTime.ToString("dd/MMM/yyyy") + " )");
                }
                if (_dsPeriod1 != null)
                {
                    if (_dsPeriod1.Tables[0].Rows.Count > 0)
                    {
                        if (_dsPeriod1.Tables[0].Rows[0]["CLP_DATESTART"] != DBNull.Value)
                            _firstDayOfMonth = Convert.ToDateTime(_dsPeriod1.Tables[0].Rows[0]["CLP_DATESTART"]);
                        if (_dsPeriod1.Tables[0].Rows[0]["CLP_ID"] != DBNull.Value)
                            periodIDForEND = Convert.ToInt32(_dsPeriod1.Tables[0].Rows[0]["CLP_ID"]);
                        if (periodIDForEND == 0)
                            throw new Exception("There is no period for giving from date ( " + _edTime.ToString("dd/MMM/yyyy") + " )");
                    }
                }
            }
            //Check Leave Type is LWP
            DateTime leaveCalculationFromDate;
            DateTime leaveCalculationToDate;
            DataSet _dsCalandarDates;

            // For an LWP leave type, posting stops when both period ids are lower than the active
            // period id, compared as numbers. The calendar checks below are then skipped.
            if (_blCalPeriod.CheckLeaveTypeisLWP(leavetypeid))
            {
                // A range that touches the active period or a later one passes this check.
                if (periodIDForST < Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID) && periodIDForEND < Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID))
                {
                    throw new Exception(@"The Request Cannot be Posted, Period has been Closed Leave Type Marked As LWP");
                }
            }
            else
            {
                leaveCalculationFromDate = DateTime.Now.Date;
                leaveCalculationToDate = DateTime.Now.Date;
                // The leave calendar must have at least two rows. The range runs from the first
                // row's CL_DATEPERIOD to the second row's CL_DATEPERIOD_END.
                _dsCalandarDates = (DataSet)_blCalPeriod.GetLeaveCalenderPayroll().GetMaster();

                if (_dsCalandarDates != null)
                {
                    if (_dsCalandarDates.Tables[0].Rows.Count == 0)
                    {
                        throw new Exception(@"The Request Cannot be Posted, Leave Calender not Defined check Payroll");
                    }
                    else if (_dsCalandarDates.Tables[0].Rows.Count == 1)
                    {
                        throw new Exception(@"The Request Cannot be Posted, Leave Calender not Defined Properly check Payroll");
                    }
                    else if (_dsCalandarDates.Tables[0].Rows.Count > 1)
                    {
                        leaveCalculationFromDate = Convert.ToDateTime(_dsCalandarDates.Tables[0].Rows[0]["CL_DATEPERIOD"].ToString()).Date;
                        leaveCalculationToDate = Convert.ToDateTime(_dsCalandarDates.Tables[0].Rows[1]["CL_DATEPERIOD_END"].ToString()).Date;
                    }
                }
                // The whole leave range must fall inside the leave calendar.
                if (_stTime < leaveCalculationFromDate || _edTime > leaveCalculationToDate)
                {
                    throw new Exception(@"The Request Cannot be Posted, Leave Dates does not fall in Leave Calender check Payroll");
                }

                // A leave starting before the active period's start triggers the leave allocation
                // email.
                if (_stTime < UXUtilities.GetActivePeriodStartDate().Date)
                {
                    CommonMethods.SendEmailForLeaveAllocationProcessEmployee(lblWF_Id.Text, _dstemplateData, lblTmpName.Text);
                }
            }


            IBLCalenderPeriod _blCal = SetupBLFactory.GetCalenderPeriod();
            string leaveYearSt = string.Empty;
            string leaveYearEd = string.Empty;
            leaveYearSt = _blCal.SelectLeaveYear(periodIDForST);
            leaveYearEd = _blCal.SelectLeaveYear(periodIDForEND);

            IBLLeaveFormDetail _bl = EssBLFactory.GetLeaveFormDetail();
            IEnvelope _env = new Envelope();
            LeaveFormDetailSchema objLeave = new LeaveFormDetailSchema();

            IBLEmployeeManualAttendance _blMAtt = EssBLFactory.GetEmployeeManualAttendance();
            DataSet ds = (DataSet)_blMAtt.GetEmployeeDatabyEmpID(lblCreatorEmpId.Text).GetMaster();

            DateTime startTime = Convert.ToDateTime(lblLeaveFromDate.Text);
            DateTime endTime = Convert.ToDateTime(lblLeaveToDate.Text);
            int total = 0;
            // Same day count as SubmitRequest_Click's LeavesTotalDays "1" case. With any other
            // setting, all days count, including off days.
            if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
            {
                int TotalofLeaveDays = endTime.Subtract(startTime).Days + 1;
                int WeekEnds = CountWeekends(startTime, endTime);
                total = TotalofLeaveDays - WeekEnds;
            }
            else
            {
                total = (endTime.Subtract(startTime).Days + 1);
            }
            int scheduleDays = 0;
            for (int i = 0; i < total; i++)
            {
                // Weekends are skipped only under LeavesTotalDays "1"; the same schema object is
                // reused for each day.
                if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
                    while (startTime.DayOfWeek == DayOfWeek.Saturday || startTime.DayOfWeek == DayOfWeek.Sunday)
                        startTime = startTime.AddDays(1);
                objLeave.LFD_SEMPLOYEE = lblCreatorEmpCode.Text;
                objLeave.LFD_SUSER_FORM = "0";
                objLeave.LFD_DATEAPPLIED_FROM = startTime;
                objLeave.LFD_DATEAPPLIED_TO = startTime;
                objLeave.LFD_DATESANCTIONED_FROM = startTime;
                objLeave.LFD_DATESANCTIONED_TO = startTime;
                objLeave.LFD_DECLEAVEMULTIPLE = 1;
                objLeave.LFD_ReqApp = 1;
                objLeave.LFD_SLEAVE_TYPE = leavetypeid;                
                _env.SetMaster(objLeave);

                // An existing record for the same employee and dates is edited; otherwise a new
                // one is inserted.
                if (_bl.check_leave_form_detail(objLeave.LFD_SEMPLOYEE
                    , objLeave.LFD_DATEAPPLIED_FROM, objLeave.LFD_DATEAPPLIED_TO, objLeave.LFD_DATESANCTIONED_FROM, objLeave.LFD_DATESANCTIONED_TO))
                {
                    scheduleDays = _bl.Edit(_env);
                }
                else
                {
                    scheduleDays = _bl.Insert(_env);
                }
                startTime = startTime.AddDays(1);
            }
            startTime = Convert.ToDateTime(lblLeaveFromDate.Text);
            endTime = Convert.ToDateTime(lblLeaveToDate.Text);
            // Totals are rebuilt from the original range after the day loop has moved startTime
            // forward.
            InsertLeaveDetailNew(lblCreatorEmpCode.Text, startTime, endTime);
        }

        /// <summary>
        /// Looks up LT_CODE for the leave type id in lblAttributeValue. Empty text means no code,
        /// which posting then uses as the leave type.
        /// </summary>
        private string GetLeaveTypeByLeaveCode()
        {
            IBLAttendanceSchedule _bl = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope _env = new Envelope();
            _env.SetMaster(lblAttributeValue.Text);
            string leavetypeID = string.Empty;
            DataSet ds = (DataSet)_bl.GetLeaveCodeByID(_env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                if (ds.Tables[0].Rows[0]["LT_CODE"] != DBNull.Value)
                    leavetypeID = ds.Tables[0].Rows[0]["LT_CODE"].ToString();
            return leavetypeID;
        }

        /// <summary>
        /// Shows the print menu item only when the template's print tag is "1".
        /// </summary>
        private void CheckPrintOption()
        {
            if (lblPrintTag.Text == "1")
            {
                liPrint.Style.Add("Display", "");
            }
            else
            {
                liPrint.Style.Add("Display", "none");

            }

        }
    }
}
