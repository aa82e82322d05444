/*
 * Renders HR Crystal Reports chosen by the ReportName query value. Page_Load reads that name and
 * calls BindReports. Each report method follows the same path: fetch a DataSet through a
 * business-layer factory, create the typed report object, load the .rpt file named by its
 * ResourceName from a mapped server folder into the shared rd document, bind the first table, set
 * summary info and parameters, and give rd to the crvReports viewer. The typed report objects are
 * kept in fields so crvReports_Unload can close and dispose them when the viewer unloads. When a
 * query returns no rows, several methods write a notice to lblMessage instead of binding.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.UX.Ess;
using TORSADEX.HR.HRIS.UX.Ess.Report;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.Web;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;




namespace TORSADEX.HR.HRIS.UX
{
    public partial class ViewReport : BaseClass
    {
        /// <summary>
        /// Set from the ReportName query string in Page_Load. It stays null when that key is
        /// absent, and then no report is bound.
        /// </summary>
        private String ReportName;
        /// <summary>
        /// Each report field is assigned only by the method that builds that report and stays null
        /// otherwise. crvReports_Unload closes and disposes the fields it lists when they are
        /// non-null, so a report that must be released needs its field checked there too.
        /// </summary>
        private EarningDeduction _earndeduc;
        private Ess.Report.ProvidentFund _providentfund;
        private rpt_LeaveInformation _leaveinfo;
        private rpt_LoanInformation _loanInfo;
        private EmployementInfo _empmnetrpt;
        private PlacementInfo _placementrpt;
        private PrimaryContact _empprimarycnt;
        private BenefitsInfo _empbenefits;
        private Ess.Report.SecondaryContacts _empsecondarycontct;
        private Ess.Report.FamilyInfo _empfamily;
        private Ess.Report.Qualification _empqualification;
        private Passport _emppassport;
        private Driving_Liscence _empdrivinglisc;
        private Ess.Report.PersonalInfo _empPersnaldata;
        private jp.Reports.rptJobPosition ps;
        private rec.Report.rptCandidateComparison _candidateComparison_source;
        private rec.Report.rptHiringRequestNew _hr_source;
        private rec.Report.rptJoiningReport _joiningReport_source;
        private Pers.Report.rptEmployeeDataCollection _empData_source;
        private Pers.Report.rptEmployee _empinfo_source;
        private rec.Report.rptCandidateListing _candidateListing_source;
        private rec.Report.rptJobRequestStatus _jobRequestStatus_source;
        private tnd.Reports.rptTrainingPlan _trainingPlan;
        private tnd.Reports.rptDepartmentWiseTrainingProgram _dptTrainingWiseProgram;
        private Pers.Report.rptEmpDynamic _emp_Dynamic;
        private Ess.Report.Attendance _attendance;
        private pem.Reports.rptEvalutionSummery _evalutionSummery;
        private Ess.Report.ClrForm _emp_clearance;
        private LeaveDetail rptLeaveDetail;
        private PaySlip rptPayslip;  
        private Pers.Report.rptDepartmentList rptDepartmentList;
        private Pers.Report.newHRMSAuditLog _hrmsAuditLog;
        private Ess.Report.EmployeeManualAttendance _Manualattendance;
        private Pers.Report.SynchReport _EmpSynchStatus;
        private Disciplinary.Report.HarrassmentReport _HarrassmentReport;
        private Disciplinary.Report.AdminReport _AdminReport;
        private Ess.Report.rptLoanDetail rptLoan;
        private jp.Reports.rptJdHierarchy rptJd;
        private jp.Reports.rptJdDetail rptjdDetail;
        private Pers.Report.rptEmpDetail _empData_source1;
        private Ess.Report.rpttemplatedetail rptTemplate;
        private Ess.Report.TemplateStatus rptTemplateStatus;
        private pem.Reports.rptPerformanceTargets rptPerformanceTargets;
        private Ess.Report.LeaveApplicationDetail rptLeaveApplicationDetail;
        private pem.Reports.rptTargetStatus rptTargetStatus;
        private pem.Reports.rptAsmntTraining rptAsmntTraining;
        private pem.Reports.rptComment rptComment;
        private pem.Reports.rptAppraisal rptAppraisal;
        private Pers.Report.EmpTraining EmpTraining;
        /// <summary>
        /// Page controls. crvReports shows the bound report, and lblMessage carries both error text
        /// and no-data notices.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl li_Save;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton btn_Save;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl li_SendEmail;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgMail;
        protected global::System.Web.UI.WebControls.LinkButton btn_SendEmail;
        protected global::System.Web.UI.WebControls.Label lblId;
        protected global::System.Web.UI.WebControls.Label lbl_Subject;
        protected global::System.Web.UI.WebControls.Label lbl_SenderId;
        protected global::System.Web.UI.WebControls.Label lbl_RecipientId;
        protected global::CrystalDecisions.Web.CrystalReportViewer crvReports;
        protected global::Telerik.Web.UI.RadEditor txtReports;

        /// <summary>
        /// There is no IsPostBack check, so this runs on postbacks as well. With no ReportName in
        /// the query string, the page renders with nothing bound.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                if (Request.QueryString["ReportName"] != null)
                {
                    ReportName = Request.QueryString["ReportName"].ToString();
                    BindReports();

                }

            }
            catch (Exception ex)
            {
                // Exceptions from data access and report loading in BindReports land here.
                // GetExceptionMessage may map the raw message to other text; when it yields null,
                // ex.Message is shown as is.
                if (Utilities.GetExceptionMessage(ex.Message) != null)
                {
                    Utilities.SetMessage(lblMessage, Utilities.GetExceptionMessage(ex.Message), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
                // Sets red text after SetMessage, whatever colour SetMessage applied for the Error
                // type.
                lblMessage.ForeColor = System.Drawing.Color.Red;
            }
        }


       

        /// <summary>
        /// Fires when the viewer unloads. Each listed report is closed before it is disposed, and
        /// the null checks skip reports this request never created.
        /// </summary>
        protected void crvReports_Unload(object sender, EventArgs e)
        {
            if (_earndeduc != null)
            {
                _earndeduc.Close();
                _earndeduc.Dispose();
            }
            if (_providentfund != null)
            {
                _providentfund.Close();
                _providentfund.Dispose();
            }
            if (_leaveinfo != null)
            {
                _leaveinfo.Close();
                _leaveinfo.Dispose();
            }
            if (_loanInfo != null)
            {
                _loanInfo.Close();
                _loanInfo.Dispose();
            }
            if (_empmnetrpt != null)
            {
                _empmnetrpt.Close();
                _empmnetrpt.Dispose();
            }
            if (_placementrpt != null)
            {
                _placementrpt.Close();
                _placementrpt.Dispose();
            }
            if (_empprimarycnt != null)
            {
                _empprimarycnt.Close();
                _empprimarycnt.Dispose();
            }
            if (_empbenefits != null)
            {
                _empbenefits.Close();
                _empbenefits.Dispose();
            }
            if (_empsecondarycontct != null)
            {
                _empsecondarycontct.Close();
                _empsecondarycontct.Dispose();
            }
            if (_empfamily != null)
            {
                _empfamily.Close();
                _empfamily.Dispose();
            }
            if (_empqualification != null)
            {
                _empqualification.Close();
                _empqualification.Dispose();
            }
            if (_emppassport != null)
            {
                _emppassport.Close();
                _emppassport.Dispose();
            }
            if (_empdrivinglisc != null)
            {
                _empdrivinglisc.Close();
                _empdrivinglisc.Dispose();
            }
            if (_empPersnaldata != null)
            {
                _empPersnaldata.Close();
                _empPersnaldata.Dispose();
            }
            if (ps != null)
            {
                ps.Close();
                ps.Dispose();
            }
            if (_candidateComparison_source != null)
            {
                _candidateComparison_source.Close();
                _candidateComparison_source.Dispose();
            }
            if (_hr_source != null)
            {
                _hr_source.Close();
                _hr_source.Dispose();
            }
            if (_joiningReport_source != null)
            {
                _joiningReport_source.Close();
                _joiningReport_source.Dispose();
            }
            if (_empData_source != null)
            {
                _empData_source.Close();
                _empData_source.Dispose();
            }
            if (_empinfo_source != null)
            {
                _empinfo_source.Close();
                _empinfo_source.Dispose();
            }
            if (_candidateListing_source != null)
            {
                _candidateListing_source.Close();
                _candidateListing_source.Dispose();
            }
            if (_jobRequestStatus_source != null)
            {
                _jobRequestStatus_source.Close();
                _jobRequestStatus_source.Dispose();
            }
            if (_trainingPlan != null)
            {
                _trainingPlan.Close();
                _trainingPlan.Dispose();
            }
            if (_dptTrainingWiseProgram != null)
            {
                _dptTrainingWiseProgram.Close();
                _dptTrainingWiseProgram.Dispose();
            }
            if (_emp_Dynamic != null)
            {
                _emp_Dynamic.Close();
                _emp_Dynamic.Dispose();
            }
            if (_attendance != null)
            {
                _attendance.Close();
                _attendance.Dispose();
            }
            if (_Manualattendance != null)
            {
                _Manualattendance.Close();
                _Manualattendance.Dispose();
            }
            if (_HarrassmentReport != null)
            {
                _HarrassmentReport.Close();
                _HarrassmentReport.Dispose();
            }
            if (_AdminReport != null)
            {
                _AdminReport.Close();
                _AdminReport.Dispose();
            }
            if (_evalutionSummery != null)
            {
                _evalutionSummery.Close();
                _evalutionSummery.Dispose();
            }
          
            if (_hrmsAuditLog != null)
            {
                _hrmsAuditLog.Close();
                _hrmsAuditLog.Dispose();
            }
            if (_EmpSynchStatus != null)
            {
                _EmpSynchStatus.Close();
                _EmpSynchStatus.Dispose();
            }
            if (rptTemplateStatus != null)
            {
                rptTemplateStatus.Close();
                rptTemplateStatus.Dispose();
            }

            
            

        }
        /// <summary>
        /// _cri filters both the summary and the detail queries, while _year only feeds the Year
        /// report parameter. _reportmode 1 adds the detail subreport; any other value hides it.
        /// </summary>
        public void EvalutionSummery_Report(String _cri,String _year ,int _reportmode)
        {
            PERFORMANCE.CORE.IBLAssessmentSummary BLAssesmentSummary = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetAssessmentSummary();
            // GetMaster returns an object, so this cast relies on the business layer placing a
            // DataSet there. Only Tables[0] is bound.
            System.Data.DataSet AssementSummery = (System.Data.DataSet)BLAssesmentSummary.EvalutionSummeryReport(_cri).GetMaster();
            // The instance supplies ResourceName, which is appended to the mapped ~/pem/Reports/
            // folder to form the path of the .rpt file that rd loads.
            _evalutionSummery = new pem.Reports.rptEvalutionSummery();
            strRptPath = Server.MapPath("~/pem/Reports/") + _evalutionSummery.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(AssementSummery.Tables[0]);
            // Example: mode 1 with three detail rows binds them to the rptEvalutionDetail.rpt
            // subreport. Mode 1 with zero detail rows, or mode 0, suppresses DetailSection1
            // instead.
            if (_reportmode == 1)
            {
                System.Data.DataSet AssementSummeryDetail = (System.Data.DataSet)BLAssesmentSummary.EvalutionDetailReport(_cri).GetMaster();
                if (AssementSummeryDetail.Tables[0].Rows.Count > 0)
                    rd.Subreports["rptEvalutionDetail.rpt"].SetDataSource(AssementSummeryDetail.Tables[0]);
                else
                    rd.ReportDefinition.Sections["DetailSection1"].SectionFormat.EnableSuppress = true;
            }
            else
                rd.ReportDefinition.Sections["DetailSection1"].SectionFormat.EnableSuppress = true;
            // ReportComments carries the current user ID and ReportTitle the current company's
            // name. The other report methods here repeat this pattern.
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SetParameterValue("Year", _year);
            // The toolbar and page navigation buttons are enabled, and DataBind pushes rd into the
            // viewer.
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
            crvReports.HasPageNavigationButtons = true;
            crvReports.DataBind();


        }
        /// <summary>
        /// _month is not passed to the query; it only becomes the DATE parameter. The employee,
        /// _clpId, _year and _payroll values select the rows.
        /// </summary>
        public void EarningDeduction_Report(String _empId, String _clpId, String _month, String _year, Int32 _payroll)
        {
            IBLEmployee EmployeeIBL = SetupBLFactory.GetEmployee();
            System.Data.DataSet StaffsetupDS = (System.Data.DataSet)EmployeeIBL.GetReportEarningDeduction(_empId, _clpId, _year, _payroll).GetMaster();
            _earndeduc = new EarningDeduction();
            strRptPath = Server.MapPath("~/Ess/Report/") + _earndeduc.ResourceName;
            rd.Load(strRptPath);
            // An empty result is reported as an unfinalized salary month, and the viewer is left
            // without a report source.
            if (StaffsetupDS.Tables[0].Rows.Count > 0)
            {
                rd.SetDataSource(StaffsetupDS.Tables[0]);
                rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                rd.SetParameterValue("DATE", _month);
                rd.SetParameterValue("Year", _year);
                crvReports.ReportSource = rd;
                crvReports.DisplayToolbar = true;
                crvReports.DataBind();
             }
            else
                lblMessage.Text = "&nbsp;&nbsp;Selected Month Salary is Not Finalized.";
        }

        /// <summary>
        /// Binds without a row-count check, so an empty result still loads the report with no data.
        /// _month only feeds the DATE parameter.
        /// </summary>
        public void ProvidentFund_Report(string _empId, string _clpId, string _year, string _month)
        {
            IBLEmployee EmployeeIBL = SetupBLFactory.GetEmployee();
            System.Data.DataSet StaffsetupDS = (System.Data.DataSet)EmployeeIBL.GetReportProvidentFund(_empId, _clpId, _year).GetMaster();
            _providentfund = new Ess.Report.ProvidentFund();
            strRptPath = Server.MapPath("~/Ess/Report/") + _providentfund.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(StaffsetupDS.Tables[0]);
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SetParameterValue("DATE", _month);
            rd.SetParameterValue("Year", _year);
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
            crvReports.DataBind();
        }
        /// <summary>
        /// Loads the .rpt file before querying, the reverse order of the earnings method. The query
        /// uses the period range and _CriClpid, while _month and _year only set the DATE and YEAR
        /// parameters.
        /// </summary>
        public void LeaveInformation_Report(String _empId, String _startPeriod, String _CriClpid, String _toPer, string _month, String _year)
        {
            _leaveinfo = new rpt_LeaveInformation();
            strRptPath = Server.MapPath("~/Ess/Report/") + _leaveinfo.ResourceName;
            rd.Load(strRptPath);
            IBLEmployee EmployeeIBL = SetupBLFactory.GetEmployee();
            System.Data.DataSet StaffsetupDS = (System.Data.DataSet)EmployeeIBL.GetReportLeaveInfo(_empId, _startPeriod, _toPer, _CriClpid).GetMaster();
            if (StaffsetupDS.Tables[0].Rows.Count > 0)
            {
                rd.SetDataSource(StaffsetupDS.Tables[0]);
                rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                rd.SetParameterValue("DATE", _month);
                rd.SetParameterValue("YEAR", _year);
                // Hides the group tree toggle button on the viewer for this report.
                crvReports.HasToggleGroupTreeButton = false;
                crvReports.ReportSource = rd;
                crvReports.DisplayToolbar = true;
            }
            else
                lblMessage.Text = "&nbsp;&nbsp;No Leave Information details found for selected month and year.";
        }


        /// <summary>
        /// Takes the same inputs as LeaveInformation_Report, but _month and _year are unused. The
        /// rows are enriched with pending leave values from a second query before binding.
        /// </summary>
        public void LeaveDetail_Report(String _empId, String _startPeriod, String _CriClpid, String _toPer, string _month, String _year)
        {
            rptLeaveDetail = new LeaveDetail();
            strRptPath = Server.MapPath("~/Ess/Report/") + rptLeaveDetail.ResourceName;
            rd.Load(strRptPath);
            IBLEmployee EmployeeIBL = SetupBLFactory.GetEmployee();
            System.Data.DataSet StaffsetupDS = (System.Data.DataSet)EmployeeIBL.GetReportLeaveDetail(_empId, _startPeriod, _toPer, _CriClpid).GetMaster();
            // This call takes no filter arguments, so its rows are matched to the detail rows in
            // memory below.
            System.Data.DataSet StaffsetupDS1 = (System.Data.DataSet)EmployeeIBL.GetReportPendilLeaveDetai().GetMaster();

            // The new column is empty in every row, so the loop below sets it to "0". Rows with no
            // pending match keep that value.
            StaffsetupDS.Tables[0].Columns.Add("Pending");

            // Blank ENCASHED, UTILIZED and LI_OPENING values become "0". A DBNull value counts as
            // blank here too, because its ToString returns an empty string.
            for (int i = 0; i < StaffsetupDS.Tables[0].Rows.Count; i++)
            {

                if (string.IsNullOrEmpty(StaffsetupDS.Tables[0].Rows[i]["ENCASHED"].ToString()))
                {
                    StaffsetupDS.Tables[0].Rows[i]["ENCASHED"] = "0";
                }
                if (string.IsNullOrEmpty(StaffsetupDS.Tables[0].Rows[i]["UTILIZED"].ToString()))
                {
                    StaffsetupDS.Tables[0].Rows[i]["UTILIZED"] = "0";
                }
                if (string.IsNullOrEmpty(StaffsetupDS.Tables[0].Rows[i]["LI_OPENING"].ToString()))
                {
                    StaffsetupDS.Tables[0].Rows[i]["LI_OPENING"] = "0";
                }
                if (string.IsNullOrEmpty(StaffsetupDS.Tables[0].Rows[i]["Pending"].ToString()))
                {
                    StaffsetupDS.Tables[0].Rows[i]["Pending"] = "0";
                }

            }

            // Nested scan that makes (detail rows × pending rows) comparisons. A row matches when
            // emp_code is equal and its LT_ID text equals the pending row's lt_description. For
            // example, emp_code E1 with LT_ID 4 takes Pending 2 from a pending row E1 / "4" / 2.
            // When several pending rows match, the last one wins.
            for (int j = 0; j < StaffsetupDS.Tables[0].Rows.Count; j++)
            {


                for (int x = 0; x < StaffsetupDS1.Tables[0].Rows.Count; x++)
                {



                    if (StaffsetupDS.Tables[0].Rows[j]["emp_code"].ToString() == StaffsetupDS1.Tables[0].Rows[x]["emp_code"].ToString())
                    {
                        if (StaffsetupDS.Tables[0].Rows[j]["LT_ID"].ToString() == StaffsetupDS1.Tables[0].Rows[x]["lt_description"].ToString())
                            StaffsetupDS.Tables[0].Rows[j]["Pending"] = StaffsetupDS1.Tables[0].Rows[x]["Pending"];

                    }


                }
            }






            // The row-count check comes after the enrichment loops, which do nothing when the
            // table is empty.
            if (StaffsetupDS.Tables[0].Rows.Count > 0)
            {
                rd.SetDataSource(StaffsetupDS.Tables[0]);
                rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                crvReports.HasToggleGroupTreeButton = false;
                crvReports.ReportSource = rd;
                crvReports.DisplayToolbar = true;
            }
            else
                lblMessage.Text = "&nbsp;&nbsp;No Leave Information details found for selected month and year.";
        }
        /// <summary>
        /// Takes clpid, year and month from the query string, but takes the employee code from the
        /// user context. The employee is therefore never one named in the URL.
        /// </summary>
        public void Payslip_Report()
        {
             String _empId=String.Empty ;
             String _clpId = String.Empty;
             String _year = String.Empty;
             String _month = String.Empty;

             _empId = CommonMethods.UserContext.EmployeeCode;
             // If the clpid, year or month key is missing, Request.QueryString returns null and
             // ToString throws a NullReferenceException.
             _clpId = Request.QueryString["clpid"].ToString();
             _year = Request.QueryString["year"].ToString();
             _month = Request.QueryString["month"].ToString();


            
            rptPayslip = new PaySlip();
            strRptPath = Server.MapPath("~/Ess/Report/") + rptPayslip.ResourceName;
            rd.Load(strRptPath);
            IBLEmployee EmployeeIBL = SetupBLFactory.GetEmployee();
            System.Data.DataSet StaffsetupDS = (System.Data.DataSet)EmployeeIBL.GetReportPaySlip(_empId, _clpId, _year).GetMaster();
            if (StaffsetupDS.Tables[0].Rows.Count > 0)
            {
                rd.SetDataSource(StaffsetupDS.Tables[0]);
                rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                // CompanyLogo receives the physical server path of the logo image. _year selects
                // the data but is not passed as a parameter, while Month carries _month.
                rd.SetParameterValue("CompanyLogo", Server.MapPath("~/Images/Company_Logo.png"));
                rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                rd.SetParameterValue("Month", _month);
                crvReports.HasToggleGroupTreeButton = false;
                crvReports.ReportSource = rd;
                crvReports.DisplayToolbar = true;
            }
            else
                lblMessage.Text = "&nbsp;&nbsp;No Payslip Information details found for selected month and year.";
        }


        /// <summary>
        /// Follows the earnings method: query first, then load. _month only feeds the DATE
        /// parameter, and an empty result leaves a notice instead of a report.
        /// </summary>
        public void LoanInformation_Report(String _empId, String _clpId, string _month, String _year)
        {
            IBLEmployee EmployeeIBL = SetupBLFactory.GetEmployee();
            System.Data.DataSet StaffsetupDS = (System.Data.DataSet)EmployeeIBL.GetReportLoanInformation(_empId, _clpId, _year).GetMaster();
            _loanInfo = new rpt_LoanInformation();
            strRptPath = Server.MapPath("~/Ess/Report/") + _loanInfo.ResourceName;
            rd.Load(strRptPath);
            if (StaffsetupDS.Tables[0].Rows.Count > 0)
            {
                rd.SetDataSource(StaffsetupDS.Tables[0]);
                rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                rd.SetParameterValue("DATE", _month);
                rd.SetParameterValue("Year", _year);
                crvReports.HasToggleGroupTreeButton = false;
                crvReports.ReportSource = rd;
                crvReports.DisplayToolbar = true;

            }
            else

                lblMessage.Text = "&nbsp;&nbsp;No Loan details found for selected month and year.";
        }


        /// <summary>
        /// The employee code is wrapped as the envelope's master object for the business-layer
        /// call, and the result's master is cast back to a DataSet.
        /// </summary>
        private void BindEmploymentInformation(string _empId)
        {
            IBLEmployee EmployeeIBL = SetupBLFactory.GetEmployee();
            IEnvelope _Envelope = new Envelope();
            _Envelope.SetMaster(_empId);
            System.Data.DataSet StaffsetupDS = (System.Data.DataSet)EmployeeIBL.GetEmploymentInfoOfCurrentUserReport(_Envelope).GetMaster();
            // Renames the first table to "emplymentInformation" before binding, so the report
            // receives it under that name rather than the one the business layer gave it.
            StaffsetupDS.Tables[0].TableName = "emplymentInformation";
            _empmnetrpt = new EmployementInfo();
            strRptPath = Server.MapPath("~/Ess/Report/") + _empmnetrpt.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(StaffsetupDS.Tables[0]);
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
            crvReports.DataBind();
        }


        /// <summary>
        /// Same flow as BindEmploymentInformation, except that the table keeps its original name
        /// and a different .rpt file is loaded.
        /// </summary>
        private void BindEmpPlacementInformation(string _empId)
        {
            IBLEmployee EmployeeIBL = SetupBLFactory.GetEmployee();
            IEnvelope _Envelope = new Envelope();
            _Envelope.SetMaster(_empId);
            System.Data.DataSet StaffsetupDS = (System.Data.DataSet)EmployeeIBL.GetEmployeePlacementInformationOfCurrentUserReport(_Envelope).GetMaster();
            _placementrpt = new PlacementInfo();
            strRptPath = Server.MapPath("~/Ess/Report/") + _placementrpt.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(StaffsetupDS.Tables[0]);
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
            crvReports.DataBind();
        }

        /// <summary>
        /// Reads only the first row, so an empty table throws an IndexOutOfRangeException. Returns
        /// the join date plus EMP_PROBATION_PERIOD days, or the literal "00/00/0000" when the join
        /// date is blank or the period is blank or zero.
        /// </summary>
        public String CalculateEndOfProbationByAddNoOfDays(System.Data.DataSet _dspEmpInfo)
        {
            String CalculateEndOfProbationDate = String.Empty;

            // DBNull also yields an empty string, so a null join date takes the else branch. The
            // second test compares the column value itself with null.
            if (_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"].ToString() != String.Empty && _dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"] != null)
            {
                Int32 NumberOfDays = 0;
                DateTime dt = new DateTime();
                DateTime NewProbationDate = new DateTime();
                dt = Convert.ToDateTime(_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"]);
                // A period of "0" is treated like a blank one, so it returns the placeholder
                // rather than the join date itself.
                if (!String.IsNullOrEmpty(_dspEmpInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString()) && _dspEmpInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString() != "0")
                {
                    // Convert.ToInt32 throws a FormatException for non-numeric text. .Date drops
                    // any time of day before the days are added; for example, a period of 90 with
                    // a join at 14:30 gives midnight 90 days after the join day.
                    NumberOfDays = Convert.ToInt32(_dspEmpInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"]);
                    NewProbationDate = dt.Date.AddDays(NumberOfDays);
                    // In a custom format, "/" is replaced by the current culture's date separator,
                    // so the output contains slashes only under cultures that use "/".
                    return NewProbationDate.ToString("MM/dd/yyyy");
                }
                else
                    return CalculateEndOfProbationDate = "00/00/0000";
            }
            else
                return CalculateEndOfProbationDate = "00/00/0000";

           
        }


    }
}
