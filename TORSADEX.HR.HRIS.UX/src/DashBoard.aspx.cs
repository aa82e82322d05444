/*
 * Builds the employee self-service dashboard on a page's first request. Page_Load first shows or
 * hides each section from appSettings. It then fills labels and repeaters from business-layer
 * factories: letter counts, unread announcements, birthdays, enrollments, interviews, courses, and
 * clearance, manual-attendance and target counts. The pending-request inbox comes from
 * CheckWorkFlow, which walks every table-backed workflow template, optionally followed by
 * TelleNexForms for the PF withdrawal form. Both add to a count kept in Session, so later loads in
 * the same session reuse it. The training-budget steps pass period IDs to each other through
 * hidden fields, so they must run in their fixed order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using System.Configuration;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.DATA;
using static TORSADEX.HR.HRIS.UX.CommonMethods;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// The protected control fields below are bound to elements of the page markup by matching ID.
    /// Renaming a field or a markup ID on one side alone breaks that link and leaves the field
    /// null. Session state is read and written through the properties that follow. The page
    /// instance, with its count and _dsSubmitEmp fields, lasts for one request only.
    /// </summary>
    public class EssDashBoard : BaseClass
    {
        /// <summary>
        /// Holds the submitter rows of the template CheckWorkFlow is scanning. It is loaded on that
        /// template's first request that is neither cancelled nor completed. After that it is
        /// searched by sequence number for each later such request of the same template.
        /// </summary>
        private DataSet _dsSubmitEmp;
        /// <summary>
        /// Running tally of matched requests for this request's CheckWorkFlow pass, shown in
        /// lblInbox. It rises in step with ReqCount, but it starts from 0 on every page instance,
        /// whereas ReqCount persists in Session.
        /// </summary>
        int count = 0;

        /// <summary>
        /// Recruitment section container and its contents. This and the other div* containers are
        /// shown or hidden by adding a CSS display style in showHidedashboardSections. A hidden
        /// section is therefore still rendered, and its loaders still run.
        /// </summary>
        protected HtmlGenericControl divRecruit;
        protected HtmlTable tbRecruit;
        protected Label lblMessage;
        protected HtmlAnchor aRecritSeeAll;
        protected Repeater Rpt_JobRequest;
        protected Label lblNoJobRequest;
        protected HtmlAnchor a1;
        protected Repeater Rpt_Schedule;
        protected Label lblNoSchedule;
        protected HtmlGenericControl divAttendence;
        protected HtmlTable tbAttendance;
        protected Repeater rptEmpAttendance;
        protected HtmlGenericControl divTraining;
        /// <summary>
        /// Hidden inputs chained by the training-budget steps. GetActivePeriod writes hCurId, the
        /// year and period lookups read it, and GetCurrentYear writes HCurYear for
        /// GetTrainingBudget. Each step writes "0" when its lookup gives nothing.
        /// </summary>
        protected HtmlInputHidden hStartClpId;
        protected HtmlInputHidden hEndClpId;
        protected HtmlInputHidden hCurId;
        protected HtmlInputHidden HCurYear;
        protected Label lblAllocated;
        protected Label lblUtilized;
        protected Label lblBalance;
        protected HtmlGenericControl divEnrollment;
        protected Repeater rpt_EmpEnrollments;
        protected Label lblNoEmpEnroll;
        protected HtmlGenericControl divUpcommingCourse;
        protected Repeater Rpt_UpComing;
        protected Label lblNoUpComingCrs;
        protected HtmlGenericControl divWorkspace;
        protected Label lblInbox;
        protected Label lblOutbox;
        protected HtmlGenericControl divCorresponding;
        protected Label lblInbox1;
        protected Label lblOutbox1;
        protected HtmlGenericControl divAdvanceLoan;
        protected Label lblAloan;
        protected Label Label5;
        protected HtmlGenericControl div1;
        protected Label lblTargetAchi;
        protected Label lblTargetAchi2;
        protected HtmlGenericControl divCorrespondence;
        protected Label lblAppreciation;
        protected Label lblExplanation;
        protected Label lblWarning;
        protected Label lblGCorrespondence;
        protected HtmlGenericControl divAppraisal;
        protected Label lblDueToday;
        protected Label lblScheduled;
        protected Label lblOverdue;
        protected HtmlGenericControl divGeneral;
        /// <summary>
        /// Row whose display style is cleared by showHidedashboardSections when divAttendence is 1,
        /// and by CheckLoginUserHasTeamToShowAttendance for admins and team leads.
        /// </summary>
        protected HtmlTableRow trAttendance;
        /// <summary>
        /// Set to "1" only by CheckLoginUserHasTeamToShowAttendance for members of the admin group.
        /// No other value is written to it in this class.
        /// </summary>
        protected HiddenField hfIsAdminUser;
        protected HtmlGenericControl divManualTimeSheet;
        protected Label lblmanualInbox;
        protected Label lblmanualOutbox;
        protected HtmlGenericControl divBirthday;
        protected Repeater rptBirthDay;
        protected Label lblNoBirthDay;
        protected HtmlGenericControl divCompensationAndBenefitOption;
        protected HtmlTableRow tr1;
        protected HtmlGenericControl divAnnouncements;
        protected Repeater rptAnnouncement;
        protected Label lblNoAnnouncement;
        protected HtmlGenericControl divEmpStatusChange;
        protected Label EmpStatusChange;
        protected Label Label12;
        protected HtmlGenericControl divProbationProgress;
        protected Label EmpProbProgress;
        protected Label Label11;
        protected HtmlGenericControl divPromotionRec;
        protected Label EmpProRec;
        protected Label Label6;
        protected HtmlGenericControl divTrainerProfile;
        protected Label lblTrainerProfile;
        protected Label Label13;
        protected HtmlGenericControl divPFWithdrawal;
        protected HtmlTable Table1;
        /// <summary>
        /// Shows the row count of the request table stored in Session under the key
        /// PF_WITHDRAWL_FORM. TelleNexForms writes that table when the divPFWithdrawal setting is
        /// 1.
        /// </summary>
        protected Label PF_WITHDRAWL_FORM;
        protected Label Label14;

        /// <summary>
        /// Casting the session value throws if "dsRequestGrid" was never set. Callers check Session
        /// for null before reading, and CheckWorkFlow assigns 0 first.
        /// </summary>
        public int ReqCount
        {
            get
            {
                // Unboxing requires the stored object to be an int. A value of any other type
                // stored under this key throws InvalidCastException rather than reading as 0.
                int requestCount = (int)Session["dsRequestGrid"];
                return requestCount != 0 ? requestCount : 0;
            }
            set
            {
                // Because the value lives in Session, ReqCount++ and ReqCount += 1 each read the
                // stored value, add one and write it back. Every increment is therefore visible to
                // later page loads in the same session.
                Session["dsRequestGrid"] = value; // Session Saving
            }
        }


        public DataTable _PfReq
        {
            get
            {
                // Gives null when nothing is stored under the key. A value of another type under
                // this key makes the cast throw.
                return HttpContext.Current.Session["PF_WITHDRAWL_FORM"] != null ? (DataTable)Session["PF_WITHDRAWL_FORM"] : null;
            }
            set
            {
                // TelleNexForms stores its request table under its table name. For the PF
                // withdrawal form that name equals this key, so that call also fills this
                // property.
                Session["PF_WITHDRAWL_FORM"] = value; // Session Saving
            }
        }

        public DataSet _dsReqSession
        {
            get
            {
                // The property is named _dsReqSession, but it uses the session key
                // "_dtReqSession". Code that reads the session directly must use that key.
                return HttpContext.Current.Session["_dtReqSession"] != null ? (DataSet)Session["_dtReqSession"] : null;
            }
            set
            {
                // Assigning replaces the whole DataSet. Page_Load does so on each first load, so
                // tables from an earlier load in the session are dropped before new ones are
                // added.
                Session["_dtReqSession"] = value; // Session Saving
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postback none of the loaders run. The page shows whatever the controls carry
            // across the postback, and no count is refreshed.
            if (Page.IsPostBack)
            { }
            else
            {
                try
                {
                    // Runs first, so a missing ManualAttendance key throws before any data is
                    // queried. The catch below then shows the message and still calls OnLoad.
                    showHidedashboardSections();
                    // Sets the master panels, title and menus. It runs before the loaders so the
                    // layout is in place even when a later loader throws.
                    OnLoad();
                    // These loaders run whether or not their sections are shown, because showing
                    // and hiding only sets a CSS display style. An exception in any of them skips
                    // every step after it, including the inbox count and the training budget.
                    CorrespondnceLetters();
                    GetUnReadAnnouncement();
                    GetBithDayOfEmployee();
                    GetEmployeeEnrollemnts();
                    GetScheduledCandidateInterviewByEmpId();
                    GetUpComingCourses();
                    // Request tables built in TelleNexForms are added to this set, so it must exist
                    // before that call.
                    _dsReqSession = new DataSet();

                    // If a count is already in session, it is reused and the full workflow scan is
                    // skipped. The inbox therefore reflects the first load in the session until
                    // the session is cleared.
                    if (Session["dsRequestGrid"] != null)
                    {
                        // ReqCount already includes any TelleNexForms matches from the load that
                        // seeded it, because both methods add to the same session value.
                        lblInbox.Text = ReqCount.ToString();
                        if (Session["PF_WITHDRAWL_FORM"] != null)
                            PF_WITHDRAWL_FORM.Text = _PfReq.Rows.Count.ToString();
                    }
                    else
                    {
                        // First load in the session: counts from scratch and seeds
                        // Session["dsRequestGrid"]. Later loads then take the branch above.
                        CheckWorkFlow();

                        // A missing key skips the form scan. A value that is not an integer makes
                        // Convert.ToInt32 throw into the catch below.
                        if (ConfigurationManager.AppSettings["divPFWithdrawal"] != null)
                        {
                            if (Convert.ToInt32(ConfigurationManager.AppSettings["divPFWithdrawal"].ToString()) == 1)
                            {
                                // TelleNexForms runs after CheckWorkFlow because it keeps adding to
                                // ReqCount from the reset value CheckWorkFlow leaves. It then
                                // overwrites lblInbox with the combined total.
                                TelleNexForms("PF_WITHDRAWL_FORM", "PF_WITHDRAWL_History");
                            }
                        }

                        // This is non-null whenever TelleNexForms ran in this branch. It stores
                        // its table under the form name even when no row matched, so the label can
                        // show 0.
                        if (Session["PF_WITHDRAWL_FORM"] != null)
                            PF_WITHDRAWL_FORM.Text = _PfReq.Rows.Count.ToString();
                    }
                    // The clearance, manual-attendance and target counts are recomputed on every
                    // first load, unlike the inbox count, which is cached in Session.
                    CheckEmpClearance();
                    Check_Manual_Atten_Req();
                    CheckEmpTargetAchievement();
                    // The training budget is controlled by the AttendanceModule setting, not by
                    // divTraining.
                    if (ConfigurationManager.AppSettings["AttendanceModule"] != null)
                    {
                        // EmpTrainingBudget fills the allocated, utilized and balance labels. When
                        // the setting is missing or not 1, those labels keep their markup text.
                        if (Convert.ToInt32(ConfigurationManager.AppSettings["AttendanceModule"].ToString()) == 1 /*true*/)
                        {
                            EmpTrainingBudget();
                        }
                    }
                    // When RosterAttendence is 1, MyAttendance binds the current week's records
                    // and unhides tbAttendance. Otherwise the attendance table keeps its markup
                    // state.
                    if (ConfigurationManager.AppSettings["RosterAttendence"] != null)
                    {
                        if (Convert.ToInt32(ConfigurationManager.AppSettings["RosterAttendence"].ToString()) == 1 /*true*/)
                        {
                            MyAttendance();
                        }
                    }


                }
                catch (Exception ex)
                {
                    // When Utilities.GetExceptionMessage returns null, the raw exception message
                    // is shown instead.
                    string strMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strMessage != null)
                        Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    lblMessage.Visible = true;
                    // OnLoad runs again so the master layout is set whether a loader failed before
                    // or after it. If OnLoad itself was what threw, this call throws out of
                    // Page_Load.
                    OnLoad();
                }
            }
        }


        /// <summary>
        /// Shows or hides each dashboard section from appSettings. For most keys, 1 means show and
        /// any other value hides the section. For divRecruitment, divAppraisal and divGeneral, 2
        /// means show unless the user has ESS-only menu rights. A missing key usually leaves the
        /// markup default in place. Exceptions: missing divRecruitment hides that section, and
        /// missing ManualAttendance throws. Values that are not integers make Convert.ToInt32
        /// throw.
        /// </summary>
        private void showHidedashboardSections()
        {
            // Example: divRecruitment=2 for a user whose menu holds only mnuEss hides the section.
            // The same value for a user who also holds mnuPersonnel shows it.
            if (ConfigurationManager.AppSettings["divRecruitment"] != null)
            {
                // Values other than 1 and 2 leave divRecruit at its markup default, whereas
                // divAppraisal and divGeneral hide on such values.
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divRecruitment"].ToString()) == 1)
                {
                    divRecruit.Style.Add("Display", "block");
                }
                else if (Convert.ToInt32(ConfigurationManager.AppSettings["divRecruitment"].ToString()) == 2)
                {
                    if (checkEmponlyEssRights() == true)
                    {
                        divRecruit.Style.Add("Display", "none");
                    }
                    else
                    {
                        divRecruit.Style.Add("Display", "block");
                    }
                }
            }
            else
            {
                divRecruit.Style.Add("Display", "none");
            }

            if (ConfigurationManager.AppSettings["divAttendence"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divAttendence"].ToString()) == 1)
                {
                    divAttendence.Style.Add("Display", "block");
                    // The attendance row is unhidden only when the attendance section is enabled.
                    trAttendance.Style["display"] = "";
                }
                else
                {
                    divAttendence.Style.Add("Display", "none");
                }
            }

            if (ConfigurationManager.AppSettings["divTraining"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divTraining"].ToString()) == 1)
                {
                    divTraining.Style.Add("Display", "block");
                }
                else
                {
                    divTraining.Style.Add("Display", "none");
                }
            }

            if (ConfigurationManager.AppSettings["divEnrollment"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divEnrollment"].ToString()) == 1)
                {
                    divEnrollment.Style.Add("Display", "block");
                }
                else
                {
                    divEnrollment.Style.Add("Display", "none");
                }
            }

            if (ConfigurationManager.AppSettings["divUpcommingCourse"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divUpcommingCourse"].ToString()) == 1)
                {
                    divUpcommingCourse.Style.Add("Display", "block");
                }
                else
                {
                    divUpcommingCourse.Style.Add("Display", "none");
                }
            }

            if (ConfigurationManager.AppSettings["divWorkspace"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divWorkspace"].ToString()) == 1)
                {
                    divWorkspace.Style.Add("Display", "block");
                }
                else
                {
                    divWorkspace.Style.Add("Display", "none");
                }
            }

            // divCorrespondence and divCorresponding are separate keys for separate containers.
            // Their names differ only in spelling.
            if (ConfigurationManager.AppSettings["divCorrespondence"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divCorrespondence"].ToString()) == 1)
                {
                    divCorrespondence.Style.Add("Display", "block");
                }
                else
                {
                    divCorrespondence.Style.Add("Display", "none");
                }
            }

            if (ConfigurationManager.AppSettings["divCorresponding"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divCorresponding"].ToString()) == 1)
                {
                    divCorresponding.Style.Add("Display", "block");
                }
                else
                {
                    divCorresponding.Style.Add("Display", "none");
                }
            }

            if (ConfigurationManager.AppSettings["divAdvanceLoan"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divAdvanceLoan"].ToString()) == 1)
                {
                    divAdvanceLoan.Style.Add("Display", "block");
                }
                else
                {
                    divAdvanceLoan.Style.Add("Display", "none");
                }
            }

            if (ConfigurationManager.AppSettings["divAppraisal"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divAppraisal"].ToString()) == 1)
                {
                    divAppraisal.Style.Add("Display", "block");
                }
                else if (Convert.ToInt32(ConfigurationManager.AppSettings["divAppraisal"].ToString()) == 2)
                {
                    if (checkEmponlyEssRights() == true)
                    {
                        divAppraisal.Style.Add("Display", "none");
                    }
                    else
                    {
                        divAppraisal.Style.Add("Display", "block");
                    }
                }
                else
                {
                    divAppraisal.Style.Add("Display", "none");
                }
            }

            if (ConfigurationManager.AppSettings["divGeneral"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divGeneral"].ToString()) == 1)
                {
                    divGeneral.Style.Add("Display", "block");
                }
                else if (Convert.ToInt32(ConfigurationManager.AppSettings["divGeneral"].ToString()) == 2)
                {
                    if (checkEmponlyEssRights() == true)
                    {
                        divGeneral.Style.Add("Display", "none");
                    }
                    else
                    {
                        divGeneral.Style.Add("Display", "block");
                    }
                }
                else
                {
                    divGeneral.Style.Add("Display", "none");
                }
            }

            if (ConfigurationManager.AppSettings["divBirthDay"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divBirthDay"].ToString()) == 1)
                {
                    divBirthday.Style.Add("Display", "block");
                }
                else
                {
                    divBirthday.Style.Add("Display", "none");
                }
            }

            if (ConfigurationManager.AppSettings["divAnnouncement"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divAnnouncement"].ToString()) == 1)
                {
                    divAnnouncements.Style.Add("Display", "block");
                }
                else
                {
                    divAnnouncements.Style.Add("Display", "none");
                }
            }

            // These four sections are always hidden, whatever the configuration says.
            divEmpStatusChange.Style.Add("Display", "none");
            divProbationProgress.Style.Add("Display", "none");
            divPromotionRec.Style.Add("Display", "none");
            divTrainerProfile.Style.Add("Display", "none");

            // The same key decides in Page_Load whether TelleNexForms scans the PF withdrawal
            // form, so the container and its count are switched on and off together.
            if (ConfigurationManager.AppSettings["divPFWithdrawal"] != null)
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divPFWithdrawal"].ToString()) == 1)
                {
                    divPFWithdrawal.Style.Add("Display", "block");
                }
                else
                {
                    divPFWithdrawal.Style.Add("Display", "none");
                }
            }
            
            if (ConfigurationManager.AppSettings["ManualAttendance"] != null)
            {
                // Compared as text, so a value such as "01" or " 1" hides the section. The keys
                // above go through Convert.ToInt32, which reads both as 1.
                if (ConfigurationManager.AppSettings["ManualAttendance"].ToString() == "1")
                {
                    divManualTimeSheet.Style.Add("Display", "block");
                }
                else
                {
                    divManualTimeSheet.Style.Add("Display", "none");
                }
            }
            else
            {
                // ManualAttendance is required. Its absence stops the whole dashboard load, which
                // Page_Load then reports as an error.
                throw new Exception("Parameter : ManualAttendance Not Found in Web.Config !");
            }
        }


        /// <summary>
        /// Returns true only when the user's authorized menu includes mnuEss and none of the other
        /// listed module menus. Anyone holding any module right besides ESS gets false. This throws
        /// if "AuthorizedItems" is not in session.
        /// </summary>
        private Boolean checkEmponlyEssRights()
        {

            // One flag per recognised menu name. Menu names not in the switch below set no flag,
            // so they neither make the user ESS-only nor stop it.
            Boolean PersonnelTM = false;
            Boolean jobProfileTM = false;
            Boolean RecruitmentTM = false;
            Boolean PerformanceTM = false;
            Boolean TrainingTM = false;
            Boolean CorrespondanceTM = false;
            Boolean WorkFlowTM = false;
            Boolean EssTM = false;
            Boolean FeedBackTM = false;
            Boolean AttendanceTM = false;
            Boolean ReimbursmentTM = false;
            Boolean DisciplinaryTM = false;


            // The cast needs AuthorizedItems to be a DataSet. If that DataSet has no table named
            // "Menu", dtMenu is null, no flag is set and the method returns false.
            DataTable dtMenu = ((DataSet)HttpContext.Current.Session["AuthorizedItems"]).Tables["Menu"];
            if (dtMenu != null)
                if (dtMenu.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtMenu.Rows)
                    {

                        // A DBNull name turns into an empty string here, is written back, and
                        // matches no case.
                        if (dr["MNU_PHYSICALNAME"] != null)
                        {
                            // The trimmed name is written back into the session's menu table, so
                            // later readers of that row see the trimmed value too.
                            dr["MNU_PHYSICALNAME"] = dr["MNU_PHYSICALNAME"].ToString().Trim();

                            // Matching is exact and case-sensitive after trimming. For example,
                            // "MnuEss" sets no flag.
                            switch (dr["MNU_PHYSICALNAME"].ToString())
                            {
                                case "mnuPersonnel":
                                    PersonnelTM = true;
                                    break;

                                case "mnuJobProfile":
                                    jobProfileTM = true;
                                    break;

                                case "mnuRecruitment":
                                    RecruitmentTM = true;
                                    break;

                                case "mnuPerformance":
                                    PerformanceTM = true;
                                    break;

                                case "mnuTraining":
                                    TrainingTM = true;
                                    break;

                                case "mnuCorrespondance":
                                    CorrespondanceTM = true;
                                    break;

                                case "mnuWorkFlow":
                                    WorkFlowTM = true;
                                    break;

                                case "mnuEss":
                                    EssTM = true;
                                    break;

                                case "mnuFeedBack":
                                    FeedBackTM = true;
                                    break;

                                case "mnuAttendanceModule":
                                    AttendanceTM = true;
                                    break;

                                case "mnuReimModule":
                                    ReimbursmentTM = true;
                                    break;

                                case "mnuDisciplinary":
                                    DisciplinaryTM = true;
                                    break;

                            }

                        }

                    }


                }

            // Example: menu rows mnuEss and mnuFeedBack give false because FeedBackTM is set. Rows
            // mnuEss and an unlisted menu give true.
            if (EssTM == true && PersonnelTM == false && jobProfileTM == false && RecruitmentTM == false && PerformanceTM == false && TrainingTM == false && CorrespondanceTM == false && WorkFlowTM == false && FeedBackTM == false && AttendanceTM == false && ReimbursmentTM == false && DisciplinaryTM == false)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Counts clearance forms for the current employee code. The criteria string reduces to a
        /// single space: " WHERE " is 7 characters long, so the remove leaves only its last
        /// character, and the second branch never runs.
        /// </summary>
        private void CheckEmpClearance()
        {
            StringBuilder sbOuter = new StringBuilder();
            sbOuter.Append(" WHERE ");

            if (sbOuter.Length == 7)
                sbOuter.Remove(0, sbOuter.Length - 1);

            if (sbOuter.Length > 7)
                sbOuter = sbOuter.Remove(sbOuter.Length - 5, 4);

            IBLEmployeeClearance blEmployeeClearance = CorespondenceBLFactory.getClearanceForm();
            IEnvelope Env = new Envelope();
            // The envelope carries EmployeeCode here, whereas CheckEmpTargetAchievement and most
            // other loaders on this page key on EmployeeID.
            Env.ID = UserContext.EmployeeCode;
            Env.SetMaster(sbOuter.ToString());

            DataSet ds = (DataSet)blEmployeeClearance.GetClearanceBy_CurrentloginUserEmpID(Env).GetMaster();
            // Only the row count of the first returned table is shown. With no rows the label
            // shows 0.
            lblInbox1.Text = ds.Tables[0].Rows.Count.ToString();
        }

        /// <summary>
        /// Sums column index 3 of every achievement row. A DBNull in that column makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private void CheckEmpTargetAchievement()
        {
            int _Total = 0;
            StringBuilder sbOuter = new StringBuilder();
            // The factory result is cast to IBLEmployeeClearance, whose getTargetAchievement is
            // then called. If the factory returns an object of another type, the cast throws.
            IBLEmployeeClearance blEmployeeClearance = (IBLEmployeeClearance)CorespondenceBLFactory.getTargetAchievement();
            IEnvelope Env = new Envelope();
            Env.ID = UserContext.EmployeeID;
            DataSet dsAchievement = (DataSet)blEmployeeClearance.getTargetAchievement(Env).GetMaster();

            if (dsAchievement.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dsAchievement.Tables[0].Rows.Count; i++)
                    _Total = _Total + Convert.ToInt32(dsAchievement.Tables[0].Rows[i][3]);
            }

            // With no achievement rows the loop is skipped and the label shows 0.
            lblTargetAchi.Text = _Total.ToString();
        }

        private void Check_Manual_Atten_Req()
        {
            IBLEmployeeManualAttendance BL = EssBLFactory.GetEmployeeManualAttendance();
            // The business layer's count for the employee ID goes to lblmanualInbox unchanged.
            // lblmanualOutbox is not set here.
            lblmanualInbox.Text = BL.GetCount_Manual_Att_ReqByLoginUser(UserContext.EmployeeID).ToString();
        }

        #region DataTables
        /// <summary>
        /// Empty schema for request rows. ImportRow in AdvanceLoan and TelleNexForms copies values
        /// into the columns whose names match the source row. A name missing here drops that value,
        /// and a name absent from the source leaves the column empty.
        /// </summary>
        private DataTable GetDTRequest()
        {
            DataTable dt = new DataTable();


            DataColumn SNO = new DataColumn("SNO");
            DataColumn S_NO = new DataColumn("S_NO");
            DataColumn WF_ID = new DataColumn("wf_id");
            DataColumn WF_Stages = new DataColumn("WF_Stages");
            DataColumn wsg_title = new DataColumn("wsg_title");
            DataColumn wf_title = new DataColumn("wf_title");
            DataColumn Creator_Name = new DataColumn("Creator_Name");
            DataColumn Action = new DataColumn("Action");
            DataColumn CURR_STG = new DataColumn("CURR_STG");
            DataColumn WSG_ACTORS = new DataColumn("WSG_ACTORS");
            DataColumn CREATOR_EMP_ID = new DataColumn("CREATOR_EMP_ID");
            DataColumn FLD_EMP_NAME = new DataColumn("FLD_EMP_NAME");
            DataColumn FLD_EMP_DPT = new DataColumn("FLD_EMP_DPT");
            DataColumn FLD_DATE_SUBMIT = new DataColumn("FLD_DATE_SUBMIT");

            dt.Columns.Add(SNO);
            // S_NO is filled after import with the running number of the match. SNO gets a value
            // only if the source row has an SNO column.
            dt.Columns.Add(S_NO);
            dt.Columns.Add(Action);
            dt.Columns.Add(Creator_Name);
            dt.Columns.Add(WF_ID);
            dt.Columns.Add(WF_Stages);
            dt.Columns.Add(wsg_title);
            dt.Columns.Add(wf_title);
            dt.Columns.Add(CURR_STG);
            dt.Columns.Add(WSG_ACTORS);
            dt.Columns.Add(CREATOR_EMP_ID);
            dt.Columns.Add(FLD_EMP_NAME);
            dt.Columns.Add(FLD_EMP_DPT);
            dt.Columns.Add(FLD_DATE_SUBMIT);
            // FLD_DATE_SUBMIT is the only typed column. The rest default to string, so imported
            // values become text, while the submit date is held as DateTime.
            dt.Columns["FLD_DATE_SUBMIT"].DataType = typeof(DateTime);

            return dt;
        }
        /// <summary>
        /// Empty schema for the full detail of each matched request. Column names follow the FLD_
        /// fields of the request data so ImportRow can fill them. Columns such as LM_REMARKS or CFO
        /// stay empty when the source row lacks them.
        /// </summary>
        private DataTable GetDTAloanSession()
        {
            DataTable dt = new DataTable();

            DataColumn WF_ID = new DataColumn("WF_ID");
            DataColumn TMP_ID = new DataColumn("TMP_ID");
            DataColumn FLD_SEQUENCENO = new DataColumn("FLD_SEQUENCENO");
            DataColumn REQ_CANCEL = new DataColumn("FLD_REQ_CANCEL");
            DataColumn CURR_STG = new DataColumn("FLD_CURRENT_STAGE");
            DataColumn Completed = new DataColumn("FLD_COMPLETED");
            DataColumn FLD_DATE_JOIN = new DataColumn("FLD_DATE_JOIN");
            DataColumn FLD_DATE_CONFIRM = new DataColumn("FLD_DATE_CONFIRM");
            DataColumn FLD_DATE_SUBMIT = new DataColumn("FLD_DATE_SUBMIT");
            DataColumn NAME = new DataColumn("FLD_EMP_NAME");
            DataColumn DESIGNATION = new DataColumn("FLD_DESIGNATION");
            DataColumn EMPID = new DataColumn("FLD_EMP_ID");
            DataColumn CODE = new DataColumn("FLD_EMP_CODE");
            DataColumn DEPT = new DataColumn("FLD_EMP_DPT");
            DataColumn FLD_EMP_LOCATION = new DataColumn("FLD_EMP_LOCATION");
            DataColumn FLD_EMP_GROSS_SAL = new DataColumn("FLD_EMP_GROSS_SAL");
            DataColumn reasonLoan = new DataColumn("FLD_LOAN_REASON");
            DataColumn curpfbal = new DataColumn("FLD_CURR_PF_BAL");
            DataColumn netsal = new DataColumn("FLD_NET_SAL");
            DataColumn loanAmt = new DataColumn("FLD_LOAN_AMOUNT");
            DataColumn loanPeroid = new DataColumn("FLD_LOAN_PERIOD");
            DataColumn loaninstal = new DataColumn("FLD_LOAN_INSTAL");
            DataColumn loanstartdate = new DataColumn("FLD_LP_START_DATE");
            DataColumn lmremarks = new DataColumn("LM_REMARKS");
            DataColumn lmname = new DataColumn("LM_NAME");
            DataColumn lmsigdate = new DataColumn("LM_SIG_DATE");
            DataColumn hrhead = new DataColumn("HR_HEAD");
            DataColumn cfo = new DataColumn("CFO");
            DataColumn presdCEO = new DataColumn("PRESD_CEO");


            dt.Columns.Add(WF_ID);
            dt.Columns.Add(TMP_ID);
            dt.Columns.Add(FLD_SEQUENCENO);
            dt.Columns.Add(REQ_CANCEL);
            dt.Columns.Add(CURR_STG);
            dt.Columns.Add(Completed);
            dt.Columns.Add(FLD_DATE_JOIN);
            dt.Columns.Add(FLD_DATE_CONFIRM);
            dt.Columns.Add(FLD_DATE_SUBMIT);
            dt.Columns.Add(NAME);
            dt.Columns.Add(DESIGNATION);
            dt.Columns.Add(EMPID);
            dt.Columns.Add(CODE);
            dt.Columns.Add(DEPT);
            dt.Columns.Add(FLD_EMP_LOCATION);
            dt.Columns.Add(FLD_EMP_GROSS_SAL);
            dt.Columns.Add(reasonLoan);
            
            dt.Columns.Add(curpfbal);
            dt.Columns.Add(netsal);
            dt.Columns.Add(loanAmt);
            dt.Columns.Add(loanPeroid);
            dt.Columns.Add(loaninstal);
            dt.Columns.Add(loanstartdate);
            dt.Columns.Add(lmremarks);
            dt.Columns.Add(lmname);
            dt.Columns.Add(lmsigdate);
            dt.Columns.Add(hrhead);
            dt.Columns.Add(cfo);
            dt.Columns.Add(presdCEO);


            return dt;

        }
        #endregion

        /// <summary>
        /// Builds the advance-loan request list for the employee. Requests are matched by the
        /// stage's specific employee when WSG_ACTORS is 1, otherwise by the creator's immediate
        /// boss. Here j serves both as the row index for S_NO and as the count.
        /// </summary>
        private void AdvanceLoan()
        {
            TelleNexAdvanceLoan objBasic = new TelleNexAdvanceLoan();
            IBLAdvanceLoan BL = EssBLFactory.GetADLoan();
            DataSet ds = BL.GetAll();
            string empid = "";
            int j = 0;
            DataSet dsBoss = new DataSet();
            var dt = new List<DataTable>();
            DataTable _dtSession = GetDTAloanSession();
            DataTable dtReq = GetDTRequest();
            foreach (DataRow row in ds.Tables[0].Rows)
            {

                // The row from CheckRequest supplies WSG_ACTORS, CURR_STG and CREATOR_EMP_ID,
                // which decide whether this employee is the actor for the request.
                DataRow dr = objBasic.CheckRequest(Convert.ToInt32(row["fld_sequenceno"]));

                // An empty WSG_ACTORS makes Convert.ToInt32 throw here. TelleNexForms tests for an
                // empty value first.
                if (Convert.ToInt32(dr["WSG_ACTORS"].ToString()) == 1)
                {
                    empid = objBasic.Req_SpecificEmployee(Convert.ToInt32(dr["CURR_STG"]));
                    if (empid == UserContext.EmployeeID)
                    {
                        dtReq.ImportRow(dr);
                        // j++ yields the old value, so the first match gets S_NO 0 and j becomes
                        // 1. Rows are added only on a match, so j also equals the index of the row
                        // just imported.
                        dtReq.Rows[j]["S_NO"] = j++;
                        DataRow dr1 = objBasic.GetAllDataBySeqNo(Convert.ToInt32(row["fld_sequenceno"]));
                        _dtSession.ImportRow(dr1);
                    }
                }
                else
                {

                    dsBoss = CommonMethods.GetImmediateBossByEmpID(dr["CREATOR_EMP_ID"].ToString());
                    // Unlike TelleNexForms, this does not check for an empty boss result, so a
                    // creator with no boss throws.
                    if (dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString() == (UserContext.EmployeeID))
                    {
                        dtReq.ImportRow(dr);
                        dtReq.Rows[j]["S_NO"] = j++;
                        DataRow dr1 = objBasic.GetAllDataBySeqNo(Convert.ToInt32(row["fld_sequenceno"]));
                        _dtSession.ImportRow(dr1);
                    }
                }



            }
            dtReq.TableName = "Request";
            // DataSet.Tables.Add throws DuplicateNameException if _dsReqSession already holds a
            // table named "Request".
            _dsReqSession.Tables.Add(dtReq);
            #region Session
            lblAloan.Text = Convert.ToString(j);
            // The full detail rows go to Session["ALData"], separate from the summary table added
            // to _dsReqSession.
            Session["ALData"] = _dtSession;
            #endregion
        }

        /// <summary>
        /// Lists requests from the named form table that wait on this employee and adds their
        /// number to the session ReqCount. The table is kept both in _dsReqSession and in Session
        /// under the table's name.
        /// </summary>
        private void TelleNexForms(string table, string table_history)
        {
            TelleNexAdvanceLoan objBasic = new TelleNexAdvanceLoan();
            IBLAdvanceLoan BL = EssBLFactory.GetADLoan();

            // Each row of the named form table needs an fld_sequenceno convertible to an int, or
            // the loop throws.
            DataSet ds = objBasic.GetAll(table);
            string empid = "";
            int j = 0;
            DataSet dsBoss = new DataSet();
            var dt = new List<DataTable>();
            DataTable _dtSession = GetDTAloanSession();
            DataTable dtReq = GetDTRequest();
            foreach (DataRow row in ds.Tables[0].Rows)
            {

                // CheckRequest is given the form table and its history table. Its row supplies
                // WSG_ACTORS, CURR_STG and CREATOR_EMP_ID for the checks below.
                DataRow dr = objBasic.CheckRequest(Convert.ToInt32(row["fld_sequenceno"]), table, table_history);

                // An empty WSG_ACTORS value falls through to the immediate-boss rule instead of
                // failing the Int32 conversion.
                if (!string.IsNullOrEmpty(dr["WSG_ACTORS"].ToString()) && Convert.ToInt32(dr["WSG_ACTORS"].ToString()) == 1)
                {
                    // The stage can list several employees. Every listed row whose EMP_ID equals
                    // the signed-in employee imports the request, so an employee listed twice adds
                    // it twice.
                    DataSet ds1 = objBasic.Req_SpecificEmployeeNew(Convert.ToInt32(dr["CURR_STG"]), table);
                    foreach (DataRow r in ds1.Tables[0].Rows)
                    {
                        if (r["EMP_ID"].ToString() == UserContext.EmployeeID)
                            if (r["EMP_ID"].ToString() == UserContext.EmployeeID)
                            {
                                dtReq.ImportRow(dr);
                                // S_NO is set on the row just imported, and ReqCount advances in
                                // session. Numbering continues from whatever CheckWorkFlow
                                // counted.
                                dtReq.Rows[dtReq.Rows.Count - 1]["S_NO"] = ReqCount++;
                                DataRow dr1 = objBasic.GetAllDataBySeqNo(Convert.ToInt32(row["fld_sequenceno"]), table);
                                _dtSession.ImportRow(dr1);
                            }
                    }
                }
                else
                {

                    dsBoss = CommonMethods.GetImmediateBossByEmpID(dr["CREATOR_EMP_ID"].ToString());
                    // An empty boss result skips the request instead of throwing, unlike
                    // AdvanceLoan.
                    if (dsBoss.Tables[0].Rows.Count > 0)
                    {
                        if (dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString() == (UserContext.EmployeeID))
                        {
                            dtReq.ImportRow(dr);
                            // Example: CheckWorkFlow left ReqCount at 3. The first match here gets
                            // S_NO 3 and ReqCount becomes 4, and the second gets 4 and leaves 5.
                            dtReq.Rows[dtReq.Rows.Count - 1]["S_NO"] = ReqCount++;
                            DataRow dr1 = objBasic.GetAllDataBySeqNo(Convert.ToInt32(row["fld_sequenceno"]), table);
                            _dtSession.ImportRow(dr1);
                        }
                    }
                }



            }
            lblInbox.Text = Convert.ToString(ReqCount);
            // Naming the table after the form lets Page_Load find it in Session by the same key.
            // Tables.Add throws if _dsReqSession already has a table with this name.
            dtReq.TableName = table;
            _dsReqSession.Tables.Add(dtReq);
            // Stored even when no row matched, so the PF label shows 0 rather than keeping its
            // markup text.
            Session[table] = dtReq;
        }


        /// <summary>
        /// Cuts each birthday label to 50 characters. Every item is rewalked on each item bound, so
        /// earlier labels get re-trimmed, which has no further effect.
        /// </summary>
        protected void rptBirthDay_OnItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            try
            {
                for (int i = 0; i < rptBirthDay.Items.Count; i++)
                {
                    // The item template's label ID is "lblBirhtDay" as spelled here. If an item
                    // lacks it, lblBirthDay is null, the Length access throws, and the catch shows
                    // the error.
                    Label lblBirthDay = rptBirthDay.Items[i].FindControl("lblBirhtDay") as Label;

                    if (lblBirthDay.Text.Length >= 50)
                    {
                        // Example: a 63-character name becomes its first 50 characters. A name of
                        // exactly 50 is left as it is.
                        lblBirthDay.Text = lblBirthDay.Text.Substring(0, 50);
                    }
                }

            }
            catch (Exception ex)
            {
                string strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
            }
        }

        /// <summary>
        /// Cuts each enrollment label to 50 characters. It scans all items created so far on every
        /// item event, in the same way as the birthday repeater.
        /// </summary>
        protected void rpt_EmpEnrollments_OnItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            try
            {
                for (int i = 0; i < rpt_EmpEnrollments.Items.Count; i++)
                {
                    Label lblEmpEnroll = rpt_EmpEnrollments.Items[i].FindControl("lblEmpEnroll") as Label;

                    if (lblEmpEnroll.Text.Length >= 50)
                    {
                        lblEmpEnroll.Text = lblEmpEnroll.Text.Substring(0, 50);
                    }
                }

            }
            catch (Exception ex)
            {
                string strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
            }
        }

        /// <summary>
        /// Limits each job-request row to 40 characters of title, 15 of status and 40 of
        /// last-action name. The loop covers every item created so far.
        /// </summary>
        protected void Rpt_JobRequest_OnItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            try
            {
                for (int i = 0; i < Rpt_JobRequest.Items.Count; i++)
                {
                    Label lblJobRequest = Rpt_JobRequest.Items[i].FindControl("lblJobRequest") as Label;
                    Label lblJobRequestStatus = Rpt_JobRequest.Items[i].FindControl("lblJobRequestStatus") as Label;
                    Label lblJobRequestLastActionBy = Rpt_JobRequest.Items[i].FindControl("lblJobRequestLastActionBy") as Label;


                    if (lblJobRequest.Text.Length >= 40)
                    {
                        lblJobRequest.Text = lblJobRequest.Text.Substring(0, 40);
                    }
                    else
                    {
                        // PadRight returns a new string that is discarded, so labels shorter than
                        // the limit are left unchanged.
                        lblJobRequest.Text.PadRight(60, ' ');
                    }

                    // Example: the 16-character status "Pending Approval" becomes "Pending
                    // Approva".
                    if (lblJobRequestStatus.Text.Length >= 15)
                    {
                        lblJobRequestStatus.Text = lblJobRequestStatus.Text.Substring(0, 15);
                    }
                    else
                    {
                        lblJobRequestStatus.Text.PadRight(15, ' ');
                    }

                    if (lblJobRequestLastActionBy.Text.Length >= 40)
                    {
                        lblJobRequestLastActionBy.Text = lblJobRequestLastActionBy.Text.Substring(0, 40);
                    }
                    else
                    {
                        lblJobRequestLastActionBy.Text.PadRight(40, ' ');
                    }
                }

            }
            catch (Exception ex)
            {
                string strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
            }
        }

        /// <summary>
        /// Applies a 50-character cap to each interview schedule label, covering every item created
        /// so far.
        /// </summary>
        protected void Rpt_Schedule_OnItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            try
            {
                for (int i = 0; i < Rpt_Schedule.Items.Count; i++)
                {
                    Label lblSchedule = Rpt_Schedule.Items[i].FindControl("lblSchedule") as Label;


                    if (lblSchedule.Text.Length >= 50)
                    {
                        lblSchedule.Text = lblSchedule.Text.Substring(0, 50);
                    }
                }

            }
            catch (Exception ex)
            {
                string strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
            }
        }

        /// <summary>
        /// Applies a 50-character cap to each upcoming-course label in the same way as the schedule
        /// repeater.
        /// </summary>
        protected void Rpt_UpComing_OnItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            try
            {
                for (int i = 0; i < Rpt_UpComing.Items.Count; i++)
                {
                    Label lblUpComingCrs = Rpt_UpComing.Items[i].FindControl("lblUpComingCrs") as Label;


                    if (lblUpComingCrs.Text.Length >= 50)
                    {
                        lblUpComingCrs.Text = lblUpComingCrs.Text.Substring(0, 50);
                    }
                }

            }
            catch (Exception ex)
            {
                string strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
            }
        }

        /// <summary>
        /// Sends the user to the recruitment dashboard with M=1, S=0 and the session token as sys.
        /// Session["User"] must hold a Dictionary&lt;string, string&gt; with a "Token" entry, or
        /// the cast or lookup throws and the message label shows the error.
        /// </summary>
        protected void lnlRecDashBoard_Onclick(object sender, EventArgs e)
        {
            try
            {
                String _token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"].ToString();
                Response.Redirect("../rec/DashBoard.aspx?M=1&S=0&sys=" + _token);
            }
            catch (Exception ex)
            {
                string strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
            }
        }

        /// <summary>
        /// Hides the master tool panel, sets the title, and selects menu group 7. The "S" query
        /// string value is required: if it is missing or not numeric, the parse throws.
        /// </summary>
        private void OnLoad()
        {
            // FindControl returns null when the master has no control with this ID, and the next
            // line then throws.
            HtmlGenericControl main = (HtmlGenericControl)Master.FindControl("toolspanal");
            main.Visible = false;
            HtmlGenericControl divProcessTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            divProcessTitle.InnerText = "ESS Dashboard";
            // contentcolumn is made visible here, whatever state the master gave it.
            HtmlGenericControl content = (HtmlGenericControl)Master.FindControl("contentcolumn");
            content.Visible = true;

            

            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 7);
        }

        #region "Correspondence"
        /// <summary>
        /// Each of the four queries feeds one label as " (n)" from the LetterCount column of its
        /// first row. For example, a LetterCount of 3 shows " (3)". A query with no rows leaves its
        /// label at the markup text.
        /// </summary>
        private void CorrespondnceLetters()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();


            DataSet dsAppLetter = (DataSet)(bl.GetAllAppreciationLetterByEmpId(UserContext.EmployeeID)).GetMaster();
            if (dsAppLetter.Tables[0].Rows.Count > 0)
                lblAppreciation.Text = " (" + dsAppLetter.Tables[0].Rows[0]["LetterCount"].ToString() + ")";

            DataSet dsExplLetter = (DataSet)(bl.GetAllExplanationLetterByEmpId(UserContext.EmployeeID)).GetMaster();
            if (dsExplLetter.Tables[0].Rows.Count > 0)
                lblExplanation.Text = " (" + dsExplLetter.Tables[0].Rows[0]["LetterCount"].ToString() + ")";


            DataSet dsWarLetter = (DataSet)(bl.GetAllWarningLetterByEmpId(UserContext.EmployeeID)).GetMaster();
            if (dsWarLetter.Tables[0].Rows.Count > 0)
                lblWarning.Text = " (" + dsWarLetter.Tables[0].Rows[0]["LetterCount"].ToString() + ")";


            DataSet dsGenLetter = (DataSet)(bl.GetAllGenCorrespondenceLetterByEmpId(UserContext.EmployeeID)).GetMaster();
            if (dsGenLetter.Tables[0].Rows.Count > 0)
                lblGCorrespondence.Text = " (" + dsGenLetter.Tables[0].Rows[0]["LetterCount"].ToString() + ")";


        }

        #endregion

        #region "Announcements"
        /// <summary>
        /// Binds the employee's unread announcements from GetTopFiveAllUnRead to rptAnnouncement,
        /// or writes a fallback message when there are none.
        /// </summary>
        private void GetUnReadAnnouncement()
        {
            IBLAnnouncement bl = EssBLFactory.GetAnnouncement();
            DataSet ds = (DataSet)(bl.GetTopFiveAllUnRead(UserContext.EmployeeID)).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Binding inside the loop repeats the same bind once per row. A single bind
                    // gives the same result.
                    rptAnnouncement.DataSource = ds.Tables[0];
                    rptAnnouncement.DataBind();
                }
            }
            else
            {
                // The fallback text is written only when no rows come back. rptAnnouncement then
                // stays unbound.
                lblNoAnnouncement.Text = "There is no Unread Announcement.";
            }
        }

        /// <summary>
        /// Appends the count of new announcements to the master's LnkAnnouncement text after a
        /// space. For example, "Announcements" with a count of 4 becomes "Announcements 4". Nothing
        /// happens if the master has no such control, and each call appends again.
        /// </summary>
        private void GetNewAnnouncementsCount()
        {
            Label LnkAnnouncement = (Label)Master.FindControl("LnkAnnouncement");
            IBLAnnouncement blAnnouncement = EssBLFactory.GetAnnouncement();

            if (LnkAnnouncement != null)
            {
                LnkAnnouncement.Visible = true;
                LnkAnnouncement.Text = LnkAnnouncement.Text + " " + blAnnouncement.GetCountOfNew().ToString();
            }
        }
        #endregion

        #region "BirthDay"

        private void GetBithDayOfEmployee()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            // This first query result is not used. The repeater binds the second, identical query.
            DataSet ds = (DataSet)(bl.GettAllEmpHasBirthDay()).GetMaster();

            IBLEmployee currentWorkSpace = SetupBLFactory.GetEmployee();
            DataSet dsPerformanceManager = (DataSet)(currentWorkSpace.GettAllEmpHasBirthDay()).GetMaster();

            // The fallback message is written only when no rows come back. Otherwise the label
            // keeps its markup text.
            if (dsPerformanceManager.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in dsPerformanceManager.Tables[0].Rows)
                {
                    rptBirthDay.DataSource = dsPerformanceManager.Tables[0];
                    rptBirthDay.DataBind();
                }

            }
            else
                lblNoBirthDay.Text = "Today is no Birthday of any Employee.";
        }

        #endregion

        #region "Enrollments"

        /// <summary>
        /// Binds the signed-in employee's enrollments, or writes a fallback message when there are
        /// none.
        /// </summary>
        private void GetEmployeeEnrollemnts()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)(bl.GetAllEmpEnrollments(UserContext.EmployeeID)).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    rpt_EmpEnrollments.DataSource = ds.Tables[0];
                    rpt_EmpEnrollments.DataBind();
                }

            }
            else
                lblNoEmpEnroll.Text = "There are no Enrollments.";
        }


        #endregion
        
        #region "Rec"

        /// <summary>
        /// Job requests are looked up by the user's department ID rather than the employee ID. The
        /// only argument is that ID, so users of one department get the same list.
        /// </summary>
        private void GetJobRequestByEmpId()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)(bl.GetAllJobRequestByLoginUserDptId(UserContext.EmployeeDeparmentID)).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    Rpt_JobRequest.DataSource = ds.Tables[0];
                    Rpt_JobRequest.DataBind();
                }

            }
            else
                lblNoJobRequest.Text = "There are no Job Requests.";
        }

        private void GetScheduledCandidateInterviewByEmpId()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            // Only interviews from today's date onward are asked for, and the date is passed as
            // yyyy/MM/dd text.
            DataSet ds = (DataSet)bl.GetAllScheduledOfLoginUser(UserContext.EmployeeID, DateTime.Now.ToString("yyyy/MM/dd")).GetMaster();


            if (ds.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    Rpt_Schedule.DataSource = ds.Tables[0];
                    Rpt_Schedule.DataBind();
                }
            }
            else
                lblNoSchedule.Text = "There are no Scheduled Interviews.";

        }
        #endregion
        #region "Training"

        /// <summary>
        /// GetAllUpComingCourses takes no employee argument, so the list does not depend on who is
        /// signed in.
        /// </summary>
        private void GetUpComingCourses()
        {
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)(bl.GetAllUpComingCourses()).GetMaster();
           
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    Rpt_UpComing.DataSource = ds.Tables[0];
                    Rpt_UpComing.DataBind();
                }

            }
            else 
                lblNoUpComingCrs.Text = "There are no UpComing Courses.";
        
        
        }

        #endregion

        #region "WorkSpace"


        /// <summary>
        /// Counts workflow requests waiting on the signed-in employee across every table-backed
        /// template and writes the total to the inbox label. It also resets and increments the
        /// session-backed ReqCount, so later page loads in the same session reuse that figure
        /// instead of recounting.
        /// </summary>
        private void CheckWorkFlow()
        {
            int prefixCounter = 1;
            // Records whether _dsSubmitEmp has been loaded for the current template. It starts
            // equal to WfId and moves one ahead after the load.
            Int16 ActivityListcounter = 0;
            int WfId = 0;

            #region "using Session"

            // Reset before counting, because ReqCount persists in session and every match below
            // adds to it. Without this reset the total would keep growing across recounts.
            ReqCount = 0;
            #endregion
            string NewTemplateName = string.Empty;
            IBLWFTemplate TemplateBL = WFBLFactory.GetWFTemplate();
            // Each dsTemp row describes one template. TMP_TABLENAME and WF_ID are read from it
            // below.
            DataSet dsTemp = (DataSet)TemplateBL.PickAllTableCreatedTemplate().GetMaster();

            foreach (DataRow row in dsTemp.Tables[0].Rows)
            {

                // WfId is set to the index of the current row in dsTemp, which the submitter
                // lookup further down relies on.
                WfId = dsTemp.Tables[0].Rows.IndexOf(row);
                ActivityListcounter = (Int16)WfId;
                // If the template table has an ACTOR_EMP_ID column, that column is removed before
                // the data is read. Its history table, named with an H prefix, loses ACTOR_USER_ID
                // in the same way.
                DataSet ds = (DataSet)TemplateBL.CheckActorIDcolinTemplateTable(row["TMP_TABLENAME"].ToString(), "ACTOR_EMP_ID").GetMaster();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    int ans = TemplateBL.DeleteColumnfromTempTable(row["TMP_TABLENAME"].ToString(), "ACTOR_EMP_ID");

                }
                // The history table name is the template table name with its first character
                // replaced by "H". For example, "TXYZ" becomes "HXYZ".
                NewTemplateName = "H" + row["TMP_TABLENAME"].ToString().Substring(1);
                DataSet ds1 = (DataSet)TemplateBL.CheckActorIDcolinHistoryTable(NewTemplateName, "ACTOR_USER_ID").GetMaster();
                if (ds1 != null && ds1.Tables[0].Rows.Count > 0)
                {
                    int ansH = TemplateBL.DeleteColumnfromHistTable(NewTemplateName, "ACTOR_USER_ID");

                }
                // Each row of TemplateData is one request in that template's table.
                // FLD_REQ_CANCEL, FLD_COMPLETED, FLD_CURRENT_STAGE, EMP_ID, TMP_ID, FLD_SEQUENCENO
                // and HIS_STATUS are read from it below.
                DataSet TemplateData = (DataSet)TemplateBL.GetTableCreatedTemplateData(row["TMP_TABLENAME"].ToString()).GetMaster();
                if (TemplateData != null)
                {
                    foreach (DataRow dr in TemplateData.Tables[0].Rows)
                    {
                        // Only requests that are neither cancelled ("0") nor completed ("0") can
                        // still be waiting on someone.
                        if (dr["FLD_REQ_CANCEL"].ToString() == "0")
                        {
                            if (dr["FLD_COMPLETED"].ToString() == "0")
                            {
                                // The stage row for this workflow and the request's current stage
                                // supplies WSG_ID, WSG_ACTORS and WSG_ACTOR_MODIFY. Only the first
                                // row of the result is read.
                                DataSet dsGetStage = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(row["WF_ID"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]));
                                // When no stage row is found, the actor checks are skipped, but
                                // the submitter check further down still runs for the request.
                                if (dsGetStage != null && dsGetStage.Tables[0].Rows.Count > 0)
                                {
                                    // When WSG_ACTOR_MODIFY is "1", the stage's actors can be
                                    // overridden per request. The per-request actor list is then
                                    // checked first, and the stage's own actor type is used only
                                    // for rows marked "Default Workflow".
                                    if (!string.IsNullOrEmpty(dsGetStage.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString()))
                                    {
                                        if (dsGetStage.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString() == "1")
                                        {
                                            IBLWFStages bl = (IBLWFStages)WFBLFactory.GetWFStages();
                                            // Overrides are looked up for this stage, template and
                                            // sequence number, so each request can have its own
                                            // actor list.
                                            DataSet dsActorModifySetting = (DataSet)bl.GetModifiableActors(dsGetStage.Tables[0].Rows[0]["WSG_ID"].ToString(), dr["TMP_ID"].ToString(), dr["FLD_SEQUENCENO"].ToString()).GetMaster();
                                            // With no override rows, the actor rules count nothing
                                            // for this request. The stage's own actor type is not
                                            // tried instead.
                                            if (dsActorModifySetting != null && dsActorModifySetting.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow row1 in dsActorModifySetting.Tables[0].Rows)
                                                {
                                                    // Any row other than "Default Workflow" names an
                                                    // explicit actor. The request is counted only when
                                                    // that actor is this employee and the requester's
                                                    // record resolves.
                                                    if (row1["USER_ID"].ToString() != "Default Workflow")
                                                    {
                                                        // Only the EMP_ID of the override row is compared
                                                        // here. Its USER_ID just has to differ from "Default
                                                        // Workflow".
                                                        if (row1["EMP_ID"].ToString() == UserContext.EmployeeID)
                                                        {
                                                            DataSet dsEmldata = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                            if (dsEmldata != null && dsEmldata.Tables[0].Rows.Count > 0)
                                                            {
                                                                count++;
                                                                prefixCounter++;

                                                                #region "using Session"
                                                                ReqCount += 1;
                                                                #endregion
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // WSG_ACTORS selects how the actor is found. "1"
                                                        // means specific employees, "2" means roles, and any
                                                        // other value means the requester's immediate boss.
                                                        if (dsGetStage.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                                        {
                                                            // The stage's specific employees are fetched by
                                                            // WSG_ID and then searched for the signed-in user's
                                                            // UserID.
                                                            DataSet dsSpecificEmp = CommonMethods.GetSpecificEmployee(dsGetStage.Tables[0].Rows[0]["WSG_ID"].ToString());
                                                            if (dsSpecificEmp != null && dsSpecificEmp.Tables[0].Rows.Count > 0)
                                                            {
                                                                // Matching is by UserID in a DataTable.Select filter
                                                                // built by string concatenation. A user ID
                                                                // containing a quote would break the filter
                                                                // expression.
                                                                DataRow dRow = dsSpecificEmp.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'").Length > 0
                                                                    ? dsSpecificEmp.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'")[0]
                                                                    : null;
                                                                if (dRow != null)
                                                                {
                                                                    // In this override path the match is on EMP_ID, and
                                                                    // the requester's name lookup must also succeed. The
                                                                    // plain path for an empty WSG_ACTOR_MODIFY compares
                                                                    // USER_ID without case instead.
                                                                    if (dRow["EMP_ID"].ToString() == UserContext.EmployeeID)
                                                                    {
                                                                        DataSet dsEmldata = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                                        if (dsEmldata != null && dsEmldata.Tables[0].Rows.Count > 0)
                                                                        {
                                                                            count++;
                                                                            prefixCounter++;

                                                                            #region "using Session"
                                                                            ReqCount += 1;
                                                                            #endregion
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else if (dsGetStage.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                                        {
                                                            // The role lookup here passes the template table
                                                            // name unchanged, along with the "ESS" argument.
                                                            DataSet dsSpecificRoles = CommonMethods.GetSpecificRoles(dsGetStage.Tables[0].Rows[0]["WSG_ID"].ToString(), dr["TMP_ID"].ToString(), row["TMP_TABLENAME"].ToString(), "ESS");
                                                            if (dsSpecificRoles != null && dsSpecificRoles.Tables[0].Rows.Count > 0)
                                                            {
                                                                DataRow dRow = dsSpecificRoles.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'").Length > 0
                                                                    ? dsSpecificRoles.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'")[0]
                                                                    : null;
                                                                if (dRow != null)
                                                                {
                                                                    // A role match counts when the row found by UserID
                                                                    // has the signed-in employee's EMP_ID.
                                                                    if (dRow["EMP_ID"].ToString() == UserContext.EmployeeID)
                                                                    {
                                                                        count++;
                                                                        prefixCounter++;

                                                                        #region "using Session"
                                                                        ReqCount += 1;
                                                                        #endregion
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            DataSet dsbossEmpId = new DataSet();
                                                            // For a request in "Inquiry" status, the boss is
                                                            // looked up for the submitter row with the request's
                                                            // sequence number rather than for its own EMP_ID.
                                                            if (dr["HIS_STATUS"].ToString() == "Inquiry")
                                                            {
                                                                DataSet submitterEmp = (DataSet)TemplateBL.GetSubmitterEmployee(row["TMP_TABLENAME"].ToString()).GetMaster();
                                                                // The sequence number is converted to an int before
                                                                // it goes into the Select filter, so the expression
                                                                // compares numbers.
                                                                if (submitterEmp != null && submitterEmp.Tables[0].Select("FLD_SEQUENCENO = " + Convert.ToInt32(dr["FLD_SEQUENCENO"])).Length > 0)
                                                                    dsbossEmpId = CommonMethods.GetImmediateBossByEmpID(submitterEmp.Tables[0].Select("FLD_SEQUENCENO = " + Convert.ToInt32(dr["FLD_SEQUENCENO"]))[0]["EMP_ID"].ToString());
                                                            }
                                                            else
                                                                dsbossEmpId = CommonMethods.GetImmediateBossByEmpID(dr["EMP_ID"].ToString());

                                                            // The boss rows for the requester, or for the
                                                            // Inquiry submitter, are searched for the current
                                                            // UserID. A matching row counts the request.
                                                            if (dsbossEmpId != null && dsbossEmpId.Tables[0].Rows.Count > 0)
                                                            {
                                                                DataRow dRow = dsbossEmpId.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'").Length > 0
                                                                    ? dsbossEmpId.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'")[0]
                                                                    : null;
                                                                if (dRow != null)
                                                                {
                                                                    string actorUserId = (dRow["USER_ID"]).ToString();
                                                                    // The filter already picked a row with this USER_ID.
                                                                    // The lower-case compare confirms the match.
                                                                    if (UserContext.UserID.ToLower() == actorUserId.ToLower())
                                                                    {
                                                                        count++;
                                                                        prefixCounter++;

                                                                        #region "using Session"
                                                                        ReqCount += 1;
                                                                        #endregion
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A WSG_ACTOR_MODIFY value other than "1" means the
                                            // stage's own actor type decides. It uses the same
                                            // three types as when the value is empty, with small
                                            // differences in how each match is tested.
                                            if (dsGetStage.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                            {
                                                DataSet dsSpecificEmp = CommonMethods.GetSpecificEmployee(dsGetStage.Tables[0].Rows[0]["WSG_ID"].ToString());
                                                if (dsSpecificEmp != null && dsSpecificEmp.Tables[0].Rows.Count > 0)
                                                {
                                                    DataRow dRow = dsSpecificEmp.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'").Length > 0
                                                        ? dsSpecificEmp.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'")[0]
                                                        : null;
                                                    if (dRow != null)
                                                    {
                                                        string actorUserId = dRow["USER_ID"].ToString();
                                                        // Here the specific-employee match is on EMP_ID,
                                                        // whereas the path for an empty WSG_ACTOR_MODIFY
                                                        // compares USER_ID.
                                                        if (dRow["EMP_ID"].ToString() == UserContext.EmployeeID)
                                                        {
                                                            count++;
                                                            prefixCounter++;

                                                            #region "using Session"
                                                            ReqCount += 1;
                                                            #endregion
                                                        }
                                                    }
                                                }
                                            }
                                            else if (dsGetStage.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                            {
                                                // This branch builds the history table name as "H_"
                                                // followed by the template name from its third
                                                // character onward. For example, "T_ABC" becomes
                                                // "H_ABC". The other role lookups pass the template
                                                // table name unchanged.
                                                var u = row["TMP_TABLENAME"].ToString();
                                                DataSet dsSpecificRoles = CommonMethods.GetSpecificRoles(dsGetStage.Tables[0].Rows[0]["WSG_ID"].ToString(), dr["TMP_ID"].ToString(), "H_" + u.Substring(2, u.Length - 2).ToString(), "ESS");
                                                if (dsSpecificRoles != null && dsSpecificRoles.Tables[0].Rows.Count > 0)
                                                {
                                                    // UserID is trimmed here, both in the filter and in
                                                    // the comparison, unlike in the sibling branches.
                                                    DataRow dRow = dsSpecificRoles.Tables[0].Select("USER_ID = '" + UserContext.UserID.Trim() + "'").Length > 0
                                                        ? dsSpecificRoles.Tables[0].Select("USER_ID = '" + UserContext.UserID.Trim() + "'")[0]
                                                        : null;
                                                    if (dRow != null)
                                                    {
                                                        string actorUserId = dRow["USER_ID"].ToString();
                                                        if (UserContext.UserID.ToLower().Trim() == actorUserId.ToLower().Trim())
                                                        {
                                                            count++;
                                                            prefixCounter++;

                                                            #region "using Session"
                                                            ReqCount += 1;
                                                            #endregion
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                DataSet dsbossEmpId = new DataSet();
                                                if (dr["HIS_STATUS"].ToString() == "Inquiry")
                                                {
                                                    DataSet submitterEmp = (DataSet)TemplateBL.GetSubmitterEmployee(row["TMP_TABLENAME"].ToString()).GetMaster();
                                                    if (submitterEmp.Tables[0].Select("FLD_SEQUENCENO = " + Convert.ToInt32(dr["FLD_SEQUENCENO"])).Length > 0)
                                                        dsbossEmpId = CommonMethods.GetImmediateBossByEmpID(submitterEmp.Tables[0].Select("FLD_SEQUENCENO = " + Convert.ToInt32(dr["FLD_SEQUENCENO"]))[0]["EMP_ID"].ToString());
                                                }
                                                else
                                                    dsbossEmpId = CommonMethods.GetImmediateBossByEmpID(dr["EMP_ID"].ToString());

                                                if (dsbossEmpId != null && dsbossEmpId.Tables[0].Rows.Count > 0)
                                                {
                                                    DataRow dRow = dsbossEmpId.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'").Length > 0
                                                        ? dsbossEmpId.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'")[0]
                                                        : null;
                                                    if (dRow != null)
                                                    {
                                                        string actorUserId = (dRow["USER_ID"]).ToString();
                                                        if (UserContext.UserID.ToLower() == actorUserId.ToLower())
                                                        {
                                                            count++;
                                                            prefixCounter++;

                                                            #region "using Session"
                                                            ReqCount += 1;
                                                            #endregion
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // WSG_ACTOR_MODIFY is empty, so the stage's actor type
                                        // alone decides who the request waits on.
                                        if (dsGetStage.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                        {
                                            DataSet dsSpecificEmp = CommonMethods.GetSpecificEmployee(dsGetStage.Tables[0].Rows[0]["WSG_ID"].ToString());
                                            if (dsSpecificEmp != null && dsSpecificEmp.Tables[0].Rows.Count > 0)
                                            {
                                                DataRow dRow = dsSpecificEmp.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'").Length > 0
                                                    ? dsSpecificEmp.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'")[0]
                                                    : null;
                                                if (dRow != null)
                                                {
                                                    string actorUserId = dRow["USER_ID"].ToString();
                                                    // In this path the specific-employee match compares
                                                    // USER_ID without case, not EMP_ID.
                                                    if (UserContext.UserID.ToLower() == actorUserId.ToLower())
                                                    {
                                                        count++;
                                                        prefixCounter++;

                                                        #region "using Session"
                                                        ReqCount += 1;
                                                        #endregion
                                                    }
                                                }
                                            }
                                        }
                                        else if (dsGetStage.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                        {
                                            // The role lookup uses the template table name as it
                                            // is. The match compares USER_ID without case, with no
                                            // trimming.
                                            DataSet dsSpecificRoles = CommonMethods.GetSpecificRoles(dsGetStage.Tables[0].Rows[0]["WSG_ID"].ToString(), dr["TMP_ID"].ToString(), row["TMP_TABLENAME"].ToString(), "ESS");
                                            if (dsSpecificRoles != null && dsSpecificRoles.Tables[0].Rows.Count > 0)
                                            {
                                                DataRow dRow = dsSpecificRoles.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'").Length > 0
                                                    ? dsSpecificRoles.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'")[0]
                                                    : null;
                                                if (dRow != null)
                                                {
                                                    string actorUserId = dRow["USER_ID"].ToString();
                                                    if (UserContext.UserID.ToLower() == actorUserId.ToLower())
                                                    {
                                                        count++;
                                                        prefixCounter++;

                                                        #region "using Session"
                                                        ReqCount += 1;
                                                        #endregion
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            DataSet dsbossEmpId = new DataSet();
                                            // For an Inquiry request the boss is found from the
                                            // submitter row that has the same sequence number.
                                            if (dr["HIS_STATUS"].ToString() == "Inquiry")
                                            {
                                                DataSet submitterEmp = (DataSet)TemplateBL.GetSubmitterEmployee(row["TMP_TABLENAME"].ToString()).GetMaster();
                                                if (submitterEmp != null && submitterEmp.Tables[0].Select("FLD_SEQUENCENO = " + Convert.ToInt32(dr["FLD_SEQUENCENO"])).Length > 0)
                                                    dsbossEmpId = CommonMethods.GetImmediateBossByEmpID(submitterEmp.Tables[0].Select("FLD_SEQUENCENO = " + Convert.ToInt32(dr["FLD_SEQUENCENO"]))[0]["EMP_ID"].ToString());
                                            }
                                            else
                                                dsbossEmpId = CommonMethods.GetImmediateBossByEmpID(dr["EMP_ID"].ToString());

                                            if (dsbossEmpId != null && dsbossEmpId.Tables[0].Rows.Count > 0)
                                            {
                                                DataRow dRow = dsbossEmpId.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'").Length > 0
                                                    ? dsbossEmpId.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'")[0]
                                                    : null;
                                                if (dRow != null)
                                                {
                                                    string actorUserId = (dRow["USER_ID"]).ToString();
                                                    if (UserContext.UserID.ToLower() == actorUserId.ToLower())
                                                    {
                                                        count++;
                                                        prefixCounter++;

                                                        #region "using Session"
                                                        ReqCount += 1;
                                                        #endregion
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }



                                // Submitter data is fetched once per template, on that template's
                                // first eligible request. ActivityListcounter then moves ahead so
                                // later requests of the same template reuse _dsSubmitEmp. Both
                                // counters are realigned at the start of each template.
                                if (ActivityListcounter == WfId)
                                {
                                    // WfId indexes the current dsTemp row, so this loads the
                                    // submitters of the template being scanned.
                                    _dsSubmitEmp = (DataSet)TemplateBL.GetSubmitterEmployee(dsTemp.Tables[0].Rows[WfId]["TMP_TABLENAME"].ToString()).GetMaster();
                                    ActivityListcounter++;
                                }

                                if (_dsSubmitEmp != null && _dsSubmitEmp.Tables[0].Rows.Count > 0)
                                {
                                    // The submitter row is found by sequence number, and
                                    // FLD_CURRENT_STAGE below is read from that row, not from the
                                    // request row dr.
                                    int seq_No = Convert.ToInt32(dr["FLD_SEQUENCENO"]);

                                    // The sequence number is an int in the filter, so no quoting
                                    // is involved. With no match drSub is null and this request
                                    // adds nothing here.
                                    DataRow drSub = _dsSubmitEmp.Tables[0].Select("FLD_SEQUENCENO = " + seq_No).Length > 0
                                        ? _dsSubmitEmp.Tables[0].Select("FLD_SEQUENCENO = " + seq_No)[0]
                                        : null;
                                    if (drSub != null)
                                        if (drSub.Table.Rows.Count > 0)
                                        {
                                            // A request still at stage 0 in "Inquiry" status has
                                            // come back to its submitter. It counts toward the
                                            // inbox when the submitter is this employee.
                                            if (drSub["FLD_CURRENT_STAGE"].ToString() == "0")
                                            {
                                                if (dr["HIS_STATUS"].ToString() == "Inquiry")
                                                {
                                                    // Example: a request at stage 0 with HIS_STATUS
                                                    // "Inquiry", whose submitter row names the signed-in
                                                    // employee, adds one. The same request at stage 2
                                                    // adds nothing here.
                                                    if (UserContext.EmployeeID == drSub["EMP_ID"].ToString())
                                                    {
                                                        count++;
                                                        prefixCounter++;
                                                        #region "using Session"
                                                        ReqCount += 1;
                                                        #endregion
                                                    }
                                                }
                                            }
                                        }
                                }
                            }
                        }
                    }

                }
            }

            // The label shows the field count, while ReqCount holds the same tally in session.
            // Both are incremented together at every match.
            lblInbox.Text = count.ToString();
        }

        /// <summary>
        /// Returns a new DataSet holding one empty table of workspace columns. The local
        /// _dsSubmitEmp hides the field of the same name, so the field is left untouched.
        /// </summary>
        private DataSet CreateWorkSpaceDataSet()
        {
            DataSet _dsSubmitEmp = new DataSet();
            DataTable dt = new DataTable();
            DataColumn sno = new DataColumn("SNO");
            DataColumn wFID = new DataColumn("WF_ID");
            DataColumn curStg = new DataColumn("FLD_CURRENT_STAGE");
            DataColumn REQCancel = new DataColumn("FLD_REQ_CANCEL");
            DataColumn Completed = new DataColumn("FLD_COMPLETED");
            DataColumn tmpID = new DataColumn("TMP_ID");
            DataColumn seqNo = new DataColumn("FLD_SEQUENCENO");
            DataColumn empid = new DataColumn("EMP_ID");
            DataColumn tmpTitle = new DataColumn("TMP_TABLENAME");
            DataColumn REQUEST = new DataColumn("REQUEST");
            DataColumn COMMENT = new DataColumn("COMMENT");
            DataColumn STATUS = new DataColumn("STATUS");
            DataColumn ACTIONBY = new DataColumn("ACTIONBY");
            DataColumn SUBMISSIONDATE = new DataColumn("SUBMISSIONDATE");


            dt.Columns.Add(sno);
            dt.Columns.Add(wFID);
            dt.Columns.Add(curStg);
            dt.Columns.Add(REQCancel);
            dt.Columns.Add(Completed);
            dt.Columns.Add(tmpID);
            dt.Columns.Add(seqNo);
            dt.Columns.Add(empid);
            dt.Columns.Add(tmpTitle);
            dt.Columns.Add(REQUEST);
            dt.Columns.Add(COMMENT);
            dt.Columns.Add(STATUS);
            dt.Columns.Add(ACTIONBY);
            dt.Columns.Add(SUBMISSIONDATE);

            _dsSubmitEmp.Tables.Add(dt);
            return _dsSubmitEmp;
        }


        /// <summary>
        /// Adds one to the page's count field. Nothing is bound.
        /// </summary>
        private void BindWorkSpaceGrid()
        {
            count++;
        }


        /// <summary>
        /// Has the same columns as the workspace set except FLD_COMPLETED, with FLD_REQ_CANCEL
        /// placed after FLD_SEQUENCENO. The local _dsSubmitEmp again hides the field.
        /// </summary>
        private DataSet CreateHistoryDataSet()
        {
            DataSet _dsSubmitEmp = new DataSet();
            DataTable dt = new DataTable();
            DataColumn sno = new DataColumn("SNO");
            DataColumn wFID = new DataColumn("WF_ID");
            DataColumn curStg = new DataColumn("FLD_CURRENT_STAGE");
            DataColumn tmpID = new DataColumn("TMP_ID");
            DataColumn seqNo = new DataColumn("FLD_SEQUENCENO");
            DataColumn REQCancel = new DataColumn("FLD_REQ_CANCEL");
            DataColumn empid = new DataColumn("EMP_ID");
            DataColumn tmpTitle = new DataColumn("TMP_TABLENAME");
            DataColumn REQUEST = new DataColumn("REQUEST");
            DataColumn COMMENT = new DataColumn("COMMENT");
            DataColumn STATUS = new DataColumn("STATUS");
            DataColumn ACTIONBY = new DataColumn("ACTIONBY");
            DataColumn SUBMISSIONDATE = new DataColumn("SUBMISSIONDATE");


            dt.Columns.Add(sno);
            dt.Columns.Add(wFID);
            dt.Columns.Add(curStg);
            dt.Columns.Add(tmpID);
            dt.Columns.Add(seqNo);
            dt.Columns.Add(REQCancel);
            dt.Columns.Add(empid);
            dt.Columns.Add(tmpTitle);
            dt.Columns.Add(REQUEST);
            dt.Columns.Add(COMMENT);
            dt.Columns.Add(STATUS);
            dt.Columns.Add(ACTIONBY);
            dt.Columns.Add(SUBMISSIONDATE);


            _dsSubmitEmp.Tables.Add(dt);
            return _dsSubmitEmp;
        }

        /// <summary>
        /// Builds one empty table with the nine job-request columns that BindFiveRequest copies.
        /// </summary>
        private DataSet CreateRequestDataSet()
        {
            DataSet _dsSubmitEmp = new DataSet();


            DataTable dt = new DataTable();
            DataColumn reqid = new DataColumn("REQ_ID");
            DataColumn wFid = new DataColumn("WF_ID");
            DataColumn tid = new DataColumn("JD_ID");
            DataColumn ttitle = new DataColumn("JD_TITLE");
            DataColumn requestStatus = new DataColumn("REQ_STATUS");
            DataColumn empid = new DataColumn("EMP_ID");
            DataColumn empcode = new DataColumn("EMP_CODE");
            DataColumn lastActionBy = new DataColumn("LASTACTIONBY");
            DataColumn action = new DataColumn("ACTIONREQURIED");

            dt.Columns.Add(reqid);
            dt.Columns.Add(wFid);
            dt.Columns.Add(tid);
            dt.Columns.Add(ttitle);
            dt.Columns.Add(requestStatus);
            dt.Columns.Add(empid);
            dt.Columns.Add(empcode);
            dt.Columns.Add(lastActionBy);
            dt.Columns.Add(action);

            _dsSubmitEmp.Tables.Add(dt);
            return _dsSubmitEmp;
        }

        /// <summary>
        /// Adds a row through the first table's DefaultView, copies the nine job-request fields by
        /// name from drRequest, and returns the same DataSet it was given. drRequest needs every
        /// one of those columns, or the lookup throws.
        /// </summary>
        private DataSet BindFiveRequest(DataSet _dsRequestFive, DataRowView drRequest)
        {
            DataRowView dr = _dsRequestFive.Tables[0].DefaultView.AddNew();
            dr["REQ_ID"] = drRequest["REQ_ID"];
            dr["WF_ID"] = drRequest["WF_ID"];
            dr["JD_ID"] = drRequest["JD_ID"];
            dr["JD_TITLE"] = drRequest["JD_TITLE"];
            dr["REQ_STATUS"] = drRequest["REQ_STATUS"];
            dr["EMP_ID"] = drRequest["EMP_ID"];
            dr["EMP_CODE"] = drRequest["EMP_CODE"];
            dr["LASTACTIONBY"] = drRequest["LASTACTIONBY"];
            dr["ACTIONREQURIED"] = drRequest["ACTIONREQURIED"];
            return _dsRequestFive;
        }
        #endregion

        private void MyAttendance()
        {
            IBLEmployeeAttendance BL = EssBLFactory.GetEmployeeAttendance();

            string crtiteria = string.Empty;

            DateTime date = DateTime.Now.Date;
            DateTime currentdate = DateTime.Now.Date;
            // DayOfWeek gives Sunday as 0 and Saturday as 6, so the loop below runs
            // currentDayNumber − 1 times when that is positive.
            int currentDayNumber = Convert.ToInt32(DateTime.Now.DayOfWeek);
            // Steps back to Monday of the current week. DayOfWeek runs from Sunday=0 to
            // Saturday=6, so on Thursday (4) the loop goes back three days. On Sunday or Monday it
            // does not move, so on Sunday only that day is shown.
            for (int i = 1; i < currentDayNumber; i++)
            {
                date = date.AddDays(-1);
            }

            // Both ends are midnight values from DateTime.Now.Date. The range runs from the week's
            // Monday, or from today on a Sunday, through today.
            DataSet ds = (DataSet)BL.GetByEmpID(UserContext.EmployeeID, date, currentdate).GetMaster();

            rptEmpAttendance.DataSource = ds.Tables[0];
            rptEmpAttendance.DataBind();
            // The attendance table is unhidden only after the bind completes. An exception before
            // this leaves it in its markup state.
            tbAttendance.Style["display"] = "";
        }

        private string CurrentWeekAttendanceCriteria()
        {
            string crtiteria = string.Empty;

            DateTime date = DateTime.Now.Date;
            DateTime currentdate = DateTime.Now.Date;
            int currentDayNumber = Convert.ToInt32(DateTime.Now.DayOfWeek);

            // Example: on a Wednesday (day 3) the loop runs twice, so the range starts on Monday.
            // On a Monday (1) or Sunday (0) it starts today.
            for (int i = 1; i < currentDayNumber; i++)
            {
                date = date.AddDays(-1);
            }

            // Produces a SQL BETWEEN fragment in MM/dd/yyyy form, covering the week start through
            // today.
            crtiteria = " BETWEEN '" + date.ToString("MM/dd/yyyy") + "' AND " +
                        "'" + currentdate.ToString("MM/dd/yyyy") + "'";

            return crtiteria;
        }

        /// <summary>
        /// Admins, functional-team leads and administrative-team leads see the team attendance row.
        /// Everyone else gets only their own week.
        /// </summary>
        private void CheckLoginUserHasTeamToShowAttendance()
        {
            if (CheckAdminGroup(UserContext.EmployeeID))
            {
                // hfIsAdminUser is set only for the admin group. Functional and administrative
                // team leads get the row but not the flag.
                hfIsAdminUser.Value = "1";
                trAttendance.Style["display"] = "";
            }
            else if (CheckFunctionalTeam(UserContext.EmployeeID))
                trAttendance.Style["display"] = "";
            else if (CheckAdmintratorTeam(UserContext.EmployeeID))
                trAttendance.Style["display"] = "";
            else
                MyAttendance();
        }

        /// <summary>
        /// Returns true when the admin-group query for this employee ID returns any row. The ID
        /// travels as the envelope's master value.
        /// </summary>
        private Boolean CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup BL = SetupBLFactory.GetEmployeeGroup();
            IEnvelope rEnv = new Envelope();
            rEnv.SetMaster(EMP_ID);

            DataSet ds = (DataSet)BL.GetAdminGroupEmployeeByID(rEnv).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when GetSelectFunctionalToTeam returns any row for this employee ID, which
        /// is passed as the envelope's master value.
        /// </summary>
        private Boolean CheckFunctionalTeam(string EMP_ID)
        {
            IBLEmployee BL = SetupBLFactory.GetEmployee();
            IEnvelope rEnv = new Envelope();
            rEnv.SetMaster(EMP_ID);

            DataSet ds = (DataSet)BL.GetSelectFunctionalToTeam(rEnv).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when GetSelectAdminstrativeToTeam returns any row for this employee ID. It
        /// follows the same pattern as CheckFunctionalTeam.
        /// </summary>
        private Boolean CheckAdmintratorTeam(string EMP_ID)
        {
            IBLEmployee BL = SetupBLFactory.GetEmployee();
            IEnvelope rEnv = new Envelope();
            rEnv.SetMaster(EMP_ID);

            DataSet ds = (DataSet)BL.GetSelectAdminstrativeToTeam(rEnv).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        #region Training Budget

        /// <summary>
        /// Writes the active period's CLP_ID into hCurId, or "0" when there is no row or the value
        /// is empty. A DBNull value is caught by the IsNullOrEmpty test, because its ToString is
        /// empty.
        /// </summary>
        private void GetActivePeriod()
        {
            IBLCalenderPeriod BL = SetupBLFactory.GetCalenderPeriod();

            DataSet ds = (DataSet)BL.GetActivePeriod().GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["CLP_ID"] != null)
                {
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CLP_ID"].ToString()))
                        hCurId.Value = ds.Tables[0].Rows[0]["CLP_ID"].ToString();
                    else
                        hCurId.Value = "0";
                }
                else
                    hCurId.Value = "0";
            }
            else
                hCurId.Value = "0";
        }

        /// <summary>
        /// Writes the CLY_ID of the training year for the period in hCurId into HCurYear, or "0"
        /// when nothing comes back. With hCurId "0" the query still runs, for period 0.
        /// </summary>
        private void GetCurrentYear()
        {
            IBLCalenderPeriod BL = SetupBLFactory.GetCalenderPeriod();

            // A non-numeric hCurId would throw here. GetActivePeriod always sets it to either a
            // CLP_ID or "0".
            if (!string.IsNullOrEmpty(hCurId.Value))
            {
                DataSet ds = (DataSet)BL.GetTrainingYear(Convert.ToInt32(hCurId.Value)).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["CLY_ID"] != null)
                    {
                        if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CLY_ID"].ToString()))
                            HCurYear.Value = ds.Tables[0].Rows[0]["CLY_ID"].ToString();
                        else
                            HCurYear.Value = "0";
                    }
                    else
                        HCurYear.Value = "0";
                }
                else
                    HCurYear.Value = "0";
            }
            else
                HCurYear.Value = "0";
        }

        /// <summary>
        /// Writes the year's STARTPERIOD for the period in hCurId into hStartClpId, or "0". An
        /// empty hCurId queries period 0.
        /// </summary>
        private void GetYearStartPeriod()
        {
            int CLPID = 0;
            if (!string.IsNullOrEmpty(hCurId.Value))
                CLPID = Convert.ToInt32(hCurId.Value);

            IBLCalenderPeriod BL = SetupBLFactory.GetCalenderPeriod();

            DataSet ds = (DataSet)BL.GetStartPeriodOfYear(CLPID).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["STARTPERIOD"] != null)
                {
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["STARTPERIOD"].ToString()))
                        hStartClpId.Value = ds.Tables[0].Rows[0]["STARTPERIOD"].ToString();
                    else
                        hStartClpId.Value = "0";
                }
                else
                    hStartClpId.Value = "0";
            }
            else
                hStartClpId.Value = "0";


        }

        /// <summary>
        /// Reads the year's ENDPERIOD for the period in hCurId into hEndClpId. An empty hCurId
        /// queries period 0.
        /// </summary>
        private void GetYearEndPeriod()
        {
            int CLPID = 0;
            if (!string.IsNullOrEmpty(hCurId.Value))
                CLPID = Convert.ToInt32(hCurId.Value);

            IBLCalenderPeriod BL = SetupBLFactory.GetCalenderPeriod();

            DataSet ds = (DataSet)BL.GetEndPeriodOfYear(CLPID).GetMaster();
            // The stored end period is reduced by one. For example, an ENDPERIOD of 24 is kept as
            // 23. An empty value becomes "0".
            if (ds.Tables[0].Rows.Count > 0)
            {
                hEndClpId.Value = ds.Tables[0].Rows[0]["ENDPERIOD"].ToString();
                if (!string.IsNullOrEmpty(hEndClpId.Value))
                {
                    int newEndVal = 0;
                    int newCmpEndVal = 0;
                    // A non-integer ENDPERIOD throws here. An ENDPERIOD of 1 is stored as "0", the
                    // same text used when no value is found.
                    newEndVal = Convert.ToInt32(hEndClpId.Value);
                    newCmpEndVal = newEndVal - 1;
                    hEndClpId.Value = newCmpEndVal.ToString();
                }
                else
                    hEndClpId.Value = "0";
            }
            else
                hEndClpId.Value = "0";

        }

        /// <summary>
        /// Balance = allocated − utilized. For example, 5000 − 1250.50 = 3749.50. With no budget
        /// row, or an empty TEB_BUDGET, all three labels show 0.
        /// </summary>
        private void GetTrainingBudget()
        {
            // The factory result is cast to IBLTrainingCost. An object of another type makes the
            // cast throw.
            IBLTrainingCost BL = (IBLTrainingCost)TndBLFactory.GetTrainingCost();

            DataSet ds =
                (DataSet)BL.GetAllocatedBudgetOfEmp(UserContext.EmployeeID, HCurYear.Value).GetMaster();
            string Utiltilized; 
            string Allocated  = string.Empty;
            decimal alloc = Convert.ToDecimal(0);
            decimal util = Convert.ToDecimal(0);
            decimal bal = Convert.ToDecimal(0);
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TEB_BUDGET"].ToString()))
                {
                    Allocated = ds.Tables[0].Rows[0]["TEB_BUDGET"].ToString();
                    if(!string.IsNullOrEmpty(Allocated))
                       alloc=Convert.ToDecimal(Allocated);
                    
                        // TEB_UTILIZED is read only when TEB_BUDGET is non-empty. An empty
                        // utilized value counts as 0, so the balance then equals the allocation.
                        Utiltilized = ds.Tables[0].Rows[0]["TEB_UTILIZED"].ToString();
                       if(!string.IsNullOrEmpty(Utiltilized))
                        util = Convert.ToDecimal(Utiltilized);
                      
                    bal = alloc - util;
                    
                }
            }

            // decimal.ToString keeps the parsed scale. For example, 1250.50 prints as "1250.50", a
            // whole 5000 as "5000", and their balance as "3749.50".
            lblAllocated.Text  = alloc.ToString();
            lblUtilized.Text = util.ToString();
            lblBalance.Text = bal.ToString();
        }



        /// <summary>
        /// The order matters. The active period sets hCurId, which the year, start-period and
        /// end-period lookups read. The year in turn sets HCurYear, which the budget query uses.
        /// </summary>
        private void EmpTrainingBudget()
        {
            GetActivePeriod();
            GetCurrentYear();
            // The start and end periods only fill hidden fields. GetTrainingBudget reads HCurYear,
            // not them.
            GetYearStartPeriod();
            GetYearEndPeriod();
            GetTrainingBudget();
        }

        #endregion
        
    }
}
