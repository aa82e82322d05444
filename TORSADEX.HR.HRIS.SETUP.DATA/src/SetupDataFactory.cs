/*
 * Gives callers a data-access object for each setup entity, with one static method per entity that
 * builds a new instance on every call. Most methods are typed as ICRUDOperations, so members
 * beyond that interface, such as Ethnicity.SelectRecords or Qualification.SelectMaxCode, need a
 * cast before use. The factory holds no fields and caches nothing, so instances are never shared
 * between callers. Assessor, Ethnicity and Qualification also keep no fields and open a Database
 * on each call. A few methods return other interfaces, and some method names map to classes with
 * different names.
 */
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;

    public static class SetupDataFactory
    {
        #region Methods

        /// <summary>
        /// Every method below has this shape: it constructs an instance with no arguments and
        /// returns it. The caller owns the object and may drop it after one use, and since the
        /// result comes from new, no method returns null.
        /// </summary>
        public static ICRUDOperations GetInstallationParameter()
        {
            return new InstallationParameter();
        }

        public static ICRUDOperations GetFunctionalArea()
        {
            return new FunctionalArea();
        }

        public static ICRUDOperations GetJobTitle()
        {
            return new JobTitle();
        }

        public static ICRUDOperations GetAssesmentFormType()
        {
            return new AssesmentFormType();
        }

        public static ICRUDOperations GetSkillType()
        {
            return new SkillType();
        }

        /// <summary>
        ///     GetContractType
        /// </summary>
        /// <returns></returns>
        public static ICRUDOperations GetContractType()
        {
            return new ContractType();
        }

        /// <summary>
        /// Qualification's SelectQualificationIDbyName and SelectMaxCode are not reachable through
        /// this return type without a cast.
        /// </summary>
        public static ICRUDOperations GetQualification()
        {
            return new Qualification();
        }

        public static ICRUDOperations GetQualificationGrade()
        {
            return new QualificationGrade();
        }

        public static ICRUDOperations GetQualificationLevel()
        {
            return new QualificationLevel();
        }

        public static ICRUDOperations GetBusinessNature()
        {
            return new BusinessNature();
        }

        public static ICRUDOperations GetEmployeeType()
        {
            return new EmployeeType();
        }

        public static ICRUDOperations GetRejectionReason()
        {
            return new RejectionReason();
        }

        public static ICRUDOperations GetCourseType()
        {
            return new CourseType();
        }

        public static ICRUDOperations GetCompetency()
        {
            return new Competency();
        }

        public static ICRUDOperations GetDepartment()
        {
            return new Department();
        }

        public static ICRUDOperations GetSection()
        {
            return new Section();
        }

        public static ICRUDOperations GetProject()
        {
            return new Project();
        }

        public static ICRUDOperations GetLocation()
        {
            return new Location();
        }

        public static ICRUDOperations GetCourseLevel()
        {
            return new CourseLevel();
        }

        public static ICRUDOperations GetCourseCategory()
        {
            return new CourseCategory();
        }

        public static ICRUDOperations GetInstitute()
        {
            return new Institute();
        }

        public static ICRUDOperations GetCity()
        {
            return new City();
        }

        public static ICRUDOperations GetSkills()
        {
            return new Skills();
        }

        public static ICRUDOperations GetSalaryGroup()
        {
            return new SalaryGroup();
        }

        public static ICRUDOperations GetLeaveGroup()
        {
            return new LeaveGroup();
        }

        public static ICRUDOperations GetShift()
        {
            return new Shift();
        }

        public static ICRUDOperations GetDesignation()
        {
            return new Designation();
        }

        public static ICRUDOperations GetEmpFamilyInfo()
        {
            return new EmpFamilyInfo();
        }

        public static ICRUDOperations GetAccessGroup()
        {
            return new AccessGroup();
        }

        public static ICRUDOperations GetGrade()
        {
            return new Grade();
        }

        /// <summary>
        /// The Assessor object throws NotSupportedException from Activate and Deactivate, so
        /// callers should use only Create, Update, Delete and the two selects.
        /// </summary>
        public static ICRUDOperations GetAssessor()
        {
            return new Assessor();
        }

        /// <summary>
        /// This is the employee CRUD object; GetEmployeeSynch and GetEmployeeDetail below return
        /// different classes.
        /// </summary>
        public static ICRUDOperations GetEmployee()
        {
            return new Employee();
        }

        public static ICRUDOperations GetCalenderPeriod()
        {
            return new CalenderPeriod();
        }

        /// <summary>
        ///     InsurancePlan
        /// </summary>
        /// <returns></returns>
        public static ICRUDOperations GetInsurancePlan()
        {
            return new InsurancePlan();
        }

        public static ICRUDOperations GetOffDays()
        {
            return new OffDays();
        }

        public static ICRUDOperations GetCompany()
        {
            return new Company();
        }

        public static ICRUDOperations GetCountry()
        {
            return new Country();
        }

        public static ICRUDOperations GetEmployeePassport()
        {
            return new EmployeePassport();
        }

        public static ICRUDOperations GetEmployeeDrivingLicense()
        {
            return new EmployeeDrivingLicense();
        }

        public static ICRUDOperations GetEmployeeHealthHistory()
        {
            return new EmployeeHealthHistory();
        }

        public static ICRUDOperations GetEmployeeContactPerson()
        {
            return new EmployeeContactPerson();
        }

        public static ICRUDOperations GetEmployeeQualification()
        {
            return new EmployeeQualification();
        }

        public static ICRUDOperations GetEmployeeExperience()
        {
            return new EmployeeExperience();
        }

        public static ICRUDOperations GetEmployeeSkills()
        {
            return new EmployeeSkills();
        }

        public static ICRUDOperations GetEmployeeGrade()
        {
            return new EmployeeGrade();
        }

        public static ICRUDOperations GetTrainingCostHead()
        {
            return new TrainingCostHead();
        }
        public static ICRUDOperations GetCourse()
        {
            return new Course();
        }

        public static ICRUDOperations GetCourseDetail()
        {
            return new CourseDetail();
        }

        public static ICRUDOperations GetTrainingResource()
        {
            return new TrainingResource();
        }

        public static ICRUDOperations GetEvaluationSection()
        {
            return new EvaluationSection();
        }

        public static ICRUDOperations GetLanguage()
        {
            return new Language();
        }

        public static ICRUDOperations GetFrequency()
        {
            return new Frequency();
        }

        public static ICRUDOperations GetReligion()
        {
            return new Religion();
        }

        public static ICRUDOperations GetMaritalStatus()
        {
            return new MaritalStatus();
        }

        public static ICRUDOperations GetGender()
        {
            return new Gender();
        }

        public static ICRUDOperations GetEmployeePlacement()
        {
            return new EmployeePlacement();
        }

        public static ICRUDOperations GetPayRollSalMaster()
        {
            return new PayRollSalMaster();
        }

        /// <summary>
        /// Returns WJCompany, a class separate from the Company returned by GetCompany.
        /// </summary>
        public static ICRUDOperations GetWJCompany()
        {
            return new WJCompany();
        }

        public static ICRUDOperations GetTeam()
        {
            return new Team();
        }

        public static ICRUDOperations GetMember()
        {
            return new Member();
        }

        public static ICRUDOperations GetModule()
        {
            return new Module();
        }

        public static ICRUDOperations GetHRMSTable()
        {
            return new HRMSTable();
        }

        public static ICRUDOperations GetHRMSSynclog()
        {
            return new HRMSSynclog();
        }

        /// <summary>
        /// Returns WJInstitute, a class separate from the Institute returned by GetInstitute.
        /// </summary>
        public static ICRUDOperations GetWJInstitute()
        {
            return new WJInstitute();
        }

        public static ICRUDOperations GetLeavingReason()
        {
            return new LeavingReason();
        }

        public static ICRUDOperations GetRating()
        {
            return new Rating();
        }

        public static ICRUDOperations GetTNDConfiguration()
        {
            return new TNDConfiguration();
        }

        public static ICRUDOperations GetEmployeeEvidence()
        {
            return new EmployeeEvidence();
        }

        public static ICRUDOperations GetScreenSettings()
        {
            return new ScreenSettings();
        }

        public static ICRUDOperations GetExpatriatEmployee()
        {
            return new ExpatriatEmployee();
        }

        public static ICRUDOperations GetEmployeeReferences()
        {
            return new EmployeeReferences();
        }

        public static ICRUDOperations GetEmpReferenceEvidence()
        {
            return new EmpReferenceEvidence();
        }

        public static ICRUDOperations GetEmployeeCustomCardInfo()
        {
            return new EmployeeCustomCardInfo();
        }

        public static ICRUDOperations GetCustomCardType()
        {
            return new CustomCardType();
        }
        public static ICRUDOperations GetEmployeeGroup()
        {
            return new EmployeeGroup();
        }
        public static ICRUDOperations GetEmployeeGroupDetail()
        {
            return new EmployeeGroupDetail();
        }
        public static ICRUDOperations GetAlertConfig()
        {
            return new AlertConfig();
        }

       /// <summary>
       /// Returns AlertConfigGroupDetail; the employee-level counterpart comes from
       /// GetAlertConfigEmployeeDetail just below.
       /// </summary>
       public static ICRUDOperations GetAlertConfigDetail()
        {

            return new AlertConfigGroupDetail();
        }
       public static ICRUDOperations GetAlertConfigEmployeeDetail()
       {

           return new AlertConfigEmployeeDetail();
       }

        public static ICRUDOperations GetEmployeeDocuments()
        {
            return new EmployeeDocuments();
        }

        public static ICRUDOperations GetEmployeeAssignJd()
        {
            return new EmployeeAssignJd();
        }

        public static ICRUDOperations GetBloodGroup()
        {
            return new BloodGroup();
        }

        public static ICRUDOperations GetFeedBack()
        {
            return new FeedBack();
        }

        public static ICRUDOperations GetPlanSetup()
        {
            return new PlanSetup();
        }

        /// <summary>
        /// Ethnicity throws NotSupportedException from SelectByID, so single rows must be picked
        /// from SelectAll or EthnicityTitle. Its SelectRecords and EthnicityTitle need a cast from
        /// ICRUDOperations before use.
        /// </summary>
        public static ICRUDOperations GetEthnicity()
        {
            return new Ethnicity();
        }

        /// <summary>
        /// Returns the class Slanguage, which is distinct from the Language returned by
        /// GetLanguage.
        /// </summary>
        public static ICRUDOperations GetSLanguage()
        {
            return new Slanguage();
        }

        public static ICRUDOperations GetDocuments()
        {
            return new Documents();
        }

        /// <summary>
        /// Typed as IDBGetLabelNames rather than ICRUDOperations, so callers see only that
        /// interface's members. Here new builds the GetLabels class; it does not call this method
        /// again.
        /// </summary>
        public static IDBGetLabelNames GetLabels()
        {
            return new GetLabels();
        }

        public static ICRUDOperations GetDisciplinary()
        {
            return new Disciplinary();
        }

        /// <summary>
        /// Builds the same Documents class as GetDocuments, so both methods give equivalent
        /// objects.
        /// </summary>
        public static ICRUDOperations GetEmployeeDocById()
        {
            return new Documents();
        }

        public static ICRUDOperations GetEmployeeSynch()
        {
            return new EmployeeSynch();
        }

        /// <summary>
        /// Function to get dynamic reports of employee
        /// </summary>
        /// <returns></returns>
        public static IDBEmployeeDynamicReport GetEmployeeDetail()
        {
            // The object is an EmpDynamicReport exposed as IDBEmployeeDynamicReport; the employee
            // CRUD object comes from GetEmployee instead.
            return new EmpDynamicReport();
        }

        /// <summary>
        /// Get Staff Loan Method
        /// </summary>
        /// <returns></returns>
        public static IDBStaffLoan GetStaffLoan()
        {
            // Like GetWorkingFrom below, this is typed to its own interface instead of
            // ICRUDOperations, so it is not interchangeable with the other factory results.
            return new StaffLoan();
        }

        /// <summary>
        /// Get Working From Method
        /// </summary>
        /// <returns></returns>
        public static IDBWorkingFrom GetWorkingFrom()
        {
            return new WorkingFrom();
        }

        /// <summary>
        /// The name starts with a lower-case letter, and the method returns EmployeeTraining.
        /// </summary>
        public static ICRUDOperations getTraining()
        {
            return new EmployeeTraining();
        }

        public static ICRUDOperations GetPasswordPolicy()
        {
            return new PasswordPolicy();
        }

        /// <summary>
        /// Builds ChangePasswordPolicy, a class separate from the PasswordPolicy that
        /// GetPasswordPolicy returns.
        /// </summary>
        public static ICRUDOperations GetChangePasswordPolicy()
        {
            return new ChangePasswordPolicy(); 
        }

        /// <summary>
        /// Returns the class EmployeeCard, whose name differs from the method's.
        /// </summary>
        public static ICRUDOperations GetEmployeeCardData()
        {
            return new EmployeeCard();
        }

        #endregion
    }
}
