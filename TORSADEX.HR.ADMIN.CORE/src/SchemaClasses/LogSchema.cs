/*
 * Holds the values of one log entry: who acted and when, the module, screen and action, the before
 * and after values, and a wide set of employee attributes. Every scalar property reads and writes
 * a private field with no validation, so the class enforces no relationship between related
 * values. Change details can be held in single string properties or in five public List<string>
 * fields that start empty, and the class never copies between the two forms. When unset, strings
 * read as null, ints as 0, the bool as false and DateTimes as DateTime.MinValue.
 */
using System;
using System.Collections.Generic;


namespace TORSADEX.HR.ADMIN.CORE.SchemaClasses
{
    public class LogSchema
    {
        string _add_serial;
        public string add_serial
        {
            get { return _add_serial; }
            set { _add_serial = value; }
        }

        string _add_empID;
        public string add_empID
        {
            get { return _add_empID; }
            set { _add_empID = value; }
        }

        string _add_userid;
        public string add_userid
        {
            get { return _add_userid; }
            set { _add_userid = value; }
        }

        string _add_name;
        public string add_name
        {
            get { return _add_name; }
            set { _add_name = value; }
        }

        /// <summary>
        /// add_datetime, add_date and add_time are three independent stores. Setting add_datetime
        /// does not fill the others, so a caller that wants the parts separately must set add_date
        /// (for example from DateTime.Date) and add_time (from TimeOfDay) itself.
        /// </summary>
        DateTime _add_datetime;
        public DateTime add_datetime
        {
            get { return _add_datetime; }
            set { _add_datetime = value; }
        }

        string _add_action;
        public string add_action
        {
            get { return _add_action; }
            set { _add_action = value; }
        }

        string _add_module;
        public string add_module
        {
            get { return _add_module; }
            set { _add_module = value; }
        }

        string _add_screen;
        public string add_screen
        {
            get { return _add_screen; }
            set { _add_screen = value; }
        }

        string _add_period;
        public string add_period
        {
            get { return _add_period; }
            set { _add_period = value; }
        }

        /// <summary>
        /// This is the single-value counterpart of the add_keyfield list below. The two are not
        /// synchronised, so code that fills one and reads the other finds nothing.
        /// </summary>
        string _add_tempkeyfield;
        public string add_tempkeyfield
        {
            get { return _add_tempkeyfield; }
            set { _add_tempkeyfield = value; }
        }

        DateTime _add_date;
        public DateTime add_date
        {
            get { return _add_date; }
            set { _add_date = value; }
        }
           
        TimeSpan _add_time;
        public TimeSpan add_time
        {
            get { return _add_time; }
            set { _add_time = value; }
        }
        
        string _add_tempkeyvalue;
        public string add_tempkeyvalue
        {
            get { return _add_tempkeyvalue; }
            set { _add_tempkeyvalue = value; }
        }

        string _add_tempchangedfield;
        public string add_tempchangedfield
        {
            get { return _add_tempchangedfield; }
            set { _add_tempchangedfield = value; }
        }

        string _add_bankaccCode;
        public string add_bankaccCode
        {
            get { return _add_bankaccCode; }
            set { _add_bankaccCode = value; }
        }

        /// <summary>
        /// priorTempValue and newTempValue mirror add_priorvalue and add_newvalue in single-string
        /// form. Nothing here requires the prior value to differ from the new one.
        /// </summary>
        string _priorTempValue;
        public string priorTempValue
        {
            get { return _priorTempValue; }
            set { _priorTempValue = value; }
        }

        string _newTempValue;
        public string newTempValue
        {
            get { return _newTempValue; }
            set { _newTempValue = value; }
        }
        
        /// <summary>
        /// Stored apart from add_empID with no link between them, so the two can hold different
        /// values.
        /// </summary>
        string _Emp_Code;
        public string Emp_Code
        {
            get { return _Emp_Code; }
            set { _Emp_Code = value; }
        }

        string _add_level;
        public string add_level
        {
            get { return _add_level; }
            set { _add_level = value; }
        }

        string _add_masterkey;
        public string add_masterkey
        {
            get { return _add_masterkey; }
            set { _add_masterkey = value; }
        }

        string _add_access_group;
        public string add_access_group
        {
            get { return _add_access_group; }
            set { _add_access_group = value; }
        }

