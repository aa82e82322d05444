/*
 * Mutable data holder for one staffing request, carrying identifiers with display names, counts, a
 * salary range, dates, and workflow and posting details. Each private field has a plain get/set
 * property with no validation. RequestStatus alone has no field and no setter; it is computed on
 * each read from RequestStatusID. Unset strings are null, numbers zero and dates
 * DateTime.MinValue.
 */
using System;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public class RequestSchema
    {
        private int _requestID;
        private DateTime _requestDate;
        private string _jobID;
        private string _jobTitle;
        private string _departmentID;
        private string _departmentName;
        /// <summary>
        /// Each ID field sits next to a name field, for example _locationID with _locationName;
        /// filling one from a lookup does not fill the other.
        /// </summary>
        private string _locationID;
        private string _locationName;
        private string _sectionID;
        private string _sectionTitle;
        private string _projectID;
        private string _projectTitle;
        private string _employeeID;
        private string _employeeName;
        /// <summary>
        /// A count held as an int with no lower bound, so zero or negative values are stored as
        /// given.
        /// </summary>
        private int _requestJobs;
        private DateTime _requestExpectedJoining;
        /// <summary>
        /// The range ends are independent doubles; nothing checks that From is at most TO, and each
        /// defaults to 0.
        /// </summary>
        private double _requestExpectedSalaryFrom;
        private double _requestExpectedSalaryTO;
        /// <summary>
        /// Reads DateTime.MinValue when never set, which callers must not mistake for a real
        /// closure date.
        /// </summary>
        private DateTime _requestClosure;
        private string _requestRemarks;
        /// <summary>
        /// Backs both RequestStatusID and the derived RequestStatus label.
        /// </summary>
        private int _requestStatusID;
        private int _requestActive;
        /// <summary>
        /// A bool, unlike int flags such as _requestActive, so it only ever holds true or false and
        /// defaults to false.
        /// </summary>
        private bool _PostToWJ;
        private string _ReqHcmRefNo;
        private int _reqCurrentStage;
        private string _workFlowID;
        private string _preRequestComments;
        private string _cityID;
        private string _countryID;
        private int _hiredEmpTag;
        private string _postedURL;

        public int RequestID
        {
            get { return _requestID; }
            set { _requestID = value; }
        }
        public DateTime RequestDate
        {
            get { return _requestDate; }
            set { _requestDate = value; }
        }
        public string JobID
        {
            get { return _jobID; }
            set { _jobID = value; }
        }
        public string JobTitle
        {
            get { return _jobTitle; }
            set { _jobTitle = value; }
        }
        public string DepartmentID
        {
            get { return _departmentID; }
            set { _departmentID = value; }
        }
        public string DepartmentName
        {
            get { return _departmentName; }
            set { _departmentName = value; }
        }
        public string LocationID
        {
            get { return _locationID; }
            set { _locationID = value; }
        }
        public string LocationName
        {
            get { return _locationName; }
            set { _locationName = value; }
        }
        public string SectionID
        {
            get { return _sectionID; }
            set { _sectionID = value; }
        }
        public string SectionTitle
        {
            get { return _sectionTitle; }
            set { _sectionTitle = value; }
        }
        public string ProjectID
        {
            get { return _projectID; }
            set { _projectID = value; }
        }
        public string ProjectTitle
        {
            get { return _projectTitle; }
            set { _projectTitle = value; }
        }
        public string EmployeeID
        {
            get { return _employeeID; }
            set { _employeeID = value; }
        }
        public string EmployeeName
        {
            get { return _employeeName; }
            set { _employeeName = value; }
        }
        public int RequestJobs
        {
            get { return _requestJobs; }
            set { _requestJobs = value; }
        }
        public DateTime RequestExpectedJoining
        {
            get { return _requestExpectedJoining; }
            set { _requestExpectedJoining = value; }
        }
        public double RequestExpectedSalaryFrom
        {
            get { return _requestExpectedSalaryFrom; }
            set { _requestExpectedSalaryFrom = value; }
        }
        public double RequestExpectedSalaryTO
        {
            get { return _requestExpectedSalaryTO; }
            set { _requestExpectedSalaryTO = value; }
        }
        public DateTime RequestClosure
        {
            get { return _requestClosure; }
            set { _requestClosure = value; }
        }
        public string RequestRemarks
        {
            get { return _requestRemarks; }
            set { _requestRemarks = value; }
        }
        public int RequestStatusID
        {
            get { return _requestStatusID; }
            set { _requestStatusID = value; }
        }
        /// <summary>
        /// Recomputed from RequestStatusID on every read and has no setter, so the label cannot be
        /// assigned directly; set RequestStatusID instead. Codes 0 to 8 map to fixed labels: for
        /// example, 3 gives "Approved" and 8 gives "Closed", while any other code, such as -1 or 9,
        /// returns the initial string.Empty.
        /// </summary>
        public string RequestStatus
        {
            get
            {
                // Starts empty so that codes outside the switch produce an empty label instead of
                // null.
                string _requestStatus = string.Empty;

                // Callers comparing the result must use the exact text returned, including
                // spelling, casing and spaces, as in "In Process".
                switch (this.RequestStatusID)
                {
                    case 0:
                        _requestStatus = "Drafted";
                        break;
                    case 1:
                        _requestStatus = "Submited";
                        break;
                    case 2:
                        _requestStatus = "Hold";
                        break;
                    case 3:
                        _requestStatus = "Approved";
                        break;
                    case 4:
                        _requestStatus = "Rejected";
                        break;
                    case 5:
                        _requestStatus = "Return";
                        break;
                    case 6:
                        _requestStatus = "In Process";
                        break;
                    case 7:
                        _requestStatus = "Published";
                        break;
                    case 8:
                        _requestStatus = "Closed";
                        break;
                }
                return _requestStatus;
            }
        }
        /// <summary>
        /// Held as an int, so any value, not just 0 or 1, is accepted.
        /// </summary>
        public int RequestActive
        {
            get { return _requestActive; }
            set { _requestActive = value; }
        }
        public Boolean PostToWJ
        {
            get { return _PostToWJ; }
            set { _PostToWJ = value; }
        }
        public string ReqHcmRefNo
        {
            get { return _ReqHcmRefNo; }
            set { _ReqHcmRefNo = value; }
        }
        /// <summary>
        /// Exposed as RequestCurrentStage while its field is _reqCurrentStage, so code that binds
        /// by property name sees the longer name.
        /// </summary>
        public int RequestCurrentStage
        {
            get { return _reqCurrentStage; }
            set { _reqCurrentStage = value; }
        }
        public string WorkFlowID
        {
            get { return _workFlowID; }
            set { _workFlowID = value; }
        }
        public string PreRequestComments
        {
            get { return _preRequestComments; }
            set { _preRequestComments = value; }
        }
        public string CityID
        {
            get { return _cityID; }
            set { _cityID = value; }
        }
        public string CountryID
        {
            get { return _countryID; }
            set { _countryID = value; }
        }
        /// <summary>
        /// A plain int flag with no range check, zero when unset.
        /// </summary>
        public int HiredEmpTag
        {
            get { return _hiredEmpTag; }
            set { _hiredEmpTag = value; }
        }
        /// <summary>
        /// Stored as any string, with no URL format check applied.
        /// </summary>
        public string PostedURL
        {
            get { return _postedURL; }
            set { _postedURL = value; }
        }
    }
}
