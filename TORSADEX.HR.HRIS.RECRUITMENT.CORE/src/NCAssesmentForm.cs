/*
 * Defines eight mutable data classes in one namespace. Each class keeps private backing fields and
 * exposes them through public get/set properties that store and return the value with no check,
 * conversion or side effect. No class holds a reference to another; records relate only through
 * like-named key properties such as AssesmentFormID, RequestID, EmployeeID and CandidateID, and
 * callers must keep those values consistent. Each class has only the implicit parameterless
 * constructor, so a new instance starts with null strings, zero numbers, false booleans and
 * DateTime.MinValue dates, and the order in which properties are set does not matter.
 */
using System;
namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    /// <summary>
    /// One question row on an assessment form; nothing here generates AssesmentFormID or
    /// QuestionSequenceNo, so two instances with the same pair of values are not detected as
    /// duplicates.
    /// </summary>
    public class AssesmentFormQuestionSchema
    {
        /// <summary>
        /// Kept as a plain string rather than a reference to an AssesmentFormSchema instance, so a
        /// null value, or one with no matching form, is accepted as given.
        /// </summary>
        private string assesmentFormID;
        /// <summary>
        /// Zero on a new instance; the setter accepts negative and repeated numbers, so any
        /// ordering of questions has to be done by callers sorting on this value.
        /// </summary>
        private int questionSequenceNo;
        private string questionSection;
        private string questionText;
        /// <summary>
        /// QuestionRatingUpto and QuestionRequiredRating are independent ints: no check keeps one
        /// within the other, so for example Upto 5 with Required 7 is stored unchanged, and any
        /// comparison has to happen where the values are used.
        /// </summary>
        private int questionRatingUpto;
        private int questionRequiredRating;

        /// <summary>
        /// Returns exactly what was last assigned, including null; on an instance that was never
        /// assigned it returns null.
        /// </summary>
        public string AssesmentFormID
        {
            get
            {
                return this.assesmentFormID;
            }

            set
            {
                this.assesmentFormID = value;
            }
        }
        public int QuestionSequenceNo
        {
            get
            {
                return this.questionSequenceNo;
            }

            set
            {
                this.questionSequenceNo = value;
            }
        }
        public string QuestionSection
        {
            get
            {
                return this.questionSection;
            }

            set
            {
                this.questionSection = value;
            }
        }
        public string QuestionText
        {
            get
            {
                return this.questionText;
            }

            set
            {
                this.questionText = value;
            }
        }
        /// <summary>
        /// Any int is accepted, including zero and negatives; a new instance reads 0 here, the same
        /// as an explicit 0.
        /// </summary>
        public int QuestionRatingUpto
        {
            get
            {
                return this.questionRatingUpto;
            }

            set
            {
                this.questionRatingUpto = value;
            }
        }
        public int QuestionRequiredRating
        {
            get
            {
                return this.questionRequiredRating;
            }

            set
            {
                this.questionRequiredRating = value;
            }
        }
    }
    /// <summary>
    /// One scheduling record linking a candidate, an assessor and a form by string IDs, with the
    /// int SchedulingID as its own key and a single DateTime for when it happens.
    /// </summary>
    public class SchedulingSchema
    {
        /// <summary>
        /// Nothing in the class produces this number; a new instance reads 0 until a value is
        /// assigned.
        /// </summary>
        private int schedulingID;
        private string schedulingCandidateID;
        /// <summary>
        /// DateTime is a value type, so an unassigned SchedulingOn reads DateTime.MinValue rather
        /// than null, and callers cannot tell "not set" apart from that value.
        /// </summary>
        private DateTime schedulingOn;
        private string assessorID;
        /// <summary>
        /// Same property name as in AssesmentFormSchema and AssesmentFormQuestionSchema; matching
        /// the values across those records is up to the caller.
        /// </summary>
        private string assesmentFormID;
        private string schedulingCreatedBy;
        private string schedulingSubmitedTo;
        private string schedulingTitle;

        public int SchedulingID
        {
            get
            {
                return schedulingID;
            }

            set
            {
                schedulingID = value;
            }
        }
        public string SchedulingCandidateID
        {
            get
            {
                return schedulingCandidateID;
            }

            set
            {
                schedulingCandidateID = value;
            }
        }
        /// <summary>
        /// The setter keeps the DateTime exactly as given, including its Kind, so a local time and
        /// a UTC time for the same moment are stored as different values.
        /// </summary>
        public DateTime SchedulingOn
        {
            get
            {
                return schedulingOn;
            }

            set
            {
                schedulingOn = value;
            }
        }
        /// <summary>
        /// Stored as a free string; there is no check that it differs from SchedulingCandidateID or
        /// SchedulingCreatedBy.
        /// </summary>
        public string AssessorID
        {
            get
            {
                return assessorID;
            }

            set
            {
                assessorID = value;
            }
        }
        public string AssesmentFormID
        {
            get
            {
                return assesmentFormID;
            }

            set
            {
                assesmentFormID = value;
            }
        }
        public string SchedulingCreatedBy
        {
            get
            {
                return schedulingCreatedBy;
            }

            set
            {
                schedulingCreatedBy = value;
            }
        }
        public string SchedulingSubmitedTo
        {
            get
            {
                return schedulingSubmitedTo;
            }

            set
            {
                schedulingSubmitedTo = value;
            }
        }
        public string SchedulingTitle
        {
            get
            {
                return schedulingTitle;
            }

            set
            {
                schedulingTitle = value;
            }
        }
    }
    /// <summary>
    /// One contract record mixing int and string identifiers, three DateTime fields, a day count
    /// and a bool; no field is computed from another.
    /// </summary>
    public class ContractSchema
    {
        private int contractID;
        private string approver;
        private DateTime contractDate;
        private string employeeID;
        /// <summary>
        /// Backs CompanyID; a separate int field, companyIdValue, backs CompanyId, and writing one
        /// leaves the other unchanged, so setting CompanyID to 3 on a new instance still leaves
        /// CompanyId at 0.
        /// </summary>
        private int companyID;
        private string employeTypeID;
        private string contractTypeID;
        private int jobOfferID;
        /// <summary>
        /// Stored on its own; no date in this class is computed from it, and zero or negative
        /// counts are accepted.
        /// </summary>
        private int probationDays;
        /// <summary>
        /// AppointmentDate, ServiceDate and ConfirmationDate are independent; no order among them
        /// is enforced, and each reads DateTime.MinValue until assigned.
        /// </summary>
        private DateTime appointmentDate;
        private DateTime serviceDate;
        private DateTime confirmationDate;
        private int companyIdValue;
        private string jobDescriptionId;
        /// <summary>
        /// False on a new instance, so a record that never received an approval value reads the
        /// same as one explicitly set to false.
        /// </summary>
        private bool approvedBySeniorManagement;
        /// <summary>
        /// An int key, unlike the string EmployeeID and JobDescriptionId beside it; 0 until
        /// assigned.
        /// </summary>
        private int reqID;

        public int ContractID
        {
            get
            {
                return contractID;
            }

            set
            {
                contractID = value;
            }
        }
        public string Approver
        {
            get
            {
                return approver;
            }

            set
            {
                approver = value;
            }
        }
        /// <summary>
        /// Kept exactly as assigned, with no relation enforced to the other three dates.
        /// </summary>
        public DateTime ContractDate
        {
            get
            {
                return contractDate;
            }

            set
            {
                contractDate = value;
            }
        }
        public string EmployeeID
        {
            get
            {
                return employeeID;
            }

            set
            {
                employeeID = value;
            }
        }
        public int CompanyID
        {
            get
            {
                return companyID;
            }

            set
            {
                companyID = value;
            }
        }
        public string EmployeTypeID
        {
            get
            {
                return employeTypeID;
            }

            set
            {
                employeTypeID = value;
            }
        }
        public string ContractTypeID
        {
            get
            {
                return contractTypeID;
            }

            set
            {
                contractTypeID = value;
            }
        }
        public int JobOfferID
        {
            get
            {
                return jobOfferID;
            }

            set
            {
                jobOfferID = value;
            }
        }
        public int ProbationDays
        {
            get
            {
                return probationDays;
            }

            set
            {
                probationDays = value;
            }
        }
        public DateTime AppointmentDate
        {
            get
            {
                return appointmentDate;
            }

            set
            {
                appointmentDate = value;
            }
        }
        public DateTime ServiceDate
        {
            get
            {
                return serviceDate;
            }

            set
            {
                serviceDate = value;
            }
        }
        public DateTime ConfirmationDate
        {
            get
            {
                return confirmationDate;
            }

            set
            {
                confirmationDate = value;
            }
        }

        /// <summary>
        /// C# identifiers are case sensitive, so CompanyId and CompanyID are two distinct
        /// properties here, each with its own field; code that looks members up by name must use
        /// the exact casing.
        /// </summary>
        public int CompanyId
        {
            get
            {
                return companyIdValue;
            }

            set
            {
                companyIdValue = value;
            }
        }

        /// <summary>
        /// A string identifier, while JobOfferID and ReqID are ints; mapping code has to convert
        /// each to its own type.
        /// </summary>
        public string JobDescriptionId
        {
            get
            {
                return jobDescriptionId;
            }

            set
            {
                jobDescriptionId = value;
            }
        }

        public bool ApprovedBySeniorManagement
        {
            get
            {
                return approvedBySeniorManagement;
            }

            set
            {
                approvedBySeniorManagement = value;
            }
        }

        public int ReqID
        {
            get
            {
                return reqID;
            }

            set
            {
                reqID = value;
            }
        }
    }
    /// <summary>
    /// One step on a request; RequestID together with RequestSequence can put several instances in
    /// order, but the class neither generates nor checks either value.
    /// </summary>
    public class RequestDetailSchema
    {
        private int requestID;
        private int requestSequence;
        private string requestActionBy;
        /// <summary>
        /// Stored with whatever DateTimeKind the caller supplied; no conversion to local time or
        /// UTC happens here.
        /// </summary>
        private DateTime requestActionDateTime;
        private string requestComments;
        /// <summary>
        /// Independent of RequestActionBy; either may be null, and nothing checks that they differ.
        /// </summary>
        private string requestSubmitTo;
        /// <summary>
        /// A bare int with no enum type or range check, so any int value is stored and 0 is the
        /// default.
        /// </summary>
        private int requestAction;

        public int RequestID
        {
            get
            {
                return requestID;
            }

            set
            {
                requestID = value;
            }
        }
        public int RequestSequence
        {
            get
            {
                return requestSequence;
            }

            set
            {
                requestSequence = value;
            }
        }
        public string RequestActionBy
        {
            get
            {
                return requestActionBy;
            }

            set
            {
                requestActionBy = value;
            }
        }
        public DateTime RequestActionDateTime
        {
            get
            {
                return requestActionDateTime;
            }

            set
            {
                requestActionDateTime = value;
            }
        }
        public string RequestComments
        {
            get
            {
                return requestComments;
            }

            set
            {
                requestComments = value;
            }
        }
        public string RequestSubmitTo
        {
            get
            {
                return requestSubmitTo;
            }

            set
            {
                requestSubmitTo = value;
            }
        }
        public int RequestAction
        {
            get
            {
                return requestAction;
            }

            set
            {
                requestAction = value;
            }
        }
    }
    /// <summary>
    /// One history row for a candidate: CandidateID with SequenceNo identifies it, and the previous
    /// and current values sit side by side as strings, so nothing here links one row to the row
    /// before it.
    /// </summary>
    public class CandidateStatusHistorySchema
    {
        private string candidateID;
        /// <summary>
        /// Not generated or checked for gaps or repeats; callers that order history rows have to
        /// supply increasing values themselves.
        /// </summary>
        private int sequenceNo;
        private string changedBy;
        private DateTime changedDate;
        /// <summary>
        /// CandidateHistoryPrevoius and CandidateHistoryCurrent are both stored as given; no check
        /// requires them to differ, and either may be null.
        /// </summary>
        private string candidateHistoryPrevoius;
        private string candidateHistoryCurrent;
        private string remarks;
        /// <summary>
        /// A free string rather than an enum, so the exact spelling and casing must match whatever
        /// code reads it.
        /// </summary>
        private string actionType;
        /// <summary>
        /// JobTag, StatusTag and RatingTag are plain ints with no range check; each reads 0 on a
        /// new instance.
        /// </summary>
        private int jobTag;
        private int statusTag;
        private int ratingTag;

        public string CandidateID
        {
            get
            {
                return candidateID;
            }

            set
            {
                candidateID = value;
            }
        }
        public int SequenceNo
        {
            get
            {
                return sequenceNo;
            }

            set
            {
                sequenceNo = value;
            }
        }
        public string ChangedBy
        {
            get
            {
                return changedBy;
            }

            set
            {
                changedBy = value;
            }
        }
        /// <summary>
        /// Reads DateTime.MinValue until set; no time is filled in automatically when a row is
        /// built.
        /// </summary>
        public DateTime ChangedDate
        {
            get
            {
                return changedDate;
            }

            set
            {
                changedDate = value;
            }
        }
        public string CandidateHistoryPrevoius
        {
            get
            {
                return candidateHistoryPrevoius;
            }

            set
            {
                candidateHistoryPrevoius = value;
            }
        }
        public string CandidateHistoryCurrent
        {
            get
            {
                return candidateHistoryCurrent;
            }

            set
            {
                candidateHistoryCurrent = value;
            }
        }
        public string Remarks
        {
            get
            {
                return remarks;
            }

            set
            {
                remarks = value;
            }
        }
        public string ActionType
        {
            get
            {
                return actionType;
            }

            set
            {
                actionType = value;
            }
        }
        public int JobTag
        {
            get
            {
                return jobTag;
            }

            set
            {
                jobTag = value;
            }
        }
        public int StatusTag
        {
            get
            {
                return statusTag;
            }

            set
            {
                statusTag = value;
            }
        }
        public int RatingTag
        {
            get
            {
                return ratingTag;
            }

            set
            {
                ratingTag = value;
            }
        }
    }
    /// <summary>
    /// One record for an outside candidate with contact details, an int RequestID and portal data;
    /// the string ID here is separate from RequestID and neither is derived from the other.
    /// </summary>
    public class ThirdPartyCandidateSchema
    {
        /// <summary>
        /// The only string key in this class, exposed as ID; a new instance holds null.
        /// </summary>
        private string id;
        private string candidateName;
        /// <summary>
        /// Reads DateTime.MinValue until set; no age or other value is computed from it.
        /// </summary>
        private DateTime candidateDOB;
        /// <summary>
        /// CandidateEmail and CandidateCellNumber are plain strings with no format check, so any
        /// text, empty or null, is kept.
        /// </summary>
        private string candidateEmail;
        private string candidateCellNumber;
        private DateTime candidateMailDate;
        private int requestID;
        private string portalName;
        /// <summary>
        /// MailShootTag and ResponseTag are ints with no range check, 0 by default.
        /// </summary>
        private int mailShootTag;
        /// <summary>
        /// Held as a string and never parsed as a Uri, so a malformed address is stored unchanged.
        /// </summary>
        private string requestPostedURL;
        private int responseTag;
        private string remarks;

        public string ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }
        public string CandidateName
        {
            get
            {
                return candidateName;
            }

            set
            {
                candidateName = value;
            }
        }
        public DateTime CandidateDOB
        {
            get
            {
                return candidateDOB;
            }

            set
            {
                candidateDOB = value;
            }
        }
        public string CandidateEmail
        {
            get
            {
                return candidateEmail;
            }

            set
            {
                candidateEmail = value;
            }
        }
        public string CandidateCellNumber
        {
            get
            {
                return candidateCellNumber;
            }

            set
            {
                candidateCellNumber = value;
            }
        }
        public DateTime CandidateMailDate
        {
            get
            {
                return candidateMailDate;
            }

            set
            {
                candidateMailDate = value;
            }
        }
        public int RequestID
        {
            get
            {
                return requestID;
            }

            set
            {
                requestID = value;
            }
        }
        public string PortalName
        {
            get
            {
                return portalName;
            }

            set
            {
                portalName = value;
            }
        }
        public int MailShootTag
        {
            get
            {
                return mailShootTag;
            }

            set
            {
                mailShootTag = value;
            }
        }
        public string RequestPostedURL
        {
            get
            {
                return requestPostedURL;
            }

            set
            {
                requestPostedURL = value;
            }
        }
        public int ResponseTag
        {
            get
            {
                return responseTag;
            }

            set
            {
                responseTag = value;
            }
        }
        public string Remarks
        {
            get
            {
                return remarks;
            }

            set
            {
                remarks = value;
            }
        }
    }
    /// <summary>
    /// The widest record here, with thirty fields of string IDs, ints, decimals and dates; every
    /// property is a plain pass-through, so no value is derived from another and no range or order
    /// is checked.
    /// </summary>
    public class ContractDetailSchema
    {
        /// <summary>
        /// EmployeeID and EmployeeCode are separate strings; setting one does not fill in the
        /// other.
        /// </summary>
        private string employeeID;
        private string employeeCode;
        /// <summary>
        /// Period and SerialNo are plain ints; nothing here keeps SerialNo unique for an employee
        /// or computes Period from the dates.
        /// </summary>
        private int period;
        private int serialNo;
        /// <summary>
        /// No check makes DateFrom earlier than DateProposedUpto; both read DateTime.MinValue until
        /// assigned.
        /// </summary>
        private DateTime dateFrom;
        private DateTime dateProposedUpto;
        private string contractType;
        private string designationID;
        private string departmentID;
        private string locationID;
        private string empGradeID;
        private string employeeTypeID;
        private string providantFundID;
        private string pensionID;
        /// <summary>
        /// Decimal keeps exact base-10 values with no rounding by this class; ContractSalarayChange
        /// is not applied to GrossSalary, so setting one leaves the other as it was.
        /// </summary>
        private decimal contractSalarayChange;
        /// <summary>
        /// ContactStep and EmpSalaryStep are two separate ints with no link between them.
        /// </summary>
        private int contactStep;
        private string shiftID;
        private string sectionID;
        private string bfGroupID;
        private string salaryGroupID;
        private DateTime datedDesignation;
        private decimal grossSalary;
        /// <summary>
        /// PFJoinDate and BFJoinDate are independent of PFMember and BFMember: setting PFMember to
        /// 1 leaves PFJoinDate at DateTime.MinValue unless it is assigned too.
        /// </summary>
        private DateTime pfJoinDate;
        private DateTime bfJoinDate;
        private DateTime medicalDate;
        /// <summary>
        /// MedicalMember, PFMember and BFMember are plain ints, not bools, so any value, not just 0
        /// or 1, is stored.
        /// </summary>
        private int medicalMember;
        private int pfMember;
        private int bfMember;
        private string medicalGroupId;
        private int empSalaryStep;

        public string EmployeeID
        {
            get
            {
                return employeeID;
            }

            set
            {
                employeeID = value;
            }
        }
        public string EmployeeCode
        {
            get
            {
                return employeeCode;
            }

            set
            {
                employeeCode = value;
            }
        }
        public int Period
        {
            get
            {
                return period;
            }

            set
            {
                period = value;
            }
        }
        public int SerialNo
        {
            get
            {
                return serialNo;
            }

            set
            {
                serialNo = value;
            }
        }
        public DateTime DateFrom
        {
            get
            {
                return dateFrom;
            }

            set
            {
                dateFrom = value;
            }
        }
        public DateTime DateProposedUpto
        {
            get
            {
                return dateProposedUpto;
            }

            set
            {
                dateProposedUpto = value;
            }
        }
        public string ContractType
        {
            get
            {
                return contractType;
            }

            set
            {
                contractType = value;
            }
        }
        public string DesignationID
        {
            get
            {
                return designationID;
            }

            set
            {
                designationID = value;
            }
        }
        public string DepartmentID
        {
            get
            {
                return departmentID;
            }

            set
            {
                departmentID = value;
            }
        }
        public string LocationID
        {
            get
            {
                return locationID;
            }

            set
            {
                locationID = value;
            }
        }
        public string EmpGradeID
        {
            get
            {
                return empGradeID;
            }

            set
            {
                empGradeID = value;
            }
        }
        public string EmployeeTypeID
        {
            get
            {
                return employeeTypeID;
            }

            set
            {
                employeeTypeID = value;
            }
        }
        public string ProvidantFundID
        {
            get
            {
                return providantFundID;
            }

            set
            {
                providantFundID = value;
            }
        }
        public string PensionID
        {
            get
            {
                return pensionID;
            }

            set
            {
                pensionID = value;
            }
        }
        public decimal ContractSalarayChange
        {
            get
            {
                return contractSalarayChange;
            }

            set
            {
                contractSalarayChange = value;
            }
        }
        public int ContactStep
        {
            get
            {
                return contactStep;
            }

            set
            {
                contactStep = value;
            }
        }
        public string ShiftID
        {
            get
            {
                return shiftID;
            }

            set
            {
                shiftID = value;
            }
        }
        public string SectionID
        {
            get
            {
                return sectionID;
            }

            set
            {
                sectionID = value;
            }
        }
        public string BFGroupID
        {
            get
            {
                return bfGroupID;
            }

            set
            {
                bfGroupID = value;
            }
        }
        public string SalaryGroupID
        {
            get
            {
                return salaryGroupID;
            }

            set
            {
                salaryGroupID = value;
            }
        }
        public DateTime DatedDesignation
        {
            get
            {
                return datedDesignation;
            }

            set
            {
                datedDesignation = value;
            }
        }
        public decimal GrossSalary
        {
            get
            {
                return grossSalary;
            }

            set
            {
                grossSalary = value;
            }
        }
        public DateTime PFJoinDate
        {
            get
            {
                return pfJoinDate;
            }

            set
            {
                pfJoinDate = value;
            }
        }
        public DateTime BFJoinDate
        {
            get
            {
                return bfJoinDate;
            }

            set
            {
                bfJoinDate = value;
            }
        }
        public DateTime MedicalDate
        {
            get
            {
                return medicalDate;
            }

            set
            {
                medicalDate = value;
            }
        }
        public int MedicalMember
        {
            get
            {
                return medicalMember;
            }

            set
            {
                medicalMember = value;
            }
        }
        public int PFMember
        {
            get
            {
                return pfMember;
            }

            set
            {
                pfMember = value;
            }
        }
        public int BFMember
        {
            get
            {
                return bfMember;
            }

            set
            {
                bfMember = value;
            }
        }
        /// <summary>
        /// Spelled with "Id" while most ID properties in this class end in "ID"; reflection or
        /// column mapping by name has to use this exact spelling.
        /// </summary>
        public string MedicalGroupId
        {
            get
            {
                return medicalGroupId;
            }

            set
            {
                medicalGroupId = value;
            }
        }
        public int EmpSalaryStep
        {
            get
            {
                return empSalaryStep;
            }

            set
            {
                empSalaryStep = value;
            }
        }
    }

    /// <summary>
    /// A form header record; it shares the AssesmentFormID name with the question and scheduling
    /// classes but holds no list of questions or schedules.
    /// </summary>
    public class AssesmentFormSchema
    {
        private string assesmentFormID;
        private string assesmentFormTitle;
        /// <summary>
        /// An int with no enum or range check, 0 on a new instance.
        /// </summary>
        private int assesmentFormStatus;
        private string assesmentFormRemarks;
        /// <summary>
        /// Stored on its own; nothing here sums question ratings or compares a total with this
        /// value, so any such check lives with the caller.
        /// </summary>
        private int assesmentFormThresholdPoint;
        private string assesmentTypeID;
        /// <summary>
        /// A plain string with no link to any department record; null until assigned.
        /// </summary>
        private string departmentID;

        public string AssesmentFormID
        {
            get
            {
                return this.assesmentFormID;
            }

            set
            {
                this.assesmentFormID = value;
            }
        }
        public string AssesmentFormTitle
        {
            get
            {
                return this.assesmentFormTitle;
            }

            set
            {
                this.assesmentFormTitle = value;
            }
        }
        public int AssesmentFormStatus
        {
            get
            {
                return this.assesmentFormStatus;
            }

            set
            {
                this.assesmentFormStatus = value;
            }
        }
        public string AssesmentFormRemarks
        {
            get
            {
                return this.assesmentFormRemarks;
            }

            set
            {
                this.assesmentFormRemarks = value;
            }
        }
        public int AssesmentFormThresholdPoint
        {
            get
            {
                return this.assesmentFormThresholdPoint;
            }

            set
            {
                this.assesmentFormThresholdPoint = value;
            }
        }
        /// <summary>
        /// Kept as given, with no check against any list of types.
        /// </summary>
        public string AssesmentTypeID
        {
            get
            {
                return this.assesmentTypeID;
            }

            set
            {
                this.assesmentTypeID = value;
            }
        }
        public string DepartmentID
        {
            get
            {
                return this.departmentID;
            }

            set
            {
                this.departmentID = value;
            }
        }
    }

}
