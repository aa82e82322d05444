// Stand-in for the sign-in service (LoginService/UserService.asmx), an outside server that can't be had.
// It signs in the program's own users (ADMIN_USERS, password as the ADMIN module stores it), issues a
// random token per sign-in kept in memory, and gives every signed-in user every menu the program checks.
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Data;
using System.Web.Services;
using MySqlConnector;

namespace LoginService
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class UserService : WebService
    {
        private static readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();

        // Every menu physical name the program checks: the module menus (Mainindex, MainPage.Master, DashBoard)
        // and each name UXUtilities.ShowMenus passes to IsAuthorizeMenu for a screen link of a left menu.
        private static readonly string[] menus = {
            "mnuPersonnel", "mnuJobProfile", "mnuRecruitment", "mnuPerformance", "mnuTraining",
            "mnuCorrespondance", "mnuWorkFlow", "mnuEss", "mnuFeedBack", "mnuDisciplinary", "mnuAttendanceModule",
            "mnuReimModule", "mnuAccessGroup", "mnuAlertConfiguration", "mnuAnnouncement",
            "mnuAnnouncementListing", "mnuAppraisal", "mnuAsmntForm", "mnuAsmntTaskManagement", "mnuAsmntTraining",
            "mnuAssesmentComment", "mnuAssessmentPlan", "mnuAssessmentSummary", "mnuAssignJD", "mnuAttFlashBox",
            "mnuAttendanceSheetReport", "mnuBellCurve", "mnuBenefitInfo", "mnuBenefitInfoReport",
            "mnuBudgetedPositions", "mnuBudgetedPositionsDesignations", "mnuCDT", "mnuCandidate",
            "mnuCandidateComparison", "mnuCandidateHistory", "mnuCandidateListing", "mnuCity", "mnuClearanceForm",
            "mnuCompensationDetail", "mnuCompensationSummary", "mnuCompetency", "mnuCompletion", "mnuContract",
            "mnuContractType", "mnuCountry", "mnuCourse", "mnuCourseCal", "mnuCourseCat", "mnuCourseLevel",
            "mnuCourseLst", "mnuCourseType", "mnuCustomCardType", "mnuDefineCat", "mnuDefineMarkTargets",
            "mnuDepartment", "mnuDepartmentList", "mnuDepartmentWisePlan", "mnuDeploymentStatus", "mnuDesignation",
            "mnuDivingInfoReport", "mnuDocAssignRights", "mnuDocCategory", "mnuDocmentUpload",
            "mnuDocumentDownload", "mnuDocumentManager", "mnuDocuments", "mnuDownloadCandidate",
            "mnuDrivinglicenseInfo", "mnuEarningDeductionReport", "mnuEmpEnrollment", "mnuEmpExpInfo",
            "mnuEmpGrade", "mnuEmpGroup", "mnuEmpIdentification", "mnuEmpTracking", "mnuEmpType", "mnuEmployee",
            "mnuEmployeeCard", "mnuEmployeeClearance", "mnuEmployeeData", "mnuEmployeeDetailReport",
            "mnuEmployeeFeedBack", "mnuEmployeeProfile", "mnuEmployeeRecord", "mnuEmployeeSyncInfo",
            "mnuEmploymentInfo", "mnuEmploymentInfoReport", "mnuEmrContact", "mnuEnrollment", "mnuEssAnnouncement",
            "mnuEssBenefitInfo", "mnuEssReports", "mnuEssprofile", "mnuEvalForm", "mnuEvaluation",
            "mnuEvaluationLst", "mnuEvaluationSummary", "mnuEvlFormType", "mnuEvlSection", "mnuExirInterview",
            "mnuExpatriatEmployee", "mnuExternalPhoneDir", "mnuExternalPhoneDirListing", "mnuFamilyInfo",
            "mnuFamilyInfoReport", "mnuFunctionalArea", "mnuGenerateLetters", "mnuGrpJPReports",
            "mnuGrpPrfmReports", "mnuGrpRecReports", "mnuGrpTndReports", "mnuHRMSAUDITLOG", "mnuHealthHis",
            "mnuHiring", "mnuHiringRequest", "mnuHrFeedBack", "mnuImportCandidate", "mnuInstitute",
            "mnuInternalPhoneDir", "mnuJDDetail", "mnuJDHierarchy", "mnuJPListing", "mnuJPSetup", "mnuJobOffer",
            "mnuJobPosition", "mnuJobRequestStatus", "mnuJobTitle", "mnuJoiningReport",
            "mnuLeaveApplicationDetail", "mnuLeaveDetail", "mnuLeaveTemplateReport", "mnuLevGroup", "mnuLevInfo",
            "mnuLoanDetail", "mnuLoanInfoReport", "mnuLocation", "mnuManageCandidate", "mnuManualAttendance",
            "mnuMyAssessments", "mnuMyDocument", "mnuNewEmployee", "mnuNewEvaluation", "mnuNewHiringReq",
            "mnuNewJobPosition", "mnuNewRecd", "mnuNewWF", "mnuPEvl", "mnuPMRptCapbtyRevw", "mnuPMRptCompn",
            "mnuPMRptPrfmMgtFrm", "mnuPPerfEvaluations", "mnuPassportInfo", "mnuPassportInfoReport",
            "mnuPasswordManagement", "mnuPaySlipReport", "mnuPerReports", "mnuPerformanceTargets",
            "mnuPermDeptComparision", "mnuPermRPAppGanttChart", "mnuPermRPTransactionStatus", "mnuPersonalInfo",
            "mnuPersonalInfoReport", "mnuPhoneDirectory", "mnuPlacementInfo", "mnuPlacementInfoReport",
            "mnuPrSetup", "mnuPrimaryContact", "mnuPrimaryContactReport", "mnuProject", "mnuProvidentFund",
            "mnuQLFGrade", "mnuQualification", "mnuQualificationInfo", "mnuQualificationInfoReport",
            "mnuRSContract", "mnuRecommendation", "mnuRectSetup", "mnuRefrenceEss", "mnuRejectionReason",
            "mnuReligion", "mnuReqTracking", "mnuRptJobPosition", "mnuScheduleEvaluations", "mnuScheduling",
            "mnuSecondaryContact", "mnuSecondaryContactReport", "mnuSection", "mnuSetupPM", "mnuSetupTD",
            "mnuSetups", "mnuShift", "mnuSkillInfo", "mnuSkills", "mnuTCH", "mnuTR", "mnuTargetStatus",
            "mnuTargetsAchv", "mnuTemplate", "mnuTemplateDetail", "mnuTemplateFieldListing", "mnuTemplateStatus",
            "mnuTemplateStatusReport", "mnuThirdPartyCandidate", "mnuTrainBudget", "mnuTrainComp",
            "mnuTrainingNomination", "mnuTrainingPlan", "mnuWFListing" };

        private const string UserQuery = "SELECT USER_ID AS USR_ID, CONCAT_WS(' ', USER_FIRST_NAME, USER_LAST_NAME) AS UST_FULLNAME, USER_EMAIL AS USR_EMAIL FROM ADMIN_USERS";

        private static MySqlCommand Command(string sql, params string[] values)
        {
            MySqlCommand cmd = new MySqlCommand(sql, new MySqlConnection(ConfigurationManager.ConnectionStrings["HRMSDB"].ConnectionString));
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }

        private static DataSet Users(string where, params string[] values)
        {
            DataSet ds = new DataSet();
            using (MySqlCommand cmd = Command(UserQuery + where, values))
                new MySqlDataAdapter(cmd).Fill(ds, "Users");
            return ds;
        }

        private static DataSet AuthorizeTable(string token, bool isValid, bool hasAction)
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("Authorize");
            t.Columns.Add("IsValidToken", typeof(bool));
            t.Columns.Add("HasAction", typeof(bool));
            t.Columns.Add("Token", typeof(string));
            t.Rows.Add(isValid, hasAction, token);
            return ds;
        }

        [WebMethod]
        public object[] Authenticate(string serviceKey, string userId, string password, string ip1, string ip2, string clientName, int appId)
        {
            DataTable users = Users(" WHERE USER_ID = @p0 AND USER_PASSWORD = @p1", userId, password).Tables[0];
            if (users.Rows.Count == 0)
                return null;
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = userId;
            return new object[] { "Name," + users.Rows[0]["UST_FULLNAME"], "Token," + token, "Email," + users.Rows[0]["USR_EMAIL"] };
        }

        [WebMethod]
        public DataSet GetAuthorizedMenus(string serviceKey, string token, string ip, string s, int appId)
        {
            if (token == null || !tokens.ContainsKey(token))
                return null;
            DataSet ds = AuthorizeTable(token, true, true);
            DataTable menu = ds.Tables.Add("Menu");
            menu.Columns.Add("MNU_PHYSICALNAME", typeof(string));
            foreach (string m in menus)
                menu.Rows.Add(m);
            return ds;
        }

        [WebMethod]
        public DataSet IsAuthorizedAction(string serviceKey, string token, string dlgActionId, string ip, string s, int appId)
        {
            bool known = token != null && tokens.ContainsKey(token);
            return AuthorizeTable(token, known, known);
        }

        [WebMethod]
        public bool SignOut(string token, string ip, string s1, string s2)
        {
            string userId;
            return token != null && tokens.TryRemove(token, out userId);
        }

        [WebMethod]
        public DataSet GetUserByUserId(string userId)
        {
            return Users(" WHERE USER_ID = @p0", userId);
        }

        [WebMethod]
        public bool AuthenticateUser(string serviceKey, string userId)
        {
            return Users(" WHERE USER_ID = @p0", userId).Tables[0].Rows.Count > 0;
        }

        [WebMethod]
        public bool ChangePassword(string userId, string newPassword)
        {
            using (MySqlCommand cmd = Command("UPDATE ADMIN_USERS SET USER_PASSWORD = @p1 WHERE USER_ID = @p0", userId, newPassword))
            using (cmd.Connection)
            {
                cmd.Connection.Open();
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        [WebMethod]
        public string GetMailByUserId(string userId)
        {
            DataTable users = Users(" WHERE USER_ID = @p0", userId).Tables[0];
            return users.Rows.Count == 0 ? null : users.Rows[0]["USR_EMAIL"] as string;
        }

        [WebMethod]
        public DataSet GetAllUsers()
        {
            return Users(string.Empty);
        }
    }
}
