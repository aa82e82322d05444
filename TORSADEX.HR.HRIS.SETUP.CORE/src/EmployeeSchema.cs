/*
 * Gathers an employee's personal, contact, identity-document, banking, benefit and employment
 * details into one mutable object. Every property except Age reads or writes exactly one private
 * field, with no checks or conversion. Age is worked out from the birth date and the local clock
 * on each read, so it is never stored and drifts as time passes. Unassigned values keep their type
 * defaults: null strings, zero integers, false for the flag and DateTime.MinValue for dates. No
 * member links related fields, so keeping them consistent is left to whoever fills the object.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE {
    /// <summary>
    /// There is no explicit constructor, so each new instance starts with all fields at their
    /// defaults and is populated one property at a time.
    /// </summary>
    public class EmployeeSchema {
        /// <summary>
        /// Backing store for ID. It is separate from _Code and _User_ID, and assigning one never
        /// touches the others.
        /// </summary>
        private string _ID;
        private string _Code;
        private string _FirstName;
        private string _LastName;
        private string _FatherName;
        /// <summary>
        /// The only field Age reads. While unset it holds DateTime.MinValue: year 1, month 1, day
        /// 1. The month and day test then never subtracts, so Age reports exactly the current year
        /// minus one.
        /// </summary>
        private DateTime _DateOfBirth;
        /// <summary>
        /// Kept apart from _JoiningDateNew and _AppointmentDate in the extended block. Writing any
        /// of these dates leaves the others unchanged.
        /// </summary>
        private DateTime _JoiningDate;
        /// <summary>
        /// A string ID held separately from the _Gender string further down. The class never copies
        /// or compares one against the other.
        /// </summary>
        private string _GenderId;
        private string _MaritalStatusId;
        private string _BirthPlace;
        private string _ReligionId;
        /// <summary>
        /// The permanent and present address texts are two unrelated strings. Filling one does not
        /// fill the other.
        /// </summary>
        private string _PermanentAddress;
        private string _PresentAddress;
        private string _PhoneNumber;
        private string _PhoneNumber2;
        private string _CellNumber;
        private string _ExtNumber;
        private string _FaxNumber;
        private string _Email;
        private string _NIC;
        private DateTime _NICIssueDate;
        private DateTime _NICExpiryDate;
        private string _EOBINumber;
        private string _NTN;
        private string _SSN;
        private string _HealthCardNumber;
        /// <summary>
        /// The only bool field, false by default. No member of this class reads it to pick between
        /// the address fields or the two city and country pairs.
        /// </summary>
        private bool _IsPresentAddress;
        /// <summary>
        /// _CityId and _CountryId are separate from _CityIdPresent and _CountryIdPresent declared
        /// below. All four are free strings with no cross-check.
        /// </summary>
        private string _CityId;
        private string _CountryId;
        private string _BankId;
        /// <summary>
        /// The only field declared with the int keyword rather than Int32. Both spellings name
        /// System.Int32, so it behaves like every other integer field here.
        /// </summary>
        private int _MultiBankTag;
        private string _LeaveGroupId;
        private string _AccessGroupId;
        /// <summary>
        /// A separate string from _ID. Nothing requires the two to match or either one to be set.
        /// </summary>
        private string _User_ID;
        private string _CityIdPresent;
        private string _CountryIdPresent;
        #region Extended Fields
        /// <summary>
        /// Extended fields follow the same pattern as the ones above: one private field per public
        /// property, defaulting to null, 0 or DateTime.MinValue.
        /// </summary>
        private DateTime _JoiningDateNew;
        /// <summary>
        /// _NoticePeriod, _ProbationPeriod and _ProbationDays are independent integers. The code
        /// states no unit for them and derives none from another.
        /// </summary>
        private Int32 _NoticePeriod;
        private Int32 _ProbationPeriod;
        private DateTime _DateLeaving;
        private string _LeaveType;
        private Int32 _LeavePerPayment;
        private string _BankAccountNo;
        private DateTime _AppointmentDate;
        private Int32 _ProbationDays;
        /// <summary>
        /// These integers are stored as plain ints, not bools. Any value is accepted, including
        /// negatives or numbers above 1, and the class gives none of them a meaning.
        /// </summary>
        private Int32 _Union;
        private Int32 _Insurance;
        private Int32 _PFInterest;
        private Int32 _PensionMember;
        private Int32 _Attendance;
        private Int32 _PFMember;
        private Int32 _Petrol;
        private Int32 _Bonus;
        private Int32 _LFA;
        private Int32 _Gratuity;
        private Int32 _EOBIMember;
        private Int32 _SESSIMember;
        private Int32 _MedicalMember;
        private string _SESSINumber;
        /// <summary>
        /// Each of these dates is DateTime.MinValue until assigned. A test such as "earlier than
        /// some cut-off" is therefore true for an unset join date, and callers must rule that out
        /// separately.
        /// </summary>
        private DateTime _ConfirmationDate;
        private string _ReferenceNo;
        private DateTime _RequestDate;
        private DateTime _GratuityDate;
        private DateTime _SESSIJoinDate;
        private DateTime _PFJoinDate;
        private DateTime _PensionJoinDate;
        private DateTime _MedicalJoinDate;
        private DateTime _EOBIJoinDate;
        private string _Remarks;
        /// <summary>
        /// _ScreenTag and _RequestStatus are free-form strings. No allowed values are enforced
        /// here.
        /// </summary>
        private string _ScreenTag;
        private string _RequestStatus;
        private string _WWID;
        /// <summary>
        /// _ContractualTag and _OutSourceTag are plain integers with no link to the contractual
        /// start and end dates that follow.
        /// </summary>
        private Int32 _ContractualTag;
        private string _SecandaryNumber;
        private Int32 _OutSourceTag;
        /// <summary>
        /// No rule keeps the start at or before the end. Either may be left at DateTime.MinValue
        /// while the other is set.
        /// </summary>
        private DateTime _ContractualStartDate;
        private DateTime _ContractualEndDate;
        private string _PassportNo;
        private string _DrivingLicenseNo;
        private string _Qualification;
        private string _BloodGroup;
        /// <summary>
        /// A second gender value, stored as free text beside _GenderId. The two may disagree.
        /// </summary>
        private string _Gender;
        private string _MedicalNumber;
        private string _MailingAddress;
        private string _Nationality;
        /// <summary>
        /// _HealthInsurance and _LifeInsurance are separate integers from the _Insurance field
        /// above, and none of the three is derived from another.
        /// </summary>
        private Int32 _HealthInsurance;
        private Int32 _LifeInsurance;
        private string _PersonalEmail;
        private string _EmpSpouse;
        /// <summary>
        /// Fields from here on keep their mixed underscore and capitalisation spellings. The
        /// matching public properties use exactly the same names, so callers must use them as
        /// written.
        /// </summary>
        private string _ETHNICITY_CODE;
        private string _First_Language;
        private string _Second_Language;
        private string _Third_Language;
        private string _emer_address;
        private string _emer_contname;
        private string _emer_contnumber;
        /// <summary>
        /// An integer distinct from _PFInterest and _PFMember. All three are set independently.
        /// </summary>
        private Int32 _PfProfit;
        private string _emp_PRICON_Name;
        private string _emp_PRICON_Relation;
        /// <summary>
        /// An integer held apart from the string _RequestStatus. This class keeps no rule tying the
        /// two together.
        /// </summary>
        private Int32 _EMP_Pending_status;
        private string _emp_approver_ID;
        private string _Domicile;
        private string _RFID;
        private string _EMP_PFXNAME;
        #endregion

        /// <summary>
        /// Like every property below except Age, the setter stores the value as given. Null and
        /// empty strings pass straight through.
        /// </summary>
        public string ID {
            get {
                return _ID;
            }
            set {
                _ID = value;
            }
        }
        public string Code {
            get {
                return _Code;
            }
            set {
                _Code = value;
            }
        }
        public string FirstName {
            get {
                return _FirstName;
            }
            set {
                _FirstName = value;
            }
        }
        public string LastName {
            get {
                return _LastName;
            }
            set {
                _LastName = value;
            }
        }
        public string FatherName {
            get {
                return _FatherName;
            }
            set {
                _FatherName = value;
            }
        }
        /// <summary>
        /// Assigning this changes Age at once, because Age reads it on every get. A date in the
        /// future is accepted here.
        /// </summary>
        public DateTime DateOfBirth {
            get {
                return _DateOfBirth;
            }
            set {
                _DateOfBirth = value;
            }
        }
        /// <summary>
        /// Read and written independently of JoiningDateNew and AppointmentDate, so each date must
        /// be kept current by the caller.
        /// </summary>
        public DateTime JoiningDate {
            get {
                return _JoiningDate;
            }
            set {
                _JoiningDate = value;
            }
        }
        public string GenderId {
            get {
                return _GenderId;
            }
            set {
                _GenderId = value;
            }
        }
        public string MaritalStatusId {
            get {
                return _MaritalStatusId;
            }
            set {
                _MaritalStatusId = value;
            }
        }
        public string BirthPlace {
            get {
                return _BirthPlace;
            }
            set {
                _BirthPlace = value;
            }
        }
        public string ReligionId {
            get {
                return _ReligionId;
            }
            set {
                _ReligionId = value;
            }
        }
        public string PermanentAddress {
            get {
                return _PermanentAddress;
            }
            set {
                _PermanentAddress = value;
            }
        }
        public string PresentAddress {
            get {
                return _PresentAddress;
            }
            set {
                _PresentAddress = value;
            }
        }
        public string PhoneNumber {
            get {
                return _PhoneNumber;
            }
            set {
                _PhoneNumber = value;
            }
        }
        public string PhoneNumber2 {
            get {
                return _PhoneNumber2;
            }
            set {
                _PhoneNumber2 = value;
            }
        }
        public string CellNumber {
            get {
                return _CellNumber;
            }
            set {
                _CellNumber = value;
            }
        }
        public string ExtNumber {
            get {
                return _ExtNumber;
            }
            set {
                _ExtNumber = value;
            }
        }
        public string FaxNumber {
            get {
                return _FaxNumber;
            }
            set {
                _FaxNumber = value;
            }
        }
        public string Email {
            get {
                return _Email;
            }
            set {
                _Email = value;
            }
        }
        public string NIC {
            get {
                return _NIC;
            }
            set {
                _NIC = value;
            }
        }
        public DateTime NICIssueDate {
            get {
                return _NICIssueDate;
            }
            set {
                _NICIssueDate = value;
            }
        }
        public DateTime NICExpiryDate {
            get {
                return _NICExpiryDate;
            }
            set {
                _NICExpiryDate = value;
            }
        }
        public string EOBINumber {
            get {
                return _EOBINumber;
            }
            set {
                _EOBINumber = value;
            }
        }
        public string NTN {
            get {
                return _NTN;
            }
            set {
                _NTN = value;
            }
        }
        public string SSN {
            get {
                return _SSN;
            }
            set {
                _SSN = value;
            }
        }
        public string HealthCardNumber {
            get {
                return _HealthCardNumber;
            }
            set {
                _HealthCardNumber = value;
            }
        }
        /// <summary>
        /// Setting this flag changes no other property. Any choice between the present and
        /// permanent address fields happens outside this class.
        /// </summary>
        public bool IsPresentAddress {
            get {
                return _IsPresentAddress;
            }
            set {
                _IsPresentAddress = value;
            }
        }
        public string CityId {
            get {
                return _CityId;
            }
            set {
                _CityId = value;
            }
        }
        public string CountryId {
            get {
                return _CountryId;
            }
            set {
                _CountryId = value;
            }
        }
        public string BankId {
            get {
                return _BankId;
            }
            set {
                _BankId = value;
            }
        }
        /// <summary>
        /// Exposes the only int-keyword field. Any integer round-trips unchanged.
        /// </summary>
        public int MultiBankTag {
            get {
                return _MultiBankTag;
            }
            set {
                _MultiBankTag = value;
            }
        }
        public string LeaveGroupId {
            get {
                return _LeaveGroupId;
            }
            set {
                _LeaveGroupId = value;
            }
        }
        public string AccessGroupId {
            get {
                return _AccessGroupId;
            }
            set {
                _AccessGroupId = value;
            }
        }
        public string User_ID {
            get {
                return _User_ID;
            }
            set {
                _User_ID = value;
            }
        }
        /// <summary>
        /// CityIdPresent and CountryIdPresent are written independently of CityId and CountryId.
        /// Assigning one pair leaves the other as it was.
        /// </summary>
        public string CityIdPresent {
            get {
                return _CityIdPresent;
            }
            set {
                _CityIdPresent = value;
            }
        }
        public string CountryIdPresent {
            get {
                return _CountryIdPresent;
            }
            set {
                _CountryIdPresent = value;
            }
        }

        /// <summary>
        /// Read-only and recomputed from DateTime.Now, in local time, on every get. Nothing is
        /// cached, so two reads on either side of a birthday or midnight can return different
        /// values.
        /// </summary>
        public int Age {
            get {
                // The plain difference in years is one too high whenever this year's birthday has
                // not yet come. The condition below corrects for that.
                var age = DateTime.Now.Year - DateOfBirth.Year;
                // The birthday counts as not yet reached when the current month is earlier, or the
                // months match and the current day is earlier. For example, with years 34 apart,
                // birth month 8 and current month 3, the count drops from 34 to 33. With birth
                // month 8, day 15 read in month 8 on day 15, it stays 34. A birth on day 29 of
                // month 2, read on day 28 of month 2 in a year without day 29, counts as not yet
                // reached.
                if (DateTime.Now.Month < DateOfBirth.Month || (DateTime.Now.Month == DateOfBirth.Month && DateTime.Now.Day < DateOfBirth.Day))
                    age--;
                // A birth date later than now always gives a negative result. One later in the
                // current year gives 0 minus 1, which is -1, since nothing clamps the value.
                return age;
            }
        }
        #region Extended Fields
        /// <summary>
        /// Unrelated to JoiningDate above. Both can hold different values, and neither defaults to
        /// the other.
        /// </summary>
        public DateTime JoiningDateNew {
            get {
                return _JoiningDateNew;
            }
            set {
                _JoiningDateNew = value;
            }
        }
        /// <summary>
        /// The property type is written int while its field is Int32. These are the same type, so
        /// no conversion takes place.
        /// </summary>
        public int NoticePeriod {
            get {
                return _NoticePeriod;
            }
            set {
                _NoticePeriod = value;
            }
        }
        public int ProbationPeriod {
            get {
                return _ProbationPeriod;
            }
            set {
                _ProbationPeriod = value;
            }
        }
        public DateTime DateLeaving {
            get {
                return _DateLeaving;
            }
            set {
                _DateLeaving = value;
            }
        }
        public string LeaveType {
            get {
                return _LeaveType;
            }
            set {
                _LeaveType = value;
            }
        }
        public int LeavePerPayment {
            get {
                return _LeavePerPayment;
            }
            set {
                _LeavePerPayment = value;
            }
        }
        public string BankAccountNo {
            get {
                return _BankAccountNo;
            }
            set {
                _BankAccountNo = value;
            }
        }
        public DateTime AppointmentDate {
            get {
                return _AppointmentDate;
            }
            set {
                _AppointmentDate = value;
            }
        }
        /// <summary>
        /// ProbationDays and ProbationPeriod are separate values. Changing one does not recompute
        /// the other.
        /// </summary>
        public int ProbationDays {
            get {
                return _ProbationDays;
            }
            set {
                _ProbationDays = value;
            }
        }
        /// <summary>
        /// From here to MedicalMember, each integer property passes any value through unchanged,
        /// including 0, which is also what an unset one returns.
        /// </summary>
        public int Union {
            get {
                return _Union;
            }
            set {
                _Union = value;
            }
        }
        public int Insurance {
            get {
                return _Insurance;
            }
            set {
                _Insurance = value;
            }
        }
        public int PFInterest {
            get {
                return _PFInterest;
            }
            set {
                _PFInterest = value;
            }
        }
        public int PensionMember {
            get {
                return _PensionMember;
            }
            set {
                _PensionMember = value;
            }
        }
        public int Attendance {
            get {
                return _Attendance;
            }
            set {
                _Attendance = value;
            }
        }
        public int PFMember {
            get {
                return _PFMember;
            }
            set {
                _PFMember = value;
            }
        }
        public int Petrol {
            get {
                return _Petrol;
            }
            set {
                _Petrol = value;
            }
        }
        public int Bonus {
            get {
                return _Bonus;
            }
            set {
                _Bonus = value;
            }
        }
        public int LFA {
            get {
                return _LFA;
            }
            set {
                _LFA = value;
            }
        }
        public int Gratuity {
            get {
                return _Gratuity;
            }
            set {
                _Gratuity = value;
            }
        }
        public int EOBIMember {
            get {
                return _EOBIMember;
            }
            set {
                _EOBIMember = value;
            }
        }
        public int SESSIMember {
            get {
                return _SESSIMember;
            }
            set {
                _SESSIMember = value;
            }
        }
        public int MedicalMember {
            get {
                return _MedicalMember;
            }
            set {
                _MedicalMember = value;
            }
        }
        public string SESSINumber {
            get {
                return _SESSINumber;
            }
            set {
                _SESSINumber = value;
            }
        }
        /// <summary>
        /// ConfirmationDate, RequestDate and GratuityDate are independent dates. Each returns
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime ConfirmationDate {
            get {
                return _ConfirmationDate;
            }
            set {
                _ConfirmationDate = value;
            }
        }
        public string ReferenceNo {
            get {
                return _ReferenceNo;
            }
            set {
                _ReferenceNo = value;
            }
        }
        public DateTime RequestDate {
            get {
                return _RequestDate;
            }
            set {
                _RequestDate = value;
            }
        }
        public DateTime GratuityDate {
            get {
                return _GratuityDate;
            }
            set {
                _GratuityDate = value;
            }
        }
        /// <summary>
        /// Each membership join date is stored apart from the matching member integer. Setting a
        /// join date does not set the integer, and the reverse is also true.
        /// </summary>
        public DateTime SESSIJoinDate {
            get {
                return _SESSIJoinDate;
            }
            set {
                _SESSIJoinDate = value;
            }
        }
        public DateTime PFJoinDate {
            get {
                return _PFJoinDate;
            }
            set {
                _PFJoinDate = value;
            }
        }
        public DateTime PensionJoinDate {
            get {
                return _PensionJoinDate;
            }
            set {
                _PensionJoinDate = value;
            }
        }
        public DateTime MedicalJoinDate {
            get {
                return _MedicalJoinDate;
            }
            set {
                _MedicalJoinDate = value;
            }
        }
        public DateTime EOBIJoinDate {
            get {
                return _EOBIJoinDate;
            }
            set {
                _EOBIJoinDate = value;
            }
        }
        public string Remarks {
            get {
                return _Remarks;
            }
            set {
                _Remarks = value;
            }
        }
        public string ScreenTag {
            get {
                return _ScreenTag;
            }
            set {
                _ScreenTag = value;
            }
        }
        public string RequestStatus {
            get {
                return _RequestStatus;
            }
            set {
                _RequestStatus = value;
            }
        }
        public string WWID {
            get {
                return _WWID;
            }
            set {
                _WWID = value;
            }
        }
        /// <summary>
        /// Declared Int32 like its field. Any integer is stored, and it is not derived from
        /// ContractualStartDate or ContractualEndDate.
        /// </summary>
        public Int32 ContractualTag {
            get {
                return _ContractualTag;
            }
            set {
                _ContractualTag = value;
            }
        }
        /// <summary>
        /// A free-text string kept apart from PhoneNumber, PhoneNumber2 and CellNumber.
        /// </summary>
        public string SecandaryNumber {
            get {
                return _SecandaryNumber;
            }
            set {
                _SecandaryNumber = value;
            }
        }
        public Int32 OutSourceTag {
            get {
                return _OutSourceTag;
            }
            set {
                _OutSourceTag = value;
            }
        }
        /// <summary>
        /// ContractualStartDate and ContractualEndDate are assigned separately. A caller that needs
        /// an ordered range must check it, since nothing here does.
        /// </summary>
        public DateTime ContractualStartDate {
            get {
                return _ContractualStartDate;
            }
            set {
                _ContractualStartDate = value;
            }
        }
        public DateTime ContractualEndDate {
            get {
                return _ContractualEndDate;
            }
            set {
                _ContractualEndDate = value;
            }
        }
        public string PassportNo {
            get {
                return _PassportNo;
            }
            set {
                _PassportNo = value;
            }
        }
        public string DrivingLicenseNo {
            get {
                return _DrivingLicenseNo;
            }
            set {
                _DrivingLicenseNo = value;
            }
        }
        public string Qualification {
            get {
                return _Qualification;
            }
            set {
                _Qualification = value;
            }
        }
        public string BloodGroup {
            get {
                return _BloodGroup;
            }
            set {
                _BloodGroup = value;
            }
        }
        /// <summary>
        /// Returns the free-text gender field, not GenderId. Code that reads one should not assume
        /// the other is filled.
        /// </summary>
        public string Gender {
            get {
                return _Gender;
            }
            set {
                _Gender = value;
            }
        }
        public string MedicalNumber {
            get {
                return _MedicalNumber;
            }
            set {
                _MedicalNumber = value;
            }
        }
        public string MailingAddress {
            get {
                return _MailingAddress;
            }
            set {
                _MailingAddress = value;
            }
        }
        public string Nationality {
            get {
                return _Nationality;
            }
            set {
                _Nationality = value;
            }
        }
        /// <summary>
        /// HealthInsurance and LifeInsurance are plain integers, set apart from Insurance.
        /// </summary>
        public int HealthInsurance {
            get {
                return _HealthInsurance;
            }
            set {
                _HealthInsurance = value;
            }
        }
        public int LifeInsurance {
            get {
                return _LifeInsurance;
            }
            set {
                _LifeInsurance = value;
            }
        }
        public string PersonalEmail {
            get {
                return _PersonalEmail;
            }
            set {
                _PersonalEmail = value;
            }
        }
        public string EmpSpouse {
            get {
                return _EmpSpouse;
            }
            set {
                _EmpSpouse = value;
            }
        }
        public string ETHNICITY_CODE {
            get {
                return _ETHNICITY_CODE;
            }
            set {
                _ETHNICITY_CODE = value;
            }
        }
        public string First_Language {
            get {
                return _First_Language;
            }
            set {
                _First_Language = value;
            }
        }
        public string Second_Language {
            get {
                return _Second_Language;
            }
            set {
                _Second_Language = value;
            }
        }
        public string Third_Language {
            get {
                return _Third_Language;
            }
            set {
                _Third_Language = value;
            }
        }
        /// <summary>
        /// The three lower-case emer_ properties are independent strings. Nothing requires a name
        /// and a number to be filled together.
        /// </summary>
        public string emer_address {
            get {
                return _emer_address;
            }
            set {
                _emer_address = value;
            }
        }
        public string emer_contname {
            get {
                return _emer_contname;
            }
            set {
                _emer_contname = value;
            }
        }
        public string emer_contnumber {
            get {
                return _emer_contnumber;
            }
            set {
                _emer_contnumber = value;
            }
        }
        /// <summary>
        /// Held separately from PFInterest. Neither value is worked out from the other.
        /// </summary>
        public int PfProfit {
            get {
                return _PfProfit;
            }
            set {
                _PfProfit = value;
            }
        }
        public string emp_PRICON_Name {
            get {
                return _emp_PRICON_Name;
            }
            set {
                _emp_PRICON_Name = value;
            }
        }
        public string emp_PRICON_Relation {
            get {
                return _emp_PRICON_Relation;
            }
            set {
                _emp_PRICON_Relation = value;
            }
        }
        /// <summary>
        /// An integer status stored as given. No transitions or allowed values are enforced, and
        /// RequestStatus is not updated with it.
        /// </summary>
        public int EMP_Pending_status {
            get {
                return _EMP_Pending_status;
            }
            set {
                _EMP_Pending_status = value;
            }
        }
        /// <summary>
        /// A string ID with no link to ID or User_ID. Assigning it changes neither of them.
        /// </summary>
        public string emp_approver_ID {
            get {
                return _emp_approver_ID;
            }
            set {
                _emp_approver_ID = value;
            }
        }
        public string Domicile {
            get {
                return _Domicile;
            }
            set {
                _Domicile = value;
            }
        }
        public string RFID {
            get {
                return _RFID;
            }
            set {
                _RFID = value;
            }
        }
        /// <summary>
        /// The last property follows the same rule as the rest: the setter stores the string as
        /// given, and the getter returns null until then.
        /// </summary>
        public string EMP_PFXNAME {
            get {
                return _EMP_PFXNAME;
            }
            set {
                _EMP_PFXNAME = value;
            }
        }
        #endregion
    }
}
