/*
 * Builds more of the page's reports, covering recruitment, organisation, loans, job descriptions,
 * workflow templates, training, the audit log and attendance. Each method uses the sequence
 * followed throughout: fetch a DataSet through a business-logic factory, then use the typed
 * report's ResourceName to map the .rpt file and load it into rd. It then binds the first table,
 * stamps user and company into SummaryInfo, sets parameters or formula fields, and hands rd to
 * crvReports. Inputs come not only as arguments but also from the query string, Session, the
 * Enterprise Library cache and the user context. Some methods build SQL criteria text themselves,
 * choosing Oracle or SQL Server syntax by whether the DatabaseNameHRMS app setting contains
 * ORACLE.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using System.Configuration;
using CrystalDecisions.Shared;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.UX.Ess.Report;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;



namespace TORSADEX.HR.HRIS.UX
{
    public partial class ViewReport : BaseClass
    {
        /// <summary>
        /// Candidate listing filtered by department, city, job description, expected date, request
        /// status and request number. Filter captions are written into the report's formula fields:
        /// a filter that is set shows the title from the first result row, and an empty one shows
        /// ALL. Captions are set only when rows came back; with no rows the report binds with the
        /// layout's own formula text.
        /// </summary>
        public void CandidateListing_Report(string deptID, string cityID, string jdID, string expectedDate, string requestStatus, int requestNo)
        {
            IBLCandidate objBLCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope objIEnvelope = new Envelope();

            DataSet ds = (DataSet)objBLCandidate.GetCandidateListing(deptID, cityID, jdID, expectedDate, requestStatus, requestNo).GetMaster();

            _candidateListing_source = new rec.Report.rptCandidateListing();
            strRptPath = Server.MapPath("~/rec/Report/") + _candidateListing_source.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);

            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            if (ds.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(deptID))
                {
                    // The value is wrapped in double quotes so the formula evaluates to that
                    // string constant. If the first row's DPT_TITLE is blank, fDepartment keeps
                    // its design-time text.
                    if (ds.Tables[0].Rows[0]["DPT_TITLE"].ToString() != null && ds.Tables[0].Rows[0]["DPT_TITLE"].ToString() != string.Empty)
                        rd.DataDefinition.FormulaFields["fDepartment"].Text = string.Format("\"{0}\"", ds.Tables[0].Rows[0]["DPT_TITLE"].ToString());
                }
                else
                    rd.DataDefinition.FormulaFields["fDepartment"].Text = string.Format("\"{0}\"", "ALL");

                if (!string.IsNullOrEmpty(jdID))
                {
                    if (ds.Tables[0].Rows[0]["JBT_TITLE"].ToString() != null && ds.Tables[0].Rows[0]["JBT_TITLE"].ToString() != string.Empty)
                        rd.DataDefinition.FormulaFields["fJobPosition"].Text = string.Format("\"{0}\"", ds.Tables[0].Rows[0]["JBT_TITLE"].ToString());
                }
                else
                    rd.DataDefinition.FormulaFields["fJobPosition"].Text = string.Format("\"{0}\"", "ALL");

                if (!string.IsNullOrEmpty(cityID))
                {
                    if (ds.Tables[0].Rows[0]["CTY_TITLE"].ToString() != null && ds.Tables[0].Rows[0]["CTY_TITLE"].ToString() != string.Empty)
                        rd.DataDefinition.FormulaFields["fLocation"].Text = string.Format("\"{0}\"", ds.Tables[0].Rows[0]["CTY_TITLE"].ToString());
                }
                else
                    rd.DataDefinition.FormulaFields["fLocation"].Text = string.Format("\"{0}\"", "ALL");

                // A request number of 0 or below means no filter and is shown as ALL; a request
                // number of 42 is shown as "42".
                if (requestNo > 0)
                {
                    rd.DataDefinition.FormulaFields["fRequestNo"].Text = string.Format("\"{0}\"", requestNo.ToString());
                }
                else
                    rd.DataDefinition.FormulaFields["fRequestNo"].Text = string.Format("\"{0}\"", "ALL");

                // No argument corresponds to fProject, so it is always ALL.
                rd.DataDefinition.FormulaFields["fProject"].Text = string.Format("\"{0}\"", "ALL");

                // The expected date is parsed in the current culture and shown as dd/MMM/yyyy.
                if (!string.IsNullOrEmpty(expectedDate))
                {
                    rd.DataDefinition.FormulaFields["fExpectedDate"].Text = string.Format("\"{0}\"", Convert.ToDateTime(expectedDate).ToString("dd/MMM/yyyy"));
                }
                else
                    rd.DataDefinition.FormulaFields["fExpectedDate"].Text = string.Format("\"{0}\"", "ALL");

               
                // The status caption comes from REQ_STATUS in the first row. The extra null and
                // count check repeats what the enclosing Rows.Count test already guarantees.
                if (!string.IsNullOrEmpty(requestStatus))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        rd.DataDefinition.FormulaFields["fRequestStatus"].Text = string.Format("\"{0}\"", ds.Tables[0].Rows[0]["REQ_STATUS"].ToString());
                }
                else
                    rd.DataDefinition.FormulaFields["fRequestStatus"].Text = string.Format("\"{0}\"", "ALL");
            }

            crvReports.ReportSource = rd;
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.DisplayToolbar = true;
        }

        /// <summary>
        /// Department list for dptID. The department and section captions are passed as parameters
        /// from _lbl, and drill-down is enabled on the viewer.
        /// </summary>
        public void DepartmentUcRelation_Report(string dptID)
        {
            DataSet ds;
            IBLDepartment objIBLDepartment = SetupBLFactory.GetDepartment();
            IEnvelope objIenv = new Envelope();
            objIenv.SetMaster(dptID);
            ds = (DataSet)objIBLDepartment.GetUcByDptID(objIenv).GetMaster();
            rptDepartmentList = new Pers.Report.rptDepartmentList();
            strRptPath = Server.MapPath("~/Pers/Report/") + rptDepartmentList.ResourceName;

            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            rd.SetParameterValue("DepartmentTitle", _lbl.Department);
            rd.SetParameterValue("SectionTitle", _lbl.Section);
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.DisplayToolbar = true;
            crvReports.EnableDrillDown = true;
            crvReports.ReportSource = rd;
        }

        /// <summary>
        /// Loan detail for one employee, optionally limited to the frmdate and todate range from
        /// the query string. Both dates must be present to filter by date; if either is missing,
        /// the criteria stays empty and all the employee's loans are requested. With no rows,
        /// lblMessage shows No Data Found and no report is loaded.
        /// </summary>
        public void LoanDetail_Report(string empcode)
        {
            string criteria = string.Empty;
            string frmDate = string.Empty;
            string toDate = string.Empty;

            if (!string.IsNullOrEmpty(Request.QueryString["frmdate"]) && !string.IsNullOrEmpty(Request.QueryString["todate"]))
            {
                // Dates are normalised to yyyy-MM-dd. This matches the TO_DATE mask on Oracle and
                // the style-120 text of convert(varchar(10), ..., 120) on SQL Server, where the
                // between test compares strings that sort in date order.
                frmDate = Convert.ToDateTime(Request.QueryString["frmdate"]).ToString("yyyy-MM-dd");
                toDate = Convert.ToDateTime(Request.QueryString["todate"]).ToString("yyyy-MM-dd");

                // The SQL dialect is chosen by whether the DatabaseNameHRMS setting contains
                // ORACLE; if the setting is missing, ToString throws.
                if (ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString().Contains("ORACLE"))
                {
                    criteria = criteria + @" lm.lm_dateloan  between  TO_DATE('" + frmDate + "', 'yyyy-mm-dd') AND TO_DATE('" + toDate + "', 'yyyy-mm-dd')";
                }
                else
                {
                    criteria = criteria + @" convert(varchar(10), lm.lm_dateloan, 120) between '" + frmDate + "' AND'" + toDate + @"'";
                }
            }
            
            IBLLoanDetail blLoanDetail = EssBLFactory.GetLoan();
            DataSet ds = new DataSet();            
            ds = (DataSet)blLoanDetail.GetLoans(empcode, criteria).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                rptLoan = new Ess.Report.rptLoanDetail();
                strRptPath = Server.MapPath("~/Ess/Report/") + rptLoan.ResourceName;
                rd.Load(strRptPath);
                rd.SetDataSource(ds.Tables[0]);
                rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                rd.SetParameterValue("DepartmentTitle", _lbl.Department);
                rd.SetParameterValue("DesignationTitle", _lbl.Designation);
                crvReports.HasToggleGroupTreeButton = false;
                crvReports.HasPageNavigationButtons = true;
                crvReports.DisplayToolbar = true;
                crvReports.EnableDrillDown = true;
                crvReports.ReportSource = rd;
            }
            else
            {
                lblMessage.Text = "&nbsp;&nbsp;No Data Found.";
            }
        }

        /// <summary>
        /// Job description hierarchy for jdid, passed as the Envelope master. It binds whatever the
        /// first table holds, including no rows.
        /// </summary>
        public void JdHierarchy_Report(string jdid)
        {
            IEnvelope objIenv = new Envelope();
            objIenv.SetMaster(jdid);
            IBLJobDescription objBLjd = ProfileBLFactory.GetJobDescription();
            DataSet ds = new DataSet();
            ds = (DataSet)objBLjd.GetJdHierarchy(objIenv).GetMaster();
            rptJd = new jp.Reports.rptJdHierarchy();
            strRptPath = Server.MapPath("~/jp/Reports/") + rptJd.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.DisplayToolbar = true;
            crvReports.EnableDrillDown = true;
            crvReports.ReportSource = rd;
        }

        /// <summary>
        /// Same flow as JdHierarchy_Report, but with the job description detail query and report
        /// layout.
        /// </summary>
        public void JdDetail_Report(string jdid)
        {
            IEnvelope objIenv = new Envelope();
            objIenv.SetMaster(jdid);
            IBLJobDescription objBLjd = ProfileBLFactory.GetJobDescription();
            DataSet ds = new DataSet();
            ds = (DataSet)objBLjd.GetJdDetail(objIenv).GetMaster();
            rptjdDetail = new jp.Reports.rptJdDetail();
            strRptPath = Server.MapPath("~/jp/Reports/") + rptjdDetail.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.DisplayToolbar = true;
            crvReports.EnableDrillDown = true;
            crvReports.ReportSource = rd;
        }

        /// <summary>
        /// Employee detail report whose columns are chosen at run time. Session["Criteria"] filters
        /// the data, and Session["Arr"] lists the selected columns in order. The report has twelve
        /// numbered Column and Heading parameter pairs: the first n are filled from that list and
        /// the rest are blanked. EmpId from the query string selects saved settings for the heading
        /// and zoom.
        /// </summary>
        private void dynamic_empdetail()
        {
            string EmpID = string.Empty;
            EmpID = Request.QueryString["EmpId"].ToString();
            IBLEmployeeDynamicReport iBLEmployeeDynamic = SetupBLFactory.GetEmployeeDetail();
            string strInfoCri = string.Empty;

            if (Session["Criteria"] != null)
                strInfoCri = Session["Criteria"].ToString();

            DataSet ds = (DataSet)iBLEmployeeDynamic.GetInfoTable(strInfoCri).GetMaster();

            ListItemCollection lstitem = new ListItemCollection();
            lstitem = (ListItemCollection)Session["Arr"];
            _empData_source1 = new Pers.Report.rptEmpDetail();
            strRptPath = Server.MapPath("~/Pers/Report/") + _empData_source1.ResourceName;
            rd.Load(strRptPath);
            int j = 1;

            rd.SetDataSource(ds.Tables[0]);

            // For item j, Column j gets the lowercased item text. Heading j gets the col_title of
            // the metadata row whose col_columndb equals the item value, or col_columndb itself
            // when the title is blank. Heading j is set only when such a row exists, and the
            // column metadata is queried again on every iteration.
            foreach (ListItem lst in lstitem)
            {
                DataSet dstitle = (DataSet)iBLEmployeeDynamic.GetColumndetail().GetMaster();
                string strcols = lst.Value;
                string strindex = "Column" + j;
                string strheading = "Heading" + j;
                rd.SetParameterValue(strindex, lst.Text.ToLower());

                if (dstitle.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dstitle.Tables[0].Rows)
                        if (dr["col_columndb"].Equals(lst.Value))
                            if (string.IsNullOrEmpty(dr["col_title"].ToString()))
                            {
                                rd.SetParameterValue(strheading, dr["col_columndb"].ToString());
                            }
                            else
                            {
                                rd.SetParameterValue(strheading, dr["col_title"].ToString());
                            }
                }
                j++;
            }

            // Pads the remaining pairs so all twelve have values. With three selected columns, j
            // is 4 here, so Column4 to Column12 and Heading4 to Heading12 are set to empty
            // strings. With twelve or more columns this loop does not run.
            while (j <= 12)
            {
                string strindex = "Column" + j;
                string strheading = "Heading" + j;
                rd.SetParameterValue(strindex, "");
                rd.SetParameterValue(strheading, "");
                j++;
            }
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            if (EmpID != null)
            {
                // RP_NAME gives the report heading and RP_ZOOM the viewer zoom. Without a saved
                // setting, the heading defaults to Employee Detail Report and the zoom is left as
                // it was.
                DataSet dssetting = (DataSet)iBLEmployeeDynamic.GettingEmployeeSetting(EmpID).GetMaster();
                if (dssetting != null && dssetting.Tables.Count > 0 && dssetting.Tables[0].Rows.Count > 0)
                {
                    string strheading = dssetting.Tables[0].Rows[0]["RP_NAME"].ToString();
                    int intzoom = Convert.ToInt32(dssetting.Tables[0].Rows[0]["RP_ZOOM"]);
                    rd.SetParameterValue("reportheading", strheading);
                    crvReports.Zoom(intzoom);
                }
                else
                {

                    rd.SetParameterValue("reportheading", "Employee Detail Report");
                }
            }
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DataBind();
            crvReports.DisplayToolbar = true;
        }

        /// <summary>
        /// Lists the report fields of the workflow template tmpid taken from the query string. The
        /// key must be present, since ToString on a missing value throws.
        /// </summary>
        private void template_detail()
        {
            string tmpID = Request.QueryString["tmpid"].ToString();
            IBLWFTemplate iBLWFTemplate = WFBLFactory.GetWFTemplate();
            IEnvelope objIenv = new Envelope();
            objIenv.SetMaster(tmpID);
            DataSet ds = (DataSet)iBLWFTemplate.GetReportFieldsByTmpID(objIenv).GetMaster();
            rptTemplate = new Ess.Report.rpttemplatedetail();
            strRptPath = Server.MapPath("~/Ess/Report/") + rptTemplate.ResourceName;

            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DataBind();
            crvReports.DisplayToolbar = true;
        }

        /// <summary>
        /// Reads a whole file into a byte array sized to the stream length, using a single Read
        /// call whose count is the length converted to int. The stream is closed before the array
        /// is returned.
        /// </summary>
        static byte[] StreamFile(string filename)
        {
            // Open file for reading
            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            // Create a byte array of file stream length
            byte[] ImageData = new byte[fs.Length];

            //Read block of bytes from stream into the byte array
            fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
            //Close the File Stream
            fs.Close();
            return ImageData; //return the byte data
        }

        /// <summary>
        /// Recruitment request status report. Blank values in the columns at positions 12, 16, 17
        /// and 18 are replaced with "0". Each row's CV_RECEIVED is then looked up through
        /// GetApplicationFromHRMS by its REQ_HCM_REF_NO.
        /// </summary>
        public void JobRequestStatus_Report(string deptID, string locID, string jdID, string frmDate, string toDate, string dateCheckedOn)
        {
            IBLRequest objBLCandidate = RecruitmentBLFactory.GetRequest();
            IEnvelope objIEnvelope = new Envelope();
            DataSet ds = (DataSet)objBLCandidate.GetJobRequestStatus(deptID, locID, jdID, frmDate, toDate, dateCheckedOn).GetMaster();

            // Columns are picked by position, so these replacements depend on the column order the
            // query returns.
            for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
            {
                if (j == 12 || j == 16 || j == 17 || j == 18)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        if (string.IsNullOrEmpty(ds.Tables[0].Rows[i][j].ToString()))
                            ds.Tables[0].Rows[i][j] = "0";
                }
            }

            DataSet dsResult = null;

            // One lookup per row. The reference is placed in a WHERE clause with single quotes
            // doubled. When the result has a second table, its first cell becomes CV_RECEIVED;
            // otherwise the row keeps its queried value.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                dsResult = GetApplicationFromHRMS("WHERE JobPost.JobPost_sHCM_Ref='" + ds.Tables[0].Rows[i]["REQ_HCM_REF_NO"].ToString().Replace("'", "''") + "'", ds.Tables[0].Rows[i]["REQ_HCM_REF_NO"].ToString());
                if (dsResult.Tables.Count > 1)ds.Tables[0].Rows[i]["CV_RECEIVED"] = dsResult.Tables[1].Rows[0][0].ToString();
            }

            _jobRequestStatus_source = new rec.Report.rptJobRequestStatus();
            strRptPath = Server.MapPath("~/rec/Report/") + _jobRequestStatus_source.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            crvReports.ReportSource = rd;
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.DisplayToolbar = true;
        }

        /// <summary>
        /// Training plan report. All filter strings go straight to the business layer, and no
        /// report parameters are set.
        /// </summary>
        public void TrainingPlan_Report(string _cri, string _crs, string _bothDate, string _bfromdate, string _btodate, string _fromDate, string _toDate)
        {
            IBLEnrollment objBLCandidate = TndBLFactory.GetEnrollment();
            DataSet ds = (DataSet)objBLCandidate.GetTrainingPlanReport(_cri, _crs, _bothDate, _bfromdate, _btodate, _fromDate, _toDate).GetMaster();
            _trainingPlan = new tnd.Reports.rptTrainingPlan();
            strRptPath = Server.MapPath("~/tnd/Reports/") + _trainingPlan.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
            crvReports.DataBind();
        }

        /// <summary>
        /// Department-wise training program report. All filters go to the business layer except
        /// _year, which only titles the report. _bfromdate and _btodate become the DateFrom and
        /// DateTo parameters formatted dd-MMM-yyyy, or empty strings when blank.
        /// </summary>
        public void DptWiseTrainingProgram_Report(string _cri, string _crs, string _bothDate, string _bfromdate, string _btodate, string _fromDate, string _toDate, string _year, string _cal, string _dptfrom, string _dptto, string _locfrom, string _locto, string _bdpt, string _bdptfrom, string _bdptto, string _bloc, string _blocfrom, string _blocto)
        {
            IBLEnrollment objBLCandidate = TndBLFactory.GetEnrollment();
            DataSet ds = (DataSet)objBLCandidate.GetDptWiseTrainingProgramReport(_cri, _crs, _bothDate, _bfromdate, _btodate, _fromDate, _toDate, _cal, _dptfrom, _dptto, _locfrom, _locto, _bdpt, _bdptfrom, _bdptto, _bloc, _blocfrom, _blocto).GetMaster();
            _dptTrainingWiseProgram = new tnd.Reports.rptDepartmentWiseTrainingProgram();
            strRptPath = Server.MapPath("~/tnd/Reports/") + _dptTrainingWiseProgram.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());

            if (!string.IsNullOrEmpty(_bfromdate))
                rd.SetParameterValue("DateFrom", Convert.ToDateTime(_bfromdate).ToString("dd-MMM-yyyy"));
            else
                rd.SetParameterValue("DateFrom", "");

            if (!string.IsNullOrEmpty(_btodate))
                rd.SetParameterValue("DateTo", Convert.ToDateTime(_btodate).ToString("dd-MMM-yyyy"));
            else
                rd.SetParameterValue("DateTo", "");

            // A non-empty _year is appended in parentheses to the title text passed as the Year
            // parameter.
            if (!string.IsNullOrEmpty(_year))
                rd.SetParameterValue("Year", "Department Wise Training Program (" + _year + ")");
            else
                rd.SetParameterValue("Year", "Department Wise Training Program");

            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
            crvReports.DataBind();
        }

        /// <summary>
        /// Dynamic employee report whose inputs come from the Enterprise Library cache. The Cri
        /// entry holds the criteria string, and the Param entry holds a ParameterFields collection
        /// given to the viewer. A missing Cri means an empty criteria string, and a missing Param
        /// means an empty collection.
        /// </summary>
        public void EmployeeDynamicReport()
        {
            string cri = string.Empty;
            // Both variables come from the parameterless CacheFactory.GetCacheManager, that is,
            // the default configured cache manager.
            ICacheManager cacheManager = CacheFactory.GetCacheManager();
            ICacheManager _cacheManager = CacheFactory.GetCacheManager();
            ParameterFields paramFields;

            if (_cacheManager.Contains("Cri"))
                cri = (string)_cacheManager.GetData("Cri");

            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)blEmployee.GetEmpDynamicReport(cri).GetMaster();
            _emp_Dynamic = new Pers.Report.rptEmpDynamic();
            strRptPath = Server.MapPath("~/Pers/Report/") + _emp_Dynamic.ResourceName;
            rd.Load(strRptPath);

            rd.SetDataSource(ds.Tables[0]);
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());

            paramFields = new ParameterFields();
            if (cacheManager.Contains("Param"))
                paramFields = (ParameterFields)cacheManager.GetData("Param");

            crvReports.ParameterFieldInfo = paramFields;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
            crvReports.DataBind();
        }

        /// <summary>
        /// Audit log report for the current user, filtered by employee code and/or a date range
        /// from the query string. The criteria text starts with WHERE, and each branch appends a
        /// condition ending in " AND ". That trailing five-character suffix is trimmed afterwards,
        /// and an order by add_serial desc clause is appended.
        /// </summary>
        public void HrmsAuditLog_Report(string empCode)
        {
            string userID = CommonMethods.UserContext.UserID;
            string criteria = "WHERE";
            string fromDate = string.Empty;
            string toDate = string.Empty;

            if (!string.IsNullOrEmpty(Request.QueryString["frmdate"]))
                fromDate = Convert.ToDateTime(Request.QueryString["frmdate"]).ToString("yyyy-MM-dd");
            if (!string.IsNullOrEmpty(Request.QueryString["todate"]))
                toDate = Convert.ToDateTime(Request.QueryString["todate"]).ToString("yyyy-MM-dd");

            DataSet ds = new DataSet();
            // With an employee code and both dates, the filter uses ADD_EMPCODE plus the date
            // range. With a code but not both dates, it uses add_masterkey alone. With both dates
            // and no code, it uses the range alone. No code with only one date throws.
            if (!string.IsNullOrEmpty(empCode) && !string.IsNullOrEmpty(fromDate) && !string.IsNullOrEmpty(toDate))
            {
                if (ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString().Contains("ORACLE"))
                {
                    criteria = criteria + @" ADD_EMPCODE = '" + empCode.Replace("'", "''") + "' AND  add_date  between  TO_DATE('" + fromDate + @"', 'yyyy-mm-dd') AND TO_DATE('" + toDate + @"', 'yyyy-mm-dd') AND ";
                }
                else
                {
                    criteria = criteria + @" ADD_EMPCODE = '" + empCode.Replace("'", "''") + "' AND convert(varchar(10), add_date, 120) between  '" + fromDate + "' AND '" + toDate + @"' AND ";
                }
            }
            else if (!string.IsNullOrEmpty(empCode))
            {
                criteria = criteria + @"  add_masterkey = '" + empCode.Replace("'", "''") + "' AND ";
            }
            else if (!string.IsNullOrEmpty(fromDate) && !string.IsNullOrEmpty(toDate))
            {
                if (ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString().Contains("ORACLE"))
                {
                    criteria = criteria + @" add_date  between  TO_DATE('" + fromDate + @"', 'yyyy-mm-dd') AND TO_DATE('" + toDate + @"', 'yyyy-mm-dd') AND ";
                }
                else
                {
                    criteria = criteria + @" convert(varchar(10), add_date, 120) between '" + fromDate + "' AND'" + toDate + @"' AND ";
                }

            }
            else if (string.IsNullOrEmpty(empCode) && (!string.IsNullOrEmpty(fromDate) || !string.IsNullOrEmpty(toDate)))
                throw new Exception("Please select the proper date range");

            // Removes the last five characters. For "WHERE  add_masterkey = 'E1' AND " these are
            // the trailing " AND ". When no filter applied, criteria is just WHERE, which is five
            // characters, so it becomes empty and the final text is " order by add_serial desc".
            criteria = criteria.Remove(criteria.Length - 5, 5);
            criteria = criteria + " order by add_serial desc";
           
            _hrmsAuditLog = new Pers.Report.newHRMSAuditLog();
            strRptPath = Server.MapPath("~/Pers/Report/") + _hrmsAuditLog.ResourceName;
            rd.Load(strRptPath);
            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();

            ds = (DataSet)blEmployee.HrmsAuditLog_Report(userID, criteria).GetMaster();

            rd.SetDataSource(ds.Tables[0]);
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            // The group tree toggle is turned on here, while the other report methods turn it off
            // or leave it unset.
            crvReports.HasToggleGroupTreeButton = true;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
        }

        /// <summary>
        /// Attendance sheet built from the criteria string in
        /// CommonMethods.UserContext.AttendaceReportCriteria, or an empty string when that is
        /// unset. _startDate and _endDate only fill the StartDate and EndDate parameters. No rows
        /// leaves a message and no report.
        /// </summary>
        public void AttendanceSheet_Report(string _startDate, string _endDate)
        {
            string criteria = string.Empty;
            IBLEmployeeAttendance objBLAttendance = EssBLFactory.GetEmployeeAttendance();
           
            if (CommonMethods.UserContext.AttendaceReportCriteria != null)
                    criteria = CommonMethods.UserContext.AttendaceReportCriteria;

            DataSet ds = (DataSet)objBLAttendance.GetAttendanceReport(criteria).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                _attendance = new Ess.Report.Attendance();

                strRptPath = Server.MapPath("~/Ess/Report/") + _attendance.ResourceName;
                rd.Load(strRptPath);
                rd.SetDataSource(ds.Tables[0]);
                rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                rd.SetParameterValue("StartDate", _startDate);
                rd.SetParameterValue("EndDate", _endDate);

                crvReports.ReportSource = rd;
                crvReports.DisplayToolbar = true;
                crvReports.DataBind();
            }
            else
            {
                lblMessage.Text = "&nbsp;&nbsp;There is no attendance for given criteria";
            }
        }
    }
}
