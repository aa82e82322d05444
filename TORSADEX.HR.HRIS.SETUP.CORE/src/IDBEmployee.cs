/*
 * Declares the broadest employee contract, extending ICRUDOperations with many members. Most take
 * or return an IEnvelope, and the rest take plain id, period or year strings. Return types vary by
 * member: int for most writes, IEnvelope for reads, string for a few id lookups, bool for four
 * existence and integration checks, and double for one salary figure. Comment headings group
 * members for pending tables, dynamic reports, upload checks and a hospital integration. The
 * System import is needed only for the DateTime parameter.
 */
using TORSADEX.HR.HRIS.CORE;
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmployee : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetDataWithDetails(IEnvelope _envelope);
        IEnvelope GetCurrentGrossSal(IEnvelope _envelope);

        IEnvelope GetALLEmployeeByDeptID(IEnvelope _envelope);
        /// <summary>
        /// The parameter is an IEnvelope named _id, so the employee id is passed inside an envelope
        /// rather than as a string.
        /// </summary>
        IEnvelope SelectEmpAccessGroupByEmpId(IEnvelope _id);
        IEnvelope GetEmployeeByID(IEnvelope _envelope);
        int UpdateEmployeeUserID(IEnvelope _envelope);
        /// <summary>
        /// Is_UserID_Exist returns an IEnvelope rather than a bool, unlike IsEmployeeExist and
        /// IsRFIDExist further down, so callers read the answer from the envelope.
        /// </summary>
        IEnvelope Is_UserID_Exist(IEnvelope _envelope);
        int UpdateEmployeePlacement(IEnvelope _envelope);
        int UpdateAssignJD(IEnvelope _envelope);
        int InsertAssignJD(IEnvelope _envelope);
        /// <summary>
        /// Returns an int, the same type as the reqid parameter of GetMinRequestDocument and
        /// SelectSpecificDocIdbyReqNo.
        /// </summary>
        int SelectMaxDocReqId();
        int InsertDocumentRequest(IEnvelope _ev);
        int InsertDocumentRequestDetail(IEnvelope _ev);
        /// <summary>
        /// GetUserIdOfEmployee and SelectSpecificDocIdbyReqNo return a bare string rather than an
        /// envelope.
        /// </summary>
        string GetUserIdOfEmployee(string id);
        IEnvelope GetAllRequestDocument();
        IEnvelope GetMinRequestDocument(int reqid);
        string SelectSpecificDocIdbyReqNo(int reqid);
        IEnvelope SelectDocumentByEmpIdAndDocId(string empid, string doc_id);
        IEnvelope GetEmployeeByUserId(IEnvelope _envelope);
        int UpdateEmployee(IEnvelope _envelope);
        IEnvelope SelectEmployeeCodeByID(string _empId);
        IEnvelope SelectAllEmpForJsonData(string _code);
        IEnvelope GetEmployeeInfo(IEnvelope _envelope);
        IEnvelope GetEmployeeProbationInfo(IEnvelope _envelope);
        /// <summary>
        /// UpdateActionEmpProbation returns an IEnvelope, while the matching
        /// UpdateActionEmpPlacement and UpdateActionEmpSalary return int.
        /// </summary>
        IEnvelope UpdateActionEmpProbation(IEnvelope _envelope);
        int UpdateActionEmpPlacement(IEnvelope _envelope);
        int UpdateActionEmpSalary(IEnvelope _envelope);
        IEnvelope GetEmployeeByDeptSecLoc(IEnvelope _envelope);
        /// <summary>
        /// Takes a RecordStatus, the same parameter type that IDBEmpFamilyInfo.EMPCODE takes.
        /// </summary>
        IEnvelope GetAllEmployees(RecordStatus _status);
        IEnvelope GetEmpForSchGeneration(IEnvelope _envelope);
        IEnvelope SelectAllByTables();
        IEnvelope SelectAllByCriteria(IEnvelope _envelope);
        IEnvelope SelectAllEmployee();
        IEnvelope GetAllClearanceEmployee();
        IEnvelope SelectEmployeePlacement(IEnvelope _envelope);
        IEnvelope SelectEmployeeQualification(IEnvelope _envelope);
        IEnvelope SelectEmployeeQualificationReport(IEnvelope _envelope);
        IEnvelope SelectEmployeeExperience(IEnvelope _envelope);
        IEnvelope SelectEmployeeDrivingLicense(IEnvelope _envelope);
        IEnvelope SelectEmployeeDrivingLicenseReport(IEnvelope _envelope);
        IEnvelope SelectEmployeeHealthHistory(IEnvelope _envelope);
        IEnvelope SelectEmployeeSkills(IEnvelope _envelope);
        IEnvelope SelectEmployeePassPort(IEnvelope _envelope);
        IEnvelope SelectEmployeePassPortReport(IEnvelope _envelope);
        IEnvelope SelectEmployeeDataCollectionByEmpID(IEnvelope _envelope);
        /// <summary>
        /// Both ids are strings, course first and institute second.
        /// </summary>
        IEnvelope SelectEmployeeByCourseID(string courseID, string instituteID);
        IEnvelope SelectEmployeeForJD(IEnvelope _envelope);
        IEnvelope SelectAllEmp();
        IEnvelope SelectImmediateByCurrentUserID(string _userID);
        IEnvelope GetEmployeeDeparmentByEmpId(string _empId);
        IEnvelope SelectImmediateByCurrentEmpID(string _empID);
        IEnvelope SelectEmployeeEmailByID(string _empId);
        IEnvelope SelectEmpAllInfoByID(IEnvelope _envelope);
        IEnvelope ActiveEmployeeLogined();
        IEnvelope SelectEmpByCriteria(IEnvelope _envelope);
        IEnvelope SelectEmpByCriterias(IEnvelope _envelope);
        IEnvelope SelectEmployeeFullName();
        IEnvelope SelectEmployeeFullNameForWorkFlow();
        IEnvelope SelectFullNameByID(IEnvelope _envelope);
        IEnvelope SelectEmpAllInfoWithAliasByID(IEnvelope _envelope);
        /// <summary>
        /// String here is the System.String type, identical to string. All three keys are strings
        /// in the order employee id, sequence number, evidence reference number, unlike the int
        /// sequence numbers used elsewhere.
        /// </summary>
        IEnvelope SelectEmployeeQualificationById(String empId, String sequenceNo, String evidRefNo);
        IEnvelope SelectEmployeePendingQualiById(String empid, String SeqNo, String Refno);
        IEnvelope SelectQualification(IEnvelope _envelope);
        IEnvelope SelectEmpFullNameByCriteria(IEnvelope _envelope);
        IEnvelope SelectEmployeeClearanceReport(IEnvelope _envelope);
        IEnvelope SelectAllEmployeeFullNameForWorkFlow();
        IEnvelope SelectRptVuEmployee(string _empid);
        IEnvelope GetByCandidateID(IEnvelope _envelope);
        /// <summary>
        /// The only DateTime parameter in the contract, and the reason this file imports System.
        /// </summary>
        IEnvelope SelectTotalNoOfEmployeeByCurrentDate(DateTime _currentyear);
        IEnvelope SelectTargetAchievment();
        IEnvelope SelectTopPerformers();
        IEnvelope SelectTurnOverByDepartments();
        IEnvelope SelectInternalEmployeePhoneDirectory(IEnvelope _envelope);
        int UpdateEmployeePhoneDirectory(IEnvelope _envelope);
        int UpdateEmployeePrimaryContact(IEnvelope _envelope);
        IEnvelope SelectPrimaryInfoByCurrentUser(string _userID);
        IEnvelope SelectEmploymentInfoOfCurrentUser(IEnvelope _envelope);
        IEnvelope SelectEmploymentInfoOfCurrentUserReport(IEnvelope _envelope);
        IEnvelope SelectEmpBenefitsInfoOfCurrentUser(IEnvelope _envelope);
        IEnvelope SelectEmpBenefitsInfoOfCurrentUserReport(IEnvelope _envelope);
        /// <summary>
        /// Takes the employee id first and then a _cri string.
        /// </summary>
        IEnvelope SelectEmployeeFundType(string EmpId, string _cri);
        int UpdateEmpPersonalInfo(IEnvelope _envelope);
        int UpdateEmpDrivLicenseInfo(IEnvelope _envelope);
        int UpdateEmpPassportInfo(IEnvelope _envelope);
        int UpdateEmpQualificationInfo(IEnvelope _envelope);
        IEnvelope SelectEmpPersonalInfo(string _empid);
        IEnvelope SelectEmpPersonalInfoReport(string _empid);
        IEnvelope SelectCalenderPeriodID(IEnvelope _envelope);  
        /// <summary>
        /// Period ids and the year are strings here, while _payroll is the only int argument among
        /// the report members.
        /// </summary>
        IEnvelope SelectReportEarningDeduction(string _empId, string _clpId, string _year, int _payroll);
        IEnvelope SelectReportLeaveInfoCurrent(string _empId, string _clpId);
        /// <summary>
        /// Takes four strings in the same order as SelectReportLeaveInfo: employee, start period,
        /// end period, then a single period id.
        /// </summary>
        IEnvelope SelectReportLeaveDetail(string _empId, string _startclpId, string _endclpid, string _clpid);  
        IEnvelope SelectLeaveType(string _empId, string _clpId);
        IEnvelope SelectReportLeaveInfoUptoPreMonth(string _empId, string _startclpId, string _endclpId);
        /// <summary>
        /// The _type string comes before the period id, the reverse of
        /// SelectDescriptionYearPeriodddd, which takes the year before the type.
        /// </summary>
        IEnvelope SelectCalenderPeriodRange(string _type, string _clpid);
        IEnvelope SelectReportLoanInformation(string _empId, string _clpId,string year);
        IEnvelope SelectReportProvidentFund(string _empId, string _clpId,string _year);
        IEnvelope SelectPrimaryInfoByCurrentUserForReport(string _empID);
        IEnvelope SelectReportLeaveInfo(string _empId, string _startclpId, string _endclpId, string _clpId);
        IEnvelope SelectPendingLeaves();
        IEnvelope SelectDescriptionYearPeriodddd(string _year, string _type);
        IEnvelope SelectAllAppreciationLetter();
        IEnvelope SelectAllExplanationLetter();
        IEnvelope SelectAllWarningLetter();
        IEnvelope SelectAllGenCorrespondenceLetter();
        IEnvelope SelectAllAppraisalFromDueDate(string _empId);
        IEnvelope SelectAllAppraisalFromSchedule(string _empId);
        IEnvelope SelectAllAppraisalFromOverDue(string _empId);
        IEnvelope SelectAllEmpHasBirthDay();
        IEnvelope SelectAllEmpEnrollments(string _empId);
        IEnvelope SelectAllJobRequestByLoginUserDptId(string _empDptId);
        IEnvelope SelectAllScheduledOfLoginUser(string _empId, string _todaydate);
        IEnvelope SelectAllUpComingCourses();
        IEnvelope SelectAllAppreciationLetterByEmpId(string empId);
        IEnvelope SelectAllExplanationLetterByEmpId(string empId);
        IEnvelope SelectAllWarningLetterByEmpId(string empId);
        IEnvelope SelectAllGenCorrespondenceLetterByEmpId(string empId);
       
        // CV Pending Employees Methods
        IEnvelope SelectInterViewScheduledByLoginUserDptID(string _dptId);
        IEnvelope SelectAllInterViewScheduledByLoginUserDptID(string _dptId);

        // Personal Information's Pending Table Methods
        int CreatePending(IEnvelope _envelope);
        /// <summary>
        /// CreateApproved and CreateRejected have the same envelope-in, int-out shape as
        /// CreatePending above.
        /// </summary>
        int CreateApproved(IEnvelope _envelope);
        int CreateRejected(IEnvelope _envelope);
        int UpdateEmpPersonalInfoInPendingTable(IEnvelope _envelope);
        IEnvelope SelectEmpPersonalInfoFromPending(string _empid);
        IEnvelope SelectPersonalPendingData(string _empid);
        
        // Primary Info's Pending Table Methods
        int UpdateEmpPrimaryContactInPending(IEnvelope _envelope);
        IEnvelope SelectEmpPrimaryContactFromPending(string _empid);
        IEnvelope SelectEmpPrimaryPendingData(string _empid);
        /// <summary>
        /// Takes a _screentag string after the employee id.
        /// </summary>
        IEnvelope SelectEmpRefNoFromPending(string _empid, string _screentag);

        // Common Methods For Pending Tables
        IEnvelope SelectPendingDataByTableName(string _tableName, string _empid, string _refno);
        int UpdateEmpPersonalInfoInActualTable(IEnvelope _envelope);
        int UpdateEmpPrimaryContactInActualTable(IEnvelope _envelope);
        /// <summary>
        /// Takes only an envelope, so any table or id it acts on must be carried inside it.
        /// </summary>
        int DeleteFromPendingByID(IEnvelope _envelope);

        IEnvelope SelectAllBank();
        IEnvelope SelectTeamBoss(string _empID);
        IEnvelope SelectDptAndDsgByLoginId(string _empID);
        IEnvelope SelectCodesOfAllEmp();
        IEnvelope SelectEmployeeByCriForRecommendation(string _cri);

        //For Dynamic Query -------------------------->
        IEnvelope SelectEmpDynamicReport(string _query);
        IEnvelope SelectEmpCodeMin();
        IEnvelope SelectEmpCodeMax();
        /// <summary>
        /// Takes the user id first and then the report name.
        /// </summary>
        IEnvelope SelectEmpDynamicReportColumns(string _userid,string _reportName);
        /// <summary>
        /// Takes a user id and a _cri string, in the same position that SelectEmployeeFundType
        /// gives its _cri argument.
        /// </summary>
        IEnvelope HrmsAuditLog_Report(string usrId, string _cri);

        //Checking for employee upload
        int SelectNICByEmpCode(string nic, string emp_code);
        /// <summary>
        /// Takes the account number first and the employee code second, the same order
        /// SelectNICByEmpCode uses.
        /// </summary>
        int CheckMultipleBankAccountNo(string accNo, string emp_code);
        IEnvelope GetAllEmpDataByCode(string _empid);
        /// <summary>
        /// These three members take only an employee code string and return an int.
        /// </summary>
        int UpdatePendingEmployeeStatus(string _code);
        int UpdateEmployeeCode(string _code);
        int RejectPendingEmployees(string _code);

        IEnvelope GetEmails(IEnvelope _env);
        int UpdateEmployeeQualification(IEnvelope _envelope);
        IEnvelope SelectEmployeeFullNameWithUserId();
        IEnvelope SelectEmployeeDataCollectionByCri(IEnvelope _envelope);
        IEnvelope GetEmployeeSectionByEmpId(string _empId);
        /// <summary>
        /// Takes no argument and returns an int.
        /// </summary>
        int  SelectGetnSetCurrentPeriod1();
        /// <summary>
        /// Returns a double, the only member in the contract with a floating-point result.
        /// </summary>
        double SelectNetSalaryofEmployee(string Emp_code);
        /// <summary>
        /// Takes the employee code, period id and year, all as strings.
        /// </summary>
        IEnvelope SelectReportPaySlip(string _empCode, string _clpID, string _year);

        //******************* For Hospital Fingerprint Integration *********************//
        bool CheckIfHospitalIntregrate();
        /// <summary>
        /// The three hospital writes share the envelope-in, int-out shape of the main create and
        /// update members.
        /// </summary>
        int CreateHospitalEmployee(IEnvelope _envelope);
        int UpdateHospitalEmployee(IEnvelope _envelope);
        int UpdateHospitalEmpPlacement(IEnvelope _envelope);
        /// <summary>
        /// Takes no argument and returns an IEnvelope.
        /// </summary>
        IEnvelope GetApprovalAuthority();

        //for RFDI and employee existing
        bool IsRFIDExist(string emp_Id, string emp_rfid);
        /// <summary>
        /// IsEmployeeExist and IsEmployeeExistinHospRFID each take a single string and return a
        /// bool.
        /// </summary>
        bool IsEmployeeExist(string emp_code);
        bool IsEmployeeExistinHospRFID(string _rfid);
        IEnvelope GetPlacementForEmpInfo(string empCode);
    }
}
