/*
 * Holds values about the signed-in user and the user's current selections in one mutable object.
 * These cover identity and organisation strings, report and filter criteria, a date range, an
 * alert table, and an employee-listing data set with its column values. Every property is a plain
 * get/set pair over its own private field, with no validation, conversion, defaulting or change
 * notification, so what a caller stores is exactly what the next reader gets. Nothing links one
 * property to another, so callers must set each value themselves before anything reads it. The
 * type has no locking, so callers who share one instance across threads must coordinate access
 * themselves.
 */
using System;
using System.Data;

namespace TORSADEX.HR.HRIS.UX
{   
    /// <summary>
    /// Acts purely as storage: it has no members beyond the accessors and the constructor, and it
    /// enforces no rule on any value.
    /// </summary>
    public class CurrentUserContext
    {
        /// <summary>
        /// _userId and _userName are separate strings, so assigning one never fills in or checks
        /// the other.
        /// </summary>
        private string _userId;
        private string _userName;
        private string _department;
        private string _section;
        private string _functionalArea;
        private string _jobTitle;
        private string _location;
        private string _empid;
        private string _clpid;
        private string _clpMonth;
        private string _clpYear;
        private string _empDptid;
        private string _empCode;
        private string _selectedEmployee;
        private string _empEmail;
        private string _empName;
        private string _employeeType;
        private string _requestStatus;
        private string _applicationStatus;
        private string _jobPosition;
        private string _jobRequest;
        private string _qualification;
        private string _institute;
        private string _gender;
        private string _candidatejobtitle;
        private string _assessor;
        private string _maritalstatus;
        private string _religion;
        private string _city;
        private string _country;
        private string _leaveGroup;
        private string _accessGroup;
        private string _course;
        private string _courseType;
        private string _courseLevel;
        private string _courseCategory;
        private string _trainingResource;
        private string _dbLogin;
        private string _hrmsLogin;
        private string _dateFormat;
        private string _attendanceReportCri;
        private string _evalutionSummeryReportCri;  
        private string _dbClient;
        private string _loginUserSection;
        private string _loginUserHirachylevel;
        private string _ddlSortOrder;
        private string _evaluationForm;
        /// <summary>
        /// Unlike the string fields, these two DateTime fields can never be null. Before assignment
        /// both hold DateTime.MinValue, which is the only way to tell an unset range from a real
        /// one.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private string _candidate;
        private string _finalStatus;
        private string _offerStatus;
        private string _joinStatus;
        private string _assessmentStatus;
        private string _assessedTag;

        private string _empRefNo;
        private string _psw;

        private DataTable _alertDetailTable;

        #region Employee Listening Columns
        
            /// <summary>
            /// _EmpListingDS and the string fields after it back the employee-listing properties.
            /// Each is independent storage, and none is filled from or kept in step with the data
            /// set.
            /// </summary>
            private DataSet _EmpListingDS;
            private string _codeListing;
            private string _FNameListing;
            private string _LNAMEListing;
            private string _GenderListing;
            private string _MatStatusListing;
            private string _ReligionListing;
            private string _CnicListing;
            private string _CityListing;
            private string _CountryListing;
            private string _LeaveGListing;
            private string _AccessGListing;
            private string _EmpStatusListing;
            private string _SpeciFieldListing;
            private string _ActualDataListing;
            private string _GenderList;
            private string _MatStatusList;
            private string _AccessGList;

        #endregion

        #region Property
        /// <summary>
        /// Exposes _ddlSortOrder under a different name. The value is stored as given, with no
        /// check that it is a recognised order.
        /// </summary>
        public string DropDownSortingOrder
        {
            get { return _ddlSortOrder; }
            set { _ddlSortOrder = value; }
        }

        /// <summary>
        /// The level is held as a string, so any numeric comparison needs parsing first. Compared
        /// as text, "10" sorts ahead of "2".
        /// </summary>
        public string LoginUserHirachylevel
        {
            get { return _loginUserHirachylevel; }
            set { _loginUserHirachylevel = value; }
        }

        /// <summary>
        /// Holds whatever string the caller assigns and has no tie to DBLoginTag or HRMSLoginTag.
        /// </summary>
        public string DBClient
        {
            get { return _dbClient; }
            set { _dbClient = value; }
        }

        /// <summary>
        /// DBLoginTag and HRMSLoginTag are independent strings over _dbLogin and _hrmsLogin.
        /// Setting one does not clear or change the other, so a caller switching between them must
        /// reset both.
        /// </summary>
        public string DBLoginTag
        {
            get { return _dbLogin; }
            set { _dbLogin = value; }
        }

        public string HRMSLoginTag
        {
            get { return _hrmsLogin; }
            set { _hrmsLogin = value; }
        }

        /// <summary>
        /// EmployeeSectionID reads and writes _loginUserSection, not _section. The Section property
        /// below has its own field, so the two can hold different values at the same time.
        /// </summary>
        public string EmployeeSectionID
        {
            get { return _loginUserSection; }
            set { _loginUserSection = value; }
        }