        /// <summary>
        /// An expiry that was never provided reads as DateTime.MinValue. No other "unset" marker
        /// exists here, so callers must treat MinValue that way.
        /// </summary>
        DateTime _NICExpiryDate;
        public DateTime NICExpiryDate
        {
            get { return _NICExpiryDate; }
            set { _NICExpiryDate = value; }
        }
        string _EOBINumber;
        public string EOBINumber
        {
            get { return _EOBINumber; }
            set { _EOBINumber = value; }
        }
        string _NTN;
        public string NTN
        {
            get { return _NTN; }
            set { _NTN = value; }
        }
        string _SSN;
        public string SSN
        {
            get { return _SSN; }
            set { _SSN = value; }
        }
        string _HealthCardNumber;
        public string HealthCardNumber
        {
            get { return _HealthCardNumber; }
            set { _HealthCardNumber = value; }
        }

        /// <summary>
        /// The class does not use this flag to choose between CityId/CountryId and
        /// CityIdPresent/CountryIdPresent. All four are stored whatever the flag says, so any
        /// selection happens in the caller.
        /// </summary>
        bool _IsPresentAddress;
        public bool IsPresentAddress
        {
            get { return _IsPresentAddress; }
            set { _IsPresentAddress = value; }
        }

        string _CityId;
        public string CityId
        {
            get { return _CityId; }
            set { _CityId = value; }
        }

        string _CountryId;
        public string CountryId
        {
            get { return _CountryId; }
            set { _CountryId = value; }
        }

        string _BankId;
        public string BankId
        {
            get { return _BankId; }
            set { _BankId = value; }
        }

        /// <summary>
        /// A plain int with no range limit: any value from int.MinValue to int.MaxValue is
        /// accepted, and an unset tag reads as 0.
        /// </summary>
        int _MultiBankTag;
        public int MultiBankTag
        {
            get { return _MultiBankTag; }
            set { _MultiBankTag = value; }
        }

        string _LeaveGroupId;
        public string LeaveGroupId
        {
            get { return _LeaveGroupId; }
            set { _LeaveGroupId = value; }
        }

        /// <summary>
        /// Held separately from add_access_group above. Assigning one leaves the other unchanged.
        /// </summary>
        string _AccessGroupId;
        public string AccessGroupId
        {
            get { return _AccessGroupId; }
            set { _AccessGroupId = value; }
        }

        /// <summary>
        /// Independent of add_userid. The class keeps the two apart and never copies one into the
        /// other.
        /// </summary>
        string _User_ID;
        public string User_ID
        {
            get { return _User_ID; }
            set { _User_ID = value; }
        }

        string _CityIdPresent;
        public string CityIdPresent
        {
            get { return _CityIdPresent; }
            set { _CityIdPresent = value; }
        }

        string _CountryIdPresent;
        public string CountryIdPresent
        {
            get { return _CountryIdPresent; }
            set { _CountryIdPresent = value; }
        }

        DateTime _JoiningDateNew;
        public DateTime JoiningDateNew
        {
            get { return _JoiningDateNew; }
            set { _JoiningDateNew = value; }
        }

        /// <summary>
        /// NoticePeriod, ProbationPeriod and the later ProbationDays are separate ints. This class
        /// fixes no unit for them and derives none of them from another value or from the dates.
        /// </summary>
        int _NoticePeriod;
        public int NoticePeriod
        {
            get { return _NoticePeriod; }
            set { _NoticePeriod = value; }
        }

        int _ProbationPeriod;
        public int ProbationPeriod
        {
            get { return _ProbationPeriod; }
            set { _ProbationPeriod = value; }
        }

        /// <summary>
        /// Unset reads as DateTime.MinValue. Nothing checks that it falls after JoiningDateNew or
        /// AppointmentDate.
        /// </summary>
        DateTime _DateLeaving;
        public DateTime DateLeaving
        {
            get { return _DateLeaving; }
            set { _DateLeaving = value; }
        }

        string _LeaveType;
        public string LeaveType
        {
            get { return _LeaveType; }
            set { _LeaveType = value; }
        }

        int _LeavePerPayment;
        public int LeavePerPayment
        {
            get { return _LeavePerPayment; }
            set { _LeavePerPayment = value; }
        }

