/*
 * Chooses and builds the report requested through ReportName. Two separate if/else chains run one
 * after the other. The first covers personnel, payroll, performance, recruitment, job description,
 * correspondence and leave-template reports. The second covers training, audit, attendance,
 * disciplinary, template and payslip reports, and mostly calls helper methods. Criteria come from
 * the query string, the session, the user context and static Utilities properties. Inline branches
 * fetch DataSets through business-logic factories, load the .rpt named by a report class's
 * ResourceName into rd and assign it to crvReports. Any exception is caught at the end and shown
 * in lblMessage together with the error image.
 */
using System;
using System.Collections.Generic;
using Telerik.Web.UI;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.UX.Pers.Report;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using System.Xml.XPath;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Web;
using TORSADEX.HR.HRIS.UX.rec;
using TORSADEX.HR.HRIS.UX.rec.Report;
using TORSADEX.HR.HRIS.UX.jp.Reports;
using TORSADEX.HR.HRIS.UX.tnd.Reports;
using TORSADEX.HR.HRIS.UX.Ess.DataSets;
using TORSADEX.HR.HRIS.UX.Ess.Report;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

using System.Data;
using System.Configuration;

using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.UX.pem.DataSets;
using TORSADEX.HR.HRIS.UX.pem.Reports;

using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.UX.csp.DataSets;

