/*
 * Keeps the server-side state of a Web Forms page for entering an employee record. Control fields
 * cover personal details, identity documents, contacts, salary and access groups, and grids for
 * qualifications, skills and past jobs. Plain fields last for one request only, while the
 * properties keep their values in ViewState so they survive postbacks. When their key is absent,
 * the ViewState properties return a fallback of null, 0, true or an empty string. The Create
 * methods build empty qualification, experience and skill tables that can be stored through the
 * matching dt properties, and their column names and types limit what rows may hold.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        #region CONTROLS

        /// <summary>
        /// Each protected field here has the same name as a control ID in the page markup, and
        /// ASP.NET assigns the control instance to that field while building the page. Because of
        /// this, renaming a field without renaming the matching markup ID leaves the field
        /// unassigned. The field types must also match the markup's control types.
        /// </summary>
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblEmpID;
        /// <summary>
        /// An HTML hidden input with server-side access. Its Value is whatever the browser posts
        /// back, so it always arrives as a string.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.WebControls.Button SaveChanges;
        protected global::System.Web.UI.WebControls.Button btnRejectEmpReq;
        protected global::System.Web.UI.WebControls.Button Delete;
        protected global::System.Web.UI.WebControls.Button btn_GenerateLetters;
        /// <summary>
        /// An UpdatePanel lets the controls inside it refresh through a partial postback. The
        /// server still runs the full page lifecycle for that request.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdtPnel_Template;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Template;
        protected global::System.Web.UI.HtmlControls.HtmlTable ReqAppEmpTable;
        protected global::System.Web.UI.WebControls.CheckBox chkReqApp;
        protected global::System.Web.UI.WebControls.Label Label71;
        protected global::System.Web.UI.WebControls.Label Label72;
        /// <summary>
        /// RadComboBox exposes the chosen item through SelectedValue and SelectedItem. With nothing
        /// chosen, SelectedValue is an empty string, so code that parses it has to handle that
        /// case.
        /// </summary>
        protected global::Telerik.Web.UI.RadComboBox ddlAppAuthority;
        protected global::System.Web.UI.HtmlControls.HtmlTable ReqApplicantTable;
        protected global::Telerik.Web.UI.RadComboBox ddlJobPosition1;
        protected global::Telerik.Web.UI.RadComboBox rdc_Applicant;
        protected global::System.Web.UI.UpdatePanel UpdatePanel;
        protected global::System.Web.UI.WebControls.TextBox txt_ContractId;
        protected global::System.Web.UI.WebControls.Label lbl_CDate;
        /// <summary>
        /// RadDatePicker.SelectedDate is a nullable DateTime. It is null when the user leaves the
        /// picker empty, so readers must check HasValue before using the date.
        /// </summary>
        protected global::Telerik.Web.UI.RadDatePicker rdp_CDate;
        protected global::System.Web.UI.WebControls.Label lbl_ContractType;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox rdc_ContractType;
        /// <summary>
        /// The RadPageView fields below (basic info, qualification, skills and employment history)
        /// are views that a RadMultiPage shows one at a time. A tab strip selects which view the
        /// user sees.
        /// </summary>
        protected global::Telerik.Web.UI.RadTabStrip rdTab_Contract;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected global::Telerik.Web.UI.RadPageView rdpv_BasicInfo;
        protected global::System.Web.UI.WebControls.Label lbl_SubHead;
        protected global::System.Web.UI.WebControls.Label Label44;
        /// <summary>
        /// A CheckBox posts its Checked state with the form. An unchecked box sends nothing, and
        /// ASP.NET reads that as false.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox chk_ManagementApproved;
        protected global::System.Web.UI.WebControls.Label Label70;
        protected global::System.Web.UI.WebControls.TextBox txt_RFID;
        protected global::System.Web.UI.WebControls.Label lbl_AppointmentDate;
        protected global::System.Web.UI.WebControls.Label Label30;
        protected global::Telerik.Web.UI.RadDatePicker rdp_AppointmentDate;
        protected global::System.Web.UI.WebControls.Label lbl_EmployeeCode;
        protected global::System.Web.UI.WebControls.Label Label40;
        protected global::System.Web.UI.WebControls.ImageButton btnEmpCode;
        protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCode_Prefix;
        protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCode;
        protected global::System.Web.UI.WebControls.Label lbl_JoiningDate;
        protected global::System.Web.UI.WebControls.Label Label31;
        protected global::Telerik.Web.UI.RadDatePicker rdp_JoiningDate;
        protected global::System.Web.UI.WebControls.Label lbl_Probation;
        protected global::System.Web.UI.WebControls.Label Label2;
        /// <summary>
        /// RadNumericTextBox.Value is a nullable double. An empty box gives null rather than zero,
        /// so code that reads a probation figure must decide what null means.
        /// </summary>
        protected global::Telerik.Web.UI.RadNumericTextBox txt_Probation;
        protected global::System.Web.UI.WebControls.Label lbl_ConfirmationDate;
        protected global::System.Web.UI.WebControls.Label Label32;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ConfirmationDate;
        protected global::System.Web.UI.WebControls.Label Label43;
        protected global::System.Web.UI.WebControls.CheckBox chk_OutsourceEmployee;
        protected global::System.Web.UI.WebControls.CheckBox chk_ContractualEmployee;
        protected global::System.Web.UI.WebControls.Label Label41;
        protected global::System.Web.UI.WebControls.TextBox txt_WWID;
        /// <summary>
        /// An HtmlTableRow with server access. Setting its Visible to false leaves the whole row
        /// out of the rendered HTML, not just hidden by style.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trContract;
        protected global::System.Web.UI.WebControls.Label Label42;
        protected global::System.Web.UI.WebControls.Label Label45;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ContractStartDate;
        protected global::System.Web.UI.WebControls.Label Label46;
        protected global::System.Web.UI.WebControls.Label Label47;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ContractEndDate;
        protected global::System.Web.UI.WebControls.Label lblPlacement;
        protected global::System.Web.UI.WebControls.Label Period;
        protected global::System.Web.UI.WebControls.Label Label25;
        protected global::Telerik.Web.UI.RadComboBox rdc_Calender_Period;
        protected global::System.Web.UI.WebControls.Label LblJobPosition;
        protected global::System.Web.UI.WebControls.Label Label26;
        protected global::Telerik.Web.UI.RadComboBox ddlJobPosition;
        protected global::System.Web.UI.WebControls.Label lbl_Shift;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::Telerik.Web.UI.RadComboBox ddlShift;
        protected global::System.Web.UI.WebControls.Label lbl_Section;
        protected global::System.Web.UI.WebControls.Label Label20;
        protected global::Telerik.Web.UI.RadComboBox ddlSection;
        protected global::System.Web.UI.WebControls.Label lbl_EmployeeType;
        protected global::System.Web.UI.WebControls.Label Label21;
        protected global::Telerik.Web.UI.RadComboBox ddlEmployeeType;
        protected global::System.Web.UI.WebControls.Label lbl_Grade;
        protected global::Telerik.Web.UI.RadComboBox ddlGrade;
        protected global::System.Web.UI.WebControls.Label lblPeriod;
        protected global::System.Web.UI.WebControls.Label lblLocation;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::Telerik.Web.UI.RadComboBox ddlLocation;
        protected global::System.Web.UI.WebControls.Label lbl_Department;
        protected global::System.Web.UI.WebControls.Label Label18;
        protected global::Telerik.Web.UI.RadComboBox ddlDepartment;
        protected global::System.Web.UI.WebControls.Label lbl_ApplicantName;
        protected global::Telerik.Web.UI.RadComboBox ddl_Prefix;
        protected global::System.Web.UI.WebControls.Label lbl_FirstName;
        protected global::System.Web.UI.WebControls.Label Label27;
        protected global::System.Web.UI.WebControls.TextBox txt_FirstName;
        protected global::System.Web.UI.WebControls.Label Label38;
        protected global::System.Web.UI.WebControls.Label Label39;
        protected global::System.Web.UI.WebControls.TextBox txt_LastName;
        protected global::System.Web.UI.WebControls.Label lbl_FName;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.TextBox txt_FName;
        protected global::System.Web.UI.WebControls.Label lbl_DOB;
        protected global::System.Web.UI.WebControls.Label Label33;
        protected global::Telerik.Web.UI.RadDatePicker rdp_DOB;
        protected global::System.Web.UI.WebControls.Label lbl_POB;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.TextBox txt_POB;
        protected global::System.Web.UI.WebControls.Label lbl_Gender;
        protected global::System.Web.UI.WebControls.Label Label28;
        protected global::Telerik.Web.UI.RadComboBox ddlGender;
        protected global::System.Web.UI.WebControls.Label lbl_MaritalStatus;
        protected global::System.Web.UI.WebControls.Label Label29;
        protected global::Telerik.Web.UI.RadComboBox ddlMaritalStatus;
        protected global::System.Web.UI.WebControls.Label lbl_Religion;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::Telerik.Web.UI.RadComboBox ddlReligion;
        protected global::System.Web.UI.WebControls.Label spn;
        protected global::System.Web.UI.WebControls.Label spnameS;
        protected global::System.Web.UI.WebControls.TextBox spnameT;
        protected global::System.Web.UI.WebControls.Label lbl_PermanentAddress;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txt_PermAddress;
        protected global::System.Web.UI.WebControls.RadioButton rdbPrmAsMailingAddress;
        protected global::System.Web.UI.WebControls.Label lblPerCity;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadComboBox ddlPerCity;
        protected global::System.Web.UI.WebControls.Label lblPerCountry;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadComboBox ddlPerCountry;
        protected global::System.Web.UI.WebControls.Label lbl_PrAddress;
        protected global::System.Web.UI.WebControls.TextBox txt_PrAddress;
        protected global::System.Web.UI.WebControls.RadioButton rdbPreMailingAddress;
        protected global::System.Web.UI.WebControls.Label lblPreCity;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Telerik.Web.UI.RadComboBox ddlPreCity;
        protected global::System.Web.UI.WebControls.Label lblPreCountry;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::Telerik.Web.UI.RadComboBox ddlPreCountry;
        protected global::System.Web.UI.WebControls.Label Ethnicity_L;
        protected global::System.Web.UI.WebControls.Label Ethnicity_LV;
        protected global::Telerik.Web.UI.RadComboBox ddlEthnicity;
        protected global::System.Web.UI.WebControls.Label Label62;
        protected global::System.Web.UI.WebControls.Label Label63;
        protected global::System.Web.UI.WebControls.Label Label64;
        protected global::Telerik.Web.UI.RadComboBox ddlfirstlang;
        protected global::System.Web.UI.WebControls.Label Label65;
        protected global::System.Web.UI.WebControls.Label Label66;
        protected global::Telerik.Web.UI.RadComboBox ddlsecondlang;
        protected global::System.Web.UI.WebControls.Label Label67;
        protected global::System.Web.UI.WebControls.Label Label68;
        protected global::Telerik.Web.UI.RadComboBox ddlthirdlang;
        protected global::System.Web.UI.WebControls.Label lbl_Contact;
        protected global::System.Web.UI.WebControls.Label lbl_Email;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.TextBox txt_Email;
        /// <summary>
        /// A RegularExpressionValidator passes an empty input. An empty value is rejected only by a
        /// separate RequiredFieldValidator, and a value that fails the pattern blocks postback
        /// handling only where the code checks Page.IsValid or the validator runs on the client.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label lbl_Residence;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.TextBox txt_PhResidence;
        protected global::System.Web.UI.WebControls.Label lbl_Mobile;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.TextBox txt_Mobile;
        protected global::System.Web.UI.WebControls.Label lbl_subHeading4;
        protected global::System.Web.UI.WebControls.Label lbl_NIC;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.TextBox txt_NIC;
        protected global::System.Web.UI.WebControls.Label lbl_DateOfIssuance;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::Telerik.Web.UI.RadDatePicker rdp_DateOfIssuance;
        protected global::System.Web.UI.WebControls.Label lbl_DateOfExpiry;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::Telerik.Web.UI.RadDatePicker rdp_DateOfExpiry;
        protected global::System.Web.UI.WebControls.Label lbl_NTN;
        protected global::System.Web.UI.WebControls.TextBox txt_NTN;
        protected global::System.Web.UI.WebControls.Label lbl_Medical;
        protected global::System.Web.UI.WebControls.TextBox txt_Medical;
        protected global::System.Web.UI.WebControls.Label Label48;
        protected global::System.Web.UI.WebControls.CheckBox chk_InsuranceMem;
        protected global::System.Web.UI.WebControls.Label lbl_EOBI;
        /// <summary>
        /// This check box and the text box and date picker after it are three separate controls.
        /// Nothing in these declarations ties the text or date to the check box state.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox chk_EOBI;
        protected global::System.Web.UI.WebControls.TextBox txt_EOBI;
        protected global::System.Web.UI.WebControls.Label Label49;
        protected global::Telerik.Web.UI.RadDatePicker rdp_EobiDate;
        protected global::System.Web.UI.WebControls.Label lbl_SSN;
        protected global::System.Web.UI.WebControls.CheckBox chk_SSN;
        protected global::System.Web.UI.WebControls.TextBox txt_SSN;
        protected global::System.Web.UI.WebControls.Label Label50;
        protected global::Telerik.Web.UI.RadDatePicker rdp_SSNDate;
        protected global::System.Web.UI.WebControls.Label lblDomicile;
        protected global::System.Web.UI.WebControls.Label Label69;
        protected global::System.Web.UI.WebControls.TextBox txt_Domicile;
        protected global::System.Web.UI.WebControls.Label lbl_subHeading5;
        protected global::System.Web.UI.WebControls.Label lbl_PassportNo;
        protected global::System.Web.UI.WebControls.TextBox txt_Passport;
        protected global::System.Web.UI.WebControls.Label lbl_Country;
        protected global::Telerik.Web.UI.RadComboBox rdc_Country;
        protected global::System.Web.UI.WebControls.Label lbl_PlaceOfIssuance;
        protected global::Telerik.Web.UI.RadComboBox rdc_PlaceOfIssuance;
        protected global::System.Web.UI.WebControls.Label lbl_DateOfIssue;
        protected global::Telerik.Web.UI.RadDatePicker rdp_PIssueDate;
        protected global::System.Web.UI.WebControls.Label lbl_PIssueDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_PExpiryDate;
        protected global::System.Web.UI.WebControls.Label lbl_subHeading6;
        protected global::System.Web.UI.WebControls.Label lbl_DLicence;
        protected global::System.Web.UI.WebControls.TextBox txt_DLicence;
        protected global::System.Web.UI.WebControls.Label lbl_DLicenceType;
        protected global::Telerik.Web.UI.RadComboBox rdc_LicenseType;
        protected global::System.Web.UI.WebControls.Label lbl_DlIssueDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_DLIssueDate;
        protected global::System.Web.UI.WebControls.Label lbl_DlExpiryDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_DLExpiryDate;
        protected global::System.Web.UI.WebControls.Label lbl_DLCountry;
        protected global::Telerik.Web.UI.RadComboBox rdc_DLCountry;
        protected global::System.Web.UI.WebControls.Label lbl_DLIssuePlace;
        protected global::System.Web.UI.WebControls.TextBox txt_DLIssuePlace;
        protected global::System.Web.UI.WebControls.Label lbl_subHeading7;
        protected global::System.Web.UI.WebControls.Label lbl_Health;
        protected global::System.Web.UI.WebControls.CheckBox chk_HealthDetails;
        protected global::System.Web.UI.WebControls.TextBox txt_HealthDetails;
        protected global::System.Web.UI.WebControls.Label lbl_subHeading8;
        protected global::System.Web.UI.WebControls.Label lbl_CPName;
        protected global::System.Web.UI.WebControls.Label Label22;
        protected global::System.Web.UI.WebControls.TextBox txt_CPName;
        protected global::System.Web.UI.WebControls.Label lbl_CPPhone;
        protected global::System.Web.UI.WebControls.Label Label23;
        protected global::System.Web.UI.WebControls.TextBox txt_CPPhone;
        protected global::System.Web.UI.WebControls.Label Label58;
        protected global::System.Web.UI.WebControls.Label Label59;
        protected global::System.Web.UI.WebControls.TextBox txtRelationship;
        protected global::System.Web.UI.WebControls.Label Label60;
        protected global::System.Web.UI.WebControls.Label Label61;
        protected global::System.Web.UI.WebControls.TextBox txtSecondrynumber;
        protected global::System.Web.UI.WebControls.Label lbl_CPAddress;
        protected global::System.Web.UI.WebControls.Label Label24;
        protected global::System.Web.UI.WebControls.TextBox txt_CPAddress;
        protected global::System.Web.UI.WebControls.Label lbl_subHeading9;
        protected global::System.Web.UI.WebControls.Label lbl_SalaryGroup;
        protected global::System.Web.UI.WebControls.Label Label34;
        protected global::Telerik.Web.UI.RadComboBox ddlSalaryGroup;
        protected global::System.Web.UI.WebControls.Label lbl_GrossSalary;
        protected global::System.Web.UI.WebControls.Label Label35;
        /// <summary>
        /// Another RadNumericTextBox whose Value is a nullable double. The value arrives as a
        /// double, so converting it to decimal or int must handle null and rounding.
        /// </summary>
        protected global::Telerik.Web.UI.RadNumericTextBox txt_GrossSalary;
        protected global::System.Web.UI.WebControls.Label lbl_LeaveGroup;
        protected global::System.Web.UI.WebControls.Label Label36;
        protected global::Telerik.Web.UI.RadComboBox rdc_LeaveGroup;
        protected global::System.Web.UI.WebControls.Label lbl_AccessGroup;
        protected global::System.Web.UI.WebControls.Label Label37;
        protected global::Telerik.Web.UI.RadComboBox rdc_AccessGroup;
        protected global::System.Web.UI.WebControls.Label Label51;
        protected global::System.Web.UI.WebControls.CheckBox chk_MultipleBank;
        protected global::System.Web.UI.WebControls.TextBox txt_BankAccountNo;
        protected global::System.Web.UI.WebControls.Label Label52;
        protected global::Telerik.Web.UI.RadComboBox rdc_BankBranchId;
        protected global::System.Web.UI.WebControls.Label Label53;
        protected global::System.Web.UI.WebControls.CheckBox chk_schedule;
        /// <summary>
        /// A HiddenField round-trips its Value as a string through the browser on every postback.
        /// Any integer ID kept here must be parsed with a check for empty text.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hfEmployeeID;
        protected global::System.Web.UI.WebControls.Label Label54;
        protected global::System.Web.UI.WebControls.Label Label56;
        protected global::Telerik.Web.UI.RadComboBox ddlAssessmentForm;
        protected global::System.Web.UI.WebControls.Label Label55;
        protected global::System.Web.UI.WebControls.Label Label57;
        protected global::Telerik.Web.UI.RadDatePicker rdpScheduleDate;
        protected global::Telerik.Web.UI.RadPageView rdpv_Qualification;
        /// <summary>
        /// A RadAjaxLoadingPanel is shown over a RadAjaxPanel while that panel's ajax request runs.
        /// The numbered pairs that follow give each grid its own panel and loading indicator.
        /// </summary>
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        /// <summary>
        /// The RadGrid for qualifications. Its rows can be filled from the in-memory qualification
        /// table kept in ViewState, since that table survives postbacks and these control fields do
        /// not hold data between requests.
        /// </summary>
        protected global::Telerik.Web.UI.RadGrid gvQualification;
        protected global::Telerik.Web.UI.RadPageView rdpv_Skills;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel2;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel2;
        protected global::Telerik.Web.UI.RadGrid gvSkills;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpHistory;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel3;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel3;
        protected global::Telerik.Web.UI.RadGrid gvExperience;

        #endregion

        #region VARIABLES & PROPERTIES

        /// <summary>
        /// These private fields are not kept across requests. ASP.NET creates a new page object for
        /// each request, so on every postback the strings start as null, the ints as 0 and the
        /// DateTimes as DateTime.MinValue until code in the same request sets them.
        /// </summary>
        private string _CandidateId;
        private string _Status;
        private string _ScheduleDetailId;
        private string _OverWriteCase;
        private string _LocationID;
        private string _SectionID;
        private string _CompanyID;
        private string _DepartmentID;
        private string _SchYear;
        private string _FilterString;
        private string _ReportLine;
        private string _JD_ID;
        private string _EmployeeTypeId;
        private string _JobPositionId;
        /// <summary>
        /// The int fields default to 0 on each new request. A value of 0 here cannot be told apart
        /// from a value that was never set.
        /// </summary>
        private int _PeriodId;
        private int _PlanId;
        private int _flag;
        private int _ModuleId;
        private int _IsProbitionary;
        private int _EfctvMonthFrom;
        private int _DateDifference;
        private int _CurrPeriod;
        private int _FoundScheduleId;
        private int _Found_ScheduleDetailId;
        /// <summary>
        /// DateTime is a value type, so these fields default to DateTime.MinValue rather than null.
        /// Comparing against MinValue is the only way to tell whether one was set during this
        /// request.
        /// </summary>
        private DateTime _YearStartDate;
        private DateTime _EfctvMonthStartDate;
        private DateTime _EfctvMonthEndDate;
        private DateTime _EmpJoinDate;
        private DateTime _SchStartDate;

        /// <summary>
        /// The value is stored in ViewState under the key "Code", so it survives postbacks. The
        /// getter returns null when nothing has been stored yet.
        /// </summary>
        public string Code
        {
            get
            {
                // The outer check avoids casting a missing entry. The string cast still throws
                // InvalidCastException if a non-string value was ever stored under "Code".
                if (this.ViewState["Code"] != null)
                {
                    string _Code = (string)this.ViewState["Code"];
                    if (_Code != null) return _Code;
                    else return null;
                }
                else
                    return null;

            }
            // Assigning null stores null under the key. The getter then returns null, the same as
            // when the key was never set.
            set
            {
                this.ViewState["Code"] = value;
            }
        }
        /// <summary>
        /// This works the same way as Code but uses the ViewState key "CodePrefix". It returns null
        /// until a value is set.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (this.ViewState["CodePrefix"] != null)
                {
                    string _CodePrefix = (string)this.ViewState["CodePrefix"];
                    if (_CodePrefix != null) return _CodePrefix;
                    else return null;
                }
                else
                    return null;

            }
            set
            {
                this.ViewState["CodePrefix"] = value;
            }
        }
        /// <summary>
        /// The property is named GradeVS, but its ViewState key is "Grade". Any code that reads or
        /// writes ViewState["Grade"] directly shares this value.
        /// </summary>
        public int GradeVS
        {
            get
            {
                if (this.ViewState["Grade"] != null)
                {
                    // Unboxing with (int) requires the stored object to be a boxed Int32. A boxed
                    // long, short or string under "Grade" throws InvalidCastException instead of
                    // converting.
                    int _Grade = (int)this.ViewState["Grade"];
                    // Both branches return the stored number when it is 0. So a stored 0 and a
                    // missing key both give 0, and callers cannot tell "grade 0" from "no grade".
                    if (_Grade != 0) return _Grade;
                    else return 0;
                }
                else
                    return 0;

            }
            set
            {
                this.ViewState["Grade"] = value;
            }
        }

        /// <summary>
        /// This is an int kept in ViewState under "CodeLength" that defaults to 0. As with GradeVS,
        /// a stored 0 looks the same as a value that was never set.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (this.ViewState["CodeLength"] != null)
                {
                    // The same unboxing rule applies here: only a boxed Int32 can be read back.
                    // Any other numeric type stored under "CodeLength" throws.
                    int _CodeLength = (int)this.ViewState["CodeLength"];
                    if (_CodeLength != 0) return _CodeLength;
                    else return 0;
                }
                else
                    return 0;

            }
            set
            {
                this.ViewState["CodeLength"] = value;
            }
        }
        /// <summary>
        /// This string is kept under "AutoTag". Unlike Code, it returns the cast result directly,
        /// which gives null when the key is absent and throws if a non-string was stored.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (this.ViewState["AutoTag"] != null)
                {
                    return (string)this.ViewState["AutoTag"];
                }
                else
                    return null;

            }
            set
            {
                this.ViewState["AutoTag"] =value;
            }
        }
        /// <summary>
        /// This is an int kept under "CodePrefixLength" that defaults to 0. The unboxing and zero
        /// rules are the same as for CodeLength.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (this.ViewState["CodePrefixLength"] != null)
                {
                    int _CodePrefixLength = (int)this.ViewState["CodePrefixLength"];
                    if (_CodePrefixLength != 0) return _CodePrefixLength;
                    else return 0;
                }
                else
                    return 0;

            }
            set
            {
                this.ViewState["CodePrefixLength"] = value;
            }
        }
        /// <summary>
        /// This is a DataSet kept under "dsEmployeeType". Casting a missing entry to DataSet yields
        /// null, so the getter returns null without a separate key check. ViewState is serialized
        /// into the page and posted back, so every table in a stored DataSet makes each response
        /// larger.
        /// </summary>
        public DataSet dsEmployeeType
        {
            get
            {
                DataSet _dsEmployeeType = (DataSet)this.ViewState["dsEmployeeType"];
                if (_dsEmployeeType != null) return _dsEmployeeType;
                else return null;
            }
            set
            {
                this.ViewState["dsEmployeeType"] = value;
            }
        }

        /// <summary>
        /// This works the same way as dsEmployeeType under the key "dsContractType". It is null
        /// until assigned, and once set it persists across postbacks as part of the page's
        /// ViewState.
        /// </summary>
        public DataSet dsContractType
        {
            get
            {
                DataSet _dsContractType = (DataSet)this.ViewState["dsContractType"];
                if (_dsContractType != null) return _dsContractType;
                else return null;
            }
            set
            {
                this.ViewState["dsContractType"] = value;
            }
        }

        /// <summary>
        /// This is a DataSet kept under "dsLeaveGroup" and returns null when absent. Assigning a
        /// new DataSet replaces the stored one as a whole.
        /// </summary>
        public DataSet dsLeaveGroup
        {
            get
            {
                DataSet _dsLeaveGroup = (DataSet)this.ViewState["dsLeaveGroup"];
                if (_dsLeaveGroup != null) return _dsLeaveGroup;
                else return null;
            }
            set
            {
                this.ViewState["dsLeaveGroup"] = value;
            }
        }

        /// <summary>
        /// This is a DataSet kept under "dsSalaryGroup" and returns null before the first
        /// assignment.
        /// </summary>
        public DataSet dsSalaryGroup
        {
            get
            {
                DataSet _dsSalaryGroup = (DataSet)this.ViewState["dsSalaryGroup"];
                if (_dsSalaryGroup != null) return _dsSalaryGroup;
                else return null;
            }
            set
            {
                this.ViewState["dsSalaryGroup"] = value;
            }
        }

        /// <summary>
        /// This is a DataSet kept under "dsShift" with the same null-when-absent rule.
        /// </summary>
        public DataSet dsShift
        {
            get
            {
                DataSet _dsShift = (DataSet)this.ViewState["dsShift"];
                if (_dsShift != null) return _dsShift;
                else return null;
            }
            set
            {
                this.ViewState["dsShift"] = value;
            }
        }

        /// <summary>
        /// This is a DataSet kept under "dsGrade". It is a separate entry from the int GradeVS,
        /// which uses the key "Grade".
        /// </summary>
        public DataSet dsGrade
        {
            get
            {
                DataSet _dsGrade = (DataSet)this.ViewState["dsGrade"];
                if (_dsGrade != null) return _dsGrade;
                else return null;
            }
            set
            {
                this.ViewState["dsGrade"] = value;
            }
        }

        /// <summary>
        /// This is a DataSet kept under "dsAccessGroup" and returns null when absent.
        /// </summary>
        public DataSet dsAccessGroup
        {
            get
            {
                DataSet _dsAccessGroup = (DataSet)this.ViewState["dsAccessGroup"];
                if (_dsAccessGroup != null) return _dsAccessGroup;
                else return null;
            }
            set
            {
                this.ViewState["dsAccessGroup"] = value;
            }
        }
        /// <summary>
        /// This is a DataSet kept under "dsDepartment" and returns null when absent.
        /// </summary>
        public DataSet dsDepartment
        {
            get
            {
                DataSet _dsDepartment = (DataSet)this.ViewState["dsDepartment"];
                if (_dsDepartment != null) return _dsDepartment;
                else return null;
            }
            set
            {
                this.ViewState["dsDepartment"] = value;
            }
        }

        /// <summary>
        /// This is a DataSet kept under "dsSection" and returns null when absent.
        /// </summary>
        public DataSet dsSection
        {
            get
            {
                DataSet _dsSection = (DataSet)this.ViewState["dsSection"];
                if (_dsSection != null) return _dsSection;
                else return null;
            }
            set
            {
                this.ViewState["dsSection"] = value;
            }
        }

        /// <summary>
        /// This is a DataSet kept under "dsDesignation" and returns null when absent.
        /// </summary>
        public DataSet dsDesignation
        {
            get
            {
                DataSet _dsDesignation = (DataSet)this.ViewState["dsDesignation"];
                if (_dsDesignation != null) return _dsDesignation;
                else return null;
            }
            set
            {
                this.ViewState["dsDesignation"] = value;
            }
        }

        /// <summary>
        /// This is a DataSet kept under "dsApplicant". Code that reads it must handle null, because
        /// nothing stores it until it is explicitly assigned.
        /// </summary>
        public DataSet dsApplicant
        {
            get
            {
                DataSet _dsApplicant = (DataSet)this.ViewState["dsApplicant"];
                if (_dsApplicant != null) return _dsApplicant;
                else return null;
            }
            set
            {
                this.ViewState["dsApplicant"] = value;
            }
        }

        /// <summary>
        /// The page counts as new until something sets this to false. The flag is kept under the
        /// key "_isNew", so once set to false it stays false on later postbacks of the same page.
        /// </summary>
        public bool IsNew
        {
            get
            {
                if (this.ViewState["_isNew"] != null)
                    return (bool)this.ViewState["_isNew"];

                // The fallback is true, not false, so a first request with no ViewState entry is
                // treated as new.
                return true;
            }
            set
            {
                this.ViewState["_isNew"] = value;
            }
        }

        /// <summary>
        /// The setter is private, so only this class can assign the value. The getter calls
        /// ToString on whatever was stored and returns string.Empty when the key is absent, so
        /// callers never receive null.
        /// </summary>
        public string JobOfferNumber
        {
            get
            {
                if (this.ViewState["JobOfferNumber"] != null)
                    return this.ViewState["JobOfferNumber"].ToString();

                return string.Empty;
            }
            private set
            {
                this.ViewState["JobOfferNumber"] = value;
            }
        }

        /// <summary>
        /// This follows the same pattern as JobOfferNumber under "EmployeeNumber". An empty string
        /// means the value was never set.
        /// </summary>
        public string EmployeeNumber
        {
            get
            {
                if (this.ViewState["EmployeeNumber"] != null)
                    return this.ViewState["EmployeeNumber"].ToString();

                return string.Empty;
            }
            private set
            {
                this.ViewState["EmployeeNumber"] = value;
            }
        }

        /// <summary>
        /// This follows the same pattern under "JobDescriptionNumber". It returns string.Empty when
        /// absent.
        /// </summary>
        public string JobDescriptionNumber
        {
            get
            {
                if (this.ViewState["JobDescriptionNumber"] != null)
                    return this.ViewState["JobDescriptionNumber"].ToString();

                return string.Empty;
            }
            private set
            {
                this.ViewState["JobDescriptionNumber"] = value;
            }
        }

        /// <summary>
        /// This follows the same pattern under "ApplicantNumber". It returns string.Empty when
        /// absent.
        /// </summary>
        public string ApplicantNumber
        {
            get
            {
                if (this.ViewState["ApplicantNumber"] != null)
                    return this.ViewState["ApplicantNumber"].ToString();

                return string.Empty;
            }
            private set
            {
                this.ViewState["ApplicantNumber"] = value;
            }
        }
        /// <summary>
        /// This is an int ID kept under "DrivingLicenseId" with a private setter and a fallback of
        /// 0. The stored object must be a boxed Int32 or the unboxing throws.
        /// </summary>
        public int DrivingLicenseId
        {
            get
            {
                if (this.ViewState["DrivingLicenseId"] != null)
                    return (int)this.ViewState["DrivingLicenseId"];

                return 0;
            }
            private set
            {
                this.ViewState["DrivingLicenseId"] = value;
            }
        }
        /// <summary>
        /// This is an int ID kept under "PassportId" that defaults to 0. Only this class can set
        /// it.
        /// </summary>
        public int PassportId
        {
            get
            {
                if (this.ViewState["PassportId"] != null)
                    return (int)this.ViewState["PassportId"];

                return 0;
            }
            private set
            {
                this.ViewState["PassportId"] = value;
            }
        }
        /// <summary>
        /// This is an int ID kept under "ContactPersonId" that defaults to 0. Only this class can
        /// set it.
        /// </summary>
        public int ContactPersonId
        {
            get
            {
                if (this.ViewState["ContactPersonId"] != null)
                    return (int)this.ViewState["ContactPersonId"];

                return 0;
            }
            private set
            {
                this.ViewState["ContactPersonId"] = value;
            } 
        }
        /// <summary>
        /// This is an int ID kept under "HealthHistoryId" that defaults to 0. Only this class can
        /// set it.
        /// </summary>
        public int HealthHistoryId
        {
            get
            {
                if (this.ViewState["HealthHistoryId"] != null)
                    return (int)this.ViewState["HealthHistoryId"];

                return 0;
            }
            private set
            {
                this.ViewState["HealthHistoryId"] = value;
            }
        }

        /// <summary>
        /// This is a list kept in ViewState under "EmployeeQualification" that returns null when
        /// absent. ViewState can only persist objects it can serialize, so the element type has to
        /// be serializable for the list to survive a postback.
        /// </summary>
        public List<EmployeeQualificationSchema> EmployeeQualification
        {
            get
            {
                if (this.ViewState["EmployeeQualification"] != null)
                    return (List<EmployeeQualificationSchema>)this.ViewState["EmployeeQualification"];

                return null;
            }
            private set
            {
                this.ViewState["EmployeeQualification"] = value;
            }
        }

        /// <summary>
        /// This is a list of skill entries under "EmployeeSkills" with the same null fallback and
        /// serialization rule.
        /// </summary>
        public List<EmployeeSkillsSchema> EmployeeSkills
        {
            get
            {
                if (this.ViewState["EmployeeSkills"] != null)
                    return (List<EmployeeSkillsSchema>)this.ViewState["EmployeeSkills"];

                return null;
            }
            private set
            {
                this.ViewState["EmployeeSkills"] = value;
            }
        }

        /// <summary>
        /// This is a list of experience entries under "EmployeeExperience" with the same null
        /// fallback and serialization rule.
        /// </summary>
        public List<EmployeeExperienceSchema> EmployeeExperience
        {
            get
            {
                if (this.ViewState["EmployeeExperience"] != null)
                    return (List<EmployeeExperienceSchema>)this.ViewState["EmployeeExperience"];

                return null;
            }
            private set
            {
                this.ViewState["EmployeeExperience"] = value;
            }
        }

        /// <summary>
        /// This table of qualification rows is kept under "_dtQualification". It is null until one
        /// is assigned, and a table from CreateQualificationDataTable can be stored here so its
        /// rows carry over between postbacks.
        /// </summary>
        public DataTable dtQualification
        {
            get
            {
                if ((DataTable)this.ViewState["_dtQualification"] == null)
                    return null;
                else
                    return (DataTable)this.ViewState["_dtQualification"];
            }
            set
            {
                this.ViewState["_dtQualification"] = value;
            }
        }
        /// <summary>
        /// Builds a new qualification table with no rows and ten columns. All columns hold strings
        /// except QID, which holds an Int32.
        /// </summary>
        private DataTable CreateQualificationDataTable()
        {
            DataTable dt = new DataTable();

            // Creating a DataColumn with only a name makes it a string column. The DataType
            // assignments below change that before the column joins a table.
            DataColumn dc0 = new DataColumn("SID");
            DataColumn dc1 = new DataColumn("QID");
            DataColumn dc2 = new DataColumn("QLF_ID");
            DataColumn dc3 = new DataColumn("QLF_TITLE");
            DataColumn dc4 = new DataColumn("IST_ID");
            DataColumn dc5 = new DataColumn("IST_NAME");
            DataColumn dc6 = new DataColumn("MAJOR");
            DataColumn dc7 = new DataColumn("MINOR");
            DataColumn dc8 = new DataColumn("PASSOUT");
            DataColumn dc9 = new DataColumn("RESULT");

            // Type.GetType with a full core type name such as "System.Int32" resolves to that
            // type. The result is the same as writing typeof(int).
            dc0.DataType = System.Type.GetType("System.String");
            // QID is the only integer column. Assigning "7" to row["QID"] converts it and stores
            // 7, but assigning text that is not a number throws an ArgumentException.
            dc1.DataType = System.Type.GetType("System.Int32");
            dc2.DataType = System.Type.GetType("System.String");
            dc3.DataType = System.Type.GetType("System.String");
            dc4.DataType = System.Type.GetType("System.String");
            dc5.DataType = System.Type.GetType("System.String");
            dc6.DataType = System.Type.GetType("System.String");
            dc7.DataType = System.Type.GetType("System.String");
            dc8.DataType = System.Type.GetType("System.String");
            dc9.DataType = System.Type.GetType("System.String");

            // The order of these Add calls fixes each column's index: SID is 0, QID is 1, QLF_ID
            // is 2, and so on up to RESULT at 9. Any code that reads columns by index depends on
            // this order.
            dt.Columns.Add(dc0);
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            dt.Columns.Add(dc4);
            dt.Columns.Add(dc5);
            dt.Columns.Add(dc6);
            dt.Columns.Add(dc7);
            dt.Columns.Add(dc8);
            dt.Columns.Add(dc9);

            // The table returned has its schema but no rows.
            return dt;
        }

        /// <summary>
        /// This table of past-employment rows is kept under "_dtExperience". It returns null until
        /// a table is assigned.
        /// </summary>
        public DataTable dtExperience
        {
            get
            {
                if ((DataTable)this.ViewState["_dtExperience"] == null)
                    return null;
                else
                    return (DataTable)this.ViewState["_dtExperience"];
            }
            set
            {
                this.ViewState["_dtExperience"] = value;
            }
        }
        /// <summary>
        /// Builds a new experience table with no rows and ten columns. EID holds an Int32, STDATE
        /// and ENDATE hold DateTime, and the rest hold strings.
        /// </summary>
        private DataTable CreateExperienceDataTable()
        {
            DataTable dt = new DataTable();

            DataColumn dc0 = new DataColumn("SID");
            DataColumn dc1 = new DataColumn("EID");
            DataColumn dc2 = new DataColumn("FNA_ID");
            DataColumn dc3 = new DataColumn("FNA_TITLE");
            DataColumn dc4 = new DataColumn("JBT_ID");
            DataColumn dc5 = new DataColumn("JBT_TITLE");
            DataColumn dc6 = new DataColumn("EMPLOYER");
            DataColumn dc7 = new DataColumn("EEX_PAST_EXP");
            DataColumn dc8 = new DataColumn("STDATE");
            DataColumn dc9 = new DataColumn("ENDATE");

            dc0.DataType = System.Type.GetType("System.String");
            // EID is an Int32 column. Like QID, it accepts values that can be converted to an
            // integer and throws on text that is not a number.
            dc1.DataType = System.Type.GetType("System.Int32");
            dc2.DataType = System.Type.GetType("System.String");
            dc3.DataType = System.Type.GetType("System.String");
            dc4.DataType = System.Type.GetType("System.String");
            dc5.DataType = System.Type.GetType("System.String");
            dc6.DataType = System.Type.GetType("System.String");
            dc7.DataType = System.Type.GetType("System.String");
            // STDATE and ENDATE are DateTime columns, so a stored value comes back as DateTime or
            // DBNull. A string assigned to them is converted to a date, and text that cannot be
            // read as a date throws.
            dc8.DataType = System.Type.GetType("System.DateTime");
            dc9.DataType = System.Type.GetType("System.DateTime");

            // The Add order gives SID index 0, EID 1, and so on through STDATE at 8 and ENDATE at
            // 9.
            dt.Columns.Add(dc0);
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            dt.Columns.Add(dc4);
            dt.Columns.Add(dc5);
            dt.Columns.Add(dc6);
            dt.Columns.Add(dc7);
            dt.Columns.Add(dc8);
            dt.Columns.Add(dc9);
            return dt;
        }

        #endregion

        #region Skill Datatable

        /// <summary>
        /// The skills of the employee held in page memory until the form is saved; kept under
        /// "_dtSkill" like the qualification and experience tables.
        /// </summary>
        public DataTable dtSkill
        {
            get
            {
                // The getter returns null when nothing has been stored under "_dtSkill". A caller
                // that gets null can build a table with CreateSkillDataTable and assign it through
                // the setter.
                if ((DataTable)this.ViewState["_dtSkill"] == null)
                    return null;
                else
                    return (DataTable)this.ViewState["_dtSkill"];
            }
            set
            {
                // The setter stores the given table under "_dtSkill", so its rows are serialized
                // with the page's ViewState and are available again on the next postback.
                this.ViewState["_dtSkill"] = value;
            }
        }

        /// <summary>
        /// Builds an empty skills table with the columns the skill grid and the save read.
        /// </summary>
        private DataTable CreateSkillDataTable()
        {
            // Five columns are built in this order: SID at index 0, SKID at 1, ESK_LEVEL at 2,
            // SKL_ID at 3 and SKL_TITLE at 4.
            DataTable dt = new DataTable();
            DataColumn dc0 = new DataColumn("SID");
            DataColumn dc1 = new DataColumn("SKID");
            DataColumn dc2 = new DataColumn("ESK_LEVEL");
            DataColumn dc3 = new DataColumn("SKL_ID");
            DataColumn dc4 = new DataColumn("SKL_TITLE");
            dc0.DataType = System.Type.GetType("System.String");
            // SKID is the only integer column. ESK_LEVEL is a string column, so skill levels are
            // stored as text and are not checked as numbers.
            dc1.DataType = System.Type.GetType("System.Int32");
            dc2.DataType = System.Type.GetType("System.String");
            dc3.DataType = System.Type.GetType("System.String");
            dc4.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(dc0);
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            dt.Columns.Add(dc4);
            return dt;
        }

        #endregion
    }
}
