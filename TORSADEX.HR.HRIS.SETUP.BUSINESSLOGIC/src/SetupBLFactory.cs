/*
 * Maps each setup master record to a handler object. Every public getter constructs a new concrete
 * class and returns it as an interface: either the general IBLOperations or a record-specific one
 * such as IBLEmployee, IBLCompany or IBLShift. The class has no fields, so getters can be called
 * in any order and any number of times. Several concrete classes are reachable through two getters
 * with different return interfaces, which shows the same class implements both. Callers choose the
 * getter whose interface exposes the members they need.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
   /// <summary>
   /// Static factory that hands the setup screens a handler for each master record, so callers
   /// depend only on the returned interface and not on a concrete class.
   /// </summary>
   public static class SetupBLFactory
    {

        /// <summary>
        /// Every getter builds a fresh handler on each call, so no state is shared between callers
        /// or between requests.
        /// </summary>
        public static IBLOperations GetInstallationParameter()
        {
            // Callers only see IBLOperations, so the concrete InstallationParameter can be swapped
            // here without touching them, as long as the replacement implements that interface.
            return new InstallationParameter();
        }

        public static IBLOperations GetFunctionalArea()
        {
            return new FunctionalArea();
        }

        public static IBLOperations GetJobTitle()
        {
            return new JobTitle();
        }

        public static IBLOperations GetSkillType()
        {
            return new SkillType();
        }

        public static IBLQualification GetQualification()
        {
            // Qualification comes back as IBLQualification, while the grade and level getters
            // return IBLOperations, so only this handler exposes the members declared on
            // IBLQualification.
            return new Qualification();
        }

        /// <summary>
        /// Returns the same handler type as GetQualificationGrade; both names stay in place because
        /// callers may use either spelling.
        /// </summary>
        public static IBLOperations GetQualifciationGrade()
        {
            // This builds the same class as GetQualificationGrade. Changing the class in one
            // getter but not the other would make the two spellings return different handlers.
            return new QualificationGrade();
        }

        public static IBLOperations GetQualificationLevel()
        {
            return new QualificationLevel();
        }

      

        public static IBLOperations GetAssesmentFormType()
        {
            return new AssesmentFormType();
        }

        public static IBLOperations GetContractType()
        {
            return new ContractType();
        }

        public static IBLOperations GetBusinessNature()
        {
            return new BusinessNature();
        }

        public static IBLEmployeeType GetEmployeeType()
        {
            // EmployeeType is returned through its own IBLEmployeeType interface rather than the
            // generic one, so callers get that interface's member set.
            return new EmployeeType();
        }

        public static IBLOperations GetRejectionReason()
        {
            return new RejectionReason();
        }

        public static IBLOperations GetCourseType()
        {
            return new CourseType();
        }

        public static IBLOperations GetCompetency()
        {
            return new Competency();
        }

        /// <summary>
        /// The concrete class name is spelled with a capital N in its second letter, and the return
        /// must match that spelling as written.
        /// </summary>
        public static IBLInsurancePlan GetInsurancePlan()
        {
            return new INsurancePlan();
        }


        public static IBLEmpFamilyInfo GetEmpFamInfo()
        {
            // The getter name shortens the record to EmpFamInfo, but the class it constructs is
            // EmpFamilyInfo.
            return new EmpFamilyInfo();
        }

        public static IBLDepartment GetDepartment()
        {
            return new Department();
        }

        public static IBLSection GetSection()
        {
            return new Section();
        }

        public static IBLLocation GetLocation()
        {
            return new Location();
        }

        public static IBLOperations GetProject()
        {
            return new Project();
        }

        public static IBLOperations GetCourseLevel()
        {
            return new CourseLevel();
        }

        public static IBLOperations GetQualificationGrade()
        {
            // Each call yields a new object, so a handler from this getter and one from
            // GetQualifciationGrade are never the same instance even though their class matches.
            return new QualificationGrade();
        }

        public static IBLOperations GetCourseCategory()
        {
            return new CourseCategory();
        }

        public static IBLOperations GetInstitute()
        {
            return new Institute();
        }

        public static IBLOperations GetCity()
        {
            return new City();
        }

        public static IBLOperations GetSkills()
        {
            return new Skills();
        }

        public static IBLSalaryGroup GetSalaryGroup()
        {
            return new SalaryGroup();
        }

        public static IBLOperations GetLeaveGroup()
        {
            return new LeaveGroup();
        }

        public static IBLShift GetShift()
        {
            return new Shift();
        }

        public static IBLDesignation GetDesignation()
        {
            return new Designation();
        }

        public static IBLOperations GetAccessGroup()
        {
            return new AccessGroup();
        }

        public static IBLOperations GetGrade()
        {
            return new Grade();
        }

        public static IBLOperations GetAssessor()
        {
            return new Assessor();
        }

        public static IBLCompany GetCompany()
        {
            return new Company();
        }

        public static IBLEmployee GetEmployee()
        {
            // Employee is returned here as IBLEmployee, and GetEmployee1 returns the same class as
            // IBLOperations. Employee therefore implements both interfaces, and the getter chosen
            // decides which members the caller can reach at compile time.
            return new Employee();
        }

        /// <summary>
        /// Returns the same Employee handler as GetEmployee, so both calls behave the same way.
        /// </summary>
        public static IBLOperations GetEmployee1()
        {
            // Each call constructs a new Employee, independent of any object obtained through
            // GetEmployee.
            return new Employee();
        }

        public static IBLOperations GetCountry()
        {
            return new Country();
        }

        public static IBLCalenderPeriod GetCalenderPeriod()
        {
            // CalenderPeriod keeps this spelling in the getter, the interface and the class, so
            // all three must stay in step.
            return new CalenderPeriod();
        }

        public static IBLEmployeeGrade GetEmployeeGrade()
        {
            return new EmployeeGrade();
        }
        

        public static IBLOperations GetTrainingCostHead()
        {
            return new TrainingCostHead();
        }

        

        public static IBLCourse GetCourse()
        {
            return new Course();
        }

        public static IBLOperations GetTrainingResource()
        {
            return new TrainingResource();
        }


        public static IBLOperations GetEvaluationSection()
        {
            return new EvaluationSection();
        }

        public static IBLOperations GetLanguage()
        {
            return new Language();
        }

        public static IBLOperations GetFrequency()
        {
            return new Frequency();
        }

        public static IBLOperations GetReligion()
        {
            return new Religion();
        }

        public static IBLMaritalStatus GetMaritalStatus()
        {
            return new MaritalStatus();
        }

        public static IBLGender GetGender()
        {
            return new Gender();
        }


        public static IBLOperations GetWJCompany()
        {
            // WJCompany is a different class from the Company that GetCompany builds, and it is
            // exposed only through IBLOperations rather than IBLCompany.
            return new WJCompany();
        }

        public static IBLOperations GetTeam()
        {
            return new Team();
        }


        public static IBLMembers GetMember()
        {
            // The getter and class are singular (Member) while the interface is plural
            // (IBLMembers).
            return new Member();
        }

        public static IBLModule GetModule()
        {
            return new Module();
        }

        public static IBLOperations GetHRMSTable()
        {
            return new HRMSTable();
        }

        public static IBLHRMSSynlog GetHRMSSynclog()
        {
            // The interface is spelled IBLHRMSSynlog while the getter and class use Synclog. These
            // names are used exactly as declared.
            return new HRMSSynclog();
        }

        public static IBLOperations GetWJInstitute()
        {
            // WJInstitute is a separate class from the Institute returned by GetInstitute; both
            // come back as IBLOperations.
            return new WJInstitute();
        }

        public static IBLOperations GetLeavingReason()
        {
            return new LeavingReason();
        }

        public static IBLOperations GetRating()
        {
            return new Rating();
        }

        public static IBLOperations GetTNDConfiguration()
        {
            return new TNDConfiguration();
        }

        public static IBLOperations GetEmployeeEvidence()
        {
            return new EmployeeEvidence();
        }

        public static IBLOperations GetScreenSettings()
        {
            return new ScreenSettings();
        }

        public static IBLEmpReferenceEvidence GetEmpReferenceEvidence()
        {
            return new EmpReferenceEvidence();
        }

        public static IBLOperations GetCustomCardType()
        {
            return new CustomCardType();
        }

        public static IBLEmployeeGroup GetEmployeeGroup()
        {
            return new EmployeeGroup();
        }

        public static IBLAlertConfig GetAlertConfig()
        {
            return new AlertConfig();
        }

        public static IBLOperations GetBloodGroup()
        {
            return new BloodGroup();
        }

        public static IBLOperations GetFeedBack()
        {
            return new FeedBack();
        }

        public static IBLOperations GetPlanSetup()
        {
            return new PlanSetup();
        }

        /// <summary>
        /// The getter name ends in Setup, but the handler it builds is OffDays.
        /// </summary>
        public static IBLOffDays GetOffDaysSetup()
        {
            return new OffDays();
        }

        public static IBLOperations GetEthnicity()
        {
            return new Ethnicity();
        }

        public static IBLSLanguage GetSLanguage()
        {
            return new SLanguage();
        }
        public static IBLOperations GetDocuments()
        {
            // Documents is also built by GetEmployeeDocById, where it is returned as IBLDocument.
            // This getter exposes the same class through IBLOperations instead.
            return new Documents();
        }

        /// <summary>
        /// Unlike most getters here, this one returns IBLLabelNames rather than IBLOperations, so
        /// callers get a different set of methods.
        /// </summary>
        public static IBLLabelNames GetLabel()
        {
            // The concrete type constructed here is a class named GetLabels, despite its verb-like
            // name, and it must implement IBLLabelNames for this return to compile.
            return new GetLabels();
        }

        public static IBLDisciplinary GetDisciplinary()
        {
            return new Disciplinary();
        }

        /// <summary>
        /// Returns the same Documents handler as GetDocuments; the lookup by ID is made through
        /// that handler.
        /// </summary>
        public static IBLDocument GetEmployeeDocById()
        {
            // The object is a new Documents instance, separate from any obtained through
            // GetDocuments.
            return new Documents();
        }


        public static IBLOperations GetSynchEmp()
        {
            // The getter name reads SynchEmp, but the class it constructs is EmployeeSynch,
            // returned as IBLOperations.
            return new EmployeeSynch();
        }

        /// <summary>
        /// Returns IBLEmployeeDynamicReport rather than IBLOperations, so callers get the report
        /// members instead of the CRUD set.
        /// </summary>
        public static IBLEmployeeDynamicReport GetEmployeeDetail()
        {
            // The class is EmpDynamicReport, so searching by the getter name GetEmployeeDetail
            // will not find it.
            return new EmpDynamicReport();
        }

        public static IBLOperations GetStaffLoan()
        {
            return new StaffLoan();
        }

        public static IBLWorkingFrom GetWorkingFrom()
        {
            return new WorkingFrom();
        }

        public static IBLOperations GetPasswordPolicy()
        {
            // PasswordPolicy is exposed through IBLOperations. ChangePasswordPolicy, returned by
            // the next getter, is a different class with its own IBLChangePasswordPolicy
            // interface.
            return new PasswordPolicy();
        }

        public static IBLChangePasswordPolicy GetChangePasswordPolicy()
        {
            // ChangePasswordPolicy is a different class from PasswordPolicy and is exposed through
            // IBLChangePasswordPolicy rather than the generic interface.
            return new ChangePasswordPolicy();
        }

        public static IBLOperations GetEmployeeCardData()
        {
            // The getter name ends in CardData, but the class it constructs is EmployeeCard,
            // returned as IBLOperations.
            return new EmployeeCard();
        }
    }
}