        string _BankAccountNo;
        public string BankAccountNo
        {
            get { return _BankAccountNo; }
            set { _BankAccountNo = value; }
        }

        DateTime _AppointmentDate;
        public DateTime AppointmentDate
        {
            get { return _AppointmentDate; }
            set { _AppointmentDate = value; }
        }

        int _ProbationDays;
        public int ProbationDays
        {
            get { return _ProbationDays; }
            set { _ProbationDays = value; }
        }

        /// <summary>
        /// This int and the ones that follow, up to MedicalMember, accept any integer. The class
        /// does not limit them to 0 or 1, and it does not check them against the matching join
        /// dates below.
        /// </summary>
        int _Union;
        public int Union
        {
            get { return _Union; }
            set { _Union = value; }
        }

        int _Insurance;
        public int Insurance
        {
            get { return _Insurance; }
            set { _Insurance = value; }
        }

        int _PFInterest;
        public int PFInterest
        {
            get { return _PFInterest; }
            set { _PFInterest = value; }
        }

        int _PensionMember;
        public int PensionMember
        {
            get { return _PensionMember; }
            set { _PensionMember = value; }
        }

        int _Attendance;
        public int Attendance
        {
            get { return _Attendance; }
            set { _Attendance = value; }
        }

        int _PFMember;
        public int PFMember
        {
            get { return _PFMember; }
            set { _PFMember = value; }
        }

        int _Petrol;
        public int Petrol
        {
            get { return _Petrol; }
            set { _Petrol = value; }
        }

        int _Bonus;
        public int Bonus
        {
            get { return _Bonus; }
            set { _Bonus = value; }
        }

        int _LFA;
        public int LFA
        {
            get { return _LFA; }
            set { _LFA = value; }
        }

        int _Gratuity;
        public int Gratuity
        {
            get { return _Gratuity; }
            set { _Gratuity = value; }
        }

        int _EOBIMember;
        public int EOBIMember
        {
            get { return _EOBIMember; }
            set { _EOBIMember = value; }
        }

        int _SESSIMember;
        public int SESSIMember
        {
            get { return _SESSIMember; }
            set { _SESSIMember = value; }
        }

        int _MedicalMember;
        public int MedicalMember
        {
            get { return _MedicalMember; }
            set { _MedicalMember = value; }
        }

        string _SESSINumber;
        public string SESSINumber
        {
            get { return _SESSINumber; }
            set { _SESSINumber = value; }
        }

        /// <summary>
        /// Each date here and below is independent. For example, setting PFMember to 1 does not set
        /// PFJoinDate, which stays DateTime.MinValue until assigned.
        /// </summary>
        DateTime _ConfirmationDate;
        public DateTime ConfirmationDate
        {
            get { return _ConfirmationDate; }
            set { _ConfirmationDate = value; }
        }

        string _ReferenceNo;
        public string ReferenceNo
        {
            get { return _ReferenceNo; }
            set { _ReferenceNo = value; }
        }

        DateTime _RequestDate;
        public DateTime RequestDate
        {
            get { return _RequestDate; }
            set { _RequestDate = value; }
        }

        DateTime _GratuityDate;
        public DateTime GratuityDate
        {
            get { return _GratuityDate; }
            set { _GratuityDate = value; }
        }

        DateTime _SESSIJoinDate;
        public DateTime SESSIJoinDate
        {
            get { return _SESSIJoinDate; }
            set { _SESSIJoinDate = value; }
        }

        DateTime _PFJoinDate;
        public DateTime PFJoinDate
        {
            get { return _PFJoinDate; }
            set { _PFJoinDate = value; }
        }

        DateTime _PensionJoinDate;
        public DateTime PensionJoinDate
        {
            get { return _PensionJoinDate; }
            set { _PensionJoinDate = value; }
        }

        DateTime _MedicalJoinDate;
        public DateTime MedicalJoinDate
        {
            get { return _MedicalJoinDate; }
            set { _MedicalJoinDate = value; }
        }

        DateTime _EOBIJoinDate;
        public DateTime EOBIJoinDate
        {
            get { return _EOBIJoinDate; }
            set { _EOBIJoinDate = value; }
        }

        string _Remarks;
        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }

        string _ScreenTag;
        public string ScreenTag
        {
            get { return _ScreenTag; }
            set { _ScreenTag = value; }
        }