        public string EmployeeRefNo
        {
            get { return _empRefNo; }
            set { _empRefNo = value; }
        }

        public string Password
        {
            get { return _psw; }
            set { _psw = value; }
        }

        /// <summary>
        /// Returns null on a fresh instance, not an empty string, so string comparisons against it
        /// must allow for null.
        /// </summary>
        public string UserID
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// Department, Section, FunctionalArea, JobTitle and Location each store a caller-supplied
        /// string. None is looked up or derived from another.
        /// </summary>
        public string Department
        {
            get { return _department; }
            set { _department = value; }
        }

        public string Section
        {
            get { return _section; }
            set { _section = value; }
        }

        public string FunctionalArea
        {
            get { return _functionalArea; }
            set { _functionalArea = value; }
        }

        public string JobTitle
        {
            get { return _jobTitle; }
            set { _jobTitle = value; }
        }

        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public string EmployeeType
        {
            get { return _employeeType; }
            set { _employeeType = value; }
        }

        public string RequestStatus
        {
            get { return _requestStatus; }
            set { _requestStatus = value; }
        }

        public string ApplicationStatus
        {
            get { return _applicationStatus; }
            set { _applicationStatus = value; }
        }

        public string JobPosition
        {
            get { return _jobPosition; }
            set { _jobPosition = value; }
        }

        public string JobRequest
        {
            get { return _jobRequest; }
            set { _jobRequest = value; }
        }

        public string Qualification
        {
            get { return _qualification; }
            set { _qualification = value; }
        }

        public string Institute
        {
            get { return _institute; }
            set { _institute = value; }
        }

        public string Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        public string CandidateJobTitle
        {
            get { return _candidatejobtitle; }
            set { _candidatejobtitle = value; }
        }

        public string Assessor
        {
            get { return _assessor; }
            set { _assessor = value; }
        }

        public string MaritalStatus
        {
            get { return _maritalstatus; }
            set { _maritalstatus = value; }
        }

        public string Religion
        {
            get { return _religion; }
            set { _religion = value; }
        }

        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }

        public string LeaveGroup
        {
            get { return _leaveGroup; }
            set { _leaveGroup = value; }
        }

        public string AccessGroup
        {
            get { return _accessGroup; }
            set { _accessGroup = value; }
        }

        public string Course
        {
            get { return _course; }
            set { _course = value; }
        }

        public string CourseType
        {
            get { return _courseType; }
            set { _courseType = value; }
        }

        public string CourseLevel
        {
            get { return _courseLevel; }
            set { _courseLevel = value; }
        }

        public string CourseCategory
        {
            get { return _courseCategory; }
            set { _courseCategory = value; }
        }

        public string TrainingResource
        {
            get { return _trainingResource; }
            set { _trainingResource = value; }
        }

        public string EvaluationForm
        {
            get { return _evaluationForm; }
            set { _evaluationForm = value; }
        }

        /// <summary>
        /// FromDateTIme and ToDateTIme accept any pair of values, and this class does not require
        /// From to be earlier than To. For example, From on day 10 and To on day 5 is stored
        /// unchanged, and the reader has to handle it.
        /// </summary>
        public DateTime FromDateTIme
        {
            get { return _fromDateTime; }
            set { _fromDateTime = value; }
        }

        public DateTime ToDateTIme
        {
            get { return _toDateTime; }
            set { _toDateTime = value; }
        }

        public string Candidate
        {
            get { return _candidate; }
            set { _candidate = value; }
        }

        public string FinalStatus
        {
            get { return _finalStatus; }
            set { _finalStatus = value; }
        }

        public string OfferStatus
        {
            get { return _offerStatus; }
            set { _offerStatus = value; }
        }

        public string JoinStatus
        {
            get { return _joinStatus; }
            set { _joinStatus = value; }
        }

        public string AssessmentStatus
        {
            get { return _assessmentStatus; }
            set { _assessmentStatus = value; }
        }

        public string AssessedTag
        {
            get { return _assessedTag; }
            set { _assessedTag = value; }
        }

        /// <summary>
        /// Returns whatever format string was assigned to _dateFormat. Nothing here parses it or
        /// applies it to the date properties, so a null value reaches any caller that formats with
        /// it.
        /// </summary>
        public string SQLDateFormat
        {
            get { return _dateFormat; }
            set { _dateFormat = value; }
        }

        /// <summary>
        /// EmployeeID, EmployeeCode, EmployeeRefNo and SelectedEmployee each have their own field,
        /// and none is derived from another. Changing SelectedEmployee leaves the other three as
        /// they were.
        /// </summary>
        public string EmployeeID
        {
            get { return _empid; }
            set { _empid = value; }
        }

        /// <summary>
        /// ActivePeriodID, ActivePeriodMonth and ActiveYear sit over _clpid, _clpMonth and _clpYear
        /// and are all strings. Numeric ordering needs parsing by the caller, because as text "10"
        /// comes before "9".
        /// </summary>
        public string ActivePeriodID
        {
            get { return _clpid; }
            set { _clpid = value; }
        }

