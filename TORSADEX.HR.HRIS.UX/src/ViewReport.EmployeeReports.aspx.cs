/*
 * Builds Crystal Reports for a single employee, job profile, candidate or hiring request and hands
 * each one to the page's crvReports viewer. Each method fetches a DataSet through a business-logic
 * factory, usually wrapping the ID in an Envelope with SetMaster. It then creates a report class
 * only to read its ResourceName, maps that name under a module folder with Server.MapPath, loads
 * the file into rd and binds the first table. Every method then sets the company name as title and
 * the user ID as comments, fills any subreports or parameters, and configures crvReports. All
 * methods write the same rd, strRptPath and crvReports members, so the report the viewer shows is
 * the one from the method that ran last.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using TORSADEX.HR.HRIS.UX.Ess.Report;
using TORSADEX.HR.HRIS.UX.Pers.Report;
using TORSADEX.HR.HRIS.UX.rec.Report;
using System.IO;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using SchemaClasses = TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.UX.UserService;
using TORSADEX.HR.HRIS.UX.jp.Reports;
using System.Transactions;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.UX.rec;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ViewReport : BaseClass
    {
        #region Report for Emplooyee Primary Contact
        /// <summary>
        /// Unlike most methods here, the employee ID goes to the business layer as a plain string
        /// rather than inside an Envelope.
        /// </summary>
        private void PrimaryContactEmployee(String _empId)
        {
            IBLEmployee _iblemp = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)_iblemp.GetPrimaryInfoByCurrentUserForReport(_empId).GetMaster();
            // The instance is used only for its ResourceName, so the loaded path is
            // "~/Ess/Report/" mapped on the server plus "PrimaryContact.rpt".
            _empprimarycnt = new TORSADEX.HR.HRIS.UX.Ess.Report.PrimaryContact();
            strRptPath = Server.MapPath("~/Ess/Report/") + _empprimarycnt.ResourceName;
            // Load has to come before SetDataSource so the table is bound to this template;
            // binding first would attach the data to whatever rd held before.
            rd.Load(strRptPath);
            // Only Tables[0] reaches the report, and any further tables are ignored; an empty
            // table still renders the template, just with no detail rows.
            rd.SetDataSource(ds.Tables[0]);

            // The title is the name GetCurrentCompanyByCompanyID gives for the current company ID,
            // and the comments field carries the signed-in user's ID; every method in this class
            // repeats this pair.
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            // The group tree toggle is hidden while page navigation and the toolbar stay on;
            // assigning ReportSource is what makes the viewer render rd.
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
        }
        #endregion

        #region Report for Employee Benefits
        /// <summary>
        /// The employee ID is wrapped in an Envelope as its master value before the benefits query,
        /// and the template resolves to "~/Ess/Report/BenefitsInfo.rpt".
        /// </summary>
        private void BindEmpBenefitsInformation(string _empId)
        {
            IBLEmployee _iblemp = SetupBLFactory.GetEmployee();
            IEnvelope _ienv = new Envelope();
            _ienv.SetMaster(_empId);
            DataSet ds = (DataSet)_iblemp.GetEmpBenefitsInfoOfCurrentUserReport(_ienv).GetMaster();
            _empbenefits = new BenefitsInfo();
            strRptPath = Server.MapPath("~/Ess/Report/") + _empbenefits.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
        }
        #endregion

        #region Report for Emplooyee Secondary Contacts
        /// <summary>
        /// Secondary contacts come from GetByEmpIDReport called with the raw ID string, and the
        /// template resolves to "SecondaryContacts.rpt" under the Ess report folder.
        /// </summary>
        private void SecondaryContactEmployee(String _empId)
        {
            IBLEmployee _iblemp = SetupBLFactory.GetEmployee();
            IEnvelope _ienv = new Envelope();
            _ienv.SetMaster(_empId);
            DataSet ds = (DataSet)_iblemp.GetByEmpIDReport(_empId).GetMaster();
            _empsecondarycontct = new Ess.Report.SecondaryContacts();
            strRptPath = Server.MapPath("~/Ess/Report/") + _empsecondarycontct.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
        }
        #endregion

        #region Report for Employee Family Information
        /// <summary>
        /// The family query comes through EssBLFactory, not SetupBLFactory, and the cast to
        /// IBLFamilyInfo throws InvalidCastException if the factory returns another type.
        /// </summary>
        private void FamilyInformation(String _empId)
        {
            IBLFamilyInfo _ibfamilyinfo = (IBLFamilyInfo)EssBLFactory.GetFamilyInfo();
            IEnvelope _ienv = new Envelope();
            _ienv.SetMaster(_empId);
            // The ID travels in the Envelope's master slot, and the first table of the returned
            // set feeds "FamilyInfo.rpt".
            DataSet ds = (DataSet)_ibfamilyinfo.GetfamilyInfoByEmpIDReport(_ienv).GetMaster();
            _empfamily = new Ess.Report.FamilyInfo();
            strRptPath = Server.MapPath("~/Ess/Report/") + _empfamily.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
        }
        #endregion

        #region Report for Employee Qualification Information
        /// <summary>
        /// Qualifications are looked up by the employee ID in an Envelope and shown through
        /// "Qualification.rpt" in the Ess report folder.
        /// </summary>
        private void QualificationInformation(string _empId)
        {
            IBLEmployee _iblemp = SetupBLFactory.GetEmployee();
            IEnvelope _ienv = new Envelope();
            EmployeeSchema employeeSchema = new EmployeeSchema();
            _ienv.SetMaster(_empId);
            DataSet ds = (DataSet)_iblemp.GetEmployeeQualificationReport(_ienv).GetMaster();
            _empqualification = new Ess.Report.Qualification();
            strRptPath = Server.MapPath("~/Ess/Report/") + _empqualification.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
        }
        #endregion

        #region Report for Employee Clearance Information
        /// <summary>
        /// The clearance report is the only Ess report here that also needs a parameter besides its
        /// data table.
        /// </summary>
        private void ClearanceInformation(string _empId)
        {
            IBLEmployee _iblemp = SetupBLFactory.GetEmployee();
            IEnvelope _ienv = new Envelope();
            EmployeeSchema employeeSchema = new EmployeeSchema();
            _ienv.SetMaster(_empId);
            DataSet ds = (DataSet)_iblemp.GetEmployeeClearanceReport(_ienv).GetMaster();
            _emp_clearance = new TORSADEX.HR.HRIS.UX.Ess.Report.ClrForm();
            strRptPath = Server.MapPath("~/Ess/Report/") + _emp_clearance.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);
            // CompanyLogo receives a physical server path to the logo image, not a URL; the name
            // must match a parameter defined in the ClrForm template or the call fails.
            rd.SetParameterValue("CompanyLogo", Server.MapPath("~/Images/Company_Logo.png"));

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
        }
        #endregion

        #region Report for Employee Passport Information
        /// <summary>
        /// Passport details are fetched by employee ID and shown with "Passport.rpt" from the Ess
        /// report folder.
        /// </summary>
        private void PassportInformation(string _empId)
        {
            IBLEmployee _iblemp = SetupBLFactory.GetEmployee();
            IEnvelope _ienv = new Envelope();
            EmployeeSchema employeeSchema = new EmployeeSchema();
            _ienv.SetMaster(_empId);
            DataSet ds = (DataSet)_iblemp.GetEmployeePassPortReport(_ienv).GetMaster();
            _emppassport = new Passport();
            strRptPath = Server.MapPath("~/Ess/Report/") + _emppassport.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
        }
        #endregion

        #region Report for Employee Driving License Information
        /// <summary>
        /// Same flow as the other Ess reports, except that it ends with a DataBind on the viewer
        /// after the report source is set.
        /// </summary>
        private void DrivingLisnceInformation(string _empId)
        {
            IBLEmployee _iblemp = SetupBLFactory.GetEmployee();
            IEnvelope _ienv = new Envelope();
            EmployeeSchema employeeSchema = new EmployeeSchema();
            _ienv.SetMaster(_empId);
            DataSet ds = (DataSet)_iblemp.GetEmployeeDrivingLicenseReport(_ienv).GetMaster();
            _empdrivinglisc = new Driving_Liscence();
            strRptPath = Server.MapPath("~/Ess/Report/") + _empdrivinglisc.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;                
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
            // DataBind runs after ReportSource so the viewer binds with this report already
            // attached.
            crvReports.DataBind();
        }
        #endregion

        #region Report for EmpPersonalInformation
        /// <summary>
        /// Personal data is queried with the raw ID string; the template is loaded once, before the
        /// loop.
        /// </summary>
        private void EmpPersonalInformation(string _empId)
        {
            IBLEmployee _iblemp = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)_iblemp.GetEmpPersonalInfoReport(_empId).GetMaster();

            _empPersnaldata = new TORSADEX.HR.HRIS.UX.Ess.Report.PersonalInfo();
            strRptPath = Server.MapPath("~/Ess/Report/") + _empPersnaldata.ResourceName;
            rd.Load(strRptPath);
            // The body runs once per row of Tables[0] and sets the same values each time; with
            // zero rows no data source is bound and the viewer receives no report source from this
            // method.
            for (int k = 0; k < ds.Tables[0].Rows.Count; k++)
            {
                rd.SetDataSource(ds.Tables[0]);
                rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                crvReports.HasToggleGroupTreeButton = false;
                crvReports.HasPageNavigationButtons = true;
                crvReports.ReportSource = rd;
                crvReports.DisplayToolbar = true;
                // SeparatePages makes the viewer show one page at a time instead of one long
                // scrolling page.
                crvReports.SeparatePages = true;
                crvReports.ShowAllPageIds = true;
            }
        }
        #endregion

        #region  Report for JOB Profile
        /// <summary>
        /// A null jdID throws a NullReferenceException at ToString before any query runs.
        /// </summary>
        public void JobProfile_Report(String jdID)
        {
            //for getting the JDID

            IBLJobDescription _JobDesc = ProfileBLFactory.GetJobDescription();
            IEnvelope _ienv = new Envelope();
            _ienv.SetMaster(jdID.ToString());
            // All six queries share the one Envelope holding jdID: the first gives the main
            // position data and the other five feed one subreport each.
            DataSet ds = (DataSet)_JobDesc.GetJobPositionReport(_ienv).GetMaster();
            DataSet ds1 = (DataSet)_JobDesc.GetJPSectionReport(_ienv).GetMaster();
            DataSet ds2 = (DataSet)_JobDesc.GetJPSkillsReport(_ienv).GetMaster();
            DataSet ds3 = (DataSet)_JobDesc.GetJPQualificationReport(_ienv).GetMaster();
            DataSet ds4 = (DataSet)_JobDesc.GetJPExpreienceReport(_ienv).GetMaster();
            DataSet ds5 = (DataSet)_JobDesc.GetJPLanguageReport(_ienv).GetMaster();



            #region Report For JP
            ps = new rptJobPosition();
            // The resolved template is "~/Jp/Reports/rptJobPosition.rpt" mapped on the server; the
            // main table is bound before the subreports are filled.
            strRptPath = Server.MapPath("~/jp/Reports/") + ps.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);
            // Each subreport gets its table only when that table has rows; otherwise the detail
            // section that hosts it is suppressed. The pairs are section→DetailSection1,
            // skills→DetailSection3, qualification→DetailSection2, experience→DetailSection4 and
            // language→DetailSection5. For example, a job with no skills rows hides
            // DetailSection3. Subreport and section names must match the template exactly.
            if (ds1.Tables[0].Rows.Count > 0)
            rd.Subreports["RptJPSection.rpt"].SetDataSource(ds1.Tables[0]);
            else rd.ReportDefinition.Sections["DetailSection1"].SectionFormat.EnableSuppress = true;
            if (ds2.Tables[0].Rows.Count > 0)
            rd.Subreports["rptJPSkills.rpt"].SetDataSource(ds2.Tables[0]);
            else rd.ReportDefinition.Sections["DetailSection3"].SectionFormat.EnableSuppress = true;
            if (ds3.Tables[0].Rows.Count>0)
            rd.Subreports["rptJPQualification.rpt"].SetDataSource(ds3.Tables[0]);
            else rd.ReportDefinition.Sections["DetailSection2"].SectionFormat.EnableSuppress = true;
            if (ds4.Tables[0].Rows.Count > 0)
            rd.Subreports["rptJPExpreince.rpt"].SetDataSource(ds4.Tables[0]);
            else rd.ReportDefinition.Sections["DetailSection4"].SectionFormat.EnableSuppress = true;
            if (ds5.Tables[0].Rows.Count > 0)
            rd.Subreports["rptJPLanguage.rpt"].SetDataSource(ds5.Tables[0]);
            else rd.ReportDefinition.Sections["DetailSection5"].SectionFormat.EnableSuppress = true;
            

            #endregion

            // The title and comments are set after all subreports are filled, and the order
            // between them does not matter.
            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            crvReports.HasToggleGroupTreeButton = false;
            crvReports.DisplayToolbar = true;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            // DataBind runs last, once the report source is assigned.
            crvReports.DataBind();
        }
        #endregion

        #region Report For Rec
        /// <summary>
        /// The candidate ID is passed unchanged in an Envelope, and only the first returned table
        /// feeds "rptCandidateComparison.rpt" from the rec report folder.
        /// </summary>
        public void CandidateComparison_Report(String candidateID)
        {
            IBLCandidate _IBLCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope _ienv = new Envelope();
            _ienv.SetMaster(candidateID);
            DataSet ds = (DataSet)_IBLCandidate.GetCandidateForComparison(_ienv).GetMaster();

            _candidateComparison_source = new rptCandidateComparison();
            strRptPath = Server.MapPath("~/rec/Report/") + _candidateComparison_source.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            crvReports.HasToggleGroupTreeButton = false;
            crvReports.DisplayToolbar = true;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
        }

        /// <summary>
        /// Expects at least one row for the request: every step below reads Rows[0] without
        /// checking, so an empty result throws IndexOutOfRangeException.
        /// </summary>
        public bool HirinRequest_report(String requestID)
        {
            UserService.UserService _svc = new UX.UserService.UserService();
            IBLRequest _hiringRequest = RecruitmentBLFactory.GetRequest();
            IEnvelope _ienv = new Envelope();
            // The ID must be numeric: a non-numeric string throws FormatException, and a null
            // string converts to 0.
            Int32 intRequestID = Convert.ToInt32(requestID);
            _ienv.SetMaster(intRequestID);
            DataSet ds = (DataSet)_hiringRequest.GetRequestByID(_ienv).GetMaster();
            // ToString turns DBNull into an empty string, so both null and blank report-to titles
            // become "Not Specified".
            if (string.IsNullOrEmpty(ds.Tables[0].Rows[0]["REPORT_TO_JOB_TITLE"].ToString()))
                ds.Tables[0].Rows[0]["REPORT_TO_JOB_TITLE"] = "Not Specified";
            // Status codes 0 to 8 become display text in STR_STATUS; for example REQ_STATUS 3
            // gives "Approved". Any other code leaves STR_STATUS as the query returned it, and a
            // DBNull status makes Convert.ToInt16 throw.
            switch (Convert.ToInt16(ds.Tables[0].Rows[0]["REQ_STATUS"]))
            {
                case 0: ds.Tables[0].Rows[0]["STR_STATUS"] = "Drafted";
                    break;
                case 1: ds.Tables[0].Rows[0]["STR_STATUS"] = "Submited";
                    break;
                case 2: ds.Tables[0].Rows[0]["STR_STATUS"] = "Hold";
                    break;
                case 3: ds.Tables[0].Rows[0]["STR_STATUS"] = "Approved";
                    break;
                case 4: ds.Tables[0].Rows[0]["STR_STATUS"] = "Rejected";
                    break;
                case 5: ds.Tables[0].Rows[0]["STR_STATUS"] = "Return";
                    break;
                case 6: ds.Tables[0].Rows[0]["STR_STATUS"] = "In Process";
                    break;
                case 7: ds.Tables[0].Rows[0]["STR_STATUS"] = "Published";
                    break;
                case 8: ds.Tables[0].Rows[0]["STR_STATUS"] = "Closed";
                    break;
            }

            _hr_source = new rptHiringRequestNew();

            strRptPath = Server.MapPath("~/rec/Report/") + _hr_source.ResourceName;
            rd.Load(strRptPath);
            // The row is patched before binding, because SetDataSource takes the table as it is at
            // this point.
            rd.SetDataSource(ds.Tables[0]);
            // The action history query gets the original string ID, while the request query above
            // got the parsed integer.
            IEnvelope _ienv1 = new Envelope();
            _ienv1.SetMaster(requestID);
            DataSet ds1 = (DataSet)_hiringRequest.GetDetailByID(_ienv1).GetMaster();
            // With no history rows, DetailSection1 is suppressed instead of binding an empty
            // subreport.
            if (ds1.Tables[0].Rows.Count > 0)
                rd.Subreports["rptHiringRequestActionHistory.rpt"].SetDataSource(ds1.Tables[0]);
            else
                rd.ReportDefinition.Sections["DetailSection1"].SectionFormat.EnableSuppress = true;

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            crvReports.HasToggleGroupTreeButton = false;
            crvReports.DisplayToolbar = true;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DataBind();
            // Returns true whenever it gets this far; any failure above leaves as an exception,
            // never as false.
            return true;
        }

        /// <summary>
        /// The joining report is fed by the scheduling component's lookup by candidate ID and
        /// resolves to "rptJoiningReport.rpt" in the rec report folder.
        /// </summary>
        public void JoiningReport_Report(String candidateID)
        {
            IBLScheduling _IBLScheduling = RecruitmentBLFactory.GetScheduling();
            IEnvelope _ienv = new Envelope();
            _ienv.SetMaster(candidateID);
            DataSet ds = (DataSet)_IBLScheduling.GetCandidateByCandidateID(_ienv).GetMaster();

            _joiningReport_source = new rptJoiningReport();
            strRptPath = Server.MapPath("~/rec/Report/") + _joiningReport_source.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;

            crvReports.HasToggleGroupTreeButton = false;
            crvReports.DisplayToolbar = true;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
        }
        #endregion

        #region Report for Emp Data
        /// <summary>
        /// Combines the employee's data collection, a photo fallback and training recommendations
        /// into one report with three caption parameters.
        /// </summary>
        public void EmployeeData_Report(string empID)
        {
            IBLEmployee _IBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _ienv = new Envelope();
            _ienv.SetMaster(empID);
            DataSet ds = (DataSet)_IBLEmployee.GetEmployeeDataCollectionByEmpID(_ienv).GetMaster();
            // Candidate photo names are the employee ID plus an extension, tried in the order
            // JPEG, JPG, GIF, TIFF, PNG.
            string strFileName1 = empID + ".JPEG";
            string strFileName2 = empID + ".JPG";
            string strFileName3 = empID + ".GIF";
            string strFileName4 = empID + ".TIFF";
            string strFileName5 = empID + ".PNG";
            string strImagePath = string.Empty;

            // The first existing file wins. For example, if both E100.JPG and E100.PNG exist,
            // E100.JPG is used. With none present, the default profile image is used.
            if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + strFileName1)))
            {
                strImagePath = Server.MapPath("~/Ess/EmpImages/" + strFileName1);
            }
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + strFileName2)))
            {
                strImagePath = Server.MapPath("~/Ess/EmpImages/" + strFileName2);
            }
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + strFileName3)))
            {
                strImagePath = Server.MapPath("~/Ess/EmpImages/" + strFileName3);
            }
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + strFileName4)))
            {
                strImagePath = Server.MapPath("~/Ess/EmpImages/" + strFileName4);
            }
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + strFileName5)))
            {
                strImagePath = Server.MapPath("~/Ess/EmpImages/" + strFileName5);
            }
            else
            {
                strImagePath = Server.MapPath("~/Images/unknowndefaultProfile.jpg");
            }
            // The chosen file is read into bytes every time, even when the row turns out to need
            // no image.
            byte[] bytImage = StreamFile(strImagePath);
            // Only the first row is touched, and only when its ImagePath is DBNull, so a stored
            // image always takes priority over the file on disk.
            if (ds.Tables[0].Rows.Count > 0)
                if (ds.Tables[0].Rows[0]["ImagePath"] == DBNull.Value)
                    ds.Tables[0].Rows[0]["ImagePath"] = bytImage;




            _empData_source = new rptEmployeeDataCollection();

            // The template is resolved under the Pers report folder, and the main table is bound
            // before the training subreport is filled.
            strRptPath = Server.MapPath("~/Pers/Report/") + _empData_source.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());

            #region Get Training Data


            // Training recommendations are queried separately, using a second Envelope that holds
            // the same employee ID.
            IBLTRecommendation _IBLTRecommendation = TndBLFactory.GetTRecommendation();
            IEnvelope _ienv2 = new Envelope();
            _ienv2.SetMaster(empID);
            DataSet ds2 = (DataSet)_IBLTRecommendation.GetRecommendationByEmpID(_ienv2).GetMaster();
            #endregion
            // The subreport is bound without a row check, so an employee with no recommendations
            // gets an empty subreport instead of a suppressed section.
            rd.Subreports["subrpt_TrainingRecommendation.rpt"].SetDataSource(ds2.Tables[0]);
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            // The three caption parameters take _lbl's Department, Designation and Grade values;
            // each name must exist in the template.
            rd.SetParameterValue("TitleDPT", _lbl.Department);
            rd.SetParameterValue("TitleDSG", _lbl.Designation);
            rd.SetParameterValue("TitleGrade", _lbl.Grade);
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.ReportSource = rd;
            crvReports.DisplayToolbar = true;
        }
        #endregion

        #region Report for Employee Identification
        /// <summary>
        /// Loads the employee record by ID and shows it through "rptEmployee.rpt" from the Pers
        /// report folder, with two caption parameters.
        /// </summary>
        public void EmployeeIdentification_Report(string empID)
        {
            IBLEmployee _IBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _ienv = new Envelope();
            _ienv.SetMaster(empID);
            DataSet ds = (DataSet)_IBLEmployee.GetEmployeeByID(_ienv).GetMaster();

            _empinfo_source = new rptEmployee();
            string strImagePath = string.Empty;

            // No ID-named photo files are checked here: a DBNull ImagePath in the first row is
            // replaced directly with the default profile image's bytes, and an existing image is
            // left alone.
            if (ds.Tables[0].Rows.Count > 0)
                if (ds.Tables[0].Rows[0]["ImagePath"] == DBNull.Value)
                {
                    strImagePath = Server.MapPath("~/Images/unknowndefaultProfile.jpg");
                    byte[] bytImage = StreamFile(strImagePath);
                    ds.Tables[0].Rows[0]["ImagePath"] = bytImage;
                }

            strRptPath = Server.MapPath("~/Pers/Report/") + _empinfo_source.ResourceName;
            rd.Load(strRptPath);
            rd.SetDataSource(ds.Tables[0]);

            rd.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rd.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            // DynamicDPT receives _lbl.Department and DynamicDSG receives _lbl.Section; both names
            // must match parameters in the template.
            rd.SetParameterValue("DynamicDPT", _lbl.Department);
            rd.SetParameterValue("DynamicDSG", _lbl.Section);
            crvReports.HasToggleGroupTreeButton = false;
            crvReports.HasPageNavigationButtons = true;
            crvReports.DisplayToolbar = true;
            crvReports.ReportSource = rd;
        }
        #endregion

    }
}