using System.Linq;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class ViewReport : BaseClass
    {
        /// <summary>
        /// Expects ReportName to be set already. Every branch writes into the shared rd document
        /// and the crvReports viewer. No exception leaves this method: the outer catch turns every
        /// failure, including those rethrown by inner handlers, into a visible message. A name that
        /// matches no branch leaves the viewer untouched.
        /// </summary>
        private void BindReports()
        {
            try
            {
                // The ten personnel branches share one shape. Each checks view rights with the
                // session token and a fixed key string for the report, picks the employee, and
                // then uses Session["ReportData"] as the criteria when it holds text. Otherwise
                // each builds an IN clause for that single employee. This first branch and the
                // next compare ReportName in lower case.
                if (ReportName.ToLower() == "rptpersonalinfo")
                {
                    // CanView receives the user's token from the Dictionary stored in
                    // Session["User"], this report's key and the whole query string. A missing
                    // User entry or Token key throws before any data is read, and the outer catch
                    // shows the message.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "13E5E0A4-AA81-47E6-8CAB-00124CD732E9", Request.QueryString.ToString());
                    string employeeID = string.Empty;
                    // The three-way choice comes down to this: use the selected employee when it
                    // is non-empty, otherwise the user's own ID. With EmployeeID 7 and
                    // SelectedEmployee 12 the report uses 12. With SelectedEmployee empty it uses
                    // 7. When both are equal the result is the same either way.
                    if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                        employeeID = CommonMethods.UserContext.SelectedEmployee;
                    else
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    // Session["ReportData"] must exist, because ToString on a missing entry
                    // throws. Session text takes precedence over the computed employee, and an
                    // empty string falls back to the single-employee clause.
                    string reportdata = Session["ReportData"].ToString();
                    string CriteriaValues = string.Empty;
                    if (reportdata == "" || reportdata == null)
                    {
                        // Each branch prefixes EMP_ID with its own alias (EMP, PLAC, CP, FI,
                        // EmpQual, DrivLic or Passport), so the default text depends on which
                        // helper receives it. For employee 12 this one yields " EMP.EMP_ID
                        // In('12') ".
                        CriteriaValues = " EMP.EMP_ID In('" + employeeID + "') ";
                        this.EmpPersonalInformation(CriteriaValues);
                    }
                    else
                    {
                        this.EmpPersonalInformation(reportdata);
                    }
                }
                else if (ReportName.ToLower() == "rptemployementinfo")
                {
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "E6B9E39D-4EDB-43C7-9C0B-B1C0ED26C883", Request.QueryString.ToString());
                    string employeeID = string.Empty;
                    if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                        employeeID = CommonMethods.UserContext.SelectedEmployee;
                    else
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    // Same rule as above: session criteria win, and an empty value means only the
                    // chosen employee.
                    string reportdata = Session["ReportData"].ToString();
                    string CriteriaValues = string.Empty;
                    if (reportdata == "" || reportdata == null)
                    {
                        CriteriaValues = " EMP.EMP_ID In('" + employeeID + "') ";
                        this.BindEmploymentInformation(CriteriaValues);
                    }
                    else
                    {
                        this.BindEmploymentInformation(reportdata);
                    }
                }
                else if (this.ReportName == "rptplacementinfo")
                {
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "A796EAFD-773F-4ABB-988B-06F52BA59252", Request.QueryString.ToString());
                    string employeeID = string.Empty;
                    if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                        employeeID = CommonMethods.UserContext.SelectedEmployee;
                    else
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    string reportdata = Session["ReportData"].ToString();
                    string CriteriaValues = string.Empty;
                    if (reportdata == "" || reportdata == null)
                    {
                        CriteriaValues = " PLAC.EMP_ID In('" + employeeID + "') ";
                        this.BindEmpPlacementInformation(CriteriaValues);
                    }
                    else
                    {
                        this.BindEmpPlacementInformation(reportdata);
                    }
                }
                else if (this.ReportName == "rptbenefitsinfo")
                {
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "233668D3-DCE5-49E7-A624-990E3989B148", Request.QueryString.ToString());
                    string employeeID = string.Empty;
                    if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                        employeeID = CommonMethods.UserContext.SelectedEmployee;
                    else
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    string reportdata = Session["ReportData"].ToString();
                    string CriteriaValues = string.Empty;
                    if (reportdata == "" || reportdata == null)
                    {
                        CriteriaValues = " PLAC.EMP_ID In('" + employeeID + "') ";
                        this.BindEmpBenefitsInformation(CriteriaValues);
                    }
                    else
                    {
                        this.BindEmpBenefitsInformation(reportdata);
                    }
                }
                else if (this.ReportName == "rptprimarycontact")
                {
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "FEB989EA-DBFD-431E-8856-2A276044DDCA", Request.QueryString.ToString());
                    string employeeID = string.Empty;
                    if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                        employeeID = CommonMethods.UserContext.SelectedEmployee;
                    else
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    string reportdata = Session["ReportData"].ToString();
                    string CriteriaValues = string.Empty;
                    if (reportdata == "" || reportdata == null)
                    {
                        CriteriaValues = " EMP.EMP_ID In('" + employeeID + "') ";
                        this.PrimaryContactEmployee(CriteriaValues);
                    }
                    else
                    {
                        this.PrimaryContactEmployee(reportdata);
                    }
                }
                else if (this.ReportName == "rptsecondarycontact")
                {
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "90F56210-A96D-491F-B2D0-50B45769C073", Request.QueryString.ToString());
                    string employeeID = string.Empty;
                    if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                        employeeID = CommonMethods.UserContext.SelectedEmployee;
                    else
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    string reportdata = Session["ReportData"].ToString();
                    string CriteriaValues = string.Empty;
                    if (reportdata == "" || reportdata == null)
                    {
                        CriteriaValues = " CP.EMP_ID In('" + employeeID + "') ";
                        this.SecondaryContactEmployee(CriteriaValues);
                    }
                    else
                    {
                        this.SecondaryContactEmployee(reportdata);
                    }
                }

                else if (this.ReportName == "rptfamilyinfo")
                {
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "A65F3CC5-66FC-4103-B5DF-E87973E09D8C", Request.QueryString.ToString());
                    string employeeID = string.Empty;
                    if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                        employeeID = CommonMethods.UserContext.SelectedEmployee;
                    else
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    string reportdata = Session["ReportData"].ToString();
                    string CriteriaValues = string.Empty;
                    if (reportdata == "" || reportdata == null)
                    {
                        CriteriaValues = " FI.EMP_ID In('" + employeeID + "') ";
                        this.FamilyInformation(CriteriaValues);
                    }
                    else
                    {
                        this.FamilyInformation(reportdata);
                    }
                }

                else if (this.ReportName == "rptqualificationinfo")
                {
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "E3D4743A-8277-4885-A587-48E2309E9162", Request.QueryString.ToString());
                    string employeeID = string.Empty;
                    if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                        employeeID = CommonMethods.UserContext.SelectedEmployee;
                    else
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    string reportdata = Session["ReportData"].ToString();
                    string CriteriaValues = string.Empty;
                    if (reportdata == "" || reportdata == null)
                    {
                        CriteriaValues = " EmpQual.EMP_ID In('" + employeeID + "') ";
                        this.QualificationInformation(CriteriaValues);
                    }
                    else
                    {
                        this.QualificationInformation(reportdata);
                    }
                }

                else if (this.ReportName == "rptdrivingliscinfo")
                {
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "85E9CEFE-77E6-44B4-9A3A-F7FB7A760ED9", Request.QueryString.ToString());
                    string employeeID = string.Empty;
                    if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                        employeeID = CommonMethods.UserContext.SelectedEmployee;
                    else
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    string reportdata = Session["ReportData"].ToString();
                    string CriteriaValues = string.Empty;
                    if (reportdata == "" || reportdata == null)
                    {
                        CriteriaValues = " DrivLic.EMP_ID In('" + employeeID + "') ";
                        this.DrivingLisnceInformation(CriteriaValues);
                    }
                    else
                    {
                        this.DrivingLisnceInformation(reportdata);
                    }
                }

                else if (this.ReportName == "rptpassportinfo")
                {
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "5C0B20AF-DB64-414C-A5D3-A6461C77313B", Request.QueryString.ToString());
                    string employeeID = string.Empty;
                    if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                        employeeID = CommonMethods.UserContext.SelectedEmployee;
                    else
                        employeeID = CommonMethods.UserContext.EmployeeID;
                    string reportData = Session["ReportData"].ToString();
                    string CriteriaValues = string.Empty;
                    if (reportData == "" || reportData == null)
                    {
                        CriteriaValues = " Passport.EMP_ID In('" + employeeID + "') ";
                        this.PassportInformation(CriteriaValues);
                    }
                    else
                    {
                        this.PassportInformation(reportData);
                    }
                }
                else if (this.ReportName == "rptearningdeduction")
                {
                    string empcode = string.Empty;
                    string clpid = string.Empty;
                    string month = string.Empty;
                    string year = string.Empty;
                    int payroll = 0;
                    if (Request.QueryString["empid"] != null && Request.QueryString["clpid"] != null && Request.QueryString["month"] != null
                        && Request.QueryString["year"] != null && Request.QueryString["payroll"] != null)
                    {
                        empcode = CommonMethods.UserContext.EmployeeCode;
                        clpid = Request.QueryString["clpid"].ToString();
                        month = Request.QueryString["month"].ToString();
                        year = Request.QueryString["year"].ToString();
                        // Convert.ToInt32 throws FormatException when payroll is not numeric, and
                        // the outer catch reports it.
                        payroll = Convert.ToInt32(Request.QueryString["payroll"]);
                        this.EarningDeduction_Report(empcode, clpid, month, year, payroll);
                    }
                }

                else if (this.ReportName == "rptloaninfo")
                {
                    string empcode = string.Empty;
                    string clpid = string.Empty;
                    string month = string.Empty;
                    string year = string.Empty;

                    if (Request.QueryString["empid"] != null && Request.QueryString["criclpid"] != null && Request.QueryString["month"] != null
                        && Request.QueryString["year"] != null)
                    {
                        // The selected employee overrides the empid query value whenever it is
                        // set. For example, empid=5 with SelectedEmployee 9 gives 9, and empid=5
                        // with SelectedEmployee empty gives 5.
                        if (Request.QueryString["empid"].ToString() == CommonMethods.UserContext.SelectedEmployee)
                            empcode = Request.QueryString["empid"].ToString();
                        else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                            empcode = CommonMethods.UserContext.SelectedEmployee;
                        else
                            empcode = Request.QueryString["empid"].ToString();
                        clpid = Request.QueryString["criclpid"].ToString();
                        month = Request.QueryString["month"].ToString();
                        year = Request.QueryString["year"].ToString();
                        this.LoanInformation_Report(empcode, clpid, month, year);
                    }
                }

                else if (this.ReportName == "rptleaveinfo")
                {
                    string empcode = string.Empty;
                    string startperiod = string.Empty;
                    string clpid = string.Empty;
                    string iendper = string.Empty;
                    string month = string.Empty;
                    string year = string.Empty;

                    // All six keys must exist. The employee is chosen with the same override rule
                    // as the loan report.
                    if (Request.QueryString["empid"] != null && Request.QueryString["startperiod"] != null && Request.QueryString["criclpid"] != null && Request.QueryString["iendper"] != null
                        && Request.QueryString["month"] != null && Request.QueryString["year"] != null)
                    {
                        if (Request.QueryString["empid"].ToString() == CommonMethods.UserContext.SelectedEmployee)
                            empcode = Request.QueryString["empid"].ToString();
                        else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                            empcode = CommonMethods.UserContext.SelectedEmployee;
                        else
                            empcode = Request.QueryString["empid"].ToString();
                        startperiod = Request.QueryString["startperiod"].ToString();
                        clpid = Request.QueryString["criclpid"].ToString();
                        iendper = Request.QueryString["iendper"].ToString();
                        month = Request.QueryString["month"].ToString();
                        // year is read without ToString. This is equivalent here because the null
                        // check above already passed.
                        year = Request.QueryString["year"];
                        this.LeaveInformation_Report(empcode, startperiod, clpid, iendper, month, year);

                    }

                }

                else if (this.ReportName == "rptprovidentfund")
                {
                    string empcode = string.Empty;
                    string clpid = string.Empty;
                    string month = string.Empty;
                    string year = string.Empty;
                    // The provident fund branch uses the same override rule. Note that year is
                    // passed to ProvidentFund_Report before month.
                    if (Request.QueryString["empid"] != null && Request.QueryString["criclpid"] != null && Request.QueryString["year"] != null
                        && Request.QueryString["month"] != null)
                    {
                        if (Request.QueryString["empid"].ToString() == CommonMethods.UserContext.SelectedEmployee)
                            empcode = Request.QueryString["empid"].ToString();
                        else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                            empcode = CommonMethods.UserContext.SelectedEmployee;
                        else
                            empcode = Request.QueryString["empid"].ToString();
                        clpid = Request.QueryString["criclpid"].ToString();
                        month = Request.QueryString["month"].ToString();
                        year = Request.QueryString["year"].ToString();
                        this.ProvidentFund_Report(empcode, clpid, year, month);
                    }
                }

                else if (this.ReportName == "rptAttendance")
                {
                    string StartDate = string.Empty;
                    string EndDate = string.Empty;
                    // Both keys must exist, but either may be empty, in which case an empty string
                    // is passed for that date.
                    if (Request.QueryString["std"] != null && Request.QueryString["etd"] != null)
                    {
                        if (!string.IsNullOrEmpty(Request.QueryString["std"].ToString()))
                            StartDate = Request.QueryString["std"].ToString();
                        if (!string.IsNullOrEmpty(Request.QueryString["etd"].ToString()))
                            EndDate = Request.QueryString["etd"].ToString();
                        this.AttendanceSheet_Report(StartDate, EndDate);
                    }
                }
                else if (this.ReportName.ToLower() == "empdatacollection")
                {
                    // Collects employee data and training recommendations for EmpId, which is
                    // required. The same id string is the master of two separate envelopes, one
                    // for each business object.
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    string id = Request.QueryString["EmpId"].ToString(); //ID
                    objEnvelope.SetMaster(id);
                    DataSet ds = (DataSet)objBLEmployee.GetEmployeeDataCollectionByEmpID(objEnvelope).GetMaster();
                    rptEmployeeDataCollection report = new rptEmployeeDataCollection();
                    IBLTRecommendation objBL = TndBLFactory.GetTRecommendation();
                    IEnvelope objEnv = new Envelope();
                    objEnv.SetMaster(id);
                    DataSet ds1 = (DataSet)objBL.GetRecommendationByEmpID(objEnv).GetMaster();
                    subrpt_TrainingRecommendation report1 = new subrpt_TrainingRecommendation();
                
                    // The main report path comes from rptEmployeeDataCollection. The employee
                    // table binds to the main report and the recommendations bind to its first
                    // subreport.
                    strRptPath = Server.MapPath("~/Pers/Report/") + report.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(ds.Tables[0]);
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    report1.SetDataSource(ds1.Tables[0]);

                    // The recommendations feed the first subreport of the document that crvReports
                    // shows.
                    rd.Subreports[0].SetDataSource(ds1.Tables[0]);
                    rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.HasPageNavigationButtons = true;
                    crvReports.ReportSource = rd;
                    crvReports.DisplayToolbar = true;
                    crvReports.DataBind();
                }


                else if (this.ReportName.ToLower() == "AsmntTraining".ToLower())
                {
                    // The performance branches below take their criteria from static Utilities
                    // properties rather than the query string, so the data depends on what those
                    // properties hold when this request runs. Each branch fills a typed dataset
                    // and binds the whole dataset.
                    CriteriaSchema objCriteria = new CriteriaSchema();
                    objCriteria.CompanyId = Utilities.CompanyId;
                    objCriteria.DepartmentId = Utilities.DepartmentId;
                    objCriteria.CandidateId = Utilities.CandidateId;
                    objCriteria.PlanStageId = Utilities.PlanStageId;
                    IEnvelope env = new Envelope();
                    env.SetMaster(objCriteria);
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    dsAsmntTraining objds = new dsAsmntTraining();
                    // The typed dataset already defines a table with this name. It is removed so
                    // the copied result can take its place under the same name.
                    if (objds.Tables.Contains("AsmntTraining"))
                    {
                        objds.Tables.Remove("AsmntTraining");
                    }
                    // Copy is required because a DataTable that still belongs to the DataSet
                    // returned by GetMaster cannot be added to a second DataSet; Add would throw.
                    objds.Tables.Add((objbl.GetAll_RptAsmntTraining(env).GetMaster() as DataSet).Tables[0].Copy());
                    // Renaming by index 0 relies on the copy being the only table left in objds
                    // after the removal. The copy then carries the name that the typed dataset
                    // used.
                    objds.Tables[0].TableName = "AsmntTraining";
                    rptAsmntTraining rpt = new rptAsmntTraining();
                    strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                    rd.Load(strRptPath);
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                    rd.SetDataSource(objds);
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();
                }

                else if (this.ReportName.ToLower() == "TargetStatus".ToLower())
                {
                    CriteriaSchema objCriteria = new CriteriaSchema();
                    objCriteria.CompanyId = Utilities.CompanyId;
                    objCriteria.YearId = Utilities.Year;
                    IEnvelope env = new Envelope();
                    env.SetMaster(objCriteria);
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    dsTargetStatus objds = new dsTargetStatus();
                    if (objds.Tables.Contains("TargetStatus"))
                    {
                        objds.Tables.Remove("TargetStatus");
                    }
                    objds.Tables.Add((objbl.GetAll_RptTargetStatus(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[0].TableName = "TargetStatus";
                    rptTargetStatus rpt = new rptTargetStatus();
                    strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                    rd.Load(strRptPath);
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                    rd.SetDataSource(objds);
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();
                }

                else if (this.ReportName.ToLower() == "AssesmentComment".ToLower())
                {
                    CriteriaSchema objCriteria = new CriteriaSchema();
                    objCriteria.CompanyId = Utilities.CompanyId;
                    objCriteria.CandidateId = Utilities.CandidateId;
                    objCriteria.PlanStageId = Utilities.PlanStageId;
                    objCriteria.YearId = Utilities.Year;
                    IEnvelope env = new Envelope();
                    env.SetMaster(objCriteria);
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    dsComment objds = new dsComment();

                    if (objds.Tables.Contains("Comment"))
                    {
                        objds.Tables.Remove("Comment");
                    }
                    objds.Tables.Add((objbl.GetAll_RptComment(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[0].TableName = "Comment";
                    rptComment rpt = new rptComment();
                    strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                    rd.Load(strRptPath);
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                    rd.SetDataSource(objds);
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();
                }

                else if (this.ReportName.ToLower() == "Appraisal".ToLower())
                {
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    rptAppraisal rpt = new rptAppraisal();
                    dsAppraisal objds = new dsAppraisal();
                    IEnvelope objenv = new Envelope();
                    CriteriaSchema objCriteria = new CriteriaSchema();
                    try
                    {
                        objCriteria.CompanyId = Utilities.CompanyId;
                        objCriteria.CandidateId = Utilities.CandidateId;
                        objCriteria.PlanStageId = Utilities.PlanStageId;
                        objCriteria.PlanId = Utilities.PlanId;
                        objCriteria.YearId = Utilities.Year;
                        objenv.SetMaster(objCriteria);


                        if (objds.Tables.Contains("EmpInfo"))
                        {
                            objds.Tables.Remove("EmpInfo");
                        }
                        if (objds.Tables.Contains("Increment"))
                        {
                            objds.Tables.Remove("Increment");
                        }
                        if (objds.Tables.Contains("Recommendation"))
                        {
                            objds.Tables.Remove("Recommendation");
                        }

                        // All three queries share one envelope holding the same criteria.
                        objds.Tables.Add((objbl.Appraisal_EmpInfo(objenv).GetMaster() as DataSet).Tables[0].Copy());
                        objds.Tables[0].TableName = "EmpInfo";
                        objds.Tables.Add((objbl.Appraisal_Increment(objenv).GetMaster() as DataSet).Tables[0].Copy());
                        objds.Tables[1].TableName = "Increment";
                        objds.Tables.Add((objbl.Appraisal_Recommendation(objenv).GetMaster() as DataSet).Tables[0].Copy());
                        objds.Tables[2].TableName = "Recommendation";
                        strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                        rd.Load(strRptPath);
                        rd.SetDataSource(objds);
                        crvReports.HasToggleGroupTreeButton = false;
                        rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                        rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                        crvReports.ReportSource = rd;
                        crvReports.DataBind();
                    }
                    catch (Exception ex)
                    {
                        // The new exception carries the original message, which is the text the
                        // outer catch shows in lblMessage.
                        throw new Exception(ex.Message.ToString());
                    }
                }

                else if (this.ReportName.ToLower() == "AsmntPlan".ToLower())
                {
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    rptAsmntPlan rpt = new rptAsmntPlan();
                    dsAsmntPlan objds = new dsAsmntPlan();
                    IEnvelope objenv = new Envelope();
                    CriteriaSchema objCriteria = new CriteriaSchema();
                    try
                    {
                        // The assessment plan query takes only the plan ID, converted to a string,
                        // as the envelope master.
                        objenv.SetMaster(Utilities.PlanId.ToString());
                       
                        if (objds.Tables.Contains("AsmntPlan"))
                        {
                            objds.Tables.Remove("AsmntPlan");
                        }
                       
                        objds.Tables.Add((objbl.GetAll_RptAsmntPlan(objenv).GetMaster() as DataSet).Tables[0].Copy());
                        objds.Tables[0].TableName = "AsmntPlan";
                        strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                        rd.Load(strRptPath);
                        rd.SetDataSource(objds);
                        crvReports.HasToggleGroupTreeButton = false;
                        rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                        rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                        crvReports.ReportSource = rd;
                        crvReports.DataBind();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message.ToString());
                    }
                }

                else if (this.ReportName.ToLower() == "appganttchart")
                {

                    CriteriaSchema objCriteria = new CriteriaSchema();
                    objCriteria.CompanyId = Utilities.CompanyId;
                    objCriteria.DepartmentId = Utilities.DepartmentId;
                    objCriteria.CandidateId = Utilities.CandidateId;
                    objCriteria.JobProfileId = Utilities.JobProfileId;
                    objCriteria.DateStart = Utilities.DateStart;
                    objCriteria.DateEnd = Utilities.DateEnd;
                    IEnvelope env = new Envelope();
                    env.SetMaster(objCriteria);
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    dsAppGanttChart objds = new dsAppGanttChart();
                    if (objds.Tables.Contains("AppGanttChart"))
                    {
                        objds.Tables.Remove("AppGanttChart");
                    }
                    objds.Tables.Add((objbl.GetAssessmentGanttChartReportData(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[0].TableName = "AppGanttChart";
                    rptAppGanttChart rpt = new rptAppGanttChart();
                    strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                    rd.Load(strRptPath);
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                    rd.SetDataSource(objds);
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();
                }

                else if (this.ReportName.ToLower() == "hraction")
                {
                    CriteriaSchema objCriteria = new CriteriaSchema();
                    objCriteria.CompanyId = Utilities.CompanyId;
                    objCriteria.DepartmentId = Utilities.DepartmentId;
                    objCriteria.CandidateId = Utilities.CandidateId;
                    objCriteria.JobProfileId = Utilities.JobProfileId;
                    IEnvelope env = new Envelope();
                    env.SetMaster(objCriteria);
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    dshraction objds = new dshraction();
                    if (objds.Tables.Contains("HrAction"))
                    {
                        objds.Tables.Remove("HrAction");
                    }
                    objds.Tables.Add((objbl.GetHrActionReportData(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[0].TableName = "HrAction";
                    rpthraction rpt = new rpthraction();
                    strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(objds);
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();
                }

                else if (this.ReportName.ToLower() == "capabilityreview")
                {
                    CriteriaSchema objCriteria = new CriteriaSchema();
                    objCriteria.CompanyId = Utilities.CompanyId;
                    objCriteria.DepartmentId = Utilities.DepartmentId;
                    objCriteria.CandidateId = Utilities.CandidateId;
                    objCriteria.JobProfileId = Utilities.JobProfileId;
                    IEnvelope env = new Envelope();
                    env.SetMaster(objCriteria);
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    dsEmployeeComparison objds = new dsEmployeeComparison();
                    if (objds.Tables.Contains("EmployeeComparison"))
                    {
                        objds.Tables.Remove("EmployeeComparison");
                    }
                    objds.Tables.Add((objbl.GetCapabilityReviewReportData(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[0].TableName = "EmployeeComparison";
                    rptEmployeeComparison rpt = new rptEmployeeComparison();
                    strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(objds);
                    crvReports.HasToggleGroupTreeButton = false;
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();
                }

                else if (this.ReportName.ToLower() == "departmentcomparison")
                {
                    CriteriaSchema objCriteria = new CriteriaSchema();
                    objCriteria.CompanyId = Utilities.CompanyId;
                    objCriteria.DepartmentId = Utilities.DepartmentId;
                    objCriteria.PeriodId = Utilities.PeriodId;
                    IEnvelope env = new Envelope();
                    env.SetMaster(objCriteria);
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    dsDeptComparison objds = new dsDeptComparison();
                    if (objds.Tables.Contains("DeptComparison"))
                    {
                        objds.Tables.Remove("DeptComparison");
                    }
                    objds.Tables.Add((objbl.GetDepartmentComparisonReportData(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[0].TableName = "DeptComparison";
                    rptDeptComparison rpt = new rptDeptComparison();
                    strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(objds);
                    crvReports.HasToggleGroupTreeButton = false;
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();
                }

                else if (this.ReportName.ToLower() == "transactionstatus")
                {
                    CriteriaSchema objCriteria = new CriteriaSchema();
                    objCriteria.CompanyId = Utilities.CompanyId;
                    objCriteria.DepartmentId = Utilities.DepartmentId;
                    objCriteria.JobProfileId = Utilities.JobProfileId;
                    objCriteria.PeriodId = Utilities.PeriodId;
                    IEnvelope env = new Envelope();
                    env.SetMaster(objCriteria);
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    dsTransactionStatus objds = new dsTransactionStatus();
                    if (objds.Tables.Contains("TransactionStatus"))
                    {
                        objds.Tables.Remove("TransactionStatus");
                    }
                    if (objds.Tables.Contains("TransactionWithInBudget"))
                    {
                        objds.Tables.Remove("TransactionWithInBudget");
                    }
                    if (objds.Tables.Contains("TransactionOutOfBudget"))
                    {
                        objds.Tables.Remove("TransactionOutOfBudget");
                    }

                    objds.Tables.Add((objbl.GetTransactionStatusReportData(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[0].TableName = "TransactionStatus";
                    objds.Tables.Add((objbl.GetTransactionWithinBudget(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[1].TableName = "TransactionWithInBudget";
                    objds.Tables.Add((objbl.GetTransactionOutOfBudget(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[2].TableName = "TransactionOutOfBudget";
                    rptTransactionStatus rpt = new rptTransactionStatus();
                    strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(objds);
                    crvReports.HasToggleGroupTreeButton = false;
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();
                }

                else if (ReportName == "rptEvalutionSummery")
                {
                    string year = string.Empty;
                    string reportmode = string.Empty;
                    if (Request.QueryString["reportmode"] != null && Request.QueryString["year"] != null)
                    {
                        Int32 reportmodevalue = 0;
                        // A non-numeric reportmode makes Convert.ToInt32 throw FormatException,
                        // and the outer catch reports it.
                        reportmodevalue = Convert.ToInt32(Request.QueryString["reportmode"]);
                        year = Request.QueryString["year"].ToString();
                        reportmode = CommonMethods.UserContext.EvalutionSummeryReportCriteria;
                        this.EvalutionSummery_Report(reportmode, year, reportmodevalue);
                    }
                }

                else if (this.ReportName.ToLower() == "performanceform")
                {

                    CriteriaSchema objCriteria = new CriteriaSchema();
                    objCriteria.CompanyId = Utilities.CompanyId;
                    objCriteria.DepartmentId = Utilities.DepartmentId;
                    objCriteria.CandidateId = Utilities.CandidateId;
                    objCriteria.PlanStageId = Utilities.PlanStageId;
                    objCriteria.YearId = Utilities.Year;
                    objCriteria.PeriodId = Utilities.PeriodId;
                    IEnvelope env = new Envelope();
                    env.SetMaster(objCriteria);
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    dsAsmntMain objds = new dsAsmntMain();

                    // Every named table of the typed dataset is removed first, so the renames
                    // below can use positions 0 to 7.
                    if (objds.Tables.Contains("HRLH_EmpData"))
                    {
                        objds.Tables.Remove("HRLH_EmpData");
                    }
                    if (objds.Tables.Contains("HRLH_PRFMOBJ"))
                    {
                        objds.Tables.Remove("HRLH_PRFMOBJ");
                    }
                    if (objds.Tables.Contains("HRLH_AsmntScale"))
                    {
                        objds.Tables.Remove("HRLH_AsmntScale");
                    }
                    if (objds.Tables.Contains("HRLH_AsmntSummary"))
                    {
                        objds.Tables.Remove("HRLH_AsmntSummary");
                    }
                    if (objds.Tables.Contains("HRLH_TrngReq"))
                    {
                        objds.Tables.Remove("HRLH_TrngReq");
                    }
                    if (objds.Tables.Contains("HRLH_AsmntPaperScore"))
                    {
                        objds.Tables.Remove("HRLH_AsmntPaperScore");
                    }
                    if (objds.Tables.Contains("HRLH_AsmntSection"))
                    {
                        objds.Tables.Remove("HRLH_AsmntSection");
                    }
                    if (objds.Tables.Contains("HRLH_AsmntComments"))
                    {
                        objds.Tables.Remove("HRLH_AsmntComments");
                    }

                    objds.Tables.Add((objbl.GetEmployeeData(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[0].TableName = "HRLH_EmpData";
                    objds.Tables.Add((objbl.GetPRFMOBJData(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[1].TableName = "HRLH_PRFMOBJ";
                    objds.Tables.Add((objbl.GetAsmntScalelevels(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[2].TableName = "HRLH_AsmntScale";
                    objds.Tables.Add((objbl.GetAsmntSummaryData(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[3].TableName = "HRLH_AsmntSummary";
                    objds.Tables.Add((objbl.GetTrngReqData(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[4].TableName = "HRLH_TrngReq";
                    objds.Tables.Add((objbl.GetAsmntPaperScore(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[5].TableName = "HRLH_AsmntPaperScore";
                    objds.Tables.Add((objbl.GetAsmntSectionsData(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[6].TableName = "HRLH_AsmntSection";
                    objds.Tables.Add((objbl.GetAsmntCommentsData(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[7].TableName = "HRLH_AsmntComments";
                    rptAsmntMain_WWF rpt = new rptAsmntMain_WWF();
                    strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(objds);
                    crvReports.HasToggleGroupTreeButton = false;
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();
                }

                else if (this.ReportName.ToLower() == "AsmntSumry".ToLower())
                {
                    IEnvelope env = new Envelope();
                    CriteriaSchema objCriteria = new CriteriaSchema();
                    objCriteria.DepartmentId = Utilities.DepartmentId;
                    objCriteria.JobProfileId = Utilities.JobProfileId;
                    objCriteria.CandidateId = Utilities.CandidateId;
                    objCriteria.YearId = Utilities.Year;
                    objCriteria.PlanId = Utilities.PlanId;
                    env.SetMaster(objCriteria);
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    dsAsmntSumary objds = new dsAsmntSumary();
                    if (objds.Tables.Contains("AsmntSumry"))
                    {
                        objds.Tables.Remove("AsmntSumry");
                    }
                    objds.Tables.Add((objbl.GetPrfmSmryData(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[0].TableName = "AsmntSumry";
                    rptAsmntSumry rpt = new rptAsmntSumry();
                    strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(objds);
                    crvReports.HasToggleGroupTreeButton = false;
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();
                }

                else if (this.ReportName.ToLower() == "EmployeeCompProfile".ToLower())
                {
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    rptEmployeeProfile rpt = new rptEmployeeProfile();
                    dsEmployeeProfile objds = new dsEmployeeProfile();
                    IEnvelope objenv = new Envelope();
                    CriteriaSchema objCriteria = new CriteriaSchema();
                    try
                    {
                        objCriteria.CompanyId = Utilities.CompanyId;
                        objCriteria.DepartmentId = Utilities.DepartmentId;
                        objCriteria.JobProfileId = Utilities.JobProfileId;
                        objCriteria.EmployeeId = Utilities.CandidateId;
                        objenv.SetMaster(objCriteria);

                        if (objds.Tables.Contains("EmployeeData"))
                        {
                            objds.Tables.Remove("EmployeeData");
                        }
                        if (objds.Tables.Contains("Qualification"))
                        {
                            objds.Tables.Remove("Qualification");
                        }
                        if (objds.Tables.Contains("EmploymentHistory"))
                        {
                            objds.Tables.Remove("EmploymentHistory");
                        }
                        if (objds.Tables.Contains("PromotionHistory"))
                        {
                            objds.Tables.Remove("PromotionHistory");
                        }
                        if (objds.Tables.Contains("SalaryHistory"))
                        {
                            objds.Tables.Remove("SalaryHistory");
                        }
                        if (objds.Tables.Contains("Posting History"))
                        {
                            objds.Tables.Remove("Posting History");
                        }
                        if (objds.Tables.Contains("PerformanceHistory"))
                        {
                            objds.Tables.Remove("PerformanceHistory");
                        }
                        if (objds.Tables.Contains("TrainingHistory"))
                        {
                            objds.Tables.Remove("TrainingHistory");
                        }


                        // Five results become tables 0 to 4 in the order they are added:
                        // EmployeeData, Qualification, EmploymentHistory, PromotionHistory and
                        // SalaryHistory.
                        objds.Tables.Add((objbl.EmpProfile_EmpData(objenv).GetMaster() as DataSet).Tables[0].Copy());
                        objds.Tables[0].TableName = "EmployeeData";
                        objds.Tables.Add((objbl.EmpProfile_Qualification(objenv).GetMaster() as DataSet).Tables[0].Copy());
                        objds.Tables[1].TableName = "Qualification";
                        objds.Tables.Add((objbl.EmpProfile_EmploymentHistory(objenv).GetMaster() as DataSet).Tables[0].Copy());
                        objds.Tables[2].TableName = "EmploymentHistory";
                        objds.Tables.Add((objbl.EmpProfile_PromotionHistory(objenv).GetMaster() as DataSet).Tables[0].Copy());
                        objds.Tables[3].TableName = "PromotionHistory";
                        objds.Tables.Add((objbl.EmpProfile_SalaryRevisionHistory(objenv).GetMaster() as DataSet).Tables[0].Copy());
                        objds.Tables[4].TableName = "SalaryHistory";
                        strRptPath = Server.MapPath("~/pem/Reports/") + rpt.ResourceName;
                        rd.Load(strRptPath);
                        rd.SetDataSource(objds);
                        crvReports.HasToggleGroupTreeButton = false;
                        rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                        rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                        crvReports.ReportSource = rd;
                        crvReports.DataBind();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message.ToString());
                    }
                }

                else if (ReportName.ToLower() == "jdprofilesheet")
                {
                    string refID = Request.QueryString["id"];
                    IBLJobDescription objBL = ProfileBLFactory.GetJobDescription();
                    IEnvelope objEnv = new Envelope();
                    objEnv.SetMaster(refID.ToString());

                    // All six queries share one envelope holding the id.
                    DataSet dt = (DataSet)objBL.GetJobPositionReport(objEnv).GetMaster();
                    DataSet dt1 = (DataSet)objBL.GetJPSectionReport(objEnv).GetMaster();
                    DataSet dt2 = (DataSet)objBL.GetJPSkillsReport(objEnv).GetMaster();
                    DataSet dt3 = (DataSet)objBL.GetJPQualificationReport(objEnv).GetMaster();
                    DataSet dt4 = (DataSet)objBL.GetJPExpreienceReport(objEnv).GetMaster();
                    DataSet dt5 = (DataSet)objBL.GetJPLanguageReport(objEnv).GetMaster();
                    rptJobPosition report = new rptJobPosition();
                    strRptPath = Server.MapPath("~/jp/Reports/") + report.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(dt.Tables[0]);
                    rd.Subreports["RptJPSection.rpt"].SetDataSource(dt1.Tables[0]);
                    rd.Subreports["rptJPSkills.rpt"].SetDataSource(dt2.Tables[0]);
                    rd.Subreports["rptJPQualification.rpt"].SetDataSource(dt3.Tables[0]);
                    rd.Subreports["rptJPExpreince.rpt"].SetDataSource(dt4.Tables[0]);
                    rd.Subreports["rptJPLanguage.rpt"].SetDataSource(dt5.Tables[0]);
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    // The recruitment and job description reports stamp Utilities.CurrentUserName
                    // in ReportComments, where the other branches use the user ID.
                    rd.SummaryInfo.ReportComments = Utilities.CurrentUserName;
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();
                    // Called after binding and DataBind, so it receives the finished document.
                    ReportPrintingObjectAssignment(rd);
                }

                else if (ReportName.ToLower() == "candidatecomparison")
                {
                    IBLCandidate objBL = RecruitmentBLFactory.GetCandidate();
                    IEnvelope objEnv = new Envelope();
                    string id = Request.QueryString["id"]; //ID
                    objEnv.SetMaster(id);
                    DataSet ds = (DataSet)objBL.GetCandidateForComparison(objEnv).GetMaster();
                    rptCandidateComparison report = new rptCandidateComparison();
                    strRptPath = Server.MapPath("~/rec/Report/") + report.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(ds.Tables[0]);
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = Utilities.CurrentUserName;
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.ReportSource = rd;
                    ReportPrintingObjectAssignment(rd);
                }

                else if (ReportName.ToLower() == "employeeidentification")
                {
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    string id = Request.QueryString["id"]; //ID
                    objEnvelope.SetMaster(id);
                    DataSet ds = (DataSet)objBLEmployee.GetEmployeeByID(objEnvelope).GetMaster();
                    rptEmployee report = new rptEmployee();
                    strRptPath = Server.MapPath("~/Pers/Report/") + report.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(ds.Tables[0]);

                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = Utilities.CurrentUserName;
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.ReportSource = rd;
                }

                else if (ReportName.ToLower() == "rptdepartmentlist")
                {
                    DepartmentUcRelation_Report(Request.QueryString["id"]);
                }

                else if (ReportName.ToLower() == "joiningreport")
                {
                    IBLScheduling objBL = RecruitmentBLFactory.GetScheduling();
                    IEnvelope objEnv = new Envelope();
                    string id = Request.QueryString["id"]; //ID
                    objEnv.SetMaster(id);
                    DataSet ds = (DataSet)objBL.GetCandidateByCandidateID(objEnv).GetMaster();
                    rptJoiningReport report = new rptJoiningReport();
                    strRptPath = Server.MapPath("~/rec/Report/") + report.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(ds.Tables[0]);
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = Utilities.CurrentUserName;
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.ReportSource = rd;
                    ReportPrintingObjectAssignment(rd);
                }

                else if (ReportName.ToLower() == "candidatelisting")
                {
                    IBLCandidate objBL = RecruitmentBLFactory.GetCandidate();
                    IEnvelope objEnv = new Envelope();
                    string dpt = Request.QueryString["deptID"];
                    string ct = Request.QueryString["cityID"];
                    string jd = Request.QueryString["jdID"];
                    string jdte = Request.QueryString["expectedDate"];
                    string status = Request.QueryString["requestStatus"];
                    // Convert.ToInt32 returns 0 for a missing requestNO, which later shows as ALL.
                    // Non-numeric text throws FormatException.
                    int reqno = Convert.ToInt32(Request.QueryString["requestNO"]);
                    DataSet ds = (DataSet)objBL.GetCandidateListing(dpt, ct, jd, jdte, status, reqno).GetMaster();
                    rptCandidateListing report = new rptCandidateListing();
                    strRptPath = Server.MapPath("~/rec/Report/") + report.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(ds.Tables[0]);
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = Utilities.CurrentUserName;
                    // When the department filter was given, its caption is read from DPT_TITLE in
                    // the first result row. With no rows, this code leaves the formula unchanged.
                    if (!string.IsNullOrEmpty(dpt))
                    {
                        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            rd.DataDefinition.FormulaFields["fDepartment"].Text = string.Format("\"{0}\"", ds.Tables[0].Rows[0]["DPT_TITLE"].ToString());
                    }
                    else
                        rd.DataDefinition.FormulaFields["fDepartment"].Text = string.Format("\"{0}\"", "ALL");
                    if (!string.IsNullOrEmpty(jd))
                    {
                        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            rd.DataDefinition.FormulaFields["fJobPosition"].Text = string.Format("\"{0}\"", ds.Tables[0].Rows[0]["JBT_TITLE"].ToString());
                    }
                    else
                        rd.DataDefinition.FormulaFields["fJobPosition"].Text = string.Format("\"{0}\"", "ALL");
                    if (!string.IsNullOrEmpty(ct))
                    {
                        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            rd.DataDefinition.FormulaFields["fLocation"].Text = string.Format("\"{0}\"", ds.Tables[0].Rows[0]["CTY_TITLE"].ToString());
                    }
                    else
                        rd.DataDefinition.FormulaFields["fLocation"].Text = string.Format("\"{0}\"", "ALL");
                    // A request number of 0 or less shows ALL, otherwise its digits are shown.
                    if (reqno > 0)
                    {
                        rd.DataDefinition.FormulaFields["fRequestNo"].Text = string.Format("\"{0}\"", reqno.ToString());
                    }
                    else
                        rd.DataDefinition.FormulaFields["fRequestNo"].Text = string.Format("\"{0}\"", "ALL");
                    // There is no project filter here, so the project caption always reads ALL.
                    rd.DataDefinition.FormulaFields["fProject"].Text = string.Format("\"{0}\"", "ALL");
                    if (!string.IsNullOrEmpty(jdte))
                    {
                        // The expected date is parsed with the current culture and shown as a
                        // two-digit day, abbreviated month and four-digit year, using the
                        // culture's date separator.
                        rd.DataDefinition.FormulaFields["fExpectedDate"].Text = string.Format("\"{0}\"", Convert.ToDateTime(jdte).ToString("dd/MMM/yyyy"));
                    }
                    else
                        rd.DataDefinition.FormulaFields["fExpectedDate"].Text = string.Format("\"{0}\"", "ALL");
                    // The status caption comes from REQ_STATUS in the first row, under the same
                    // non-empty-result condition as the other captions.
                    if (!string.IsNullOrEmpty(status))
                    {
                        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            rd.DataDefinition.FormulaFields["fRequestStatus"].Text = string.Format("\"{0}\"", ds.Tables[0].Rows[0]["REQ_STATUS"].ToString());
                    }
                    else
                        rd.DataDefinition.FormulaFields["fRequestStatus"].Text = string.Format("\"{0}\"", "ALL");

                    crvReports.ReportSource = rd;
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.HasPageNavigationButtons = true;
                    crvReports.DisplayToolbar = true;
                    // Export and search are turned off and printing uses ActiveX mode. DataBind is
                    // not called in this branch.
                    crvReports.HasExportButton = false;
                    crvReports.PrintMode = PrintMode.ActiveX;
                    crvReports.HasSearchButton = false;
                    crvReports.HasZoomFactorList = true;
                }
                else if (ReportName.ToLower() == "jobrequeststatus")
                {
                    IBLRequest objBL = RecruitmentBLFactory.GetRequest();
                    IEnvelope objEnv = new Envelope();
                    string dpt = Request.QueryString["deptID"];
                    string lc = Request.QueryString["LocID"];
                    string jd = Request.QueryString["jdID"];
                    string fd = Request.QueryString["frmDate"];
                    string td = Request.QueryString["toDate"];
                    string cdate = Request.QueryString["dateCheckedOn"];
                    DataSet ds = (DataSet)objBL.GetJobRequestStatus(dpt,lc,jd,fd,td,cdate).GetMaster();
                    // Columns are picked by position (12, 16 and 17), so the result's column order
                    // must stay fixed. An empty value in those columns becomes "0". DBNull counts
                    // as empty because its ToString returns an empty string.
                    for (int col = 0; col < ds.Tables[0].Columns.Count; col++)
                    {
                        if (col == 12 || col == 16 || col == 17)
                        {
                            for (int row = 0; row < ds.Tables[0].Rows.Count; row++)
                                if (string.IsNullOrEmpty(ds.Tables[0].Rows[row][col].ToString()))
                                    ds.Tables[0].Rows[row][col] = "0";
                        }
                    }
                    DataSet NamesOfApplicants;

                    for (int row = 0; row < ds.Tables[0].Rows.Count; row++)
                    {

                        // One lookup per row, keyed by REQ_HCM_REF_NO inside a WHERE clause on
                        // JobPost.JobPost_sHCM_Ref, with the same reference passed as the second
                        // argument.
                        NamesOfApplicants = GetApplicationFromHRMS("WHERE JobPost.JobPost_sHCM_Ref='" + ds.Tables[0].Rows[row]["REQ_HCM_REF_NO"] + "'", ds.Tables[0].Rows[row]["REQ_HCM_REF_NO"].ToString());
                        // When the lookup returns more than one table, the first cell of the
                        // second table replaces CV_RECEIVED. Otherwise the value from the first
                        // query stays.
                        if (NamesOfApplicants.Tables.Count > 1)
                            ds.Tables[0].Rows[row]["CV_RECEIVED"] = NamesOfApplicants.Tables[1].Rows[0][0].ToString();

                    }

                    rptJobRequestStatus report = new rptJobRequestStatus();
                    strRptPath = Server.MapPath("~/rec/Report/") + report.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(ds.Tables[0]);

                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = Utilities.CurrentUserName;
                    crvReports.ReportSource = rd;
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.HasPageNavigationButtons = true;
                    crvReports.DisplayToolbar = true;
                    crvReports.HasExportButton = false;
                    // Export, print and search buttons are hidden. Paging and zoom remain.
                    crvReports.HasPrintButton = false;
                    crvReports.HasSearchButton = false;
                    crvReports.HasZoomFactorList = true;
                }

                else if (ReportName.ToLower() == "employeedatacollection")
                {
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    string id = Request.QueryString["id"]; //ID
                    objEnvelope.SetMaster(id);
                    DataSet ds = (DataSet)objBLEmployee.GetEmployeeDataCollectionByEmpID(objEnvelope).GetMaster();
                    rptEmployeeDataCollection report = new rptEmployeeDataCollection();
                    strRptPath = Server.MapPath("~/Pers/Report/") + report.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(ds.Tables[0]);
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = Utilities.CurrentUserName;

                    IBLTRecommendation objBL = TndBLFactory.GetTRecommendation();
                    IEnvelope objEnv = new Envelope();
                    objEnv.SetMaster(id);
                    DataSet ds1 = (DataSet)objBL.GetRecommendationByEmpID(objEnv).GetMaster();

                    // The recommendations bind to the first subreport, as in empdatacollection.
                    rd.Subreports[0].SetDataSource(ds1.Tables[0]);
                    crvReports.ReportSource = rd;
                    ReportPrintingObjectAssignment(rd);

                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.HasPageNavigationButtons = true;
                    crvReports.DisplayToolbar = true;
                    crvReports.HasExportButton = true;
                    crvReports.HasPrintButton = true;
                    crvReports.HasSearchButton = true;
                    crvReports.HasZoomFactorList = true;
                }
                else if (ReportName.ToLower() == "trainingnomination")
                {
                    IBLCourseCalendar objBL = TndBLFactory.GetCourseCalendar();
                    IEnvelope objEnv = new Envelope();
                    string id = Request.QueryString["id"]; //courseid|instituteid
                    string[] s = id.Split('|');

                    rptTrainingNomination report = new rptTrainingNomination();
                    strRptPath = Server.MapPath("~/tnd/Reports/") + report.ResourceName;
                    rd.Load(strRptPath);
                    CourseCalendarSchema objSchema = new CourseCalendarSchema();
                    // The values built here, including the quote characters added to them, are
                    // what all three lookups below receive.
                    objSchema.CourseID = s[0] + "'";
                    objSchema.InstitutionID = "'" + s[1];
                    objEnv.SetMaster(objSchema);

                    DataSet ds = (DataSet)objBL.GetCourseNominationByCourseID(objEnv).GetMaster();
                    rd.SetDataSource(ds);


                    IBLEmployee employee = SetupBLFactory.GetEmployee();
                    DataSet ds1 = (DataSet)employee.GetEmployeeByCourseID(objSchema.CourseID, objSchema.InstitutionID).GetMaster();
                    // As in TrainingNomination_Report, subreport 1 gets the employees and
                    // subreport 0 gets the departments.
                    rd.Subreports[1].SetDataSource(ds1.Tables[0]);

                    IBLDepartment department = SetupBLFactory.GetDepartment();
                    DataSet ds2 = (DataSet)department.GetDepartmentByCourseID(objSchema.CourseID, objSchema.InstitutionID).GetMaster();
                    rd.Subreports[0].SetDataSource(ds2.Tables[0]);
                    crvReports.ReportSource = rd;
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = Utilities.CurrentUserName;
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.DataBind();
                }
                else if (ReportName.ToLower() == "CorrespondanceDocPrint".ToLower())
                {

                    IBLDocument objDocument = CorespondenceBLFactory.GetDocument() as IBLDocument;
                    IEnvelope objEnvelope = new Envelope();
                    string tempId = "";

                    objEnvelope.SetMaster(Request.QueryString["DocumentNo"]);

                    dsAllDocuments objdsClobData = new dsAllDocuments();

                    if (!IsPostBack)
                    {

                        if (objdsClobData.Tables.Contains("AllDocument"))
                        {
                            objdsClobData.Tables.Remove("AllDocument");
                        }

                        // The first table of the result is copied in under the name AllDocument,
                        // after the typed dataset's own table of that name is removed.
                        objdsClobData.Tables.Add((objDocument.GetAllDocuments(objEnvelope).GetMaster() as DataSet).Tables[0].Copy());
                        objdsClobData.Tables[0].TableName = "AllDocument";

                        // DOC_DATE is dropped and re-added as a String column, placed last, so
                        // that it can hold formatted text. Its old values are discarded and only
                        // row 0 receives a value.
                        objdsClobData.Tables[0].Columns.Remove("DOC_DATE");
                        objdsClobData.Tables[0].Columns.Add("DOC_DATE", typeof(String));

                        // The pattern gives the full weekday name, the day without a leading zero,
                        // the full month name and the four-digit year. The value is the current
                        // date, not the stored one.
                        objdsClobData.Tables[0].Rows[0]["DOC_DATE"] = DateTime.Now.ToString("dddd, %d MMMM yyyy");

                        if (objdsClobData.Tables.Count > 0 && objdsClobData.Tables[0].Rows.Count > 0)
                        {

                            // An empty letter hides saving and emailing, switches the editor to
                            // preview, and returns from BindReports at once, which also skips the
                            // second dispatch chain.
                            if (objdsClobData.Tables[0].Rows[0]["DOC_LETTER"] == null || objdsClobData.Tables[0].Rows[0]["DOC_LETTER"].ToString() == "")
                            {
                                tempId = "";
                                li_Save.Visible = false;
                                li_SendEmail.Visible = false;
                                btn_Save.Visible = false;
                                imgedit.Visible = false;
                                btn_SendEmail.Visible = false;
                                imgMail.Visible = false;
                                txtReports.EditModes = EditModes.Preview;
                                return;
                            }



                            // Each header label is set to an empty string when its column is null
                            // or whitespace, and to the column text otherwise. DBNull falls into
                            // the empty case through its empty ToString.
                            if (objdsClobData.Tables[0].Rows[0]["DOC_ID"] == null || objdsClobData.Tables[0].Rows[0]["DOC_ID"].ToString().Trim() == "")
                            {
                                lblId.Text = "";
                            }
                            else
                            {
                                lblId.Text = objdsClobData.Tables[0].Rows[0]["DOC_ID"].ToString();
                            }


                            if (objdsClobData.Tables[0].Rows[0]["Tmplt_Title"] == null || objdsClobData.Tables[0].Rows[0]["Tmplt_Title"].ToString().Trim() == "")
                            {
                                lbl_Subject.Text = "";
                            }
                            else
                            {
                                lbl_Subject.Text = objdsClobData.Tables[0].Rows[0]["Tmplt_Title"].ToString();
                            }


                            if (objdsClobData.Tables[0].Rows[0]["DOC_SENDERID"] == null || objdsClobData.Tables[0].Rows[0]["DOC_SENDERID"].ToString().Trim() == "")
                            {
                                lbl_SenderId.Text = "";
                            }
                            else
                            {
                                lbl_SenderId.Text = objdsClobData.Tables[0].Rows[0]["DOC_SENDERID"].ToString();
                            }


                            if (objdsClobData.Tables[0].Rows[0]["DOC_RECIPIENTID"] == null || objdsClobData.Tables[0].Rows[0]["DOC_RECIPIENTID"].ToString().Trim() == "")
                            {
                                lbl_RecipientId.Text = "";
                            }
                            else
                            {
                                lbl_RecipientId.Text = objdsClobData.Tables[0].Rows[0]["DOC_RECIPIENTID"].ToString();
                            }

                            // The letter text is kept in tempId and written into the editor below
                            // in both modes.
                            tempId = objdsClobData.Tables[0].Rows[0]["DOC_LETTER"].ToString();

                        }

                        // AllowEdit=false, in any letter case, gives a read-only preview with
                        // email still offered. Any other value, or no value, shows the save
                        // controls and leaves the editor's EditModes unchanged.
                        if (Request.QueryString["AllowEdit"] != null && Request.QueryString["AllowEdit"] != "" && Request.QueryString["AllowEdit"].ToString().ToLower() == "false".ToLower())
                        {
                            li_Save.Visible = false;
                            li_SendEmail.Visible = true;
                            btn_Save.Visible = false;
                            imgedit.Visible = false;
                            btn_SendEmail.Visible = true;
                            imgMail.Visible = true;
                            txtReports.Visible = true;

                            txtReports.Content = tempId;
                            txtReports.EditModes = EditModes.Preview;
                        }
                        else
                        {
                            li_Save.Visible = true;
                            li_SendEmail.Visible = true;
                            btn_Save.Visible = true;
                            imgedit.Visible = true;
                            btn_SendEmail.Visible = true;
                            imgMail.Visible = true;
                            txtReports.Visible = true;

                            txtReports.Content = tempId;
                        }
                    }

                }
                else if (ReportName == "rptjobposition")
                {
                    if (Request.QueryString["jdid"] != null)
                    {
                        this.JobProfile_Report(Request.QueryString["jdid"].ToString());
                    }
                }
                else if (ReportName == "rptcandidatecomparison")
                {
                    if (Request.QueryString["canid"] != null)
                    {
                        this.CandidateComparison_Report(Request.QueryString["canid"].ToString());
                    }
                }
                else if (ReportName == "rpthiringrequest")
                {
                    if (Request.QueryString["reqid"] != null)
                    {
                        this.HirinRequest_report(Request.QueryString["reqid"].ToString());
                    }
                }
                else if (ReportName == "rptjoiningreport")
                {
                    if (Request.QueryString["empid"] != null)
                    {
                        this.JoiningReport_Report(Request.QueryString["empid"].ToString());
                    }
                }
                else if (ReportName == "rptempdatareport")
                {
                    // rptempdatareport also skips empty or whitespace values, where the
                    // neighbouring branches only test for null.
                    if (!string.IsNullOrWhiteSpace(Request.QueryString["empid"]))
                    {
                        this.EmployeeData_Report(Request.QueryString["empid"].ToString());
                    }
                }
                else if (ReportName == "rptempdataIdenreport")
                {
                    if (Request.QueryString["empid"] != null)
                    {
                        this.EmployeeIdentification_Report(Request.QueryString["empid"].ToString());
                    }
                }
                else if (ReportName == "rptcandidatelisting")
                {
                    // Every key must be present and requestNO must parse as an integer, or the
                    // exception reaches the outer catch. The values are passed as they are.
                    this.CandidateListing_Report(Request.QueryString["deptID"].ToString(), Request.QueryString["cityID"].ToString(), Request.QueryString["jdID"].ToString(), Request.QueryString["expectedDate"].ToString(), Request.QueryString["requestStatus"].ToString(), int.Parse(Request.QueryString["requestNO"]));
                }
                else if (ReportName == "rptjobrequeststatus")
                {
                    // All six keys are required here, since each is read with ToString.
                    this.JobRequestStatus_Report(Request.QueryString["deptID"].ToString(), Request.QueryString["LocID"].ToString(), Request.QueryString["jdID"].ToString(), Request.QueryString["frmDate"].ToString(), Request.QueryString["toDate"].ToString(), Request.QueryString["dateCheckedOn"].ToString());
                }
                else if (ReportName.ToLower() == "EmpTraining".ToLower())
                {

                    CriteriaSchema objCriteria = new CriteriaSchema();
                    objCriteria.CompanyId = Utilities.CompanyId;
                    objCriteria.ShiftId = Utilities.ShiftId;
                    objCriteria.GradeID = Utilities.GradeId;
                    objCriteria.DesignationId = Utilities.DesignationId;
                    objCriteria.YearId = Utilities.Year;
                    objCriteria.DivisionId = Utilities.DivisionId;
                    objCriteria.TrainingStatus = Utilities.TrainingStatus;
                    objCriteria.TrainingType = Utilities.TrainingType;
                    objCriteria.LocationId = Utilities.CityId;
                    objCriteria.ActiveCheck = Utilities.ActiveCheck;
                    IEnvelope env = new Envelope();
                    env.SetMaster(objCriteria);
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    Pers.DS.EmpTraining objds = new Pers.DS.EmpTraining();
                    if (objds.Tables.Contains("EmployeeTraining"))
                    {
                        objds.Tables.Remove("EmployeeTraining");
                    }
                    objds.Tables.Add((objbl.GetAll_EmpTraining(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[0].TableName = "EmployeeTraining";
                    Pers.Report.EmpTraining rpt = new Pers.Report.EmpTraining();
                    strRptPath = Server.MapPath("~/pers/Report/") + rpt.ResourceName;
                    rd.Load(strRptPath);
                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                    rd.SetDataSource(objds);
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();
                }
                else if (ReportName.ToLower() == "DeploymentStatus".ToLower())
                {
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    Pers.Report.DeploymentStatus rpt = new Pers.Report.DeploymentStatus();
                    Pers.DS.DeploymentStatus objds = new Pers.DS.DeploymentStatus();
                    IEnvelope objenv = new Envelope();
                    CriteriaSchema objCriteria = new CriteriaSchema();
                    try
                    {
                        objCriteria.CompanyId = Utilities.CompanyId;
                        objenv.SetMaster(objCriteria);


                        if (objds.Tables.Contains("EmployeeCount"))
                        {
                            objds.Tables.Remove("EmployeeCount");
                        }

                        objds.Tables.Add((objbl.EmployeeStrenght_EmployeeCount(objenv).GetMaster() as DataSet).Tables[0].Copy());
                        objds.Tables[0].TableName = "EmployeeCount";
                        strRptPath = Server.MapPath("~/Pers/Report/") + rpt.ResourceName;
                        rd.Load(strRptPath);
                        rd.SetDataSource(objds);
                        crvReports.HasToggleGroupTreeButton = false;
                        rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                        rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                        crvReports.ReportSource = rd;
                        crvReports.DataBind();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message.ToString());
                    }
                }
                else if (ReportName.ToLower() == "LeaveTemplateReport".ToLower())
                {
                    LeavesSchema objcriteria = new LeavesSchema();
                    objcriteria.CompanyId = Utilities.CompanyId;
                    objcriteria.LeaveTemplates = Utilities.LeaveTemplates;
                    objcriteria.EmployeeFrom = Utilities.EmployeeFrom;
                    objcriteria.EmployeeTo = Utilities.EmployeeTo;
                    objcriteria.UC = Utilities.UC;
                    objcriteria.Town = Utilities.Town;
                    objcriteria.ContractType = Utilities.ContractType;
                    objcriteria.Designation = Utilities.Designation;
                    objcriteria.Department = Utilities.Department;
                    objcriteria.Approver = Utilities.Approver;
                    objcriteria.LeaveApplicateDateFrom = Utilities.LeaveApplicateDateFrom;
                    objcriteria.LeaveApplicateDateto = Utilities.LeaveApplicateDateto;
                    objcriteria.LeaveApplicateDateFromOrcl = Utilities.LeaveApplicateDateFrom;
                    objcriteria.LeaveApplicateDatetoOrcl = Utilities.LeaveApplicateDateto;
                    objcriteria.LeaveDateFrom = Utilities.LeaveDateFrom;
                    objcriteria.LeaveDateto = Utilities.LeaveDateto;
                    objcriteria.LeaveDateFromOrcl = Utilities.LeaveDateFrom;
                    objcriteria.LeaveDatetoOrcl = Utilities.LeaveDateto;
                    objcriteria.LeaveReason = Utilities.LeaveReason;
                    objcriteria.ActiveEmployee = Utilities.ActiveEmployees;
                    objcriteria.LastStage = Utilities.LastStage;
                    IEnvelope env = new Envelope();
                    env.SetMaster(objcriteria);
                    IBLReports objbl = (IBLReports)PerformanceBLFactory.GetReports();
                    Ds_Leaves objds = new Ds_Leaves();

                    if (objds.Tables.Contains("EmpLeaves"))
                    {
                        objds.Tables.Remove("EmpLeaves");
                    }
                    if (objds.Tables.Contains("Utilized"))
                    {
                        objds.Tables.Remove("Utilized");
                    }
                    // Leave rows become table 0, EmpLeaves, and utilised amounts become table 1,
                    // Utilized, matching the order of the Add calls.
                    objds.Tables.Add((objbl.Employee_Leaves(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[0].TableName = "EmpLeaves";
                    objds.Tables.Add((objbl.Employee_Utilized(env).GetMaster() as DataSet).Tables[0].Copy());
                    objds.Tables[1].TableName = "Utilized";
                    rpt_LeaveTemplate rpt = new rpt_LeaveTemplate();
                    strRptPath = Server.MapPath("~/Ess/Report/") + rpt.ResourceName;
                    rd.Load(strRptPath);
                    rd.SetDataSource(objds);

                    // Customized Header Setting
                    string appkey = "LeaveTemplateReportOther";
                    string designation = "Designation";
                    string Location = "Location";
                    string Department = "Department";
                    string EmpGrade = "Employee Grade";

                    string JobPosition = "Job Position";
                    string District = "District";
                    string Town = "Town";
                    string UC = "UC";
                    // The four column captions are report parameters. Setting
                    // LeaveTemplateReportOther to "1" gives Designation, Location, Department and
                    // Employee Grade. Any other value, or no key at all, gives Job Position,
                    // District, Town and UC.
                    if (ConfigurationManager.AppSettings.AllKeys.Contains(appkey))
                    {
                        string jpheader = ConfigurationManager.AppSettings[appkey];
                        if (jpheader == "1")
                        {
                            rd.SetParameterValue("JP_Header", designation);
                            rd.SetParameterValue("Loc_Header", Location);
                            rd.SetParameterValue("Dep_Header", Department);
                            rd.SetParameterValue("EG_Header", EmpGrade);

                        }
                        else
                        {
                            rd.SetParameterValue("JP_Header", JobPosition);
                            rd.SetParameterValue("Loc_Header", District);
                            rd.SetParameterValue("Dep_Header", Town);
                            rd.SetParameterValue("EG_Header", UC);
                        }
                    }
                    else
                    {
                        rd.SetParameterValue("JP_Header", JobPosition);
                        rd.SetParameterValue("Loc_Header", District);
                        rd.SetParameterValue("Dep_Header", Town);
                        rd.SetParameterValue("EG_Header", UC);
                    }

                    rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                    rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                    crvReports.HasToggleGroupTreeButton = false;
                    crvReports.ReportSource = rd;
                    crvReports.DataBind();

                }

                // This second chain is independent: it is evaluated even after a branch above has
                // run. A new report name must not match in both chains, or two reports would be
                // built into the same rd.
                if (ReportName == "rptTrainingNomination")
                {
                    // Both courseid and instituteid are required. A missing key makes ToString
                    // throw NullReferenceException.
                    TrainingNomination_Report(Request.QueryString["courseid"].ToString(), Request.QueryString["instituteid"].ToString());
                }
                else if (ReportName == "rptTrainingPlan")
                {
                    // Seven query keys are required, and they are passed in this order. Any
                    // missing one makes ToString throw.
                    TrainingPlan_Report(Request.QueryString["cri"].ToString(), Request.QueryString["crs"].ToString(), Request.QueryString["bothd"].ToString(), Request.QueryString["bfromd"].ToString(), Request.QueryString["btod"].ToString(), Request.QueryString["fromd"].ToString(), Request.QueryString["todate"].ToString());
                }
                else if (ReportName == "rptDptTrainingWise")
                {
                    // Nineteen query values, all required, are passed in this exact order to
                    // DptWiseTrainingProgram_Report.
                    DptWiseTrainingProgram_Report(Request.QueryString["cri"].ToString(), Request.QueryString["crs"].ToString(), Request.QueryString["bothd"].ToString(), Request.QueryString["bfromd"].ToString(), Request.QueryString["btod"].ToString(), Request.QueryString["fromd"].ToString(), Request.QueryString["todate"].ToString(), Request.QueryString["year"].ToString(), Request.QueryString["cal"].ToString(), Request.QueryString["dptfrom"].ToString(), Request.QueryString["dptto"].ToString(), Request.QueryString["locfrom"].ToString(), Request.QueryString["locto"].ToString(), Request.QueryString["bdpt"].ToString(), Request.QueryString["bdptfrom"].ToString(), Request.QueryString["bdptto"].ToString(), Request.QueryString["bloc"].ToString(), Request.QueryString["blocfrom"].ToString(), Request.QueryString["blocto"].ToString());
                }
                else if (ReportName == "rptEmpDynamic")
                {
                    EmployeeDynamicReport();
                }
                else if (ReportName == "rptclearance")
                {
                    string employeeID = string.Empty;

                    if (Request.QueryString["empid"] != null)
                    {
                        employeeID = Request.QueryString["empid"].ToString();
                        this.ClearanceInformation(employeeID);
                    }
                }

                else if (ReportName == "newHRMSAuditLog")
                {
                    // empcode may be null, and it is passed on as it is.
                    string empCode = Request.QueryString["empcode"];
                    this.HrmsAuditLog_Report(empCode);
                }


                else if (ReportName == "rptleavedetail")
                {
                    string empid = string.Empty;
                    string startperiod = string.Empty;
                    string clpid = string.Empty;
                    string iendper = string.Empty;
                    string month = string.Empty;
                    string year = string.Empty;

                    // Uses the same six keys and employee override rule as rptleaveinfo, but the
                    // report is built by LeaveDetail_Report.
                    if (Request.QueryString["empid"] != null && Request.QueryString["startperiod"] != null && Request.QueryString["criclpid"] != null && Request.QueryString["iendper"] != null
                        && Request.QueryString["month"] != null && Request.QueryString["year"] != null)
                    {
                        if (Request.QueryString["empid"].ToString() == CommonMethods.UserContext.SelectedEmployee)
                            empid = Request.QueryString["empid"].ToString();
                        else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                            empid = CommonMethods.UserContext.SelectedEmployee;
                        else
                            empid = Request.QueryString["empid"].ToString();
                        startperiod = Request.QueryString["startperiod"].ToString();
                        clpid = Request.QueryString["criclpid"].ToString();
                        iendper = Request.QueryString["iendper"].ToString();
                        month = Request.QueryString["month"].ToString();
                        year = Request.QueryString["year"];
                        this.LeaveDetail_Report(empid, startperiod, clpid, iendper, month, year);
                    }
                }

                else if (ReportName.ToLower() == "rptloandetail")
                {
                    // Compared in lower case. empcode is passed without a check and may be null.
                    String empId = Request.QueryString["empcode"];
                    this.LoanDetail_Report(empId);
                }

                else if (ReportName == "SynchReport")
                {
                    EmployeeSynchInformation();
                }

                else if (ReportName == "rptEmployeeManualAttendance")
                {
                    string employeeCode = string.Empty;
                    string StartDate = string.Empty;
                    string EndDate = string.Empty;
                    // std and etd must exist. empcode is read with ToString as well, so a missing
                    // empcode throws NullReferenceException even though its emptiness is tested.
                    if (Request.QueryString["std"] != null && Request.QueryString["etd"] != null)
                    {
                        if (!string.IsNullOrEmpty(Request.QueryString["empcode"].ToString()))
                            employeeCode = Request.QueryString["empcode"].ToString();
                        if (!string.IsNullOrEmpty(Request.QueryString["std"].ToString()))
                            StartDate = Request.QueryString["std"].ToString();
                        if (!string.IsNullOrEmpty(Request.QueryString["etd"].ToString()))
                            EndDate = Request.QueryString["etd"].ToString();
                        this.ManualAttendance_Report(employeeCode, StartDate, EndDate);
                    }
                }
                else if (ReportName == "HarrassmentReport")
                {
                    // Both disciplinary reports read their own filters from the query string.
                    this.DisciplinaryHarassment_Report();
                }
                else if (ReportName == "AdminReport")
                {
                    this.DisciplinaryAdmin_Report();
                }


                else if (ReportName.ToLower() == "rptjdhierarchy")
                {
                    // The job description hierarchy and detail reports receive the jdid value,
                    // which may be null.
                    JdHierarchy_Report(Request.QueryString["jdid"]);
                }

                else if (ReportName.ToLower() == "rptjddetail")
                {
                    JdDetail_Report(Request.QueryString["jdid"]);
                }


                else if (ReportName.ToLower() == "rptempdetail")
                {
                    // The remaining branches call helpers that read their own inputs.
                    dynamic_empdetail();
                }

                else if (ReportName.ToLower() == "rpttemplatedetail")
                {
                    template_detail();

                }

                else if (ReportName.ToLower() == "templatestatus")
                {
                    template_Status();

                }

                else if (ReportName.ToLower() == "performancetargets")
                {
                    performance_targets();

                }

                else if (ReportName.ToLower() == "leaveapplicationdetail")
                {
                    Leave_Application_Detail();
                }
                else if (ReportName.ToLower() == "payslipreport")
                {
                    Payslip_Report();
                }
            }
            catch (Exception ex)
            {
                // Any failure in any branch ends here, including the ones rethrown by inner
                // handlers. The success image is hidden, the error image is shown, and only the
                // exception message is written to lblMessage.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
            }

        }


    }
}