        string _RequestStatus;
        public string RequestStatus
        {
            get { return _RequestStatus; }
            set { _RequestStatus = value; }
        }

        string _WWID;
        public string WWID
        {
            get { return _WWID; }
            set { _WWID = value; }
        }

        /// <summary>
        /// Kept separate from ContractualStartDate and ContractualEndDate. Setting this tag does
        /// not require those dates to be filled.
        /// </summary>
        int _ContractualTag;
        public int ContractualTag
        {
            get { return _ContractualTag; }
            set { _ContractualTag = value; }
        }

        string _SecandaryNumber;
        public string SecandaryNumber
        {
            get { return _SecandaryNumber; }
            set { _SecandaryNumber = value; }
        }

        int _OutSourceTag;
        public int OutSourceTag
        {
            get { return _OutSourceTag; }
            set { _OutSourceTag = value; }
        }

        DateTime _ContractualStartDate;
        public DateTime ContractualStartDate
        {
            get { return _ContractualStartDate; }
            set { _ContractualStartDate = value; }
        }

        /// <summary>
        /// Nothing requires this to be on or after ContractualStartDate. If both are unset, both
        /// read as DateTime.MinValue.
        /// </summary>
        DateTime _ContractualEndDate;
        public DateTime ContractualEndDate
        {
            get { return _ContractualEndDate; }
            set { _ContractualEndDate = value; }
        }

        string _PassportNo;
        public string PassportNo
        {
            get { return _PassportNo; }
            set { _PassportNo = value; }
        }

        string _DrivingLicenseNo;
        public string DrivingLicenseNo
        {
            get { return _DrivingLicenseNo; }
            set { _DrivingLicenseNo = value; }
        }

        string _Qualification;
        public string Qualification
        {
            get { return _Qualification; }
            set { _Qualification = value; }
        }

        string _BloodGroup;
        public string BloodGroup
        {
            get { return _BloodGroup; }
            set { _BloodGroup = value; }
        }

        string _Gender;
        public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }

        string _MedicalNumber;
        public string MedicalNumber
        {
            get { return _MedicalNumber; }
            set { _MedicalNumber = value; }
        }

        string _MailingAddress;
        public string MailingAddress
        {
            get { return _MailingAddress; }
            set { _MailingAddress = value; }
        }

        string _Nationality;
        public string Nationality
        {
            get { return _Nationality; }
            set { _Nationality = value; }
        }

        /// <summary>
        /// HealthInsurance and LifeInsurance are stored independently of the Insurance int above,
        /// and no total or consistency is derived among the three.
        /// </summary>
        int _HealthInsurance;
        public int HealthInsurance
        {
            get { return _HealthInsurance; }
            set { _HealthInsurance = value; }
        }

        int _LifeInsurance;
        public int LifeInsurance
        {
            get { return _LifeInsurance; }
            set { _LifeInsurance = value; }
        }

        string _PersonalEmail;
        public string PersonalEmail
        {
            get { return _PersonalEmail; }
            set { _PersonalEmail = value; }
        }

        /// <summary>
        /// Separate from PFInterest, and no value here is computed from it.
        /// </summary>
        int _PfProfit;
        public int PfProfit
        {
            get { return _PfProfit; }
            set { _PfProfit = value; }
        }

        /// <summary>
        /// These are public fields, not properties, and each is created empty with the instance, so
        /// Add can be called at once without a null check. They are not readonly, so any caller can
        /// replace them or set them to null.
        /// </summary>
        public List<string> add_keyfield = new List<string>();

        /// <summary>
        /// Nothing here keeps the five lists the same length. Code that pairs entries by index must
        /// add to each list in step: after three recorded changes, each list should hold three
        /// items.
        /// </summary>
        public List<string> add_keyvalue = new List<string>();

        /// <summary>
        /// Independent of add_tempchangedfield. Adding here leaves that string untouched.
        /// </summary>
        public List<string> add_changedfield = new List<string>();

        /// <summary>
        /// Paired with add_newvalue only by how callers fill them, since the class itself checks
        /// neither order nor count.
        /// </summary>
        public List<string> add_priorvalue = new List<string>();

        /// <summary>
        /// Receives the new-value side of each change. Empty if no changes were recorded, never
        /// null unless a caller replaced the list.
        /// </summary>
        public List<string> add_newvalue = new List<string>();
    }
}
