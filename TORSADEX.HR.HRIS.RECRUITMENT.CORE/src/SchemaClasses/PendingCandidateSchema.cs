/*
 * Holds one pending candidate's record as a flat, mutable set of values, with no constructor
 * beyond the implicit parameterless one. Every public property except Age is a plain get/set over
 * its own private field, with no validation and no side effects. Age is the only derived value: it
 * is recomputed from DateOfBirth and the current local clock on every read, and nothing is cached.
 * No other member reads another, so callers can set properties in any order, and related values
 * are never kept in step by this class.
 */
using System;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE.SchemaClasses
{
    /// <summary>
    /// Only the implicit parameterless constructor exists, and Equals is not overridden. Two
    /// instances holding identical values therefore still compare unequal, and the class has no
    /// method of its own for copying one record into another.
    /// </summary>
    public class PendingCandidateSchema
    {
        /// <summary>
        /// None of these fields has an initializer. Until set, strings read as null, ints and the
        /// decimal as zero, the bool as false, and every DateTime as DateTime.MinValue. A stored
        /// MinValue cannot be told apart from a date that was never set.
        /// </summary>
        private string last_Action;
        private string jobPosition;
        private string cND_ID;
        private string contractNO;
        private string iD;
        private int jobOfferID;
        private string code;
        private string firstName;
        private string lastName;
        private string fatherName;
        /// <summary>
        /// Age is the only member that reads this field. If the field is never set, it stays
        /// DateTime.MinValue (year 1, first day of the first month), and Age then returns the
        /// current year minus 1, because no month or day is earlier than that.
        /// </summary>
        private DateTime dateOfBirth;
        private DateTime joiningDate;
        private string genderId;
        private string maritalStatusId;
        private string birthPlace;
        private string religionId;
        private string permanentAddress;
        private string presentAddress;
        private string phoneNumber;
        private string phoneNumber2;
        private string cellNumber;
        private string extNumber;
        private string faxNumber;
        private string email;
        private string nIC;
        private DateTime nICIssueDate;
        private DateTime nICExpiryDate;
        private string eOBINumber;
        private string nTN;
        private string sSN;
        private string healthCardNumber;
        /// <summary>
        /// This flag is independent of the PresentAddress and PermanentAddress strings; setting
        /// either string does not change it, and it does not change them.
        /// </summary>
        private bool isPresentAddress;
        private string cityId;
        private string countryId;
        private string bankId;
        /// <summary>
        /// Typed as int, so any value is stored as given; the class enforces no range here or on
        /// the other int members.
        /// </summary>
        private int multiBankTag;
        private string leaveGroupId;
        private string accessGroupId;
        private string user_ID;
        private string cityIdPresent;
        private string cityIdPerm;
        private string countryIdPresent;
        private string countryIdPerm;
        // Readonly properties 
        public int Age {
            // Age has no setter and no backing field. It takes the difference of the calendar
            // years, then subtracts one if this year's birthday has not yet come. Only the Year,
            // Month and Day parts are compared, so the time of day and DateTime.Kind of
            // DateOfBirth have no effect.
            get {
                // Start from the raw year difference. For example, a birth year thirty years
                // before the current year gives 30 here, before the birthday check.
                var age = DateTime.Now.Year - DateOfBirth.Year;
                // Subtract one when the current month is earlier than the birth month, or the
                // months match and the current day is earlier. For someone born on the 20th of the
                // seventh month, reading on the 19th of that month turns 30 into 29, and reading
                // on the 20th keeps 30. For a birth on the 29th of the second month, in a non-leap
                // year, the 28th still decrements and the 1st of the third month does not.
                if ((DateTime.Now.Month < DateOfBirth.Month) || ((DateTime.Now.Month == DateOfBirth.Month) && (DateTime.Now.Day < DateOfBirth.Day)))
                    age--;

                // A DateOfBirth in the future is not rejected. A birth date one year ahead of
                // today yields -1, or -2 if its month and day also fall later than today's.
                return age;
            }
           }
        /// <summary>
        /// Fields resume below Age. This is a separate value from joiningDate; nothing copies one
        /// into the other.
        /// </summary>
        private DateTime joiningDateNew;
        private int noticePeriod;
        private int probationPeriod;
        private DateTime dateLeaving;
        private string leaveType;
        private string employeeType;
        private int leavePerPayment;
        /// <summary>
        /// These int fields back the chk_SSN, chk_EOBI and chk_insurance properties, whose public
        /// names differ from the field names. Anything binding by property name sees the underscore
        /// forms.
        /// </summary>
        private int chkSsn;
        private int chkEobi;
        private int chkInsurance;
        private string bankAccountNo;
        private DateTime appointmentDate;
        private int probationDays;
        private int union;
        private int insurance;
        private int pFInterest;
        private int pensionMember;
        private int attendance;
        private int pFMember;
        private int petrol;
        private int bonus;
        private int lFA;
        private int gratuity;
        private int eOBIMember;
        private int sESSIMember;
        private int medicalMember;
        private string sESSINumber;
        private DateTime confirmationDate;
        private string referenceNo;
        private DateTime requestDate;
        private DateTime gratuityDate;
        private DateTime sESSIJoinDate;
        private DateTime pFJoinDate;
        private DateTime pensionJoinDate;
        private DateTime medicalJoinDate;
        private DateTime eOBIJoinDate;
        private string remarks;
        private string screenTag;
        private string requestStatus;
        private string wWID;
        private int contractualTag;
        private string secandaryNumber;
        private int outSourceTag;
        private DateTime contractualStartDate;
        private string contractType;
        private int requestNo;
        private int appSrMg;
        private string location;
        private string department;
        private string shift;
        private string grade;
        private int period;
        private string section;
        private string salaryGroup;
        /// <summary>
        /// A decimal with no checks, so negative or zero amounts are stored unchanged.
        /// </summary>
        private decimal grossSal;
        private string placeOfIssuance;
        private DateTime pExpiryDate;
        private DateTime pIssueDate;
        private DateTime contractualEndDate;
        private string passportNo;
        private string pCountry;
        private string licenseNumber;
        private string licenseIssuePlace;
        private DateTime licenseExpiryDate;
        private DateTime licenseIssueDate;
        private string healthDetails;
        private int chkHealthDetails;
        private int hasMedicalDisability;
        private string cPName;
        private string cPPhone;
        private string cPAddress;
        private string contactRelation;
        private string licenseCountry;
        private string licenseType;
        private string drivingLicenseNo;
        private string qualification;
        private string bloodGroup;
        private string gender;
        private string medicalNumber;
        private string mailingAddress;
        private string nationality;
        private int healthInsurance;
        private int lifeInsurance;
        private string personalEmail;
        private int pfProfit;
        private string approver;
        private int approved;
        private int eMP_Pending_status;
        private string empApproverId;
        /// <summary>
        /// This field is separate from requestStatus; the Req_Status and RequestStatus properties
        /// each hold their own value.
        /// </summary>
        private string req_Status;
        #region Public Properties

        public string Last_Action
        {
            get { return last_Action; }
            set { this.last_Action = value; }
        }
        public string JobPosition
        {
            get { return jobPosition; }
            set { this.jobPosition = value; }
        }
        /// <summary>
        /// CND_ID, ID, Code and JobOfferID each have their own field, and none is derived from or
        /// checked against the others.
        /// </summary>
        public string CND_ID
        {
            get { return cND_ID; }
            set { this.cND_ID = value; }
        }

        public string ContractNO
        {
            get { return contractNO; }
            set { this.contractNO = value; }
        }


        public string ID
        {
            get { return iD; }
            set { this.iD = value; }
        }

        public int JobOfferID
        {
            get { return jobOfferID; }
            set { this.jobOfferID = value; }
        }

        public string Code
        {
            get { return code; }
            set { this.code = value; }
        }

        public string FirstName
        {
            get { return firstName; }
            set { this.firstName = value; }
        }

        public string LastName
        {
            get { return lastName; }
            set { this.lastName = value; }
        }

        public string FatherName
        {
            get { return fatherName; }
            set { this.fatherName = value; }
        }

        /// <summary>
        /// Age reads this property on every access, so setting a new DateOfBirth changes the next
        /// Age result immediately.
        /// </summary>
        public DateTime DateOfBirth
        {
            get { return dateOfBirth; }
            set { this.dateOfBirth = value; }
        }

        /// <summary>
        /// JoiningDate, JoiningDateNew and AppointmentDate are three independent values; setting
        /// one leaves the others at whatever they held, including MinValue if never set.
        /// </summary>
        public DateTime JoiningDate
        {
            get { return joiningDate; }
            set { this.joiningDate = value; }
        }

        /// <summary>
        /// GenderId and the Gender string are stored separately; neither is looked up from the
        /// other.
        /// </summary>
        public string GenderId
        {
            get { return genderId; }
            set { this.genderId = value; }
        }

        public string MaritalStatusId
        {
            get { return maritalStatusId; }
            set { this.maritalStatusId = value; }
        }

        public string BirthPlace
        {
            get { return birthPlace; }
            set { this.birthPlace = value; }
        }

        public string ReligionId
        {
            get { return religionId; }
            set { this.religionId = value; }
        }

        public string PermanentAddress
        {
            get { return permanentAddress; }
            set { this.permanentAddress = value; }
        }

        public string PresentAddress
        {
            get { return presentAddress; }
            set { this.presentAddress = value; }
        }

        public string PhoneNumber
        {
            get { return phoneNumber; }
            set { this.phoneNumber = value; }
        }

        public string PhoneNumber2
        {
            get { return phoneNumber2; }
            set { this.phoneNumber2 = value; }
        }

        public string CellNumber
        {
            get { return cellNumber; }
            set { this.cellNumber = value; }
        }

        public string ExtNumber
        {
            get { return extNumber; }
            set { this.extNumber = value; }
        }

        public string FaxNumber
        {
            get { return faxNumber; }
            set { this.faxNumber = value; }
        }

        public string Email
        {
            get { return email; }
            set { this.email = value; }
        }

        public string NIC
        {
            get { return nIC; }
            set { this.nIC = value; }
        }

        public DateTime NICIssueDate
        {
            get { return nICIssueDate; }
            set { this.nICIssueDate = value; }
        }

        /// <summary>
        /// No ordering between NICIssueDate and NICExpiryDate is enforced; an expiry earlier than
        /// the issue date is stored as given.
        /// </summary>
        public DateTime NICExpiryDate
        {
            get { return nICExpiryDate; }
            set { this.nICExpiryDate = value; }
        }

        public string EOBINumber
        {
            get { return eOBINumber; }
            set { this.eOBINumber = value; }
        }

        public string NTN
        {
            get { return nTN; }
            set { this.nTN = value; }
        }

        public string SSN
        {
            get { return sSN; }
            set { this.sSN = value; }
        }

        public string HealthCardNumber
        {
            get { return healthCardNumber; }
            set { this.healthCardNumber = value; }
        }

        /// <summary>
        /// Plain bool with a false default, so a record that never sets it reads false.
        /// </summary>
        public bool IsPresentAddress
        {
            get { return isPresentAddress; }
            set { this.isPresentAddress = value; }
        }

        /// <summary>
        /// CityId and CountryId are separate from the Present and Perm variants below. All six
        /// identifiers are independent strings, and none is filled from another.
        /// </summary>
        public string CityId
        {
            get { return cityId; }
            set { this.cityId = value; }
        }

        public string CountryId
        {
            get { return countryId; }
            set { this.countryId = value; }
        }

        public string BankId
        {
            get { return bankId; }
            set { this.bankId = value; }
        }

        public int MultiBankTag
        {
            get { return multiBankTag; }
            set { this.multiBankTag = value; }
        }

        public string LeaveGroupId
        {
            get { return leaveGroupId; }
            set { this.leaveGroupId = value; }
        }

        public string AccessGroupId
        {
            get { return accessGroupId; }
            set { this.accessGroupId = value; }
        }

        public string User_ID
        {
            get { return user_ID; }
            set { this.user_ID = value; }
        }

        public string CityIdPresent
        {
            get { return cityIdPresent; }
            set { this.cityIdPresent = value; }
        }

        public string CityIdPerm
        {
            get { return cityIdPerm; }
            set { this.cityIdPerm = value; }
        }

        public string CountryIdPresent
        {
            get { return countryIdPresent; }
            set { this.countryIdPresent = value; }
        }

        public string CountryIdPerm
        {
            get { return countryIdPerm; }
            set { this.countryIdPerm = value; }
        }


        public DateTime JoiningDateNew
        {
            get { return joiningDateNew; }
            set { this.joiningDateNew = value; }
        }

        /// <summary>
        /// NoticePeriod, ProbationPeriod and ProbationDays are unrelated ints here; nothing
        /// converts or derives one from another.
        /// </summary>
        public int NoticePeriod
        {
            get { return noticePeriod; }
            set { this.noticePeriod = value; }
        }

        public int ProbationPeriod
        {
            get { return probationPeriod; }
            set { this.probationPeriod = value; }
        }

        public DateTime DateLeaving
        {
            get { return dateLeaving; }
            set { this.dateLeaving = value; }
        }

        public string LeaveType
        {
            get { return leaveType; }
            set { this.leaveType = value; }
        }

        public string EmployeeType
        {
            get { return employeeType; }
            set { this.employeeType = value; }
        }

        public int LeavePerPayment
        {
            get { return leavePerPayment; }
            set { this.leavePerPayment = value; }
        }

        /// <summary>
        /// The public name chk_SSN maps to the field chkSsn. The naming break matters to any code
        /// that binds by property name.
        /// </summary>
        public int chk_SSN
        {
            get { return chkSsn; }
            set { this.chkSsn = value; }
        }

        public int chk_EOBI
        {
            get { return chkEobi; }
            set { this.chkEobi = value; }
        }

        public int chk_insurance
        {
            get { return chkInsurance; }
            set { this.chkInsurance = value; }
        }

        public string BankAccountNo
        {
            get { return bankAccountNo; }
            set { this.bankAccountNo = value; }
        }

        public DateTime AppointmentDate
        {
            get { return appointmentDate; }
            set { this.appointmentDate = value; }
        }

        public int ProbationDays
        {
            get { return probationDays; }
            set { this.probationDays = value; }
        }

        /// <summary>
        /// This and the int properties that follow it (Insurance through MedicalMember) accept any
        /// int; the class does not restrict them to particular values.
        /// </summary>
        public int Union
        {
            get { return union; }
            set { this.union = value; }
        }

        public int Insurance
        {
            get { return insurance; }
            set { this.insurance = value; }
        }

        public int PFInterest
        {
            get { return pFInterest; }
            set { this.pFInterest = value; }
        }

        public int PensionMember
        {
            get { return pensionMember; }
            set { this.pensionMember = value; }
        }

        public int Attendance
        {
            get { return attendance; }
            set { this.attendance = value; }
        }

        public int PFMember
        {
            get { return pFMember; }
            set { this.pFMember = value; }
        }

        public int Petrol
        {
            get { return petrol; }
            set { this.petrol = value; }
        }

        public int Bonus
        {
            get { return bonus; }
            set { this.bonus = value; }
        }

        public int LFA
        {
            get { return lFA; }
            set { this.lFA = value; }
        }

        public int Gratuity
        {
            get { return gratuity; }
            set { this.gratuity = value; }
        }

        public int EOBIMember
        {
            get { return eOBIMember; }
            set { this.eOBIMember = value; }
        }

        public int SESSIMember
        {
            get { return sESSIMember; }
            set { this.sESSIMember = value; }
        }

        public int MedicalMember
        {
            get { return medicalMember; }
            set { this.medicalMember = value; }
        }

        public string SESSINumber
        {
            get { return sESSINumber; }
            set { this.sESSINumber = value; }
        }

        /// <summary>
        /// ConfirmationDate is not computed from AppointmentDate, ProbationDays or ProbationPeriod;
        /// it holds only what a caller sets.
        /// </summary>
        public DateTime ConfirmationDate
        {
            get { return confirmationDate; }
            set { this.confirmationDate = value; }
        }

        public string ReferenceNo
        {
            get { return referenceNo; }
            set { this.referenceNo = value; }
        }

        public DateTime RequestDate
        {
            get { return requestDate; }
            set { this.requestDate = value; }
        }

        /// <summary>
        /// GratuityDate and the join dates that follow are independent DateTimes, and each reads
        /// DateTime.MinValue until assigned.
        /// </summary>
        public DateTime GratuityDate
        {
            get { return gratuityDate; }
            set { this.gratuityDate = value; }
        }

        public DateTime SESSIJoinDate
        {
            get { return sESSIJoinDate; }
            set { this.sESSIJoinDate = value; }
        }

        public DateTime PFJoinDate
        {
            get { return pFJoinDate; }
            set { this.pFJoinDate = value; }
        }

        public DateTime PensionJoinDate
        {
            get { return pensionJoinDate; }
            set { this.pensionJoinDate = value; }
        }

        public DateTime MedicalJoinDate
        {
            get { return medicalJoinDate; }
            set { this.medicalJoinDate = value; }
        }

        public DateTime EOBIJoinDate
        {
            get { return eOBIJoinDate; }
            set { this.eOBIJoinDate = value; }
        }

        public string Remarks
        {
            get { return remarks; }
            set { this.remarks = value; }
        }

        public string ScreenTag
        {
            get { return screenTag; }
            set { this.screenTag = value; }
        }

        /// <summary>
        /// RequestStatus is distinct from Req_Status and from the int EMP_Pending_status; changing
        /// one leaves the others untouched.
        /// </summary>
        public string RequestStatus
        {
            get { return requestStatus; }
            set { this.requestStatus = value; }
        }

        public string WWID
        {
            get { return wWID; }
            set { this.wWID = value; }
        }

        public int ContractualTag
        {
            get { return contractualTag; }
            set { this.contractualTag = value; }
        }

        public string SecandaryNumber
        {
            get { return secandaryNumber; }
            set { this.secandaryNumber = value; }
        }

        public int OutSourceTag
        {
            get { return outSourceTag; }
            set { this.outSourceTag = value; }
        }

        /// <summary>
        /// ContractualStartDate is not checked against ContractualEndDate, and neither is tied to
        /// ContractualTag or ContractType.
        /// </summary>
        public DateTime ContractualStartDate
        {
            get { return contractualStartDate; }
            set { this.contractualStartDate = value; }
        }

        public string ContractType
        {
            get { return contractType; }
            set { this.contractType = value; }
        }

        public int RequestNo
        {
            get { return requestNo; }
            set { this.requestNo = value; }
        }

        public int AppSrMg
        {
            get { return appSrMg; }
            set { this.appSrMg = value; }
        }

        public string Location
        {
            get { return location; }
            set { this.location = value; }
        }

        public string Department
        {
            get { return department; }
            set { this.department = value; }
        }

        public string Shift
        {
            get { return shift; }
            set { this.shift = value; }
        }

        public string Grade
        {
            get { return grade; }
            set { this.grade = value; }
        }

        public int Period
        {
            get { return period; }
            set { this.period = value; }
        }

        public string Section
        {
            get { return section; }
            set { this.section = value; }
        }

        public string SalaryGroup
        {
            get { return salaryGroup; }
            set { this.salaryGroup = value; }
        }

        /// <summary>
        /// GrossSal returns the stored decimal exactly, with no rounding or scaling.
        /// </summary>
        public decimal GrossSal
        {
            get { return grossSal; }
            set { this.grossSal = value; }
        }

        public string PlaceOfIssuance
        {
            get { return placeOfIssuance; }
            set { this.placeOfIssuance = value; }
        }

        /// <summary>
        /// No ordering between PIssueDate and PExpiryDate is enforced, and neither is related to
        /// PassportNo or PCountry by this class.
        /// </summary>
        public DateTime PExpiryDate
        {
            get { return pExpiryDate; }
            set { this.pExpiryDate = value; }
        }

        public DateTime PIssueDate
        {
            get { return pIssueDate; }
            set { this.pIssueDate = value; }
        }

        public DateTime ContractualEndDate
        {
            get { return contractualEndDate; }
            set { this.contractualEndDate = value; }
        }

        public string PassportNo
        {
            get { return passportNo; }
            set { this.passportNo = value; }
        }

        public string PCountry
        {
            get { return pCountry; }
            set { this.pCountry = value; }
        }

        public string LicenseNumber
        {
            get { return licenseNumber; }
            set { this.licenseNumber = value; }
        }

        public string LicenseIssuePlace
        {
            get { return licenseIssuePlace; }
            set { this.licenseIssuePlace = value; }
        }

        /// <summary>
        /// LicenseIssueDate and LicenseExpiryDate are stored without any ordering check.
        /// </summary>
        public DateTime LicenseExpiryDate
        {
            get { return licenseExpiryDate; }
            set { this.licenseExpiryDate = value; }
        }

        public DateTime LicenseIssueDate
        {
            get { return licenseIssueDate; }
            set { this.licenseIssueDate = value; }
        }

        public string HealthDetails
        {
            get { return healthDetails; }
            set { this.healthDetails = value; }
        }

        /// <summary>
        /// The public name chk_HealthDetails maps to chkHealthDetails, an int kept apart from the
        /// HealthDetails string; neither is set from the other.
        /// </summary>
        public int chk_HealthDetails
        {
            get { return chkHealthDetails; }
            set { this.chkHealthDetails = value; }
        }

        public int HasMedicalDisability
        {
            get { return hasMedicalDisability; }
            set { this.hasMedicalDisability = value; }
        }

        public string CPName
        {
            get { return cPName; }
            set { this.cPName = value; }
        }

        public string CPPhone
        {
            get { return cPPhone; }
            set { this.cPPhone = value; }
        }

        public string CPAddress
        {
            get { return cPAddress; }
            set { this.cPAddress = value; }
        }

        /// <summary>
        /// The public name contactRelationShip maps to the field contactRelation, so the property
        /// and field names differ in both case and wording.
        /// </summary>
        public string contactRelationShip
        {
            get { return contactRelation; }
            set { this.contactRelation = value; }
        }

        public string LicenseCountry
        {
            get { return licenseCountry; }
            set { this.licenseCountry = value; }
        }

        public string LicenseType
        {
            get { return licenseType; }
            set { this.licenseType = value; }
        }

        /// <summary>
        /// DrivingLicenseNo and LicenseNumber are two separate strings; a value set on one does not
        /// appear on the other.
        /// </summary>
        public string DrivingLicenseNo
        {
            get { return drivingLicenseNo; }
            set { this.drivingLicenseNo = value; }
        }

        public string Qualification
        {
            get { return qualification; }
            set { this.qualification = value; }
        }

        public string BloodGroup
        {
            get { return bloodGroup; }
            set { this.bloodGroup = value; }
        }

        public string Gender
        {
            get { return gender; }
            set { this.gender = value; }
        }

        public string MedicalNumber
        {
            get { return medicalNumber; }
            set { this.medicalNumber = value; }
        }

        public string MailingAddress
        {
            get { return mailingAddress; }
            set { this.mailingAddress = value; }
        }

        public string Nationality
        {
            get { return nationality; }
            set { this.nationality = value; }
        }

        /// <summary>
        /// HealthInsurance and LifeInsurance are independent of Insurance and chk_insurance; the
        /// four ints are never reconciled.
        /// </summary>
        public int HealthInsurance
        {
            get { return healthInsurance; }
            set { this.healthInsurance = value; }
        }

        public int LifeInsurance
        {
            get { return lifeInsurance; }
            set { this.lifeInsurance = value; }
        }

        public string PersonalEmail
        {
            get { return personalEmail; }
            set { this.personalEmail = value; }
        }

        public int PfProfit
        {
            get { return pfProfit; }
            set { this.pfProfit = value; }
        }

        public string Approver
        {
            get { return approver; }
            set { this.approver = value; }
        }

        /// <summary>
        /// Approved is an int held apart from the Approver string and from emp_approver_ID; setting
        /// Approver does not change Approved.
        /// </summary>
        public int Approved
        {
            get { return approved; }
            set { this.approved = value; }
        }

        public int EMP_Pending_status
        {
            get { return eMP_Pending_status; }
            set { this.eMP_Pending_status = value; }
        }

        /// <summary>
        /// The public name emp_approver_ID maps to the field empApproverId and is distinct from
        /// Approver.
        /// </summary>
        public string emp_approver_ID
        {
            get { return empApproverId; }
            set { this.empApproverId = value; }
        }

        /// <summary>
        /// The public name Req_Status maps to the field req_Status. It is the last of the plain
        /// get/set pairs, and like the others it performs no validation.
        /// </summary>
        public string Req_Status
        {
            get { return req_Status; }
            set { this.req_Status = value; }
        }
        #endregion
    }
}
