/*
 * Code-behind for a request form page that builds its input fields from a template and supports
 * them with leave, off-day and loan calculations. On the first load it picks the employee: the one
 * held in Session["tmp_emp_id"], or the signed-in user. It may show that employee's picture, and
 * it builds the form for the template id passed as the tmp_id query value. It then prepares the
 * evidence link, the print option and an empty expense grid. The field builders rebuild each
 * control with the value kept in Session["TextDataArray"], and page methods and helpers count off
 * days, list already-booked leave days and work out loan instalments. State lives in ViewState
 * properties, several Session keys and static fields.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data.OracleClient;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Web.Services;
using System.Resources;
using System.Drawing;
using ATTBLL = TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ImplementTemplate : BaseClass, System.Web.UI.ICallbackEventHandler
    {
        /// <summary>
        /// Stored in ViewState, so the DataSet is sent to the browser with the page and comes back
        /// on each postback of this page only. The getter returns null when nothing has been
        /// stored, and both branches return the stored value.
        /// </summary>
        public DataSet _dstemplateData
        {
            get
            {
                DataSet _ds = (DataSet)ViewState["dstemplateData"];
                if (_ds != null)
                    return _ds;
                else
                    return null;
            }
            set { ViewState["dstemplateData"] = value; }
        }
        /// <summary>
        /// Same ViewState round trip as the template data, under its own key; null until something
        /// assigns it.
        /// </summary>
        public DataSet _dstemplateHis
        {
            get
            {
                DataSet _ds = (DataSet)ViewState["dstemplateHis"];
                if (_ds != null)
                    return _ds;
                else
                    return null;
            }
            set { ViewState["dstemplateHis"] = value; }
        }
        /// <summary>
        /// Rows for the expense detail grid. The first load sets this to a fresh table from
        /// CreateExpenseDataTable whenever the expense detail tag label reads "1", including on the
        /// recovery path after an error.
        /// </summary>
        public DataTable dtExpense
        {
            get
            {
                if ((DataTable)ViewState["_dtExpense"] == null)
                    return null;
                else
                    return (DataTable)ViewState["_dtExpense"];
            }
            set { ViewState["_dtExpense"] = value; }
        }
        /// <summary>
        /// Kept in ViewState like the expense rows and null until assigned; the getter only casts
        /// the stored value back to a DataTable.
        /// </summary>
        public DataTable dtAttendence
        {
            get
            {
                if ((DataTable)ViewState["_dtAttendence"] == null)
                    return null;
                else
                    return (DataTable)ViewState["_dtAttendence"];
            }
            set { ViewState["_dtAttendence"] = value; }
        }
        /// <summary>
        /// These fields are static, so every request and every user of the application shares one
        /// copy rather than each page instance holding its own.
        /// </summary>
        private static string[] _columnName;
        private static int _noOfField;
        private static int _currentsatge;
        private string captionDateFrom;
        private string captionDateTo;
        private string captionTotalLeave;
        private string captionExcludedLeave;
        protected System.Web.UI.WebControls.Label lblHeading;
        protected System.Web.UI.UpdatePanel UpdatePanel4;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblTmpId;
        protected System.Web.UI.WebControls.Label lblTmpName;
        protected System.Web.UI.WebControls.Label lblSeqNo;
        protected System.Web.UI.WebControls.Label lblWFId;
        protected System.Web.UI.WebControls.Label lblWSGId;
        protected System.Web.UI.WebControls.Label lblHisTableName;
        protected System.Web.UI.WebControls.Label lblTmpTableName;
        protected System.Web.UI.WebControls.Label lblTemplateName;
        protected System.Web.UI.WebControls.Label lblEvidenceRequrieTag;
        protected System.Web.UI.WebControls.Label lblPrintTag;
        protected System.Web.UI.WebControls.Label lblReimTypeID;
        protected System.Web.UI.WebControls.Label lblReimGroupID;
        protected System.Web.UI.WebControls.Label lblExpenseDetailShowTag;
        protected System.Web.UI.WebControls.Label lblTmpEviTag;
        protected System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected System.Web.UI.WebControls.LinkButton SaveChanges;
        protected System.Web.UI.HtmlControls.HtmlImage aEvi1;
        protected System.Web.UI.WebControls.LinkButton aEvi;
        protected System.Web.UI.HtmlControls.HtmlGenericControl liGenAtt;
        protected System.Web.UI.WebControls.LinkButton btnGenerateAtten;
        protected System.Web.UI.HtmlControls.HtmlGenericControl liPrint;
        protected System.Web.UI.WebControls.LinkButton print;
        protected System.Web.UI.HtmlControls.HtmlImage Img1;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.HtmlControls.HtmlTable tblImage;
        protected System.Web.UI.WebControls.Image Empimg;
        protected System.Web.UI.HtmlControls.HtmlInputHidden chkvalue;
        protected System.Web.UI.HtmlControls.HtmlInputHidden dateFromId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden dateToId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden totalLeaveId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden excludedLeaveId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden exludedLeaves;
        protected System.Web.UI.WebControls.Table ctrlTable;
        protected System.Web.UI.HtmlControls.HtmlTable tbLoan;
        protected System.Web.UI.WebControls.Label lblLoanGridName;
        protected Telerik.Web.UI.RadGrid GridLoan;
        protected System.Web.UI.HtmlControls.HtmlTable tbLeave;
        protected System.Web.UI.WebControls.Label lblLeaveGridName;
        protected Telerik.Web.UI.RadGrid GridLeave;
        protected System.Web.UI.HtmlControls.HtmlTable tbAttendance;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.UpdatePanel UpdatePanel5;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected Telerik.Web.UI.RadGrid GridAttendance;
        protected System.Web.UI.HtmlControls.HtmlTable tbExpenseDetail;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.UpdatePanel UpdateDetail;
        protected Telerik.Web.UI.RadGrid RadGridExpenseDetail;
        protected System.Web.UI.WebControls.Panel PrePopup;
        protected System.Web.UI.WebControls.Label label1;
        protected System.Web.UI.WebControls.ImageButton btnOk;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected System.Web.UI.WebControls.Image imgerror2;
        protected System.Web.UI.WebControls.Image imgsuccess2;
        protected System.Web.UI.WebControls.Label lblMessage2;
        protected System.Web.UI.UpdatePanel UpdatePanel3;
        protected System.Web.UI.WebControls.LinkButton btnSubmitActor;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.ListBox lstActorModifiy;
        protected AjaxControlToolkit.ListSearchExtender lseActorM;
        protected System.Web.UI.WebControls.Button btnModelPopup;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupActor;
        private string _callbackResult;
        private object _callbackState;
        private string _callbackArgument;
        private int _callbackIndex;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers a client function callserver(arg, context) that starts an ASP.NET script
            // callback to this page through ICallbackEventHandler and hands the reply to a client
            // function named ReceiveServerData. It runs on every request, postbacks included.
            String cbReference = Page.ClientScript.GetCallbackEventReference(this, "arg", "ReceiveServerData", "context");
            String callbackScript = "function callserver(arg,context) {" + cbReference + "}";
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "CallServer", callbackScript, true);

            var oBrowscap = System.Web.HttpContext.Current.Request.Browser;
            string browser = oBrowscap.Browser.ToString();
            // Only Chrome gets the margin adjustments. The picture setting decides whether both
            // the picture and the field table are pulled up or the table is only reset to zero.
            if (browser.ToLower() == "chrome")
            {
                // AppSettings returns null for a missing key, so the wfimage setting must exist or
                // the ToString call throws here and again on first load.
                if(System.Configuration.ConfigurationManager.AppSettings["wfimage"].ToString() == "1")
                {
                    Empimg.Style.Add("margin-top", "-0%");
                    ctrlTable.Style.Add("margin-top", "-6%");
                }
                else
                {
                    ctrlTable.Style.Add("margin-top", "-0%");
                }
                
            }
            // Everything below runs only on the first request, not on postbacks. Form state
            // carried across postbacks therefore depends on Session and ViewState rather than
            // being rebuilt here.
            if (!Page.IsPostBack)
            {
                try
                {
                    // Clears the per-form Session keys and hidden inputs. SavedFieldValue then
                    // finds no TextDataArray, so the field builders start with empty or default
                    // values instead of values left from an earlier form.
                    Session["attenGrid"] = "0";
                    Session["TextDataArray"] = null;
                    Session["TextReqArray"] = null;
                    Session["AttachEvidence"] = null;
                    Session["PrintOption"] = null;
                    Session["chkpos"] = null;
                    chkvalue.Value = "";
                    dateFromId.Value = "";
                    dateToId.Value = "";
                    _pressSubmitBtn = 0;

                    // A session-held employee id makes the form act for that employee. Otherwise
                    // the signed-in user's id is used.
                    if (Session["tmp_emp_id"] != null)
                    {
                        emp_id = Session["tmp_emp_id"].ToString();
                        if (System.Configuration.ConfigurationManager.AppSettings["wfimage"].ToString() == "1")
                        {
                            LoadEmpPicture(Session["tmp_emp_id"].ToString());
                            tblImage.Style.Add("display", "block");
                        }
                        else
                        {
                            Empimg.Style.Add("Display", "none");
                        }
                        // Once the held id matches the signed-in user it is removed. A later visit
                        // then falls back to the signed-in user without carrying this value along.
                        if (Session["tmp_emp_id"].ToString() == CommonMethods.UserContext.EmployeeID)
                        {
                            Session["tmp_emp_id"] = null;
                        }
                    }
                    else
                    {
                        emp_id = CommonMethods.UserContext.EmployeeID;
                        if (System.Configuration.ConfigurationManager.AppSettings["wfimage"].ToString() == "1")
                        {
                            LoadEmpPicture(CommonMethods.UserContext.EmployeeID);
                            tblImage.Style.Add("display", "block");
                        }
                        else
                        {
                            Empimg.Style.Add("Display", "none");
                        }
                    }

                    // OnLoad runs before the form is built, so whatever it prepares is in place
                    // when the template controls are created.
                    OnLoad();

                    #region Implement template
                    // Without a tmp_id query value no form is built, and the page shows only what
                    // OnLoad and the picture logic set up.
                    if (Request.QueryString["tmp_id"] != null)
                    {
                        lblTmpId.Text = Request.QueryString["tmp_id"].ToString();
                        CreateControlsAndBindfourColumns(lblTmpId.Text);
                        CheckAttachEvidenceOnClick();
                        CheckPrintOption();

                        // The expense tag label is read after the form is built and the evidence
                        // and print checks have run. When it reads "1", an empty expense table is
                        // bound and the grid's container is unhidden.
                        if (lblExpenseDetailShowTag.Text == "1")
                        {
                            dtExpense = CreateExpenseDataTable();
                            RadGridExpenseDetail.DataSource = dtExpense;
                            RadGridExpenseDetail.DataBind();
                            tbExpenseDetail.Style["display"] = "";
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // A failure while building is handled in two stages. First the message is
                    // mapped to a number, and for zero the evidence link, print option and expense
                    // grid are still set up. Any error thrown while doing that is shown as a
                    // message.
                    try
                    {
                        Int32 no = CORE.Utilities.GetExceptionMessageFoExitsTable(ex.Message);
                        // Only a result of zero leads to the recovery steps. For any other number
                        // nothing further is done and no message is shown.
                        if (no == 0)
                        {
                            if (lblEvidenceRequrieTag.Text == "1")
                            {
                                Session["AttachEvidence"] = 1;
                                lblSeqNo.Text = "1";
                                // Each query value is URL-encoded and then escaped for a
                                // JavaScript string, so it cannot break out of the quoted URL
                                // inside the onclick text. The sequence number is forced to "1"
                                // just before.
                                aEvi.Attributes.Add("onclick", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" + EncodeScriptQueryValue(lblTmpId.Text) + "&SeqNo=" + EncodeScriptQueryValue(lblSeqNo.Text) + "&WFId=" + EncodeScriptQueryValue(lblWFId.Text) + "&EmpId=" + EncodeScriptQueryValue(CommonMethods.UserContext.EmployeeID) + "&Mode=Attach'); return false;");
                            }

                            if (lblPrintTag.Text == "1")
                            {
                                // Marks the print option in Session and sets the sequence number
                                // to "1" as the evidence branch does.
                                Session["PrintOption"] = 1;
                                lblSeqNo.Text = "1";
                            }

                            if (lblExpenseDetailShowTag.Text == "1")
                            {
                                dtExpense = CreateExpenseDataTable();
                                RadGridExpenseDetail.DataSource = dtExpense;
                                RadGridExpenseDetail.DataBind();
                                tbExpenseDetail.Style["display"] = "";
                            }
                        }
                    }
                    catch (Exception ex1)
                    {
                        // GetExceptionMessage may return null. In that case the text of the first
                        // exception is shown instead of the one caught here.
                        var messageText = CORE.Utilities.GetExceptionMessage(ex1.Message);
                        if (messageText != null)
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            CORE.Utilities.SetMessage(lblMessage, messageText, MessageType.Error);
                            // Messages longer than 60 characters are cut to their first 60
                            // characters so the label stays short.
                            if (lblMessage.Text.Length > 60)
                                lblMessage.Text = lblMessage.Text.Substring(0, 60);
                        }
                        else
                        {
                            CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                            if (lblMessage.Text.Length > 60)
                                lblMessage.Text = lblMessage.Text.Substring(0, 60);
                        }
                    }
                }
            }
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }
        /// <summary>
        /// Null becomes an empty string. The value is first URL-encoded for use in a query string,
        /// then escaped so it fits inside a single-quoted JavaScript string in an HTML attribute.
        /// </summary>
        private static string EncodeScriptQueryValue(string value)
        {
            return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? string.Empty));
        }
        /// <summary>
        /// Page method callable from script. Being static, it reads and writes the shared fields
        /// _startclpid, endPeriod and emp_id rather than any page instance's state. It returns the
        /// number of off days plus gazette days between the two dates, or 0 when the Sandwich
        /// setting is not "0".
        /// </summary>
        [WebMethod]
        public static int docall(DateTime toDate, DateTime fromDate)
        {
            int cal = 0;

            #region Calander Period

            IBLCalenderPeriod _iblCalenderPeriod = SetupBLFactory.GetCalenderPeriod();
            // Looks up the calendar period that contains fromDate. Its CLP_ID becomes the period
            // handed to the off-day count, and a missing row or a DBNull leaves the earlier shared
            // value unchanged.
            DataSet _dsPeriodAndStartDateByDate = (DataSet)_iblCalenderPeriod.GetPeriodAndStartDateByDate(fromDate).GetMaster();
            if (_dsPeriodAndStartDateByDate != null)
            {
                if (_dsPeriodAndStartDateByDate.Tables[0].Rows.Count > 0)
                {
                    if (_dsPeriodAndStartDateByDate.Tables[0].Rows[0]["CLP_ID"] != System.DBNull.Value)
                        _startclpid = Convert.ToInt32(_dsPeriodAndStartDateByDate.Tables[0].Rows[0]["CLP_ID"]);
                }
            }

            // Looks up the period for toDate the same way, stored in endPeriod. Nothing later in
            // this method reads it.
            DataSet ValidPeriod = (DataSet)_iblCalenderPeriod.GetPeriodAndStartDateByDate(toDate).GetMaster();
            if (ValidPeriod != null)
            {
                if (ValidPeriod.Tables[0].Rows.Count > 0)
                {
                    if (ValidPeriod.Tables[0].Rows[0]["CLP_ID"] != DBNull.Value)
                    {
                        endPeriod = Convert.ToInt32(ValidPeriod.Tables[0].Rows[0]["CLP_ID"]);

                    }
                }
            }

            #endregion
            #region  computed formula for total days

            // Only a Sandwich setting of "0" counts off days. With any other value the method
            // skips the counting and returns 0.
            if (ConfigurationManager.AppSettings["Sandwich"].ToString() == "0")
            {
                IEnvelope _envelope = new Envelope();

                OffDaysSchema _offday = new OffDaysSchema();
                // Outside an HTTP request the envelope is sent to both counts without a master
                // record, so the range, period and employee are not set.
                if (HttpContext.Current != null)
                {
                    _offday.start_date = Convert.ToDateTime(fromDate);
                    _offday.end_date = Convert.ToDateTime(toDate);
                    _offday.od_period = _startclpid.ToString();
                    _offday.emp_id = emp_id;
                    _envelope.SetMaster(_offday);
                }

               IBLOffDays _iblOffDays = SetupBLFactory.GetOffDaysSetup();

                DataSet _dsOffDays = (DataSet)_iblOffDays.getOffDaysCount(_envelope).GetMaster();

                if (_dsOffDays != null)
                {
                      if (_dsOffDays.Tables[0].Rows.Count > 0)
                      {
                            // The first row's counts column gives the off days. Gazette days are
                            // added to it, so 3 off days and 1 gazette day return 4.
                            cal = Convert.ToInt32(_dsOffDays.Tables[0].Rows[0]["counts"]);
                      }
                }

                DataSet _dsOGazetteDays = (DataSet)_iblOffDays.getOGazetteDaysCount(_envelope).GetMaster();

                if (_dsOGazetteDays != null)
                {
                    if (_dsOGazetteDays.Tables[0].Rows.Count > 0)
                    {
                        cal = cal + Convert.ToInt32(_dsOGazetteDays.Tables[0].Rows[0]["counts"]);
                    }
                }

                #endregion
            }

            return cal;

        }
        /// <summary>
        /// Returns the starting list extended with every day in the range for which
        /// check_leave_form_detail returns true, each written as dd-MMM-yyyy and separated by
        /// commas. Throws when either date cannot be parsed. Pass a non-null starting string,
        /// because with no matching day a null list reaches TrimEnd unchanged.
        /// </summary>
        private string checkdates(string _ExistingDates, string _empcode, string _FromDate, string _ToDate)
        {
            if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
            {

                // On Oracle a date may arrive wrapped as a to_date expression. The first nine
                // characters (the to_date( prefix and its opening quote) are dropped, and only the
                // next ten characters, the date text, are kept.
                if (_FromDate.Contains("to_date"))
                {
                    _FromDate = _FromDate.Remove(0, 9);
                    _FromDate = _FromDate.Remove(10, _FromDate.Length - 10);
                }
                if (_ToDate.Contains("to_date"))
                {
                    _ToDate = _ToDate.Remove(0, 9);
                    _ToDate = _ToDate.Remove(10, _ToDate.Length - 10);
                }
            }
            DateTime noneed;
            if (DateTime.TryParse(_FromDate, out noneed) && DateTime.TryParse(_ToDate, out noneed))
            {
                DateTime _from = Convert.ToDateTime(_FromDate);
                DateTime _to = Convert.ToDateTime(_ToDate);
                IBLLeaveFormDetail _iblleaveform = EssBLFactory.GetLeaveFormDetail();
                IEnvelope _envelope = new Envelope();
                LeaveFormDetailSchema _leavedetail = new LeaveFormDetailSchema();
                int gap =0;
                // With LeavesTotalDays at "1", gap is the number of weekdays. For a Friday to
                // Monday range, 4 days minus 2 weekend days gives 2 passes, checking Friday and
                // then Monday. Otherwise gap is every calendar day inclusive, and a to date before
                // the from date gives zero or fewer passes.
                if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
                {
                    int LeavesTotalDays = (_to.Subtract(_from).Days) + 1;
                    int weekendcount = CountWeekends(_from,_to);
                    gap = LeavesTotalDays - weekendcount;
                }
                else
                {
                    gap = (_to.Subtract(_from).Days) + 1;
                }
               

                // Each pass checks one calendar day, starting at _from. When LeavesTotalDays is
                // "1", weekend days are skipped while walking, so gap counts the weekdays checked.
                for (int i = 0; i < gap; i++)
                {
                    while (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1" && (_from.DayOfWeek == DayOfWeek.Saturday || _from.DayOfWeek == DayOfWeek.Sunday))
                        _from = _from.AddDays(1);
                    _leavedetail.LFD_SEMPLOYEE = _empcode;
                    _leavedetail.LFD_SUSER_FORM = "0";
                    _leavedetail.LFD_DATEAPPLIED_FROM = _from;
                    _leavedetail.LFD_DATEAPPLIED_TO = _from;
                    _leavedetail.LFD_DATESANCTIONED_FROM = _from;
                    _leavedetail.LFD_DATESANCTIONED_TO = _from;
                    _leavedetail.LFD_DECLEAVEMULTIPLE = 1;
                    _leavedetail.LFD_ReqApp = 1;
                    // Each pass checks a single day: the applied and sanctioned from and to dates
                    // are all the current day.
                    _envelope.SetMaster(_leavedetail);

                    if (_iblleaveform.check_leave_form_detail(_leavedetail.LFD_SEMPLOYEE, _leavedetail.LFD_DATEAPPLIED_FROM, _leavedetail.LFD_DATEAPPLIED_TO, _leavedetail.LFD_DATESANCTIONED_FROM, _leavedetail.LFD_DATESANCTIONED_TO))
                    {
                        // Dates are appended after whatever the caller passed in. The final
                        // TrimEnd also removes a trailing comma the caller's string may already
                        // have had.
                        _ExistingDates = _ExistingDates + _from.ToString("dd-MMM-yyyy") + ",";
                    }

                    _from = _from.AddDays(1);
                }
            }
            else
            {
                throw new Exception("Please Select Date Again then Proceed");
            }
            _ExistingDates = _ExistingDates.TrimEnd(',');
            return _ExistingDates;
        }
        /// <summary>
        /// Counts Saturdays and Sundays from startDate over the absolute span between the two
        /// dates, both ends included. For a Friday to Monday range the span is 3 days, so counters
        /// 0 to 3 visit Friday, Saturday, Sunday and Monday and return 2.
        /// </summary>
        private static int CountWeekends(DateTime startDate, DateTime endDate)
        {
            int noWeekends = 0;
            TimeSpan diffDates = endDate.Subtract(startDate).Duration();

            // The counter is compared with TotalDays, a double. Dates carrying different times of
            // day can therefore add or drop the last day.
            for (int counter = 0; counter <= diffDates.TotalDays; counter++)
            {
                DateTime curDate = startDate.AddDays(counter);
                if (curDate.DayOfWeek == DayOfWeek.Saturday ||
                    curDate.DayOfWeek == DayOfWeek.Sunday)
                {
                    noWeekends += 1;
                }
            }

            return noWeekends;
        }
        /// <summary>
        /// Overload taking a leave id as well. It strips Oracle to_date text, works out gap and
        /// walks the days exactly like the four-argument version, and returns the same
        /// comma-separated list.
        /// </summary>
        private string checkdates(string _ExistingDates, string _empcode, string _FromDate, string _ToDate, string _LeaveId)
        {
            if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
            {

                if (_FromDate.Contains("to_date"))
                {
                    _FromDate = _FromDate.Remove(0, 9);
                    _FromDate = _FromDate.Remove(10, _FromDate.Length - 10);
                }
                if (_ToDate.Contains("to_date"))
                {
                    _ToDate = _ToDate.Remove(0, 9);
                    _ToDate = _ToDate.Remove(10, _ToDate.Length - 10);
                }
            }
            DateTime noneed;
            if (DateTime.TryParse(_FromDate, out noneed) && DateTime.TryParse(_ToDate, out noneed))
            {
                DateTime _from = Convert.ToDateTime(_FromDate);
                DateTime _to = Convert.ToDateTime(_ToDate);
                IBLLeaveFormDetail _iblleaveform = EssBLFactory.GetLeaveFormDetail();
                IEnvelope _envelope = new Envelope();
                LeaveFormDetailSchema _leavedetail = new LeaveFormDetailSchema();
                int gap = 0;
                if (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1")
                {
                    int LeavesTotalDays = (_to.Subtract(_from).Days) + 1;
                    int weekendcount = CountWeekends(_from, _to);
                    gap = LeavesTotalDays - weekendcount;
                }
                else
                {
                    gap = (_to.Subtract(_from).Days) + 1;
                }

             

                for (int i = 0; i < gap ; i++)
                {
                    // Skips to the next weekday before each check, so a range starting on a
                    // Saturday begins checking on Monday.
                    while (ConfigurationManager.AppSettings["LeavesTotalDays"].ToString() == "1" && (_from.DayOfWeek == DayOfWeek.Saturday || _from.DayOfWeek == DayOfWeek.Sunday))
                        _from = _from.AddDays(1);
                    _leavedetail.LFD_SEMPLOYEE = _empcode;
                    _leavedetail.LFD_SUSER_FORM = "0";
                    _leavedetail.LFD_DATEAPPLIED_FROM = _from;
                    _leavedetail.LFD_DATEAPPLIED_TO = _from;
                    _leavedetail.LFD_DATESANCTIONED_FROM = _from;
                    _leavedetail.LFD_DATESANCTIONED_TO = _from;
                    _leavedetail.LFD_DECLEAVEMULTIPLE = 1;
                    _leavedetail.LFD_ReqApp = 1;
                    _envelope.SetMaster(_leavedetail);

                    if (_iblleaveform.check_leave_form_detail(_leavedetail.LFD_SEMPLOYEE, _leavedetail.LFD_DATEAPPLIED_FROM, _leavedetail.LFD_DATEAPPLIED_TO, _leavedetail.LFD_DATESANCTIONED_FROM, _leavedetail.LFD_DATESANCTIONED_TO))
                    {
                        _ExistingDates = _ExistingDates + _from.ToString("dd-MMM-yyyy") + ",";
                    }

                    _from = _from.AddDays(1);
                }
            }
            else
            {
                throw new Exception("Please Select Date Again then Proceed");
            }
            _ExistingDates = _ExistingDates.TrimEnd(',');
            return _ExistingDates;
        }
        /// <summary>
        /// Monthly instalment for a loan. It uses the annuity formula (i + i / ((1 + i)^n - 1)) ×
        /// amount, where i is the yearly percentage divided by 1200. For 12 percent over 12 months
        /// on 1200, i is 0.01 and the result is about 106.62.
        /// </summary>
        public double PMT(double yearlyInterestRate, int totalNumberOfMonths, Double loanAmount)
        {
            //i will be 8% / (12 x 100) = 0.0066667
            //n will be 25-yrs = 25*12 = 300 months.

            Double result = 0;
            // Only a yearly rate of exactly zero takes the flat split below.
            if (yearlyInterestRate != 0)
            {

                double i = ((double)yearlyInterestRate / 100) / 12;
                double n = totalNumberOfMonths;

                double px = Math.Pow((1 + i), n) - 1;

                // (1 + i)^n - 1 is about 0.126825 for i = 0.01 and n = 12, so i / px is about
                // 0.078849. Adding i gives about 0.088849, which times 1200 is about 106.62.
                result = ((i + (i / px))) * loanAmount;
            }
            else
            {
                // With no interest the amount is split evenly, so 1200 over 12 months is 100. The
                // arithmetic is in double, so zero months gives infinity instead of throwing.
                result = (loanAmount / totalNumberOfMonths);
            }
            return result;
        }

        #region Field Builders

        // The field builders of the request form that the form layout calls (text area, radio buttons,
        // selection list, check box, date and look-up drop-downs). Like the other builders, each control
        // hands its value to processText with the field index n, gets back the value kept in
        // Session["TextDataArray"] when the form is rebuilt, and records whether the field is required.

        private string SavedFieldValue(int n)
        {
            // Returns the saved text for field n, or null when no array is in Session or n lies
            // beyond its end. The builders treat null as nothing saved.
            if (Session["TextDataArray"] == null)
                return null;
            string[] _textData = (string[])Session["TextDataArray"];
            return n < _textData.Length ? _textData[n] : null;
        }

        /// <summary>
        /// Shared final step for every field builder. It wires the client event, places the control
        /// in the cell, adds the cell to the row and records the field's required flag through
        /// ValidateFields.
        /// </summary>
        private void AddFieldControl(TableRow tr, TableCell tc, WebControl ctrl, string _event, int n, int _requirefield)
        {
            ctrl.Attributes.Add("runat", "Server");
            // The client id is written out as the ctl00_ContentPlaceHolder1_ prefix plus the
            // control ID rather than read from ClientID. processText therefore finds the element
            // only while the control renders under a container of that name.
            ctrl.Attributes.Add(_event, "processText('ctl00_ContentPlaceHolder1_" + ctrl.ID + "'," + n + "); return false;");
            tc.Controls.Add(ctrl);
            tc.Style.Add("width", "35%");
            tr.Cells.Add(tc);
            ValidateFields(n, _requirefield.ToString());
        }

        private void CreateTextArea(TableRow tr, TableCell tc, int _size, int _columns, int _rows, string _caption, int n, int _requirefield, string _fldType)
        {
            TextBox t = new TextBox();
            // The ID is the prefix, the caption in upper case with spaces turned into underscores,
            // and the index. A caption of "Reason for leave" at index 3 gives
            // TXA_REASON_FOR_LEAVE3, so equal captions stay distinct through n.
            t.ID = "TXA_" + _caption.Replace(" ", "_").ToUpper() + n;
            t.TextMode = TextBoxMode.MultiLine;
            t.MaxLength = _size;
            t.Columns = _columns;
            t.Rows = _rows;
            // Field type "2" adds the client isNumberKey filter on key presses; other types accept
            // any text.
            if (_fldType == "2")
                t.Attributes.Add("onkeypress", "return isNumberKey(event)");
            string _saved = SavedFieldValue(n);
            if (_saved != null)
                t.Text = _saved;
            AddFieldControl(tr, tc, t, "onblur", n, _requirefield);
        }

        /// <summary>
        /// Adds one item per value row of the template field. The saved value, when there is one,
        /// decides which item is selected, matched exactly against the item values. Only when
        /// nothing is saved do rows whose FLDVAL_DEFAULT is "1" start selected, so a saved "B"
        /// leaves a default "A" unselected.
        /// </summary>
        private void FillFieldValues(ListControl _list, string _tmpId, string _fldId, int n)
        {
            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            DataSet _ds = (DataSet)_bl.GetFieldValuesByTmpIDAndFldID(_tmpId, _fldId).GetMaster();
            string _saved = SavedFieldValue(n);
            foreach (DataRow dr in _ds.Tables[0].Rows)
            {
                ListItem item = new ListItem(dr["FLDVAL_CAPTION"].ToString(), dr["FLDVAL_VALUE"].ToString());
                item.Selected = _saved != null ? _saved == item.Value : dr["FLDVAL_DEFAULT"].ToString() == "1";
                _list.Items.Add(item);
            }
        }

        private void CreateRadioButton(TableRow tr, TableCell tc, string _tmpId, string _fldId, string _caption, int n, int _requirefield)
        {
            RadioButtonList rbl = new RadioButtonList();
            rbl.ID = "RDB_" + _caption.Replace(" ", "_").ToUpper() + n;
            rbl.RepeatDirection = RepeatDirection.Horizontal;
            rbl.CssClass = "lbl";
            FillFieldValues(rbl, _tmpId, _fldId, n);
            AddFieldControl(tr, tc, rbl, "onclick", n, _requirefield);
        }

        private void CreateSelectionList(TableRow tr, TableCell tc, string _tmpId, string _fldId, int _multiSelect, int _size, string _caption, int n, int _requirefield)
        {
            ListBox lst = new ListBox();
            lst.ID = "LST_" + _caption.Replace(" ", "_").ToUpper() + n;
            // Only a multi-select flag of exactly 1 allows several selections; any other value
            // gives a single-selection list.
            lst.SelectionMode = _multiSelect == 1 ? ListSelectionMode.Multiple : ListSelectionMode.Single;
            // A size of zero or less keeps the list box's default number of visible rows.
            if (_size > 0)
                lst.Rows = _size;
            lst.Width = 200;
            FillFieldValues(lst, _tmpId, _fldId, n);
            AddFieldControl(tr, tc, lst, "onchange", n, _requirefield);
        }

        private void CreateCheckBox(TableRow tr, TableCell tc, string _tmpId, string _fldId, string _caption, int n, int _requirefield)
        {
            CheckBox chk = new CheckBox();
            // The caption is both part of the ID and the text shown beside the box.
            chk.ID = "CHK_" + _caption.Replace(" ", "_").ToUpper() + n;
            chk.Text = _caption;
            chk.CssClass = "lbl";
            // The box starts checked only when the saved value is exactly "1"; nothing saved
            // leaves it unchecked.
            chk.Checked = SavedFieldValue(n) == "1";
            AddFieldControl(tr, tc, chk, "onclick", n, _requirefield);
        }

        /// <summary>
        /// The date box is named by the upper-cased caption with spaces turned into underscores, the
        /// name the from and to date fields are looked up by (dateFromId, dateToId).
        /// </summary>
        private void CreateDate(TableRow tr, TableCell tc, string _caption, int n, int _requirefield)
        {
            RadDatePicker datePick = new RadDatePicker();
            datePick.ID = _caption.Replace(" ", "_").ToUpper();
            datePick.Width = 197;
            DateTime _date;
            string _saved = SavedFieldValue(n);
            // A saved value that is empty or does not parse as a date leaves the picker without a
            // selected date.
            if (!string.IsNullOrEmpty(_saved) && DateTime.TryParse(_saved, out _date))
                datePick.SelectedDate = _date;
            AddFieldControl(tr, tc, datePick, "onchange", n, _requirefield);
        }

        private void AddLookupDropDown(TableRow tr, TableCell tc, string _caption, int _requirefield, DataSet ds, string _textCol, string _valueCol, int n)
        {
            DropDownList ddl = new DropDownList();
            // The ID is DDL plus the caption in upper case with underscores and no index, unlike
            // the other builders.
            ddl.ID = "DDL" + _caption.Replace(" ", "_").ToUpper();
            foreach (DataRow dr in ds.Tables[0].Rows)
                ddl.Items.Add(new ListItem(dr[_textCol].ToString(), dr[_valueCol].ToString()));
            // The placeholder item, value "0", is inserted at the top after the data rows are
            // loaded, so it is the selection whenever nothing matching is saved.
            ddl.Items.Insert(0, new ListItem("Please Select", "0"));
            string _saved = SavedFieldValue(n);
            // A saved value is applied only when an item with that value exists, so a stale value
            // falls back to the placeholder instead of throwing. A saved "0" selects the
            // placeholder itself.
            if (_saved != null && ddl.Items.FindByValue(_saved) != null)
                ddl.SelectedValue = _saved;
            ddl.Width = 200;
            ddl.CssClass = "ddl";
            AddFieldControl(tr, tc, ddl, "onchange", n, _requirefield);
        }

        /// <summary>Leave types of the leave view: the description shown, the LT_ID kept.</summary>
        private void CreateDropDown(TableRow tr, TableCell tc, string _caption, int _requirefield, string _colname, string _colDataType, string _viewName, int n)
        {
            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            // Loads the rows for the given column and view with an empty third argument. The rows
            // must carry LT_DESCRIPTION and LT_ID, the columns the drop-down reads.
            DataSet ds = (DataSet)_bl.GetSystemFieldsData(_colname, _viewName, string.Empty).GetMaster();
            AddLookupDropDown(tr, tc, _caption, _requirefield, ds, "LT_DESCRIPTION", "LT_ID", n);
        }

        /// <summary>Loan types of the payroll loan setup: the description shown, the loan type kept.</summary>
        private void CreateDropDownLoan(TableRow tr, TableCell tc, string _caption, int _requirefield, string _colname, string _colDataType, string _viewName, int n)
        {
            // The factory result is cast to IBLStaffLoan, and the returned rows must carry the
            // Title and ID columns the drop-down reads.
            IBLStaffLoan _bl = (IBLStaffLoan)SetupBLFactory.GetStaffLoan();
            DataSet ds = (DataSet)_bl.GetLoanTypeFromPayrollSetupTemplate().GetMaster();
            AddLookupDropDown(tr, tc, _caption, _requirefield, ds, "Title", "ID", n);
        }

        #endregion
    }
}
