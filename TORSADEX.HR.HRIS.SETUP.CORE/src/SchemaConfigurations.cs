/*
 * Holds plain data-carrier classes for HR setup and employee records. Each class pairs private
 * fields with public get/set properties and has no other members, constructors or validation.
 * Values come in only through the setters and go out through the getters, so whatever a caller
 * assigns is stored unchanged, including null strings and out-of-range numbers. These are mutable
 * reference types with no equality overrides. Two instances holding identical values compare
 * unequal with ==, and a setter called through any reference changes what every holder of that
 * instance sees. Unset fields keep their CLR defaults: null for strings, 0 for int and double, and
 * DateTime.MinValue for DateTime.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    using System;
	
    /// <summary>
    /// Carries one employee qualification entry: the employee, the qualification and its
    /// disciplines, the institute, the result and supporting evidence, plus request, tag and remark
    /// fields. No member reads another, so setting one property never updates or checks any other.
    /// </summary>
    public class EmployeeQualificationSchema
    {
        /// <summary>
        /// EmployeeID and SequenceNumber are independent fields. Nothing in the class keeps
        /// SequenceNumber unique per employee or starts it at any given number, so an unset record
        /// reports 0.
        /// </summary>
        string _EmployeeID;
        int _SequenceNumber;
        string _QualificationId;
        string _MajorDiscipline;
        string _MinorDiscipline;
        /// <summary>
        /// PassoutYear is a plain int with no range check. An unset instance returns 0, so code
        /// reading it cannot tell an unset year from an explicitly stored 0.
        /// </summary>
        int _PassoutYear;
        string _Result;
        string _QualificationRemarks;
        string _InstituteID;
        string _EvidenceRefNO;
        /// <summary>
        /// RequestDate is a DateTime value, so it can never be null. A missing date shows up as
        /// DateTime.MinValue, and callers that test for a missing date must compare against that
        /// value.
        /// </summary>
        DateTime _RequestDate;
        string _PendingRemarks;
        /// <summary>
        /// ActionTag, UpdateTag and the remark fields are free strings. The class holds no list of
        /// permitted values, so it accepts any text or null.
        /// </summary>
        string _ActionTag;
        string _UpdateTag;
        string _Remarks;






        public string EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; }
        }


        public int SequenceNumber
        {
            get { return _SequenceNumber; }
            set { _SequenceNumber = value; }
        }


        public string QualificationId
        {
            get { return _QualificationId; }
            set { _QualificationId = value; }
        }


        public string MajorDiscipline
        {
            get { return _MajorDiscipline; }
            set { _MajorDiscipline = value; }
        }


        public string MinorDiscipline
        {
            get { return _MinorDiscipline; }
            set { _MinorDiscipline = value; }
        }


        public int PassoutYear
        {
            get { return _PassoutYear; }
            set { _PassoutYear = value; }
        }


        public string Result
        {
            get { return _Result; }
            set { _Result = value; }
        }


        public string QualificationRemarks
        {
            get { return _QualificationRemarks; }
            set { _QualificationRemarks = value; }
        }


        public string InstituteID
        {
            get { return _InstituteID; }
            set { _InstituteID = value; }
        }


        public string EvidenceRefNO
        {
            get { return _EvidenceRefNO; }
            set { _EvidenceRefNO = value; }
        }


        public DateTime RequestDate
        {
            get { return _RequestDate; }
            set { _RequestDate = value; }
        }


        public string PendingRemarks
        {
            get { return _PendingRemarks; }
            set { _PendingRemarks = value; }
        }


        public string ActionTag
        {
            get { return _ActionTag; }
            set { _ActionTag = value; }
        }


        public string UpdateTag
        {
            get { return _UpdateTag; }
            set { _UpdateTag = value; }
        }


        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }


    }

    /// <summary>
    /// Holds one frequency lookup entry as an ID, a code and a title, all strings. Because the ID
    /// is text, ordering by it is string ordering, so "10" sorts before "9".
    /// </summary>
    public class FrequencySchema
    {
        string _FrequencyID;
        string _FrequencyCode;
        string _FrequencyTitle;
        public string FrequencyID
        {
            get { return _FrequencyID; }
            set { _FrequencyID = value; }
        }

        public string FrequencyCode
        {
            get { return _FrequencyCode; }
            set { _FrequencyCode = value; }
        }

        public string FrequencyTitle
        {
            get { return _FrequencyTitle; }
            set { _FrequencyTitle = value; }
        }
    }
    /// <summary>
    /// Unlike most lookup classes here, RatingSchema keeps its identifier as an int. It defaults to
    /// 0, sorts numerically (9 before 10) and has only a title beside it.
    /// </summary>
    public class RatingSchema
    {
        int _RatingID;
        string _RatingTitle;
        public int RatingID
        {
            get { return _RatingID; }
            set { _RatingID = value; }
        }

        public string RatingTitle
        {
            get { return _RatingTitle; }
            set { _RatingTitle = value; }
        }
    }

    /// <summary>
    /// Holds one feedback item with two employee identifiers, Emp_ID and Target_Emp_ID, plus its
    /// date, subject, message text, type, status and mood, an email string and the logged-in user
    /// name.
    /// </summary>
    public class FeedBackSchema
    {
        string _FB_ID;
        string _Emp_ID;
        /// <summary>
        /// FB_Date is a DateTime, so any time-of-day part the caller supplies is kept along with
        /// the date; nothing here strips it.
        /// </summary>
        DateTime _FB_Date;
        string _Target_Emp_ID;
        string _FB_Subject;
        string _FB_Msg;
        string _FB_Type;
        /// <summary>
        /// FB_Type, FB_Status and FB_Mood are unrestricted strings. The class maps them to no fixed
        /// set, so any comparison against them depends on exact text and case.
        /// </summary>
        string _FB_Status;
        string _FB_Mood;
        /// <summary>
        /// TargetEmp_BossEmail is stored exactly as set with no format check. An empty string, null
        /// or a malformed address all pass through.
        /// </summary>
        string _TargetEmp_BossEmail;
        string _LoginUser;

        public string FB_ID
        {
            get { return _FB_ID; }
            set { _FB_ID = value; }
        }
        public string Emp_ID
        {
            get { return _Emp_ID; }
            set { _Emp_ID = value; }
        }
        public DateTime FB_Date
        {
            get { return _FB_Date; }
            set { _FB_Date = value; }
        }
        public string Target_Emp_ID
        {
            get { return _Target_Emp_ID; }
            set { _Target_Emp_ID = value; }
        }
        public string FB_Subject
        {
            get { return _FB_Subject; }
            set { _FB_Subject = value; }
        }
        public string FB_Msg
        {
            get { return _FB_Msg; }
            set { _FB_Msg = value; }
        }
        public string FB_Type
        {
            get { return _FB_Type; }
            set { _FB_Type = value; }
        }
        public string FB_Status
        {
            get { return _FB_Status; }
            set { _FB_Status = value; }
        }
        public string FB_Mood
        {
            get { return _FB_Mood; }
            set { _FB_Mood = value; }
        }
        public string TargetEmp_BossEmail
        {
            get { return _TargetEmp_BossEmail; }
            set { _TargetEmp_BossEmail = value; }
        }
        public string LoginUser
        {
            get { return _LoginUser; }
            set { _LoginUser = value; }
        }


    }
    /// <summary>
    /// Holds one employee's reporting setup: the employee, administrative and functional reporting
    /// strings, a title in JDTITLE and three separate reporting-type values.
    /// </summary>
    public class AssignJdSchema
    {
        string _ReportingType;
        string _AdministrativeReporting;
        string _FunctionalReporting;
        string _EmployeeId;
        /// <summary>
        /// ReportingType, ReportingTypeId and ReportingTypeTag are stored independently as string,
        /// int and string. Setting one leaves the others untouched, so a caller that changes one
        /// must set the others itself to keep them in step. ReportingTypeTag reads 0 until set.
        /// </summary>
        int _ReportingTypeTag;
        string _ReportingTypeId;
        string _JDTITLE;

        public string ReportingType
        {
            get { return _ReportingType; }
            set { _ReportingType = value; }
        }
        public string AdministrativeReporting
        {
            get { return _AdministrativeReporting; }
            set { _AdministrativeReporting = value; }
        }
        public string FunctionalReporting
        {
            get { return _FunctionalReporting; }
            set { _FunctionalReporting = value; }
        }
        public string EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        public int ReportingTypeTag
        {
            get { return _ReportingTypeTag; }
            set { _ReportingTypeTag = value; }
        }
        public string ReportingTypeId
        {
            get { return _ReportingTypeId; }
            set { _ReportingTypeId = value; }
        }
        public string JDTITLE
        {
            get { return _JDTITLE; }
            set { _JDTITLE = value; }
        }

    }

    /// <summary>
    /// Holds one qualification lookup entry with an ID, a code, a title, a type string and a level
    /// identifier.
    /// </summary>
    public class QualificationSchema
    {
        string _QualificationID;
        string _QualificationCode;
        string _QualificationTitle;
        string _QualificationType;
        /// <summary>
        /// QualificationLevelID is only a string and holds no reference to a level object, so
        /// resolving it to a level record is left to the caller.
        /// </summary>
        string _QualificationLevelID;



        public string QualificationID
        {
            get { return _QualificationID; }
            set { _QualificationID = value; }
        }

        public string QualificationCode
        {
            get { return _QualificationCode; }
            set { _QualificationCode = value; }
        }

        public string QualificationTitle
        {
            get { return _QualificationTitle; }
            set { _QualificationTitle = value; }
        }

        public string QualificationType
        {
            get { return _QualificationType; }
            set { _QualificationType = value; }
        }

        public string QualificationLevelID
        {
            get { return _QualificationLevelID; }
            set { _QualificationLevelID = value; }
        }
    }

    /// <summary>
    /// Course type lookup entry made of a string ID, code and title, with no further rules.
    /// </summary>
    public class CourseTypeSchema
    {
        string _CourseTypeID;
        string _CourseTypeCode;
        string _CourseTypeTitle;
        public string CourseTypeID
        {
            get { return _CourseTypeID; }
            set { _CourseTypeID = value; }
        }

        public string CourseTypeCode
        {
            get { return _CourseTypeCode; }
            set { _CourseTypeCode = value; }
        }

        public string CourseTypeTitle
        {
            get { return _CourseTypeTitle; }
            set { _CourseTypeTitle = value; }
        }
    }
    /// <summary>
    /// Company lookup entry in the same string ID, code and title shape. Two instances with the
    /// same CompanyID are still separate objects and compare unequal by reference.
    /// </summary>
    public class CompanySchema
    {
        string _CompanyID;
        string _CompanyCode;
        string _CompanyTitle;
        public string CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        public string CompanyCode
        {
            get { return _CompanyCode; }
            set { _CompanyCode = value; }
        }

        public string CompanyTitle
        {
            get { return _CompanyTitle; }
            set { _CompanyTitle = value; }
        }
    }
    /// <summary>
    /// Business nature lookup entry in the same ID, code and title form. Since no constructor
    /// requires them, any of the three may be null on its own.
    /// </summary>
    public class BusinessNatureSchema
    {
        string _BusinessNatureID;
        string _BusinessNatureCode;
        string _BusinessNatureTitle;
        public string BusinessNatureID
        {
            get { return _BusinessNatureID; }
            set { _BusinessNatureID = value; }
        }


        public string BusinessNatureCode
        {
            get { return _BusinessNatureCode; }
            set { _BusinessNatureCode = value; }
        }


        public string BusinessNatureTitle
        {
            get { return _BusinessNatureTitle; }
            set { _BusinessNatureTitle = value; }
        }
    }
    /// <summary>
    /// Holds one disciplinary history record as public settable properties with no derived values.
    /// It covers case identifiers, date, source and town, and two sets of party details
    /// (designation, employee code and name), one prefixed COMP and one ACCUSED. It also holds the
    /// complaint, investigation and outcome text, and audit fields.
    /// </summary>
    public class DisciplinaryHistorySchema
    {
        /// <summary>
        /// DSC_SNO, DSC_ID and DSC_TYPE are three separate ints, each 0 until set. Nothing here
        /// derives one from another or keeps them unique.
        /// </summary>
        int _DSC_SNO;

        int _DSC_ID;
        int _DSC_TYPE;

        DateTime _DSC_H_DATE;
        string _DSC_H_SOURCE;
        string _DSC_H_TOWN;
        string _DSC_H_UC;

        string _DSC_H_COMPDESIGNATION;
        string _DSC_H_COMP_EMPCODE;
        string _DSC_H_COMPNAME;

        string _DSC_H_ACCUSED_DESIG;
        string _DSC_H_ACCUSED_EMPCODE;
        string _DSC_H_ACCUSED_NAME;

        string _DSC_H_COMPLAIN;
        string _DSC_H_ACTION_STEP;


        string _DSC_H_INVESTIGATIVE_DETAILS;
        /// <summary>
        /// DSC_H_SEVERITY, DSC_H_STATUS, DSC_H_CATEGORY, DSC_H_METHOD_OF_INQUIRY and
        /// DSC_H_FINAL_REC_BY_POLIO_TL are plain strings with no permitted-value list, so any text
        /// or null is stored.
        /// </summary>
        string _DSC_H_SEVERITY;
        string _DSC_H_CONCLUSION;
        string _DSC_H_STATUS;
        /// <summary>
        /// DSC_H_CLOSED_MONTH is a full DateTime. The setter does not reduce it to a month but
        /// keeps the day and time as given, so code that groups by month must truncate it itself.
        /// </summary>
        DateTime _DSC_H_CLOSED_MONTH;

        string _DSC_H_COMP_LOGGEDBY;
        string _DSC_H_COMP_INVESTIGATEDBY;

        string _DSC_H_CATEGORY;
        string _DSC_H_METHOD_OF_INQUIRY;
        string _DSC_H_FINAL_REC_BY_POLIO_TL;
        /// <summary>
        /// DSC_H_PERIOD is a string, unlike the DateTime fields around it, so no date comparison or
        /// arithmetic applies to it directly.
        /// </summary>
        string _DSC_H_PERIOD;

        /// <summary>
        /// The created and modified fields are filled only by whoever calls their setters; the
        /// class never stamps a time or user. An unset DSC_H_MODIFIED_WHEN reads as
        /// DateTime.MinValue.
        /// </summary>
        string _DSC_H_CREATED_BY;
        DateTime _DSC_H_CREATED_WHEN;
        string _DSC_H_MODIFIED_BY;
        DateTime _DSC_H_MODIFIED_WHEN;



        public int DSC_SNO
        {
            get { return _DSC_SNO; }
            set { _DSC_SNO = value; }
        }
        public int DSC_ID
        {
            get { return _DSC_ID; }
            set { _DSC_ID = value; }
        }
        public int DSC_TYPE
        {
            get { return _DSC_TYPE; }
            set { _DSC_TYPE = value; }
        }
        public DateTime DSC_H_DATE
        {
            get { return _DSC_H_DATE; }
            set { _DSC_H_DATE = value; }
        }
        public string DSC_H_SOURCE
        {
            get { return _DSC_H_SOURCE; }
            set { _DSC_H_SOURCE = value; }
        }
        public string DSC_H_TOWN
        {
            get { return _DSC_H_TOWN; }
            set { _DSC_H_TOWN = value; }
        }
        public string DSC_H_UC
        {
            get { return _DSC_H_UC; }
            set { _DSC_H_UC = value; }
        }
        public string DSC_H_COMPDESIGNATION
        {
            get { return _DSC_H_COMPDESIGNATION; }
            set { _DSC_H_COMPDESIGNATION = value; }
        }
        public string DSC_H_COMP_EMPCODE
        {
            get { return _DSC_H_COMP_EMPCODE; }
            set { _DSC_H_COMP_EMPCODE = value; }
        }
        public string DSC_H_COMPNAME
        {
            get { return _DSC_H_COMPNAME; }
            set { _DSC_H_COMPNAME = value; }
        }
        public string DSC_H_ACCUSED_DESIG
        {
            get { return _DSC_H_ACCUSED_DESIG; }
            set { _DSC_H_ACCUSED_DESIG = value; }
        }
        public string DSC_H_ACCUSED_EMPCODE
        {
            get { return _DSC_H_ACCUSED_EMPCODE; }
            set { _DSC_H_ACCUSED_EMPCODE = value; }
        }
        public string DSC_H_ACCUSED_NAME
        {
            get { return _DSC_H_ACCUSED_NAME; }
            set { _DSC_H_ACCUSED_NAME = value; }
        }
        public string DSC_H_COMPLAIN
        {
            get { return _DSC_H_COMPLAIN; }
            set { _DSC_H_COMPLAIN = value; }
        }
        public string DSC_H_ACTION_STEP
        {
            get { return _DSC_H_ACTION_STEP; }
            set { _DSC_H_ACTION_STEP = value; }
        }
        public string DSC_H_INVESTIGATIVE_DETAILS
        {
            get { return _DSC_H_INVESTIGATIVE_DETAILS; }
            set { _DSC_H_INVESTIGATIVE_DETAILS = value; }
        }
        public string DSC_H_SEVERITY
        {
            get { return _DSC_H_SEVERITY; }
            set { _DSC_H_SEVERITY = value; }
        }
        public string DSC_H_CONCLUSION
        {
            get { return _DSC_H_CONCLUSION; }
            set { _DSC_H_CONCLUSION = value; }
        }
        public string DSC_H_STATUS
        {
            get { return _DSC_H_STATUS; }
            set { _DSC_H_STATUS = value; }
        }
        public DateTime DSC_H_CLOSED_MONTH
        {
            get { return _DSC_H_CLOSED_MONTH; }
            set { _DSC_H_CLOSED_MONTH = value; }
        }
        public string DSC_H_COMP_LOGGEDBY
        {
            get { return _DSC_H_COMP_LOGGEDBY; }
            set { _DSC_H_COMP_LOGGEDBY = value; }
        }
        public string DSC_H_COMP_INVESTIGATEDBY
        {
            get { return _DSC_H_COMP_INVESTIGATEDBY; }
            set { _DSC_H_COMP_INVESTIGATEDBY = value; }
        }
        public string DSC_H_CATEGORY
        {
            get { return _DSC_H_CATEGORY; }
            set { _DSC_H_CATEGORY = value; }
        }
        public string DSC_H_METHOD_OF_INQUIRY
        {
            get { return _DSC_H_METHOD_OF_INQUIRY; }
            set { _DSC_H_METHOD_OF_INQUIRY = value; }
        }
        public string DSC_H_FINAL_REC_BY_POLIO_TL
        {
            get { return _DSC_H_FINAL_REC_BY_POLIO_TL; }
            set { _DSC_H_FINAL_REC_BY_POLIO_TL = value; }
        }
        public string DSC_H_PERIOD
        {
            get { return _DSC_H_PERIOD; }
            set { _DSC_H_PERIOD = value; }
        }
        public string DSC_H_CREATED_BY
        {
            get { return _DSC_H_CREATED_BY; }
            set { _DSC_H_CREATED_BY = value; }
        }
        public DateTime DSC_H_CREATED_WHEN
        {
            get { return _DSC_H_CREATED_WHEN; }
            set { _DSC_H_CREATED_WHEN = value; }
        }
        public string DSC_H_MODIFIED_BY
        {
            get { return _DSC_H_MODIFIED_BY; }
            set { _DSC_H_MODIFIED_BY = value; }
        }
        public DateTime DSC_H_MODIFIED_WHEN
        {
            get { return _DSC_H_MODIFIED_WHEN; }
            set { _DSC_H_MODIFIED_WHEN = value; }
        }
    }
    /// <summary>
    /// Department lookup entry with a string ID, code and title.
    /// </summary>
    public class DepartmentSchema
    {
        string _DepartmentID;
        string _DepartmentCode;
        string _DepartmentTitle;
        public string DepartmentID
        {
            get { return _DepartmentID; }
            set { _DepartmentID = value; }
        }

        public string DepartmentCode
        {
            get { return _DepartmentCode; }
            set { _DepartmentCode = value; }
        }

        public string DepartmentTitle
        {
            get { return _DepartmentTitle; }
            set { _DepartmentTitle = value; }
        }
    }
    /// <summary>
    /// Evaluation section lookup entry in the same three-string form.
    /// </summary>
    public class EvaluationSectionSchema
    {
        string _EvaluationSectionID;
        string _EvaluationSectionCode;
        string _EvaluationSectionTitle;
        public string EvaluationSectionID
        {
            get { return _EvaluationSectionID; }
            set { _EvaluationSectionID = value; }
        }

        public string EvaluationSectionCode
        {
            get { return _EvaluationSectionCode; }
            set { _EvaluationSectionCode = value; }
        }

        public string EvaluationSectionTitle
        {
            get { return _EvaluationSectionTitle; }
            set { _EvaluationSectionTitle = value; }
        }
    }
    /// <summary>
    /// Custom card type lookup entry, again a string ID, code and title.
    /// </summary>
    public class CustomCardTypeSchema
    {
        string _CustomCardTypeID;
        string _CustomCardTypeCode;
        string _CustomCardTypeTitle;
        public string CustomCardTypeID
        {
            get { return _CustomCardTypeID; }
            set { _CustomCardTypeID = value; }
        }


        public string CustomCardTypeCode
        {
            get { return _CustomCardTypeCode; }
            set { _CustomCardTypeCode = value; }
        }


        public string CustomCardTypeTitle
        {
            get { return _CustomCardTypeTitle; }
            set { _CustomCardTypeTitle = value; }
        }
    }
    /// <summary>
    /// Course level lookup entry. QualificationSchema.QualificationLevelID is a separate string,
    /// and nothing in either class links the two.
    /// </summary>
    public class CourseLevelSchema
    {
        string _CourseLevelID;
        string _CourseLevelCode;
        string _CourseLevelTitle;
        public string CourseLevelID
        {
            get { return _CourseLevelID; }
            set { _CourseLevelID = value; }
        }


        public string CourseLevelCode
        {
            get { return _CourseLevelCode; }
            set { _CourseLevelCode = value; }
        }


        public string CourseLevelTitle
        {
            get { return _CourseLevelTitle; }
            set { _CourseLevelTitle = value; }
        }
    }
    /// <summary>
    /// Shift lookup entry with a string ID, code and title; it carries no start or end times.
    /// </summary>
    public class ShiftSchema
    {
        string _ShiftID;
        string _ShiftCode;
        string _ShiftTitle;
        public string ShiftID
        {
            get { return _ShiftID; }
            set { _ShiftID = value; }
        }


        public string ShiftCode
        {
            get { return _ShiftCode; }
            set { _ShiftCode = value; }
        }


        public string ShiftTitle
        {
            get { return _ShiftTitle; }
            set { _ShiftTitle = value; }
        }
    }
    /// <summary>
    /// Holds one calendar period: a string PeriodId, a start and an end DateTime, and a
    /// description.
    /// </summary>
    public class CalenderPeriodSchema
    {
        string _PeriodId;
        /// <summary>
        /// StartDate and EndDate are set separately and never compared, so a period whose end comes
        /// before its start is stored as given. Both keep whatever time of day the caller supplies,
        /// so an EndDate at midnight compares earlier than any later moment of that same day.
        /// </summary>
        DateTime _StartDate;
        DateTime _EndDate;
        string _Description;
        public string PeriodId
        {
            get { return _PeriodId; }
            set { _PeriodId = value; }
        }

        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        public DateTime EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
    /// <summary>
    /// Holds a salary figure: ID and Code strings, an int Period and a double Gross amount.
    /// </summary>
    public class EmployeeSalarySchema
    {
        string _ID;
        string _Code;
        /// <summary>
        /// Period is an int with no format or range check. How a period is encoded in it is decided
        /// by callers, not by this class.
        /// </summary>
        int _Period;
        /// <summary>
        /// Gross is a binary double, so decimal amounts are approximate: adding 0.1 and 0.2 gives
        /// 0.30000000000000004, not 0.3. Totals built from it may need rounding before display or
        /// equality comparison.
        /// </summary>
        double _Gross;

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public int Period
        {
            get { return _Period; }
            set { _Period = value; }
        }

        public double Gross
        {
            get { return _Gross; }
            set { _Gross = value; }
        }
    }
}
