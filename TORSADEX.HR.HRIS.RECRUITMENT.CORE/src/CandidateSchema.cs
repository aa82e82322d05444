/*
 * Mutable data holder for one candidate's personal details, contact data, application progress and
 * assessment results. Each private field is exposed through a get/set property that adds no
 * validation, conversion or side effect. Fields named as flags, such as CandidateIsShortListed,
 * are ints rather than bool, and no range is enforced on them. Several values that could be
 * derived from others, such as age from date of birth, are stored independently, so whoever fills
 * the object must keep them consistent. Unset strings are null, unset numbers are zero and unset
 * dates are DateTime.MinValue.
 */
using System;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{

    public class CandidateSchema
    {
        private string _candidateID;
        private string _candidateName;
        /// <summary>
        /// Holds a job title as free text, separate from any identifier; nothing here links it to
        /// RequestID or JD_ID.
        /// </summary>
        private string _jobTitle;
        /// <summary>
        /// Date fields are value types, so an unset date reads as DateTime.MinValue rather than
        /// null, and callers needing an absent date must treat that value specially.
        /// </summary>
        private DateTime _candidateDOB;
        private string _genderID;
        private string _maritalStatusID;
        private string _candidateEmail;
        private string _candidatePhoneNumber;
        private string _candidateCellNumber;
        private DateTime _candidateAppliedOn;
        /// <summary>
        /// Experience values and salaries are doubles, so sums and comparisons are subject to
        /// binary rounding; for example, 0.1 + 0.2 does not equal 0.3 exactly.
        /// </summary>
        private double _candidateTotalExperience;
        private double _candidateExpectedSalary;
        private string _candidateAvailability;
        /// <summary>
        /// State and flag fields are plain ints with no allowed range; any int, including a
        /// negative one, is accepted and read back unchanged.
        /// </summary>
        private int _candidateApplicationState;
        private string _candidateAddress;
        private string _candidatePresentAddress;
        /// <summary>
        /// Stored as entered, with no format or length check, and nothing checks that CNIC_ISSUE
        /// comes before CNIC_EXP.
        /// </summary>
        private string _cnic;
        private DateTime _cnicIssue;
        private DateTime _cnicExp;
        private string _placeBirth;
        private int _requestID;
        /// <summary>
        /// Nothing requires 0 or 1 here; a value such as 2 is stored and returned as is.
        /// </summary>
        private int _candidateIsShortListed;
        private string _candidateLastName;
        /// <summary>
        /// Kept separately from _candidateExpectedSalary; no relation between the two is checked.
        /// </summary>
        private double _candidateCurrentSalary;
        private int _candidateIsRelativeWorking;
        private string _cityID;
        private string _countryID;
        private string _employeeId;
        private int _candidateOfferState;
        private int _candidateJoinState;
        private string _rejectReasonID;
        private string _candidateIndustry;
        /// <summary>
        /// A string, held apart from the int _ratingTag; setting one leaves the other unchanged.
        /// </summary>
        private string _candidateRating;
        private int _candidateIsOnline;
        private double _candidateRelevantExperience;
        private int _candidateAge;
        /// <summary>
        /// The tag fields are ints that this class gives no meaning beyond storing the number; a
        /// new object reads 0 for each.
        /// </summary>
        private int _jobTag;
        private int _statusTag;
        private int _ratingTag;
        private int _historyTag;
        private int _candidteWithOutJobTag;
        private string _candidateFatherName;
        /// <summary>
        /// Independent of _historyTag; the two are never synchronised here.
        /// </summary>
        private int _candidateIsHistory;
        private string _candidateRemarks;
        private string _jdID;
        /// <summary>
        /// Free text with no lookup or validation against any identifier.
        /// </summary>
        private string _referredBy;
        private DateTime _testDate;
        private int _score;
        private string _summary;
        private string _technicalAreaOfExp;
        private DateTime _interview;
        private string _emailMsg;


        /// <summary>
        /// A string identifier that this class never generates; it stays null until a caller
        /// assigns it.
        /// </summary>
        public string CandidateID
        {
            get { return _candidateID; }
            set { _candidateID = value; }
        }
        public string CandidateName
        {
            get { return _candidateName; }
            set { _candidateName = value; }
        }
        public string JobTitle
        {
            get { return _jobTitle; }
            set { _jobTitle = value; }
        }
        /// <summary>
        /// Reads back exactly the DateTime that was set, with no time zone or Kind adjustment.
        /// </summary>
        public DateTime CandidateDOB
        {
            get { return _candidateDOB; }
            set { _candidateDOB = value; }
        }
        public string GenderID
        {
            get { return _genderID; }
            set { _genderID = value; }
        }
        public string MaritalStatusID
        {
            get { return _maritalStatusID; }
            set { _maritalStatusID = value; }
        }
        public string CandidateEmail
        {
            get { return _candidateEmail; }
            set { _candidateEmail = value; }
        }
        public string CandidatePhoneNumber
        {
            get { return _candidatePhoneNumber; }
            set { _candidatePhoneNumber = value; }
        }
        public string CandidateCellNumber
        {
            get { return _candidateCellNumber; }
            set { _candidateCellNumber = value; }
        }
        public DateTime CandidateAppliedOn
        {
            get { return _candidateAppliedOn; }
            set { _candidateAppliedOn = value; }
        }
        public double CandidateTotalExperience
        {
            get { return _candidateTotalExperience; }
            set { _candidateTotalExperience = value; }
        }
        public double CandidateExpectedSalary
        {
            get { return _candidateExpectedSalary; }
            set { _candidateExpectedSalary = value; }
        }
        public string CandidateAvailability
        {
            get { return _candidateAvailability; }
            set { _candidateAvailability = value; }
        }
        /// <summary>
        /// Unlike RequestStatus in RequestSchema, this class has no mapping from this int to a
        /// label.
        /// </summary>
        public int CandidateApplicationState
        {
            get { return _candidateApplicationState; }
            set { _candidateApplicationState = value; }
        }
        public string CandidateAddress
        {
            get { return _candidateAddress; }
            set { _candidateAddress = value; }
        }
        public string CandidatePresentAddress
        {
            get { return _candidatePresentAddress; }
            set { _candidatePresentAddress = value; }
        }
        /// <summary>
        /// Reads _cnic; its date companions are the properties CNIC_ISSUE and CNIC_EXP, which use a
        /// different casing.
        /// </summary>
        public string Cnic
        {
            get { return _cnic; }
            set { _cnic = value; }
        }
        public DateTime CNIC_ISSUE
        {
            get { return _cnicIssue; }
            set { _cnicIssue = value; }
        }
        public DateTime CNIC_EXP
        {
            get { return _cnicExp; }
            set { _cnicExp = value; }
        }
        public string PlaceBirth
        {
            get { return _placeBirth; }
            set { _placeBirth = value; }
        }
        public int RequestID
        {
            get { return _requestID; }
            set { _requestID = value; }
        }
        public int CandidateIsShortListed
        {
            get { return _candidateIsShortListed; }
            set { _candidateIsShortListed = value; }
        }
        public string CandidateLastName
        {
            get { return _candidateLastName; }
            set { _candidateLastName = value; }
        }
        public double CandidateCurrentSalary
        {
            get { return _candidateCurrentSalary; }
            set { _candidateCurrentSalary = value; }
        }
        public int CandidateIsRelativeWorking
        {
            get { return _candidateIsRelativeWorking; }
            set { _candidateIsRelativeWorking = value; }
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
        public string EmployeeId
        {
            get { return _employeeId; }
            set { _employeeId = value; }
        }
        public int CandidateOfferState
        {
            get { return _candidateOfferState; }
            set { _candidateOfferState = value; }
        }
        public int CandidateJoinState
        {
            get { return _candidateJoinState; }
            set { _candidateJoinState = value; }
        }
        public string RejectReasonID
        {
            get { return _rejectReasonID; }
            set { _rejectReasonID = value; }
        }
        public string CandidateIndustry
        {
            get { return _candidateIndustry; }
            set { _candidateIndustry = value; }
        }
        public string CandidateRating
        {
            get { return _candidateRating; }
            set { _candidateRating = value; }
        }
        public int CandidateIsOnline
        {
            get { return _candidateIsOnline; }
            set { _candidateIsOnline = value; }
        }
        public double CandidateRelevantExperience
        {
            get { return _candidateRelevantExperience; }
            set { _candidateRelevantExperience = value; }
        }
        /// <summary>
        /// Setting this does not touch CandidateDOB, and reading it does not compute anything from
        /// that date.
        /// </summary>
        public int CandidateAge
        {
            get { return _candidateAge; }
            set { _candidateAge = value; }
        }
        public int JobTag
        {
            get { return _jobTag; }
            set { _jobTag = value; }
        }
        public int StatusTag
        {
            get { return _statusTag; }
            set { _statusTag = value; }
        }
        public int RatingTag
        {
            get { return _ratingTag; }
            set { _ratingTag = value; }
        }
        public int HistoryTag
        {
            get { return _historyTag; }
            set { _historyTag = value; }
        }
        public int CandidteWithOutJobTag
        {
            get { return _candidteWithOutJobTag; }
            set { _candidteWithOutJobTag = value; }
        }
        public string CandidateFatherName
        {
            get { return _candidateFatherName; }
            set { _candidateFatherName = value; }
        }
        public int CandidateIsHistory
        {
            get { return _candidateIsHistory; }
            set { _candidateIsHistory = value; }
        }
        public string CandidateRemarks
        {
            get { return _candidateRemarks; }
            set { _candidateRemarks = value; }
        }
        /// <summary>
        /// A string identifier stored alongside RequestID, with no check that the two refer to
        /// related records.
        /// </summary>
        public string JD_ID
        {
            get { return _jdID; }
            set { _jdID = value; }
        }
        public string ReferredBy
        {
            get { return _referredBy; }
            set { _referredBy = value; }
        }
        public DateTime TestDate
        {
            get { return _testDate; }
            set { _testDate = value; }
        }
        /// <summary>
        /// An int with no bounds applied.
        /// </summary>
        public int Score
        {
            get { return _score; }
            set { _score = value; }
        }
        public string Summary
        {
            get { return _summary; }
            set { _summary = value; }
        }
        public string TechnicalAreaOfExp
        {
            get { return _technicalAreaOfExp; }
            set { _technicalAreaOfExp = value; }
        }
        /// <summary>
        /// Holds a full DateTime, so both the date and the time of day are kept; an unset value
        /// reads as DateTime.MinValue.
        /// </summary>
        public DateTime Interview
        {
            get { return _interview; }
            set { _interview = value; }
        }
        /// <summary>
        /// A plain string of any length; nothing here formats, escapes or validates it before it is
        /// read back.
        /// </summary>
        public string EmailMsg
        {
            get { return _emailMsg; }
            set { _emailMsg = value; }
        }
    }
}
