/*
 * Serves as the master page for report screens and displays Crystal Reports built from
 * business-layer data. On every load it builds the module menu links from the application root,
 * sets the page title from configuration, shows the user name, and reveals only the module menus
 * listed in the session's authorization DataSet. Content pages call the public report methods.
 * Each one fetches DataSets through a business-layer factory, binds them to a typed report and its
 * subreports, stamps the company name and user id into the summary info, and assigns the report to
 * CrystalReportViewer1. The viewer is the one shared output, so whichever report method runs last
 * in a request decides what is shown. Sign-out ends the session, blocks browser caching and
 * redirects to the login page.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.UX.Ess.Report;
using TORSADEX.HR.HRIS.UX.jp.Reports;
using TORSADEX.HR.HRIS.UX.Pers.Report;
using TORSADEX.HR.HRIS.UX.rec.Report;
using TORSADEX.HR.HRIS.UX.SearchCandidateForHRMS;
using TORSADEX.HR.HRIS.UX.tnd.DS;
using TORSADEX.HR.HRIS.UX.tnd.Reports;
using TORSADEX.HR.HRIS.UX.UserService;
using System;
using System.Configuration;
using System.Data;
using System.Net;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Its public methods are the entry points for the pages that use this master; each method
    /// replaces the viewer's ReportSource rather than adding to it.
    /// </summary>
    public class ReportsArea : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Set only by loadReport; it holds the text before the first '&amp;' in the parameter
        /// string, which selects the report to build.
        /// </summary>
        string ReportName;
        /// <summary>
        /// Holds the '&amp;'-separated segments of the last loadReport parameter; segment 0 is the
        /// report key and segment 1 is a name=value pair.
        /// </summary>
        string[] strArray;

        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected HtmlGenericControl mainhead;
        protected HtmlGenericControl maindiv;
        protected Label lblUser;
        protected LinkButton lnkSignOut;
        protected HtmlGenericControl btncontainer;
        protected Image Image1;
        protected HtmlAnchor homelink;
        protected HtmlGenericControl mnuWorkFlow;
        protected Image Image2;
        protected HtmlAnchor workflowLink;
        protected HtmlGenericControl mnuPersonnel;
        protected Image Image3;
        protected HtmlAnchor personnelLink;
        protected HtmlGenericControl mnuJobProfile;
        protected Image Image4;
        protected HtmlAnchor joblink;
        protected HtmlGenericControl mnuRecruitment;
        protected Image Image5;
        protected HtmlAnchor hrlink;
        protected HtmlGenericControl mnuPerformance;
        protected Image Image6;
        protected HtmlAnchor pmlink;
        protected HtmlGenericControl mnuTraining;
        protected Image Image7;
        protected HtmlAnchor tndlink;
        protected HtmlGenericControl mnuCorrespondance;
        protected Image Image8;
        protected HtmlAnchor csplink;
        protected HtmlGenericControl mnuEss;
        protected Image Image9;
        protected HtmlAnchor esslink;
        protected HtmlGenericControl contentcolumnModalReportMaster;
        protected HtmlGenericControl contenttitle;
        protected Label lblReportName;
        protected ContentPlaceHolder ContentPlaceHolder_Reports;
        /// <summary>
        /// Cleared and then set by LoanInformation_Report when the loan query returns no rows, in
        /// place of showing a report.
        /// </summary>
        protected Label lblMessage;
        /// <summary>
        /// The single viewer that every report method fills.
        /// </summary>
        protected CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1;

        /// <summary>
        /// Runs on every request, postbacks included, so links, title, user label and menu
        /// visibility are rebuilt each time.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.mainhead.Visible = true;
            this.btncontainer.Visible = true;
            this.maindiv.Visible = true;
            // ToAbsolute("~") gives the application's virtual root, such as "/" at the site root
            // or "/hris" in a virtual directory. The branch keeps exactly one slash between root
            // and page, so "/hris" gives "/hris/jp/index.aspx?M=0&S=0".
            var appPath = System.Web.VirtualPathUtility.ToAbsolute("~");
            if (appPath.EndsWith("/"))
            {
                homelink.HRef = appPath + "Home/MainIndex.aspx";
                // Each module link carries its own M index, 0 through 7, plus S=0. The else branch
                // repeats the same list, so a change to any link must be made in both branches.
                joblink.HRef = appPath + "jp/index.aspx?M=0&S=0";
                hrlink.HRef = appPath + "rec/DashBoard.aspx?M=1&S=0";
                pmlink.HRef = appPath + "pem/index.aspx?M=2&S=0";
                tndlink.HRef = appPath + "tnd/index.aspx?M=3&S=0";
                csplink.HRef = appPath + "csp/index.aspx?M=4&S=0";
                personnelLink.HRef = appPath + "pers/PersonnelIndex.aspx?M=5&S=0";
                workflowLink.HRef = appPath + "WF/index.aspx?M=6&S=0";
                esslink.HRef = appPath + "Ess/EssDashBoard.aspx?M=7&S=0";
            }
            else
            {
                homelink.HRef = appPath + "/Home/MainIndex.aspx";
                joblink.HRef = appPath + "/jp/index.aspx?M=0&S=0";
                hrlink.HRef = appPath + "/rec/DashBoard.aspx?M=1&S=0";
                pmlink.HRef = appPath + "/pem/index.aspx?M=2&S=0";
                tndlink.HRef = appPath + "/tnd/index.aspx?M=3&S=0";
                csplink.HRef = appPath + "/csp/index.aspx?M=4&S=0";
                personnelLink.HRef = appPath + "/pers/PersonnelIndex.aspx?M=5&S=0";
                workflowLink.HRef = appPath + "/WF/index.aspx?M=6&S=0";
                esslink.HRef = appPath + "/Ess/EssDashBoard.aspx?M=7&S=0";
            }
            // The ProjectName appSetting is required; a missing key makes the indexer return null,
            // and the ToString call then throws before the page finishes loading.
            string projectName = System.Configuration.ConfigurationManager.AppSettings["ProjectName"].ToString();
            this.Page.Title=projectName;
            // An empty or null current user name falls back to the fixed label "Administrator".
            if(!string.IsNullOrEmpty(Utilities.CurrentUserName))
            lblUser.Text = Utilities.CurrentUserName;
            else
                lblUser.Text="Administrator";
            // Called last, so menu visibility is settled after the links are assigned.
            MenuSetting();
        }
        /// <summary>
        /// Hides the six module menus, then turns back on only those whose physical name appears in
        /// the session's "Menu" table. mnuWorkFlow and mnuEss are never changed here and keep their
        /// markup visibility.
        /// </summary>
        void MenuSetting()
        {
            mnuJobProfile.Visible = false;
            mnuRecruitment.Visible = false;
            mnuPerformance.Visible = false;
            mnuTraining.Visible = false;
            mnuCorrespondance.Visible = false;
            mnuPersonnel.Visible = false;

            // With no authorization DataSet in session, for example after sign-out, all six menus
            // stay hidden.
            if (Session["AuthorizedItems"] != null)
            {
                if (((DataSet)Session["AuthorizedItems"]).Tables.Contains("Menu"))
                {
                    DataTable dt = ((DataSet)Session["AuthorizedItems"]).Tables["Menu"];
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                // A database null comes back as DBNull rather than null. Its
                                // ToString gives an empty string that matches no case, so such a
                                // row changes nothing.
                                if (dr["MNU_PHYSICALNAME"] != null)
                                {
                                    string strmnu = dr["MNU_PHYSICALNAME"].ToString();
                                    // Matching is exact and case-sensitive. Unknown names are
                                    // ignored, and repeated names just set the same menu visible
                                    // again.
                                    switch (strmnu)
                                    {
                                        case "mnuPersonnel": mnuPersonnel.Visible = true; break;
                                        case "mnuJobProfile": mnuJobProfile.Visible = true; break;
                                        case "mnuRecruitment": mnuRecruitment.Visible = true; break;
                                        case "mnuPerformance": mnuPerformance.Visible = true; break;
                                        case "mnuTraining": mnuTraining.Visible = true; break;
                                        case "mnuCorrespondance": mnuCorrespondance.Visible = true; break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes only the heading label; the parameter hides the ReportName field, which stays
        /// unchanged.
        /// </summary>
        public void SetReportName(string ReportName)
        {
            lblReportName.Text = ReportName;
        }

        /// <summary>
        /// Returns CPY_NAME from the first row of the company lookup. A lookup with no rows throws
        /// an index error, and a DBNull name fails the string cast, so every report title depends
        /// on the company existing.
        /// </summary>
        public string GetCurrentCompanyByCompanyID(int compID)
        {
            IBLCompany companyBL = SetupBLFactory.GetCompany();

            DataSet ds = (DataSet)companyBL.GetCompanyNamebyCompanyId(compID).GetMaster();

            return (string)ds.Tables[0].Rows[0]["CPY_NAME"];
        }

        #region JobProfile
        /// <summary>
        /// Sends the same envelope, holding the job description id, to all six queries. The
        /// position table feeds the main report. Each of the five subreports is bound only when its
        /// query has rows; otherwise its containing detail section is suppressed so no empty block
        /// prints.
        /// </summary>
        public void JobProfile_Report(string jdID)
        {
            string strjdID = jdID;
            IBLJobDescription jpBL = ProfileBLFactory.GetJobDescription();
            IEnvelope e = new Envelope();
            e.SetMaster(strjdID.ToString());
            DataSet dsJobPosition = (DataSet)jpBL.GetJobPositionReport(e).GetMaster();
            DataSet dsJPSection = (DataSet)jpBL.GetJPSectionReport(e).GetMaster();
            DataSet dsJPSkills = (DataSet)jpBL.GetJPSkillsReport(e).GetMaster();
            DataSet dsJPQualification = (DataSet)jpBL.GetJPQualificationReport(e).GetMaster();
            DataSet dsJPExp = (DataSet)jpBL.GetJPExpreienceReport(e).GetMaster();
            DataSet dsJPLang = (DataSet)jpBL.GetJPLanguageReport(e).GetMaster();
            rptJobPosition cryRpt = new rptJobPosition();
            cryRpt.SetDataSource(dsJobPosition.Tables[0]);
            // Each subreport is tied to its own detail section, and the numbers are not in query
            // order: section uses DetailSection1, skills 3, qualification 2, experience 4 and
            // language 5. Keep these pairings if sections are reordered in the report design.
            if (dsJPSection.Tables[0].Rows.Count > 0)
                cryRpt.Subreports["RptJPSection.rpt"].SetDataSource(dsJPSection.Tables[0]);
            else
                cryRpt.DetailSection1.SectionFormat.EnableSuppress = true;
            if (dsJPSkills.Tables[0].Rows.Count > 0)
                cryRpt.Subreports["rptJPSkills.rpt"].SetDataSource(dsJPSkills.Tables[0]);
            else
                cryRpt.DetailSection3.SectionFormat.EnableSuppress = true;
            if (dsJPQualification.Tables[0].Rows.Count > 0)
                cryRpt.Subreports["rptJPQualification.rpt"].SetDataSource(dsJPQualification.Tables[0]);
            else
                cryRpt.DetailSection2.SectionFormat.EnableSuppress = true;
            if (dsJPExp.Tables[0].Rows.Count > 0)
                cryRpt.Subreports["rptJPExpreince.rpt"].SetDataSource(dsJPExp.Tables[0]);
            else
                cryRpt.DetailSection4.SectionFormat.EnableSuppress = true;
            if (dsJPLang.Tables[0].Rows.Count > 0)
                cryRpt.Subreports["rptJPLanguage.rpt"].SetDataSource(dsJPLang.Tables[0]);
            else
                cryRpt.DetailSection5.SectionFormat.EnableSuppress = true;

            // Same stamping as the other report methods: the company name becomes the report title
            // and the user id goes into the report comments.
            cryRpt.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            cryRpt.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            CrystalReportViewer1.HasToggleGroupTreeButton = false;
            CrystalReportViewer1.ReportSource = cryRpt;
            // Binding here makes the viewer render the new source in this request.
            CrystalReportViewer1.DataBind();
        }
        #endregion JobProfile

        #region Training
        /// <summary>
        /// Builds course and institution criteria and fills a nomination report with employee and
        /// department subreports.
        /// </summary>
        public void TrainingNomination_Report(string courseID, string instituteID)
        {
            IBLCourseCalendar ibl = TndBLFactory.GetCourseCalendar();
            IEnvelope env = new Envelope();

            string _courseID = courseID;

            CourseCalendarSchema CCS = new CourseCalendarSchema();
            // Each value is wrapped in single quotes, embedded quotes are doubled, and null
            // becomes empty. For example, C'1 becomes 'C''1' and null becomes ''. The quoted forms
            // are what the nomination, employee and department queries all receive.
            CCS.CourseID = "'" + (_courseID ?? string.Empty).Replace("'", "''") + "'";
            CCS.InstitutionID = "'" + (instituteID ?? string.Empty).Replace("'", "''") + "'";
            env.SetMaster(CCS);

            rptTrainingNomination rpt = new rptTrainingNomination();
            DS_TrainingNomination ds = new DS_TrainingNomination();

            DataSet dsNomination = (DataSet)ibl.GetCourseNominationByCourseID(env).GetMaster();
            // The whole DataSet is passed here, not Tables[0] as elsewhere, so the report picks
            // its tables from the DataSet by name.
            rpt.SetDataSource(dsNomination);

            IBLEmployee ibl_e = SetupBLFactory.GetEmployee();

            DataSet dsEmployee = (DataSet)ibl_e.GetEmployeeByCourseID(CCS.CourseID, CCS.InstitutionID).GetMaster();
            // Subreports are bound by position: index 1 takes employees and index 0 takes
            // departments. Reordering subreports in the design changes which data each one gets.
            rpt.Subreports[1].SetDataSource(dsEmployee.Tables[0]);

            IBLDepartment ibl_d = SetupBLFactory.GetDepartment();
            DataSet dsDept = (DataSet)ibl_d.GetDepartmentByCourseID(CCS.CourseID, CCS.InstitutionID).GetMaster();
            rpt.Subreports[0].SetDataSource(dsDept.Tables[0]);

            CrystalReportViewer1.ReportSource = rpt;

            rpt.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rpt.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            CrystalReportViewer1.HasToggleGroupTreeButton = false;
            CrystalReportViewer1.DataBind();

        }
        #endregion Training

        #region Personnel
        /// <summary>
        /// Fills the employee data collection report and binds training recommendations for the
        /// same employee id to subreport 0. The viewer's toolbar and page navigation are switched
        /// on for this multi-page report.
        /// </summary>
        public void EmployeeData_Report(string empID)
        {
            IBLEmployee ibl = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            string _empID = empID;
            env.SetMaster(_empID);
            DataSet dsEmployee = (DataSet)ibl.GetEmployeeDataCollectionByEmpID(env).GetMaster();
            rptEmployeeDataCollection rpt = new rptEmployeeDataCollection();
            rpt.SetDataSource(dsEmployee.Tables[0]);
            rpt.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());

            IBLTRecommendation iblTR = TndBLFactory.GetTRecommendation();
            IEnvelope envTR = new Envelope();
            envTR.SetMaster(_empID);
            DataSet dsTR = (DataSet)iblTR.GetRecommendationByEmpID(envTR).GetMaster();
            subrpt_TrainingRecommendation rptTR = new subrpt_TrainingRecommendation();
            rptTR.SetDataSource(dsTR.Tables[0]);
            rpt.Subreports[0].SetDataSource(dsTR.Tables[0]);


            rpt.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            CrystalReportViewer1.HasToggleGroupTreeButton = false;
            CrystalReportViewer1.HasPageNavigationButtons = true;
            CrystalReportViewer1.ReportSource = rpt;
            CrystalReportViewer1.DisplayToolbar = true;

        }
        /// <summary>
        /// Builds the single employee identification report from GetEmployeeByID; loadReport also
        /// builds this report for the "employeeidentification" key.
        /// </summary>
        public void EmployeeIdentification_Report(string empID)
        {
            IBLEmployee ibl = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            string _empID = empID;
            env.SetMaster(_empID);
            DataSet dsEmployee = (DataSet)ibl.GetEmployeeByID(env).GetMaster();
            rptEmployee rpt = new rptEmployee();
            rpt.SetDataSource(dsEmployee.Tables[0]);
            rpt.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rpt.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            CrystalReportViewer1.HasToggleGroupTreeButton = false;
            CrystalReportViewer1.ReportSource = rpt;
        }
        #endregion Personnel

        #region Recruitment
        /// <summary>
        /// Looks up one candidate by id through the scheduling service and shows the joining report
        /// for that candidate.
        /// </summary>
        public void JoiningReport_Report(string candidateID)
        {
            IBLScheduling ibl = RecruitmentBLFactory.GetScheduling();
            IEnvelope env = new Envelope();
            string _CandidateID = candidateID;
            env.SetMaster(_CandidateID);
            DataSet ds = (DataSet)ibl.GetCandidateByCandidateID(env).GetMaster();
            rptJoiningReport rpt = new rptJoiningReport();
            rpt.SetDataSource(ds.Tables[0]);
            rpt.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rpt.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            CrystalReportViewer1.HasToggleGroupTreeButton = false;
            CrystalReportViewer1.ReportSource = rpt;

        }


        /// <summary>
        /// Returns false without touching the viewer when the request has no row; otherwise it
        /// rewrites the row for display and shows it. Convert.ToInt32 maps a null id to 0 and
        /// throws FormatException for non-numeric text.
        /// </summary>
        public bool HirinRequest_report(string requestID)
        {
            UserService.UserService _userService = new UserService.UserService();

            IBLRequest ibl = RecruitmentBLFactory.GetRequest();
            IEnvelope env = new Envelope();
            string _RequestID = requestID;
            env.SetMaster(Convert.ToInt32(_RequestID));
            DataSet ds = (DataSet)ibl.GetRequestByID(env).GetMaster();

            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return false;

            // A null or empty reporting job title is printed as "Not Specified".
            if (string.IsNullOrEmpty(ds.Tables[0].Rows[0]["REPORT_TO_JOB_TITLE"].ToString()))
                ds.Tables[0].Rows[0]["REPORT_TO_JOB_TITLE"] = "Not Specified";

            // Turns status codes 0–8 into the text column STR_STATUS. Any other code leaves
            // STR_STATUS as the query returned it, and a DBNull status makes Convert.ToInt16
            // throw.
            switch (Convert.ToInt16(ds.Tables[0].Rows[0]["REQ_STATUS"]))
            {
                case 0: ds.Tables[0].Rows[0]["STR_STATUS"] = "Drafted"; break;
                case 1: ds.Tables[0].Rows[0]["STR_STATUS"] = "Submited"; break;
                case 2: ds.Tables[0].Rows[0]["STR_STATUS"] = "Hold"; break;
                case 3: ds.Tables[0].Rows[0]["STR_STATUS"] = "Approved"; break;
                case 4: ds.Tables[0].Rows[0]["STR_STATUS"] = "Rejected"; break;
                case 5: ds.Tables[0].Rows[0]["STR_STATUS"] = "Return"; break;
                case 6: ds.Tables[0].Rows[0]["STR_STATUS"] = "In Process"; break;
                case 7: ds.Tables[0].Rows[0]["STR_STATUS"] = "Published"; break;
                case 8: ds.Tables[0].Rows[0]["STR_STATUS"] = "Closed"; break;
            }

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Replaces the creator's user id with the full name from the user service. This
                // needs the service to return at least one row, or the index throws.
                DataSet user = _userService.GetUserByUserId((string)ds.Tables[0].Rows[0]["JOB_CREATED_BY"]);
                string fullname = (string)user.Tables[0].Rows[0]["UST_FULLNAME"];
                ds.Tables[0].Rows[0]["JOB_CREATED_BY"] = fullname;

                // An approver id is resolved the same way; no approver yields an empty string, so
                // the column always ends up holding a display name rather than an id.
                if (ds.Tables[0].Rows[0]["APPROVED_BY"] != DBNull.Value)
                {
                    user = _userService.GetUserByUserId((string)ds.Tables[0].Rows[0]["APPROVED_BY"]);
                    fullname = (string)user.Tables[0].Rows[0]["UST_FULLNAME"];
                }
                else
                {
                    user = new DataSet();
                    fullname = string.Empty;
                }
                ds.Tables[0].Rows[0]["APPROVED_BY"] = fullname;
            }
            else
                return false;


            rptHiringRequest rpt = new rptHiringRequest();
            rpt.SetDataSource(ds.Tables[0]);
            rpt.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rpt.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            CrystalReportViewer1.HasToggleGroupTreeButton = false;
            CrystalReportViewer1.ReportSource = rpt;
            CrystalReportViewer1.DataBind();
            return true;
        }

        /// <summary>
        /// Fetches candidate data prepared for comparison and shows it in the comparison report.
        /// </summary>
        public void CandidateComparison_Report(string candidateID)
        {
            IBLCandidate ibl = RecruitmentBLFactory.GetCandidate();
            IEnvelope env = new Envelope();
            string _CandidateID = candidateID;
            env.SetMaster(_CandidateID);
            DataSet ds = (DataSet)ibl.GetCandidateForComparison(env).GetMaster();
            rptCandidateComparison rpt = new rptCandidateComparison();
            rpt.SetDataSource(ds.Tables[0]);
            rpt.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rpt.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            CrystalReportViewer1.HasToggleGroupTreeButton = false;
            CrystalReportViewer1.ReportSource = rpt;

        }

        /// <summary>
        /// Runs the status query with the caller's filter strings as given, fills defaults into the
        /// result, then takes CV counts from the external HRMS service before binding.
        /// </summary>
        public void JobRequestStatus_Report(string deptID, string locID, string jdID, string frmDate, string toDate, string dateCheckedOn)
        {
            IBLRequest ibl = RecruitmentBLFactory.GetRequest();
            IEnvelope env = new Envelope();

            DataSet ds = (DataSet)ibl.GetJobRequestStatus(deptID, locID, jdID, frmDate, toDate, dateCheckedOn).GetMaster();

            for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
            {
                // Ordinals 12, 16, 17 and 18 are the columns where an empty or null value is
                // printed as "0". They are positions, so a change in the query's column order
                // moves the defaults.
                if (i == 12 || i == 16 || i == 17 || i == 18)
                {
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        if (string.IsNullOrEmpty(ds.Tables[0].Rows[j][i].ToString()))
                            ds.Tables[0].Rows[j][i] = "0";
                    }
                }
            }
            DataSet dsHRMS = null;
            // Makes one service call per row. A reference of AB'1 builds the criterion WHERE
            // JobPost.JobPost_sHCM_Ref='AB''1'.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                dsHRMS = GetApplicationFromHRMS("WHERE JobPost.JobPost_sHCM_Ref='" + ds.Tables[0].Rows[i]["REQ_HCM_REF_NO"].ToString().Replace("'", "''") + "'", ds.Tables[0].Rows[i]["REQ_HCM_REF_NO"].ToString());
                // Only a reply with a second table updates CV_RECEIVED, and the count is taken
                // from that table's first cell; otherwise the queried value stays.
                if (dsHRMS.Tables.Count > 1)
                    ds.Tables[0].Rows[i]["CV_RECEIVED"] = dsHRMS.Tables[1].Rows[0][0].ToString();
            }

            rptJobRequestStatus rpt = new rptJobRequestStatus();
            rpt.SetDataSource(ds.Tables[0]);
            rpt.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
            rpt.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            CrystalReportViewer1.ReportSource = rpt;
            CrystalReportViewer1.HasToggleGroupTreeButton = false;
            CrystalReportViewer1.HasPageNavigationButtons = true;
            CrystalReportViewer1.DisplayToolbar = true;
        }

        /// <summary>
        /// Calls the HRMS web service with the process's default Windows credentials and returns
        /// its DataSet as received. Callers read table 1 for the count.
        /// </summary>
        private DataSet GetApplicationFromHRMS(string _strCriteria, string JobAppID)
        {
            SearchCandidateForHRMS.SearchCandidateForHRMS proxy = new SearchCandidateForHRMS.SearchCandidateForHRMS();
            proxy.Credentials = CredentialCache.DefaultCredentials;
            DataSet ds = proxy.GetApplicationForHRMS("YOUR_SERVICE_KEY", _strCriteria, JobAppID);

            return ds;

        }

        /// <summary>
        /// Binds the listing and, when rows exist, fills the header formula fields from the
        /// filters. Each value is wrapped in double quotes because Crystal formula text must be a
        /// string literal. An unused filter shows "ALL". With zero rows, the formulas keep their
        /// design-time text.
        /// </summary>
        public void CandidateListing_Report(string deptID, string cityID, string jdID, string expectedDate, string requestStatus, int requestNo)
        {
            IBLCandidate ibl = RecruitmentBLFactory.GetCandidate();
            IEnvelope env = new Envelope();

            DataSet ds = (DataSet)ibl.GetCandidateListing(deptID, cityID, jdID, expectedDate, requestStatus, requestNo).GetMaster();

            rptCandidateListing rpt = new rptCandidateListing();
            rpt.SetDataSource(ds.Tables[0]);
            rpt.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
            CrystalReportViewer1.HasToggleGroupTreeButton = false;

            if (ds.Tables[0].Rows.Count > 0)
            {
                // When a department filter is given, the caption is the first row's DPT_TITLE; an
                // empty title leaves the formula unchanged. The job and location captions below
                // follow the same rule.
                if (!string.IsNullOrEmpty(deptID))
                {
                    if (ds.Tables[0].Rows[0]["DPT_TITLE"].ToString() != null && ds.Tables[0].Rows[0]["DPT_TITLE"].ToString() != string.Empty)
                        rpt.DataDefinition.FormulaFields["fDepartment"].Text = string.Format("\"{0}\"", ds.Tables[0].Rows[0]["DPT_TITLE"].ToString());
                }
                else
                    rpt.DataDefinition.FormulaFields["fDepartment"].Text = string.Format("\"{0}\"", "ALL");

                if (!string.IsNullOrEmpty(jdID))
                {
                    if (ds.Tables[0].Rows[0]["JBT_TITLE"].ToString() != null && ds.Tables[0].Rows[0]["JBT_TITLE"].ToString() != string.Empty)
                        rpt.DataDefinition.FormulaFields["fJobPosition"].Text = string.Format("\"{0}\"", ds.Tables[0].Rows[0]["JBT_TITLE"].ToString());
                }
                else
                    rpt.DataDefinition.FormulaFields["fJobPosition"].Text = string.Format("\"{0}\"", "ALL");

                if (!string.IsNullOrEmpty(cityID))
                {
                    if (ds.Tables[0].Rows[0]["CTY_TITLE"].ToString() != null && ds.Tables[0].Rows[0]["CTY_TITLE"].ToString() != string.Empty)
                        rpt.DataDefinition.FormulaFields["fLocation"].Text = string.Format("\"{0}\"", ds.Tables[0].Rows[0]["CTY_TITLE"].ToString());
                }
                else
                    rpt.DataDefinition.FormulaFields["fLocation"].Text = string.Format("\"{0}\"", "ALL");

                // Only a positive request number is shown; zero or negative means "ALL".
                if (requestNo > 0)
                {
                    rpt.DataDefinition.FormulaFields["fRequestNo"].Text = string.Format("\"{0}\"", requestNo.ToString());
                }
                else
                    rpt.DataDefinition.FormulaFields["fRequestNo"].Text = string.Format("\"{0}\"", "ALL");
                
                rpt.DataDefinition.FormulaFields["fProject"].Text = string.Format("\"{0}\"", "ALL");


                if (!string.IsNullOrEmpty(expectedDate))
                {
                    // Parsed with the current culture and reformatted as dd/MMM/yyyy, so an
                    // unparseable date throws here.
                    rpt.DataDefinition.FormulaFields["fExpectedDate"].Text = string.Format("\"{0}\"", Convert.ToDateTime(expectedDate).ToString("dd/MMM/yyyy"));
                }
                else
                    rpt.DataDefinition.FormulaFields["fExpectedDate"].Text = string.Format("\"{0}\"", "ALL");

                if (!string.IsNullOrEmpty(requestStatus))
                {
                    // The caption comes from the first row's REQ_STATUS, not from the
                    // requestStatus argument.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        rpt.DataDefinition.FormulaFields["fRequestStatus"].Text = string.Format("\"{0}\"", ds.Tables[0].Rows[0]["REQ_STATUS"].ToString());
                }
                else
                    rpt.DataDefinition.FormulaFields["fRequestStatus"].Text = string.Format("\"{0}\"", "ALL");
            }

            CrystalReportViewer1.ReportSource = rpt;
            CrystalReportViewer1.HasPageNavigationButtons = true;
            CrystalReportViewer1.DisplayToolbar = true;
            // ActiveX print mode makes the viewer's print button use its ActiveX control rather
            // than the PDF export.
            CrystalReportViewer1.PrintMode = CrystalDecisions.Web.PrintMode.ActiveX;
        }
        #endregion Recruitment

        /// <summary>
        /// Takes a string such as "employeeidentification&amp;id=42", which splits into
        /// ["employeeidentification", "id=42"] and gives the id "42". The key name before '=' is
        /// not checked. A missing second segment throws an index error, and any other report name
        /// leaves the viewer unchanged.
        /// </summary>
        public void loadReport(string param)
        {
            strArray = param.Split('&');
            ReportName = strArray[0];

            if (ReportName == "employeeidentification")
            {
                string str = strArray[1];
                string empID = str.Split('=')[1];

                IBLEmployee ibl = SetupBLFactory.GetEmployee();
                IEnvelope env = new Envelope();
                string _empID = empID;
                env.SetMaster(_empID);
                DataSet dsEmployee = (DataSet)ibl.GetEmployeeByID(env).GetMaster();
                rptEmployee rpt = new rptEmployee();
                rpt.SetDataSource(dsEmployee.Tables[0]);
                CrystalReportViewer1.HasToggleGroupTreeButton = false;
                CrystalReportViewer1.ReportSource = rpt;
            }
            else if (ReportName == "candidatelisting")
            { }
        }

        #region Ess

        /// <summary>
        /// function use for Loan Information
        /// </summary>
        public void LoanInformation_Report(string _empId,string _clpId,string _month,string _year)
        {
            // Cleared first so a message from an earlier request does not stay on screen with a
            // new report.
            lblMessage.Text = string.Empty;
            
            IBLEmployee ibl = SetupBLFactory.GetEmployee();

            // The query filters by employee, loan id and year only; the month reaches the report
            // only as its DATE parameter.
            DataSet dsEmployee = (DataSet)ibl.GetReportLoanInformation(_empId,_clpId,_year).GetMaster();

            rpt_LoanInformation rpt = new rpt_LoanInformation();
            // The viewer is assigned only when rows exist. An empty result shows the message and
            // leaves the viewer without a new source.
            if (dsEmployee.Tables[0].Rows.Count > 0)
            {
                rpt.SetDataSource(dsEmployee.Tables[0]);
                rpt.SummaryInfo.ReportTitle = GetCurrentCompanyByCompanyID(Utilities.GetCurrentCompanyID());
                rpt.SummaryInfo.ReportComments = CommonMethods.UserContext.UserID;
                rpt.SetParameterValue("DATE", _month);

                CrystalReportViewer1.HasToggleGroupTreeButton = false;
                CrystalReportViewer1.ReportSource = rpt;
            }
            else
                lblMessage.Text = "No Loan details found for selected month and year."; 
        }

        #endregion

        #region User Methods

        /// <summary>
        /// function use for Log out
        /// </summary>
        protected void lnkSignOut_Click(object sender, EventArgs e)
        {

            // Logs out through UXUtilities before the session is ended.
            UXUtilities.LogOut();
            // Abandon takes effect at the end of the request, so the session keys below can still
            // be cleared in this request.
            Session.Abandon();
            // No-cache, an expiry one hour in the past and no history stop the browser's back
            // button from showing pages cached before sign-out.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Cache.SetExpires(DateTime.Now - new TimeSpan(1, 0, 0));
            Response.Cache.SetLastModified(DateTime.Now);
            Response.Cache.SetAllowResponseInBrowserHistory(false);
            Session["User"] = null;
            Session["AuthorizedItems"] = null;
            // Response.Redirect ends the response here, so any code placed after this line would
            // not run.
            Response.Redirect("~/Login/Login.aspx");
        }

        #endregion
    }
}