        public string ActivePeriodMonth
        {
            get { return _clpMonth; }
            set { _clpMonth = value; }
        }

        public string ActiveYear
        {
            get { return _clpYear; }
            set { _clpYear = value; }
        }

        /// <summary>
        /// EmployeeDeparmentID uses _empDptid, separate from the _department field behind
        /// Department. An identifier and a department value can therefore be held side by side
        /// without affecting each other.
        /// </summary>
        public string EmployeeDeparmentID
        {
            get { return _empDptid; }
            set { _empDptid = value; }
        }

        public string EmployeeCode
        {
            get { return _empCode; }
            set { _empCode = value; }
        }

        public string SelectedEmployee
        {
            get { return _selectedEmployee; }
            set { _selectedEmployee = value; }
        }

        public string EmployeeEmail
        {
            get { return _empEmail; }
            set { _empEmail = value; }
        }

        public string EmployeeName
        {
            get { return _empName; }
            set { _empName = value; }
        }

        /// <summary>
        /// DataTable is a reference type, so the getter hands out the same table that was assigned.
        /// Rows a caller adds, edits or deletes through it are seen by every other reader of this
        /// context, and the value is null until set.
        /// </summary>
        public DataTable AlertDetailTable
        {
            get { return _alertDetailTable; }
            set { _alertDetailTable = value; }
        }

        /// <summary>
        /// Both report-criteria properties hold strings assigned by callers. The class neither
        /// builds nor checks them, and each starts as null.
        /// </summary>
        public string AttendaceReportCriteria
        {
            get { return _attendanceReportCri; }
            set { _attendanceReportCri = value; }
        }

        public string EvalutionSummeryReportCriteria
        {
            get { return _evalutionSummeryReportCri; }
            set { _evalutionSummeryReportCri = value; }
        }

        #endregion

        #region Employee Listing
        /// <summary>
        /// Returns the same DataSet reference that was assigned, so tables changed through it are
        /// changed for every holder of this context. It is null until a caller sets it.
        /// </summary>
        public DataSet EmpListingDS
            {
                get { return _EmpListingDS; }
                set { _EmpListingDS = value; }
            }

        /// <summary>
        /// Each listing string below is a separate slot. Setting CodeListing, for example, does not
        /// filter, sort or change EmpListingDS.
        /// </summary>
        public string CodeListing
        {
            get { return _codeListing; }
            set { _codeListing = value; }
        }

        public string FNameListing
        {
            get { return _FNameListing; }
            set { _FNameListing = value; }
        }

        public string LNAMEListing
        {
            get { return _LNAMEListing; }
            set { _LNAMEListing = value; }
        }

        public string GenderListing
        {
            get { return _GenderListing; }
            set { _GenderListing = value; }
        }

        public string MatStatusListing
        {
            get { return _MatStatusListing; }
            set { _MatStatusListing = value; }
        }

        public string ReligionListing
        {
            get { return _ReligionListing; }
            set { _ReligionListing = value; }
        }

        public string CnicListing
        {
            get { return _CnicListing; }
            set { _CnicListing = value; }
        }

        public string CityListing
        {
            get { return _CityListing; }
            set { _CityListing = value; }
        }

        public string CountryListing
        {
            get { return _CountryListing; }
            set { _CountryListing = value; }
        }

        public string LeaveGListing
        {
            get { return _LeaveGListing; }
            set { _LeaveGListing = value; }
        }

        public string AccessGListing
        {
            get { return _AccessGListing; }
            set { _AccessGListing = value; }
        }

        public string EmpStatusListing
        {
            get { return _EmpStatusListing; }
            set { _EmpStatusListing = value; }
        }

        public string SpeciFieldListing
        {
            get { return _SpeciFieldListing; }
            set { _SpeciFieldListing = value; }
        }

        public string ActualDataListing
        {
            get { return _ActualDataListing; }
            set { _ActualDataListing = value; }
        }

        /// <summary>
        /// GenderList, MatStatusList and AccessGList have fields of their own, apart from
        /// GenderListing, MatStatusListing and AccessGListing. Writing one property of each pair
        /// leaves the other unchanged, so callers must keep the pairs consistent themselves.
        /// </summary>
        public string GenderList
        {
            get { return _GenderList; }
            set { _GenderList = value; }
        }

        public string MatStatusList
        {
            get { return _MatStatusList; }
            set { _MatStatusList = value; }
        }

        public string AccessGList
        {
            get { return _AccessGList; }
            set { _AccessGList = value; }
        }
        #endregion     

        /// <summary>
        /// Leaves every field at its default: null for the strings, the DataTable and the DataSet,
        /// and DateTime.MinValue for the two dates. There is no other constructor, so all state
        /// arrives through the setters after construction.
        /// </summary>
        public CurrentUserContext()
        {}
    }
}
