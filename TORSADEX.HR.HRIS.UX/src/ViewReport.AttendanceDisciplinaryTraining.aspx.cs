/*
 * Builds Crystal Reports views for employee synchronisation, manual attendance, two disciplinary
 * case listings, training nominations, workflow template history, performance targets and leave
 * application details. Every method follows the same path. It gets a business-logic object from a
 * factory and fetches a DataSet, either through an envelope or with plain arguments. It then loads
 * the .rpt file found by mapping a folder and appending the report class's ResourceName, binds the
 * data, stamps the summary with the company title and the user ID, and hands the document to the
 * crvReports viewer. All methods share the page fields rd, strRptPath, crvReports and lblMessage,
 * so rd must be loaded before any data source or parameter is set on it. The ReportName dispatch
 * in BindReports calls these methods.
 */
using System;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using System.Configuration;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ViewReport : BaseClass
    {
        /// <summary>
        /// Doubles every single quote so that a query-string value placed between quotes in the
        /// disciplinary criteria stays one SQL string literal. For example, O'Neil becomes O''Neil.
        /// A null input returns null. The callers only pass values they have already checked are
        /// non-empty.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Shows the employee synchronisation report. The envelope sent to GETSynchEmp carries no
        /// master object, so the call gets no filter, and the first table of the result is bound as
        /// it is. Unlike the attendance and template reports, there is no empty-data check, so an
        /// empty table still produces a loaded report.
        /// </summary>
        public void EmployeeSynchInformation()
        {
            string UserId = CommonMethods.UserContext.UserID;
            DataSet ds = new DataSet();

            IEnvelope oEnvelope = new Envelope();
            IBLEmployeeSynch oBLSynchNew;
            object oBLSynch = SetupBLFactory.GetSynchEmp();

            oBLSynchNew = (IBLEmployeeSynch)oBLSynch;
            ds = (DataSet)(oBLSynchNew.GETSynchEmp(oEnvelope).GetMaster());

            // The report class is created only to read its ResourceName. That name is appended to
            // the mapped ~/Pers/Report/ folder to form the .rpt path that rd loads.
            this._EmpSynchStatus = new Pers.Report.SynchReport();
            this.strRptPath = Server.MapPath("~/Pers/Report/") + this._EmpSynchStatus.ResourceName;

            rd.Load(this.strRptPath);

            // Only the first table is bound. Any further tables returned by GETSynchEmp are
            // ignored.
            rd.SetDataSource(ds.Tables[0]);
            // The summary fields travel with the document. ReportComments holds the user ID and
            // ReportTitle holds the current company's name, looked up from the current company ID.
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID());

            // These viewer settings are applied after binding. The group tree button is offered
            // and the toolbar stays visible. No DataBind call is made here; only ReportSource is
            // assigned.
            this.crvReports.HasToggleGroupTreeButton = true;
            this.crvReports.ReportSource = rd;
            this.crvReports.DisplayToolbar = true;
        }

        /// <summary>
        /// Shows manual attendance for one employee code. Rows are filtered by that code together
        /// with AttendaceReportCriteria from the user context, which falls back to an empty string
        /// when it is null. The main report and its first subreport are fed from two separate
        /// queries.
        /// </summary>
        public void ManualAttendance_Report(string _empcode, string _startDate, string _endDate)
        {
            string criteria = "";

            DataSet ds = new DataSet();

            DataSet ds_Leave = new DataSet();

            IBLEmployeeManualAttendance oBL;

            oBL = (IBLEmployeeManualAttendance)(object)EssBLFactory.GetEmployeeManualAttendance();

            if (CommonMethods.UserContext.AttendaceReportCriteria != null)
                criteria = CommonMethods.UserContext.AttendaceReportCriteria;

            // The attendance query returns the main rows. Leave information for the same employee
            // code is fetched separately for the subreport.
            ds = (DataSet)((oBL.GetAttendanceReport(_empcode, criteria)).GetMaster());
            ds_Leave = (DataSet)(oBL.SelectLeaveInfoReport(_empcode).GetMaster());

            // When the attendance table has no rows, nothing is loaded into rd. Only the message
            // in lblMessage is shown, and crvReports gets no source from this call.
            if (ds.Tables[0].Rows.Count > 0)
            {
                this._Manualattendance = new Ess.Report.EmployeeManualAttendance();

                this.strRptPath = Server.MapPath("~/Ess/Report/") + this._Manualattendance.ResourceName;

                rd.Load(this.strRptPath);

                rd.SetDataSource(ds.Tables[0]);

                // The first subreport is bound only when leave rows exist. Otherwise this code
                // leaves it without a data source.
                if (ds_Leave.Tables[0].Rows.Count > 0)
                {
                    rd.Subreports[0].SetDataSource(ds_Leave.Tables[0]);
                }

                rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID());

                this.crvReports.ReportSource = rd;
                this.crvReports.DisplayToolbar = true;
                // DataBind is called here after the source is assigned. The synchronisation and
                // disciplinary methods only assign ReportSource.
                this.crvReports.DataBind();
            }
            else
            {
                this.lblMessage.Text = "&nbsp;&nbsp;There is no attendance for given criteria";
            }
        }

        /// <summary>
        /// Lists disciplinary cases filtered by optional query-string values: DisciplinaryType,
        /// frmdate with todate, frmcloseddate with tocloseddate, status, severity and source. The
        /// clause starts as ' WHERE'. Each filter that is present appends its condition followed by
        /// ' AND ', so the trailing five characters are always removed once every filter has been
        /// considered.
        /// </summary>
        public void DisciplinaryHarassment_Report()
        {
            string UserId = CommonMethods.UserContext.UserID;
            string SCriteria = " WHERE";
            string FromDate;
            string ToDate;
            string fromclosedDate;
            string toClosedDate;

            FromDate = "";
            ToDate = "";
            fromclosedDate = "";
            toClosedDate = "";

            // Text filters are trimmed and quote-escaped before they are placed between single
            // quotes. A key that is missing or empty adds nothing.
            if (!string.IsNullOrEmpty(Request.QueryString["DisciplinaryType"]))
            {
                SCriteria = SCriteria + " DSC_TYPE = '" + EscapeSqlLiteral(Request.QueryString["DisciplinaryType"].ToString().Trim()) + "' AND ";
            }

            // A date range is applied only when both ends are present; a single date is ignored.
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot read. The catch in BindReports reports that exception. Both ends are
            // then rewritten as yyyy-MM-dd.
            if ((!string.IsNullOrEmpty(Request.QueryString["frmdate"])) && (!string.IsNullOrEmpty(Request.QueryString["todate"])))
            {
                FromDate = Convert.ToDateTime(Request.QueryString["frmdate"]).ToString("yyyy-MM-dd");
                ToDate = Convert.ToDateTime(Request.QueryString["todate"]).ToString("yyyy-MM-dd");

                // The SQL dialect is chosen by looking for ORACLE in the DatabaseNameHRMS setting.
                // Oracle gets TO_DATE with a yyyy-mm-dd mask. Any other value gets
                // convert(varchar(10), DSC_DATE, 120), which turns the column into yyyy-mm-dd
                // text. Text in that form sorts in date order, so BETWEEN on strings still selects
                // the intended days.
                if (ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString().Contains("ORACLE"))
                {
                    SCriteria = SCriteria + " DSC_DATE  between  TO_DATE('" + FromDate.Trim() + "', 'yyyy-mm-dd') AND TO_DATE('" + ToDate.Trim() + "', 'yyyy-mm-dd') AND ";
                }
                else
                {
                    SCriteria = SCriteria + " convert(varchar(10), DSC_DATE, 120) between '" + FromDate.Trim() + "' AND'" + ToDate.Trim() + "' AND ";
                }
            }

            // Closed-month filtering follows the same both-or-nothing rule and the same dialect
            // switch, applied to DSC_CLOSED_MONTH instead of DSC_DATE.
            if ((!string.IsNullOrEmpty(Request.QueryString["frmcloseddate"])) && (!string.IsNullOrEmpty(Request.QueryString["tocloseddate"])))
            {
                fromclosedDate = Convert.ToDateTime(Request.QueryString["frmcloseddate"]).ToString("yyyy-MM-dd");
                toClosedDate = Convert.ToDateTime(Request.QueryString["tocloseddate"]).ToString("yyyy-MM-dd");

                if (ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString().Contains("ORACLE"))
                {
                    SCriteria = SCriteria + " DSC_CLOSED_MONTH  between  TO_DATE('" + fromclosedDate.Trim() + "', 'yyyy-mm-dd') AND TO_DATE('" + toClosedDate.Trim() + "', 'yyyy-mm-dd') AND ";
                }
                else
                {
                    SCriteria = SCriteria + " convert(varchar(10), DSC_CLOSED_MONTH, 120) between '" + fromclosedDate.Trim() + "' AND'" + toClosedDate.Trim() + "' AND ";
                }
            }

            if (!string.IsNullOrEmpty(Request.QueryString["status"]))
            {
                SCriteria = SCriteria + " DSC_STATUS = '" + EscapeSqlLiteral(Request.QueryString["status"].ToString().Trim()) + "' AND ";
            }

            if (!string.IsNullOrEmpty(Request.QueryString["severity"]))
            {
                SCriteria = SCriteria + " DSC_SEVERITY = '" + EscapeSqlLiteral(Request.QueryString["severity"].ToString().Trim()) + "' AND ";
            }

            if (!string.IsNullOrEmpty(Request.QueryString["source"]))
            {
                SCriteria = SCriteria + " DSC_SOURCE = '" + EscapeSqlLiteral(Request.QueryString["source"].ToString().Trim()) + "' AND ";
            }

            // Strips the last five characters. With only DisciplinaryType=X, " WHERE DSC_TYPE =
            // 'X' AND " becomes " WHERE DSC_TYPE = 'X'". With no filters at all, " WHERE" (six
            // characters) loses "WHERE" and leaves one space, so only the ORDER BY remains.
            SCriteria = SCriteria.Remove(SCriteria.Length - 5, 5);

            // Newest cases come first, ordered by DSC_SNO.
            SCriteria = SCriteria + " order by DSC_SNO desc";

            this._HarrassmentReport = new Disciplinary.Report.HarrassmentReport();
            this.strRptPath = Server.MapPath("~/Disciplinary/Report/") + this._HarrassmentReport.ResourceName;

            rd.Load(this.strRptPath);

            object oBLFactory = SetupBLFactory.GetDisciplinary();

            DataSet ds = new DataSet();
            IBLDisciplinary oBL;
            oBL = (IBLDisciplinary)oBLFactory;
            // The trimmed type is also passed on its own next to the finished clause. The ??
            // operator supplies an empty string when the key is missing, so Trim is never called
            // on null.
            ds = (DataSet)(oBL.GetDisciplinaryReport((Request.QueryString["DisciplinaryType"] ?? string.Empty).Trim(), SCriteria).GetMaster());

            rd.SetDataSource(ds.Tables[0]);
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID());
            // The DepartmentTitle and SectionTitle parameters take their text from _lbl.Department
            // and _lbl.Section. They are set after rd is loaded and bound.
            rd.SetParameterValue("DepartmentTitle", this._lbl.Department);
            rd.SetParameterValue("SectionTitle", this._lbl.Section);

            this.crvReports.HasToggleGroupTreeButton = true;
            this.crvReports.ReportSource = rd;
            this.crvReports.DisplayToolbar = true;
        }

        /// <summary>
        /// Builds the same criteria as DisciplinaryHarassment_Report, with the same escaping, the
        /// same dialect switch and the same trailing-text removal. Only the report class and its
        /// .rpt file differ, so any change to the filters has to be made in both methods to keep
        /// the two listings in step.
        /// </summary>
        public void DisciplinaryAdmin_Report()
        {
            string UserId = CommonMethods.UserContext.UserID;
            string SCriteria = " WHERE";
            string FromDate;
            string ToDate;
            string fromclosedDate;
            string toClosedDate;

            FromDate = "";
            ToDate = "";
            fromclosedDate = "";
            toClosedDate = "";

            if (!string.IsNullOrEmpty(Request.QueryString["DisciplinaryType"]))
            {
                SCriteria = SCriteria + " DSC_TYPE = '" + EscapeSqlLiteral(Request.QueryString["DisciplinaryType"].ToString().Trim()) + "' AND ";
            }

            if ((!string.IsNullOrEmpty(Request.QueryString["frmdate"])) && (!string.IsNullOrEmpty(Request.QueryString["todate"])))
            {
                FromDate = Convert.ToDateTime(Request.QueryString["frmdate"]).ToString("yyyy-MM-dd");
                ToDate = Convert.ToDateTime(Request.QueryString["todate"]).ToString("yyyy-MM-dd");

                if (ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString().Contains("ORACLE"))
                {
                    SCriteria = SCriteria + " DSC_DATE  between  TO_DATE('" + FromDate.Trim() + "', 'yyyy-mm-dd') AND TO_DATE('" + ToDate.Trim() + "', 'yyyy-mm-dd') AND ";
                }
                else
                {
                    SCriteria = SCriteria + " convert(varchar(10), DSC_DATE, 120) between '" + FromDate.Trim() + "' AND'" + ToDate.Trim() + "' AND ";
                }
            }

            if ((!string.IsNullOrEmpty(Request.QueryString["frmcloseddate"])) && (!string.IsNullOrEmpty(Request.QueryString["tocloseddate"])))
            {
                fromclosedDate = Convert.ToDateTime(Request.QueryString["frmcloseddate"]).ToString("yyyy-MM-dd");
                toClosedDate = Convert.ToDateTime(Request.QueryString["tocloseddate"]).ToString("yyyy-MM-dd");

                if (ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString().Contains("ORACLE"))
                {
                    SCriteria = SCriteria + " DSC_CLOSED_MONTH  between  TO_DATE('" + fromclosedDate.Trim() + "', 'yyyy-mm-dd') AND TO_DATE('" + toClosedDate.Trim() + "', 'yyyy-mm-dd') AND ";
                }
                else
                {
                    SCriteria = SCriteria + " convert(varchar(10), DSC_CLOSED_MONTH, 120) between '" + fromclosedDate.Trim() + "' AND'" + toClosedDate.Trim() + "' AND ";
                }
            }

            if (!string.IsNullOrEmpty(Request.QueryString["status"]))
            {
                SCriteria = SCriteria + " DSC_STATUS = '" + EscapeSqlLiteral(Request.QueryString["status"].ToString().Trim()) + "' AND ";
            }

            if (!string.IsNullOrEmpty(Request.QueryString["severity"]))
            {
                SCriteria = SCriteria + " DSC_SEVERITY = '" + EscapeSqlLiteral(Request.QueryString["severity"].ToString().Trim()) + "' AND ";
            }

            if (!string.IsNullOrEmpty(Request.QueryString["source"]))
            {
                SCriteria = SCriteria + " DSC_SOURCE = '" + EscapeSqlLiteral(Request.QueryString["source"].ToString().Trim()) + "' AND ";
            }

            // Removes the trailing ' AND ', or the word WHERE when no filter was added, exactly as
            // in the harassment report.
            SCriteria = SCriteria.Remove(SCriteria.Length - 5, 5);

            SCriteria = SCriteria + " order by DSC_SNO desc";

            this._AdminReport = new Disciplinary.Report.AdminReport();
            this.strRptPath = Server.MapPath("~/Disciplinary/Report/") + this._AdminReport.ResourceName;

            rd.Load(this.strRptPath);

            object oBLFactory = SetupBLFactory.GetDisciplinary();

            DataSet ds = new DataSet();
            IBLDisciplinary oBL;
            oBL = (IBLDisciplinary)oBLFactory;
            ds = (DataSet)(oBL.GetDisciplinaryReport((Request.QueryString["DisciplinaryType"] ?? string.Empty).Trim(), SCriteria).GetMaster());

            rd.SetDataSource(ds.Tables[0]);
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID());
            rd.SetParameterValue("DepartmentTitle", this._lbl.Department);
            rd.SetParameterValue("SectionTitle", this._lbl.Section);

            this.crvReports.HasToggleGroupTreeButton = true;
            this.crvReports.ReportSource = rd;
            this.crvReports.DisplayToolbar = true;
        }

        /// <summary>
        /// Builds the training nomination report for one course and institute. A
        /// CourseCalendarSchema carries both IDs in the envelope for the main data. The same two
        /// values are passed as plain arguments to the employee and department lookups that feed
        /// the subreports.
        /// </summary>
        public void TrainingNomination_Report(string courseID, string instituteID)
        {

            object oBLFactory;
            IBLCourseCalendar oBL;
            IEnvelope oEnvelope = new Envelope();

            CourseCalendarSchema course = new CourseCalendarSchema();

            course.CourseID = courseID;
            course.InstitutionID = instituteID;

            oEnvelope.SetMaster(course);

            oBLFactory = TndBLFactory.GetCourseCalendar();

            oBL = (IBLCourseCalendar)oBLFactory;

            DataSet s = new DataSet();

            tnd.Reports.rptTrainingNomination rpt = new tnd.Reports.rptTrainingNomination();

            // rpt is created only to supply the ResourceName of the .rpt file in ~/tnd/Reports/.
            this.strRptPath = Server.MapPath("~/tnd/Reports/") + rpt.ResourceName;

            rd.Load(this.strRptPath);

            tnd.DS.DS_TrainingNomination ds_TrainingNomination = new tnd.DS.DS_TrainingNomination();

            s = (DataSet)(oBL.GetCourseNominationByCourseID(oEnvelope).GetMaster());
            // The whole DataSet is bound here, not only its first table as in most other methods,
            // so every table it holds reaches the main report.
            rd.SetDataSource(s);

            IBLEmployee oEmp;
            object oBLEmp;

            oBLEmp = SetupBLFactory.GetEmployee();
            oEmp = (IBLEmployee)oBLEmp;

            DataSet ds2 = new DataSet();
            ds2 = (DataSet)(oEmp.GetEmployeeByCourseID(course.CourseID, course.InstitutionID).GetMaster());

            // Subreports are addressed by position: index 1 gets the employees and index 0 gets
            // the departments. Reordering the subreports in the .rpt file would swap their data.
            rd.Subreports[1].SetDataSource(ds2.Tables[0]);

            IBLDepartment oDept;
            object oBLDept;

            oBLDept = SetupBLFactory.GetDepartment();
            oDept = (IBLDepartment)oBLDept;

            DataSet ds1 = new DataSet();
            ds1 = (DataSet)(oDept.GetDepartmentByCourseID(course.CourseID, course.InstitutionID).GetMaster());

            rd.Subreports[0].SetDataSource(ds1.Tables[0]);

            this.crvReports.ReportSource = rd;
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            // The group tree button is hidden and DataBind runs after the source is set. No
            // company title is stamped on this report, only the user ID.
            this.crvReports.HasToggleGroupTreeButton = false;
            this.crvReports.DataBind();
        }

        /// <summary>
        /// Shows workflow template history for the table named in tmptbname. A frmdate or todate of
        /// "0" means no range: both dates are then sent as "0" and the StartDate and EndDate
        /// parameters read All. Both branches bind the same way and show a message when no rows
        /// come back.
        /// </summary>
        public void template_Status()
        {
            // tmptbname, frmdate and todate are all required. A missing key makes ToString throw
            // NullReferenceException, and the catch in BindReports reports it.
            string tmpname = Request.QueryString["tmptbname"].ToString();
            string wqryStartDate;
            string wqryEndDate;

            object oBLFactory;
            IBLWFTemplate oBL;

            oBLFactory = WFBLFactory.GetWFTemplate();

            oBL = (IBLWFTemplate)oBLFactory;

            DataSet ds = new DataSet();

            this.rptTemplateStatus = new Ess.Report.TemplateStatus();

            this.strRptPath = Server.MapPath("~/Ess/Report/") + this.rptTemplateStatus.ResourceName;

            rd.Load(this.strRptPath);

            // The title and user are set right after loading, before the data check, so they are
            // set even when only the no-data message ends up shown.
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            // The range is used only when neither end is "0". For example, frmdate=0 with any
            // todate falls to the else branch and asks for all history.
            if ((Request.QueryString["frmdate"].ToString() != "0") && (Request.QueryString["todate"].ToString() != "0"))
            {
                wqryStartDate = Request.QueryString["frmdate"].ToString();
                wqryEndDate = Request.QueryString["todate"].ToString();
                ds = (DataSet)(oBL.GetTempHistorybyTempTableName(tmpname, wqryStartDate, wqryEndDate).GetMaster());

                // An empty result leaves crvReports without a source from this call and shows a
                // message instead.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    rd.SetDataSource(ds.Tables[0]);
                    rd.SetParameterValue("StartDate", wqryStartDate);
                    rd.SetParameterValue("EndDate", wqryEndDate);

                    this.crvReports.HasToggleGroupTreeButton = false;
                    this.crvReports.HasPageNavigationButtons = true;

                    this.crvReports.ReportSource = rd;
                    this.crvReports.DataBind();
                    this.crvReports.DisplayToolbar = true;
                }
                else
                {
                    this.lblMessage.Text = "&nbsp;&nbsp;There is no Data for given criteria";
                }
            }
            else
            {
                ds = (DataSet)(oBL.GetTempHistorybyTempTableName(tmpname, "0", "0").GetMaster());

                if (ds.Tables[0].Rows.Count > 0)
                {
                    rd.SetDataSource(ds.Tables[0]);
                    rd.SetParameterValue("StartDate", "All");
                    rd.SetParameterValue("EndDate", "All");

                    this.crvReports.HasToggleGroupTreeButton = false;
                    this.crvReports.HasPageNavigationButtons = true;

                    this.crvReports.ReportSource = rd;
                    this.crvReports.DataBind();
                    this.crvReports.DisplayToolbar = true;
                }
                else
                {
                    this.lblMessage.Text = "&nbsp;&nbsp;There is no Data for given criteria";
                }
            }
        }
        /// <summary>
        /// Shows performance targets for the EmpID, Year and Status query values. All three must be
        /// present, and they are passed unchanged to GetPerformanceTargets.
        /// </summary>
        public void performance_targets()
        {
            string EmpId = string.Empty;
            string Year = string.Empty;
            string Status = string.Empty;


            EmpId = Request.QueryString["EmpID"].ToString();
            Year = Request.QueryString["Year"].ToString();
            Status = Request.QueryString["Status"].ToString();

            object oBLFactory;
            IBLReports oBL;

            oBLFactory = PerformanceBLFactory.GetReports();

            oBL = (IBLReports)oBLFactory;

            DataSet ds = new DataSet();

            this.rptPerformanceTargets = new pem.Reports.rptPerformanceTargets();

            this.strRptPath = Server.MapPath("~/pem/Reports/") + this.rptPerformanceTargets.ResourceName;

            rd.Load(this.strRptPath);

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            ds = (DataSet)(oBL.GetPerformanceTargets(EmpId, Year, Status).GetMaster());

            // Only the first table is checked and bound. With no rows, the loaded document is not
            // assigned to the viewer and a message is shown.
            if (ds.Tables[0].Rows.Count > 0)
            {
                rd.SetDataSource(ds.Tables[0]);

                this.crvReports.HasToggleGroupTreeButton = false;
                this.crvReports.HasPageNavigationButtons = true;

                this.crvReports.ReportSource = rd;
                this.crvReports.DataBind();
                this.crvReports.DisplayToolbar = true;
            }
            else
            {
                this.lblMessage.Text = "&nbsp;&nbsp;There is no Data for given criteria";
            }
        }

        /// <summary>
        /// Follows the same flow as template_Status, with EmpID passed as a fourth argument to the
        /// leave-application lookup. EmpID is read in both branches, so it is required whether or
        /// not a date range is given.
        /// </summary>
        public void Leave_Application_Detail()
        {
            string tmpname = Request.QueryString["tmptbname"].ToString();
            string wqryStartDate;
            string wqryEndDate;
            string wqryEmpId;

            object oBLFactory;
            IBLWFTemplate oBL;

            oBLFactory = WFBLFactory.GetWFTemplate();

            oBL = (IBLWFTemplate)oBLFactory;

            DataSet ds = new DataSet();

            this.rptLeaveApplicationDetail = new Ess.Report.LeaveApplicationDetail();

            this.strRptPath = Server.MapPath("~/Ess/Report/") + this.rptLeaveApplicationDetail.ResourceName;

            rd.Load(this.strRptPath);

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            if ((Request.QueryString["frmdate"].ToString() != "0") && (Request.QueryString["todate"].ToString() != "0"))
            {
                wqryStartDate = Request.QueryString["frmdate"].ToString();
                wqryEndDate = Request.QueryString["todate"].ToString();
                wqryEmpId = Request.QueryString["EmpID"].ToString();
                // With a range, the employee's history is limited to the given start and end
                // values, which are passed as the query strings hold them.
                ds = (DataSet)(oBL.GetTempHistorybyTempTableNameLeaveAppDetail(tmpname, wqryStartDate, wqryEndDate, wqryEmpId).GetMaster());

                if (ds.Tables[0].Rows.Count > 0)
                {
                    rd.SetDataSource(ds.Tables[0]);
                    rd.SetParameterValue("StartDate", wqryStartDate);
                    rd.SetParameterValue("EndDate", wqryEndDate);

                    this.crvReports.HasToggleGroupTreeButton = false;
                    this.crvReports.HasPageNavigationButtons = true;

                    this.crvReports.ReportSource = rd;
                    this.crvReports.DataBind();
                    this.crvReports.DisplayToolbar = true;
                }
                else
                {
                    this.lblMessage.Text = "&nbsp;&nbsp;There is no Data for given criteria";
                }
            }
            else
            {
                wqryEmpId = Request.QueryString["EmpID"].ToString();
                // Passing "0" for both dates asks for this employee's whole history, and the date
                // parameters read All.
                ds = (DataSet)(oBL.GetTempHistorybyTempTableNameLeaveAppDetail(tmpname, "0", "0", wqryEmpId).GetMaster());

                if (ds.Tables[0].Rows.Count > 0)
                {
                    rd.SetDataSource(ds.Tables[0]);
                    rd.SetParameterValue("StartDate", "All");
                    rd.SetParameterValue("EndDate", "All");

                    this.crvReports.HasToggleGroupTreeButton = false;
                    this.crvReports.HasPageNavigationButtons = true;

                    this.crvReports.ReportSource = rd;
                    this.crvReports.DataBind();
                    this.crvReports.DisplayToolbar = true;
                }
                else
                {
                    this.lblMessage.Text = "&nbsp;&nbsp;There is no Data for given criteria";
                }
            }
        }
    }
}
