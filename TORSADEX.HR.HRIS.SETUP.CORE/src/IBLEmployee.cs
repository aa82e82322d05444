/*
 * Declares the employee operations a class must provide on top of IBLOperations. These cover
 * reading, inserting, editing and removing employee records and their sub-records (passports,
 * driving licences, health history, qualifications, experience, skills, contact persons,
 * placements, references, documents and training), plus report, lookup and document-request
 * queries. Most members pass inputs and results through IEnvelope from TORSADEX.HR.HRIS.CORE.
 * Others take plain string or int keys and return int, string, bool, double or a DataSet, which is
 * why System.Data is imported. The interface holds no state and enforces no call order, so any
 * sequencing between calls, such as fetching a next id before an insert, rests with callers and
 * implementations.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Any class implementing this must supply every member below as well as those of
    /// IBLOperations, so adding a member here breaks each implementer until it adds the member too.
    /// Code holding only an IBLOperations reference can reach just the base contract without a
    /// cast.
    /// </summary>
    public interface IBLEmployee : IBLOperations
    {
        /// <summary>
        /// Takes its input in an envelope and answers with an int, the same shape as the other
        /// Insert, Edit and Remove members. What the int holds is set by the implementation, not by
        /// this signature.
        /// </summary>
        int EditEvidenceRefOnQualification(IEnvelope _envelope);
        #region Query Get Functions
        /// <summary>
        /// -------------- Query Get Functions-----------------------
        /// </summary>
        int GetNextEmployeePassportId(string employeeId);
        /// <summary>
        /// This member and its neighbours through the skill one share one shape: an employee id
        /// string in, an int out, one member per sub-record kind. The same shape recurs further
        /// down for expatriate, reference, custom card, placement period and training members.
        /// </summary>
        int GetNextEmployeeDrivingLicenseId(string employeeId);
        int GetNextEmployeeHealthHistoryId(string employeeId);
        int GetNextEmployeeContactPersonId(string employeeId);
        int GetNextEmployeeQualificationId(string employeeId);
        int GetNextEmployeeExperienceId(string employeeId);
        int GetNextEmployeeSkillId(string employeeId);
        IEnvelope GetDataWithDetails(IEnvelope _envelope);
        IEnvelope GetCurrentGrossSal(IEnvelope _envelope);
        IEnvelope GetALLEmployeeByDeptID(IEnvelope _envelope);
        IEnvelope GetEmployeeByID(IEnvelope _envelope);
        IEnvelope GetEmployeeDataCollectionByEmpID(IEnvelope _envelope);
        /// <summary>
        /// Both arguments are strings, so a call with course id and institute id swapped still
        /// compiles. Keep course first and institute second.
        /// </summary>
        IEnvelope GetEmployeeByCourseID(string courseID, string instituteID);

        IEnvelope SelectRptVuEmployee(string _empid);

        int UpdateEmployeeUserID(IEnvelope _envelope);
        int Is_UserID_Exist(IEnvelope _envelope);
        IEnvelope GetEmployeeForJD(IEnvelope _envelope);
        int UpdateEmployeePlacement(IEnvelope _envelope);
        int UpdateAssignJD(IEnvelope _envelope);
        int InsertAssignJD(IEnvelope _envelope);
        IEnvelope GetAllEmp();
        IEnvelope GetFunctionalToAndAdministrativeTo(IEnvelope _envelope);
        IEnvelope GetAdministrativeToEmployee(IEnvelope _envelope);
        IEnvelope GetAdministrativeToEmp(IEnvelope _envelope);
        IEnvelope GetFunctionalToEmployee(IEnvelope _envelope);
        IEnvelope GetFunctionalToEmp(IEnvelope _envelope);
        IEnvelope GetFunctionalToEmployeeName(IEnvelope _envelope);
        IEnvelope GetAdministrativeToEmployeeName(IEnvelope _envelope);
        int EditEmployeeBasicInfo(IEnvelope _envelope);
        IEnvelope GetJDbyEmployee(IEnvelope _envelope);
        int EditEmpPlacement(IEnvelope _envelope);
        int InsertPlace(IEnvelope _envelope);
        int InsertPlacementFromEmployee(IEnvelope _envelope);
        /// <summary>
        /// Returns a bare string rather than an envelope, so callers get a single value with no
        /// wrapper. The department, code, email, name, section and user id lookups follow the same
        /// pattern.
        /// </summary>
        string GetEmployeeByUserId(IEnvelope _envelope);

        string GetEmployeeDeparmentByEmpId(string _empid);
        /// <summary>
        /// Get Immediate Boss Info by Current Employee Login
        /// Primary Key vue_Employee
        /// </summary>
        IEnvelope GetImmediateByCurrentEmpID(string _empId);
        /// <summary>
        /// Employee id and employee code are both plain strings throughout this interface. This
        /// member maps an id to its code. Members that take a code, such as GetAllEmpDataByCode,
        /// GetNetSalaryofEmployee or GetReportPaySlip, compile just as well when handed an id, so
        /// the caller must pass the right one.
        /// </summary>
        string GetEmployeeCodeByID(string _empId);
        string GetEmployeeEmailByID(string _empId);
        string GetEmployeeNameByID(string _empId);
        IEnvelope GetEmpAllInfoByID(IEnvelope _envelope);
        IEnvelope GetEmpAllInfoWithAliasByID(IEnvelope _envelope);
        /// <summary>
        /// The only member that returns a System.Data DataSet directly instead of an envelope.
        /// Callers read tables from it without unwrapping anything.
        /// </summary>
        DataSet GetActiveEmployeeLogined();
        IEnvelope GetEmpByCriteria(IEnvelope _envelope);
        IEnvelope GetEmpByCriterias(IEnvelope _envelope);
        IEnvelope GetImmediateByCurrentUserID(string _userID);

        IEnvelope GetEmployeeFullName();
        IEnvelope GetEmployeeFullNameForWorkFlow();
        /// <summary>
        /// For Member Profile View
        /// </summary>
        IEnvelope GetEmpFullNameById(IEnvelope _envelope);
        int InsertMail(IEnvelope _envelope);
        IEnvelope GetQualification(IEnvelope _envelope);
        /// <summary>
        /// Criteria travel as a raw string after the employee id. Their format is fixed by the
        /// implementation, not here.
        /// </summary>
        IEnvelope GetProfitFund(string EmpId, string _cri);


        IEnvelope GetAllEmpForJsonData(string _code);
        IEnvelope SelectJD_IDByReq_ID(string _reqID);

        IEnvelope GetFullNameEmpByCriteria(IEnvelope _envelope);

        IEnvelope GetClearanceEmployee();
        IEnvelope GetEmployeeClearanceReport(IEnvelope _envelope);

        IEnvelope GetReportLeaveDetail(string _empId, string _startclpId, string _endclpid, string _clpid);
        IEnvelope GetReportPendilLeaveDetai();

        IEnvelope GetAllEmployeeFullNameForWorkFlow();
  
        IEnvelope GetEmployeeDataByUserId(IEnvelope _envelope);

        /// <summary>
        /// Despite the parameter name, the key arrives inside an envelope rather than as a plain id
        /// string.
        /// </summary>
        IEnvelope SelectEmpAccessGroupByEmpId(IEnvelope _id);
        /// <summary>
        /// The value being checked comes first and the employee code second, as in
        /// CheckMultipleBankAccountNo. Both are strings, so the compiler does not catch a swapped
        /// order.
        /// </summary>
        int SelectNICByEmpCode(string nic, string emp_code);
        int CheckMultipleBankAccountNo(string accNo,string emp_code);


        IEnvelope SelectAllByPeriodAndID(IEnvelope _env);
        /// <summary>
        /// This member and the next two take a single code string and return an int, with no
        /// envelope.
        /// </summary>
        int UpdatePendingEmployeeStatus(string _code);
        int UpdateEmployeeCode(string _code);
        int RejectPendingEmployees(string _code);

        IEnvelope GetEmails(IEnvelope _env);
        IEnvelope GetAllEmpDataByCode(string Emp_Code);
        IEnvelope SelectEmployeeDataCollectionByCri(IEnvelope _envelope);
        #endregion
        /*--------------------------------------Experience----------------------------*/
        IEnvelope GetByCandidateID(IEnvelope _envelope);
        /// <summary>
        /// employee Experience Management
        /// Primary key emp_exinfo
        /// </summary>
        int InsertExperience(IEnvelope _envelope);
        int EditExperience(IEnvelope _envelope);
        int RemoveExperience(IEnvelope _envelope);
        IEnvelope GetExperienceByEmployeeId(string employeeId);

        /*-------------------------Qualification---------------------------*/
        /// <summary>
        /// employee Qualification Management
        /// Primary key emp_academic
        /// </summary>
        int InsertQualification(IEnvelope _envelope);
        int InsertEssQualification(IEnvelope _envelope);
        int EditQualification(IEnvelope _envelope);
        int EditEssQualification(IEnvelope _envelope);
        int RemoveQualification(IEnvelope _envelope);
        int RemoveEssQualification(IEnvelope _envelope);
        IEnvelope GetQualificationByEmployeeId(string employeeId);

        /*-----------------------------Skill-------------------------------*/
        /// <summary>
        /// employee Skill Information Management
        /// Primary key emp_proinfo
        /// </summary>
        int InsertSkill(IEnvelope _envelope);
        int EditSkill(IEnvelope _envelope);
        int RemoveSkill(IEnvelope _envelope);
        IEnvelope GetSkillsByEmployeeId(string employeeId);
        IEnvelope GetEmpSkillsByEmployeeId(string employeeId);
        /* -----------end---------------- */

        /*---------HR------------*/
        IEnvelope GetAllEmployees(RecordStatus _status);
        /*----------SCH------------*/
        IEnvelope GetEmpForSchGeneration(IEnvelope _envelope);

        /*------------------------------ Employee Basic Info. ------------------------------*/
        IEnvelope GetEmployeeInfo(IEnvelope _envelope);
        IEnvelope GetEmployeeProbationInfo(IEnvelope _envelope);
        /// <summary>
        /// Returns an envelope, whereas the placement and salary action updates that follow return
        /// an int. Callers must read this result from the envelope.
        /// </summary>
        IEnvelope UpdateActionEmpProbation(IEnvelope _envelope);
        int UpdateActionEmpPlacement(IEnvelope _envelope);
        int UpdateActionEmpSalary(IEnvelope _envelope);
        /* ---------------------- Employee Query Methods --------------------------- */
        IEnvelope GetEmployeeByDeptSecLoc(IEnvelope _envelope);
        IEnvelope GetAllDataByTables();
        IEnvelope GetAllDataByCriteria(IEnvelope _envelope);

        /*------------------------------Employee Placement-----------------------------*/
        IEnvelope GetEmployeePlacement(IEnvelope _envelope);
        int InsertPlacement(IEnvelope _envelope);
        int EditPlacement(IEnvelope _envelope);
        int RemovePlacement(IEnvelope _envelope);
        IEnvelope GetPlacementByID(IEnvelope _envelope);
        IEnvelope GetAllPlacement(RecordStatus _status);

        /*-------------------------------------Qualification--------------------------*/
        IEnvelope GetEmployeeQualification(IEnvelope _envelope);
        IEnvelope GetEmployeeQualificationReport(IEnvelope _envelope);
        /*-----------------------------------Experience-------------------------------*/
        IEnvelope GetEmployeeExperience(IEnvelope _envelope);

        int addAgainContractEmp(IEnvelope _envelope);
        /*--------------------------Employee Contact Person-------------------------*/
        IEnvelope GetEmployeeContactPerson(IEnvelope _envelope);
        int RemoveContact(IEnvelope _envelope);
        int InsertContactPerson(IEnvelope _envelope);
        int EditContactPerson(IEnvelope _envelope);
        int RemoveContactPerson(IEnvelope _envelope);
        IEnvelope GetAllContactPerson(RecordStatus _status);
        IEnvelope GetContactPersonByEmpID(IEnvelope _envelope);
        int EditSecContactPerson(IEnvelope _envelope);
        /// <summary>
        /// The sequence number is an int here and in the WithAlias variant.
        /// SelectEmployeeQualificationById and SelectEmployeePendingQualiById take it as a string,
        /// so callers convert when moving between them.
        /// </summary>
        IEnvelope GetByEmpIDAndSeqNo(string empid, int seqno);
        IEnvelope GetByEmpIDReport(string empid);
        IEnvelope GetByEmpIDAndSeqNoWithAlias(string empid, int seqno);

        /*-----------------------------Employee Driving License--------------------*/
        IEnvelope GetEmployeeDrivingLicense(IEnvelope _envelope);
        IEnvelope GetEmployeeDrivingLicenseReport(IEnvelope _envelope);

        /*--------------------- Employee Health History----------------------*/
        IEnvelope GetEmployeeHealthHistory(IEnvelope _envelope);

        /*-----------------------Employee Skills---------------------------------*/
        IEnvelope GetEmployeeSkills(IEnvelope _envelope);
        /*--------------------Employee Passport---------------------------*/
        IEnvelope GetEmployeePassPort(IEnvelope _envelope);
        IEnvelope GetEmployeePassPortReport(IEnvelope _envelope);
        int RemoveDriving(IEnvelope _envelope);
        int InsertDrivingLicense(IEnvelope _envelope);
        int EditDrivingLicense(IEnvelope _envelope);
        int RemoveDrivingLicense(IEnvelope _envelope);
        int RemovePass(IEnvelope _envelope);
        int RemovePassport(IEnvelope _envelope);
        int EditPassport(IEnvelope _envelope);
        int InsertPassport(IEnvelope _envelope);
        int EditHealthHistory(IEnvelope _envelope);
        int InsertHealthHistory(IEnvelope _envelope);
        int RemoveHealthHistory(IEnvelope _envelope);
        int RemoveHealth(IEnvelope _envelope);

        int InsertPayRollSalMaster(IEnvelope _envelope);
        int EditPayRollSalMaster(IEnvelope _envelope);
        int RemovePayRollSalMaster(IEnvelope _envelope);
        IEnvelope GetPayRollSalMasterByID(IEnvelope _envelope);
        IEnvelope GetAllPayRollSalMaster(RecordStatus _status);
        int InsertSyncLogEmployee(IEnvelope _envelope);
        int EditSyncLogEmployee(IEnvelope _envelope);
        int DeleteSyncLogEmployee(IEnvelope _envelope);

        /// <summary>
        /// Takes a full DateTime despite the parameter name. This signature does not fix which part
        /// of it the implementation uses.
        /// </summary>
        IEnvelope GetTotalNoOfEmployeeByCurrentDate(DateTime _currentyear);
        IEnvelope GetTurnOverByDepartments();
        IEnvelope GetTargetAchievment();
        IEnvelope GetTopPerformers();

        /*-----------Phone Directory------------*/
        IEnvelope GetSelectFunctionalToTeam(IEnvelope _envelope);
        IEnvelope GetSelectAdminstrativeToTeam(IEnvelope _envelope);
        IEnvelope GetSelectAllAdminEmployees(IEnvelope _envelope);
        IEnvelope GetSelectInternalEmployeePhoneDirectory(IEnvelope _envelope);
        int UpdateEmployeePhoneDirectory(IEnvelope _envelope);
        int EditEmployeePrimaryContact(IEnvelope _envelope);
        IEnvelope GetPrimaryInfoByCurrentUser(string _userID);
        int InsertSecContactPerson(IEnvelope _envelope);
        IEnvelope GetEmploymentInfoOfCurrentUser(IEnvelope _envelope);
        IEnvelope GetEmploymentInfoOfCurrentUserReport(IEnvelope _envelope);
        IEnvelope GetEmployeePlacementInformationOfCurrentUserReport(IEnvelope _envelope);
        /// <summary>
        /// Placement information for the current user comes in three forms: this one with employee
        /// id and period as strings, a period variant taking an envelope, and a report variant
        /// taking an envelope.
        /// </summary>
        IEnvelope GetEmployeePlacementInformationOfCurrentUser(string _empid, string _iperiod);
        IEnvelope GetEmployeePlacementInformationOfCurrentUserPeriod(IEnvelope _envelope);
        IEnvelope GetEmpBenefitsInfoOfCurrentUser(IEnvelope _envelope);
        IEnvelope GetEmpBenefitsInfoOfCurrentUserReport(IEnvelope _envelope);
        
        int EditEmpPersonalInfo(IEnvelope _envelope);
        IEnvelope GetEmpPersonalInfo(string _empid);
        IEnvelope GetEmpPersonalInfoReport(string _empid);

        IEnvelope GetCalenderPeriodID(IEnvelope _envelope);

        /// <summary>
        /// Uses the same employee, period and year order as the loan and provident fund reports,
        /// with an extra int payroll argument at the end.
        /// </summary>
        IEnvelope GetReportEarningDeduction(string _empId, string _clpId, string _year,int _payroll);
        IEnvelope GetReportLeaveInfoCurrent(string _empId, string _clpId);
        /// <summary>
        /// The period range is given as start id then end id. GetReportLeaveInfo and
        /// GetReportLeaveDetail add a fourth single-period id after the range.
        /// </summary>
        IEnvelope GetReportLeaveInfoUptoPreMonth(string _empId, string _startclpId, string _endclpid);
        /// <summary>
        /// Type comes first here but second in GetDescriptionYearPerioddd. Both take only strings,
        /// so a swapped call compiles.
        /// </summary>
        IEnvelope GetCalenderPeriodRange(string _type,string _clpid);
        IEnvelope GetReportLoanInformation(string _empId, string _clpId, string _year);
        IEnvelope GetReportProvidentFund(string _empId, string _clpId, string _year);
        IEnvelope GetPrimaryInfoByCurrentUserForReport(string _empID);

        IEnvelope GetReportLeaveInfo(string _empId, string _startclpId, string _endclpid, string _clpid);
        IEnvelope GetDescriptionYearPerioddd(string _year,string _type);

        IEnvelope GetLeaveType(string _empId, string _clpId);
        /* My Info / Manager Info */
        IEnvelope GetAllAppreciationLetter();
        IEnvelope GetAllExplanationLetter();
        IEnvelope GetAllWarningLetter();
        IEnvelope GetAllGenCorrespondenceLetter();

        IEnvelope GetAllAppraisalFromDueDate(string _empId);
        IEnvelope GetAllAppraisalFromSchedule(string _empId);
        IEnvelope GetAllAppraisalFromOverDue(string _empId);

        IEnvelope GettAllEmpHasBirthDay();
        IEnvelope GetAllEmpEnrollments(string _empId);
        IEnvelope GetAllJobRequestByLoginUserDptId(string _empDptId);
        IEnvelope GetAllScheduledOfLoginUser(string _empId, string _todaydate);
        IEnvelope GetAllUpComingCourses();

        IEnvelope GetAllAppreciationLetterByEmpId(string empId);
 
        IEnvelope GetAllExplanationLetterByEmpId(string empId);
        IEnvelope GetAllWarningLetterByEmpId(string empId);
        IEnvelope GetAllGenCorrespondenceLetterByEmpId(string empId);

        IEnvelope GettInterViewScheduledByLoginUserDptID(string _dptId);
        IEnvelope GetAllInterViewScheduledByLoginUserDptID(string _dptId);

        /// <summary>
        /// Takes the same envelope shape as the other updates; only the parameter name differs.
        /// </summary>
        int UpdatePersonalInfo(IEnvelope _envelopeInsert);

        IEnvelope GetEmpPersonalInfoFromPending(string _empid);
        IEnvelope GetPersonalPendingData(string _empid);

        int UpdateEmpPrimaryContactInfo(IEnvelope _envelope);
        IEnvelope GetEmpPrimaryContactFromPending(string _empid);
        IEnvelope GetEmpPrimaryPendingData(string _empid);
        IEnvelope GetEmpRefNoFromPending(string _empid,string _screentag);
        int InsertSecContactPersonPending(IEnvelope _envelope);
        IEnvelope GetActualSecContactUnionPendinByEmpID(IEnvelope _envelope);
        int UpdateEmpSecondaryInfo(IEnvelope _envelope);
        int RemoveSecondaryInfoPending(IEnvelope _envelope);
        /// <summary>
        /// Names the table to read by string, followed by employee id and reference number, all as
        /// strings.
        /// </summary>
        IEnvelope GePendingDataByTableName(string _tableName, string _empid, string _refno);
        /*-------------------------Expatriat---------------------------------*/
        IEnvelope GetAllBank();
        int InsertExpatriatEmployee(IEnvelope _envelope);
        int EditExpatriatEmployee(IEnvelope _envelope);
        int RemoveExpatriatEmployee(IEnvelope _envelope);
        int GetNextExpatriatEmployeeSequenceId(string employeeId);
        IEnvelope GetExpatriatEmployeeByID(IEnvelope _envelope);
        IEnvelope GetAllExpatriatEmployee(RecordStatus _status);
        IEnvelope GetExpatriatEmpByCriteria(IEnvelope _envelope);
        IEnvelope GetBasicInfoExpatriateEmp(string _empId);
        /// <summary>
        /// Mixes key types: employee id as a string, sequence number as an int and period id as a
        /// string.
        /// </summary>
        IEnvelope GetExpatriateByEmpIDAndSeqNo(string _empId, int _seqNo, string _clpId);
        IEnvelope GetCurrentPeriodForExpatriate();
        IEnvelope GetExpatriateByEmpCode(string _empCode);

        /*--------------------------Employee References-------------------------*/
        int InsertEmpReferences(IEnvelope _envelope);
        int EditEmpReferences(IEnvelope _envelope);
        int RemoveEmpReferences(IEnvelope _envelope);
        int RemoveEmpReferencesBySeqNO(IEnvelope _envelope);
        int GetNextEmployeeReferenceId(string employeeId);
        IEnvelope GetAllEmployeeReference(RecordStatus _status);
        IEnvelope GetEmployeeReferenceByEmpID(IEnvelope _envelope);
        /// <summary>
        /// Keyed by an int id together with module, screen and table names passed as strings.
        /// </summary>
        IEnvelope GetEmailBodyFOrmatByID(int Id, string Module, string Screenname, string Tablename);
        IEnvelope GetEmpReferenceByEmpIDAndSeqNo(string empid, int seqno);
        int EditEmpReferencesEvidenceTag(IEnvelope _envelope);
        
        /* Custom Other Card Information */

        int InsertCustomOtherCardInfo(IEnvelope _envelope);
        int EditCustomOtherCardInfo(IEnvelope _envelope);
        int RemoveCustomOtherCardInfo(IEnvelope _envelope);
        int RemoveCustomOtherCardInfoBySeqNo(IEnvelope _envelope);
        int GetNextEmployeeCustomOtherCardInfoBySeqNo(string employeeId);
        IEnvelope GetCustomOtherCardInfoByEmpID(IEnvelope _envelope);
        IEnvelope GetTeamBoss(string _empID);

        IEnvelope GetDptAndDsgByLoginId(string _empID);

        #region Joson Data Get Mothods
        /*------------------------------ Employee Search for JASON Data ------------------------------*/
        IEnvelope GetCodesOfAllEmp();
        #endregion
        /* ---------------------Dynamic Query -------------------------------- */

        IEnvelope GetEmployeeByCriForRecommendation(string _cri);
        /// <summary>
        /// Takes query text as a string and returns its result in an envelope.
        /// GetEmpDynamicReportColumns, the matching member, is keyed by user id and report name
        /// instead.
        /// </summary>
        IEnvelope GetEmpDynamicReport(string _query);

        IEnvelope GetEmpCodeMin();
        IEnvelope GetEmpCodeMax();

        IEnvelope GetEmpDynamicReportColumns(string _userid,string _reportName);
        IEnvelope HrmsAuditLog_Report(string usrId, string _cri);


        /*-----------Employee Qualification--------------*/
        int EditEmployeeQualification(IEnvelope _envelope);
        IEnvelope SelectEmployeeQualificationById(string empId, string sequenceNo, string evidRefNo);
        IEnvelope SelectEmployeePendingQualiById(string empid, string SeqNo, string Refno);

        /* Emplolyee Documents */
        int InsertEmpDocuments(IEnvelope _envelope);
        int EditEmpDocuments(IEnvelope _envelope);
        IEnvelope GetEmpDocumentsByEmpID(string _EmpId);
        IEnvelope GetEmpDocumentsByEmpAndDocsId(IEnvelope _envelope);
        int RemoveEmpDocumentsByDocAndEmpId(IEnvelope _envelope);
        int RemoveEmpDocumentsByEmpId(IEnvelope _envelope);
        IEnvelope GetEmpDocumentsByEmpIDRights(string _empid);
        IEnvelope GetEmpDocumentsByImmediateRights(string _empid);
        IEnvelope GetImmediateRightsForPerformance();
        IEnvelope GetPerformanceDocForAdminGroup();
        /*  Employee Document Request */
        int GetMaxRequestId();
        int InsertDocumentRequest(IEnvelope _ev);
        int InsertDocumentRequestDetail(IEnvelope _ev);
        string GetUserIdByEmpId(string id);
        IEnvelope GetAllRequestDocument();
        IEnvelope GetMinRequestRecord(int id);
        int InsertEmpDocumentTemp(IEnvelope _ev);
        /// <summary>
        /// Turns an int request number into a document id string.
        /// </summary>
        string GetSpecificDocIdByReqNo(int Req_id);
        IEnvelope GetEmpDocByEmpIdAndDocId(string Empid, string DocId);
        int RemoveEmpDocumentTempByEmpId(IEnvelope _ev);
        IEnvelope GetEmpDocumentTempByEmpID(string emp_id);
        IEnvelope GetDocumentReqByDocId(string doc_id);
        int UpdateStatusDocReq(IEnvelope _ev);
        IEnvelope GetReqById(int reqId);
        int UpdatePostDocReq(IEnvelope _ev);
        /// <summary>
        /// The request id is an int and the employee id a string, in that order.
        /// </summary>
        IEnvelope GetRequestHistoryByReqId(int req_id,string emp_id);
        IEnvelope GetAllDocumentByImmediateRights();
        /*Document Request End*/


        /* Get Full Name with UserId*/
        IEnvelope GetEmployeeFullNameWithUserId();
        string GetEmployeeSectionByEmpId(string _empid);
        IEnvelope GetReportingType(IEnvelope _envelope);
        int CreateAssignJdU(IEnvelope _envelope);
        IEnvelope GetReportingTypeU(IEnvelope _envelope);
        int EditAssignJdU(IEnvelope _envelope);
        int RemoveEmployeeAssignJd(IEnvelope _envelope);
        IEnvelope GetReportingTypebyId(IEnvelope _envelope);
        IEnvelope GetAdminReportingbyId(IEnvelope _envelope);
        /// <summary>
        /// Here the reporting type id is a string and comes first. GetEmployeeReportingByEmpId
        /// takes it as an int after the employee id, and GetEmployeeByRTID takes an int alone, so
        /// watch both order and type when switching between them.
        /// </summary>
        IEnvelope GetEmployeeByReportingType(string _rtId, string _empId);
        string GetEmployeeReportingByEmpId(string _empId, int _rtId);

        /// <summary>
        /// Employee id first, then period id, both strings.
        /// </summary>
        IEnvelope GetByEmpPLacementByIdAndPeriod(string _empId, string _periodId);
        int UpdateRePortingAndJD(IEnvelope _envelope);
        int GetNextEmployeeMaxPlacementPeriod(string employeeId);
        IEnvelope GetEmployeeByRTID(int _rtId);
        IEnvelope GetEmpWhoHasNotImmediate(string _empID);
        IEnvelope GetFuncEmployeeByReportingType(string _rtId, string _empId);
        IEnvelope GetAllExperienceFunctionalArea();
        int GetnSetCurrentPeriod();
        IEnvelope ChangeReportingAllEmp(IEnvelope _envelope);
        IEnvelope ChangeReportingGradeWise();
        IEnvelope SelectiveGradefill(IEnvelope _envelope);
        IEnvelope EmployeeInfoSelection(IEnvelope _envelope);
        IEnvelope GetAdministrativeToEmployeeSelection(IEnvelope _envelope);
        /// <summary>
        /// The only member returning a double. It is keyed by employee code rather than employee
        /// id.
        /// </summary>
        double GetNetSalaryofEmployee(string Emp_code);

        /* Report Pay Slip */

        IEnvelope GetReportPaySlip(string _empCode, string _clpID, string _year);
        /// <summary>
        /// Returns a bool and takes no arguments. The hospital create and update members below take
        /// envelopes and return int.
        /// </summary>
        bool CheckIfHospitalIntregrate();
        int CreateHospitalEmployee(IEnvelope _envelope);
        int UpdateHospitalEmployee(IEnvelope _envelope);
        int UpdateHospitalEmpPlacement(IEnvelope _envelope);
        IEnvelope GetApprovalAuthority();
        /// <summary>
        /// Checks an RFID against a given employee id. IsEmployeeExistinHospRFID takes the RFID
        /// alone.
        /// </summary>
        bool IsRFIDExist(string emp_Id, string emp_rfid);
        bool IsEmployeeExist(string emp_code);
        bool IsEmployeeExistinHospRFID(string _rfid);
        IEnvelope GetPlacementForEmpInfo(string empCode);

        IEnvelope getEmpTrainingInfo(IEnvelope envlop);
        int insertEmployeeTrainning(IEnvelope env);
        /// <summary>
        /// Has the same string id in, int out shape as the GetNext members above. The training
        /// insert, edit and delete members around it take envelopes and return int.
        /// </summary>
        int getMaxSeqNo(string emp_id);
        int editEmployeeTrainig(IEnvelope env);
        int delteEmpTraining(IEnvelope env);
    }   
}
