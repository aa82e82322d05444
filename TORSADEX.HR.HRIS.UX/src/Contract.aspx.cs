/*
 * Declares the server controls and the view state properties that a contract entry page works
 * with. Everything it holds between requests, such as lookup DataSets, code and prefix settings,
 * record numbers and ids, child lists and four editable DataTables, sits in ViewState under fixed
 * string keys and round-trips with the page. The four Create methods build empty tables with fixed
 * column names and types. A caller builds a table, assigns it to the matching dt property, and
 * then adds rows, which come back on later postbacks. Because each property reads ViewState
 * directly, any code that writes the same key changes what the property returns.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using System.Data;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using AjaxControlToolkit;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.ESS.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Contract : BaseClass
    {
        /// <summary>
        /// Plain field with no view state backing. Its value is lost at the end of each request and
        /// must be set again on every postback that uses it.
        /// </summary>
        private string emp_id;

        #region Controls
        /// <summary>
        /// Web Forms binds each protected control field to the markup control with the same ID.
        /// Renaming a field without renaming the ID leaves it null at run time.
        /// </summary>
        protected global::System.Web.UI.WebControls.Image imgerror;
        /// <summary>
        /// Image controls render an img tag only while Visible is true. A hidden one sends nothing
        /// to the browser.
        /// </summary>
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        /// <summary>
        /// Label.Text writes its text into the response without HTML encoding, so any text taken
        /// from user input needs encoding before it is placed here.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblEmpID;
        /// <summary>
        /// Clicking a Button posts the form back and raises Click on the server. Validators on the
        /// page run first unless CausesValidation is false on the button.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button SaveChanges;
        protected global::System.Web.UI.WebControls.Button Delete;
        protected global::System.Web.UI.WebControls.Button btn_GenerateLetters;
        protected global::System.Web.UI.WebControls.Button reject;
        /// <summary>
        /// An UpdatePanel refreshes only its own contents on an asynchronous postback. A control
        /// outside it that changes during that request is not re-rendered in the browser.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdtPnel_Template;
        /// <summary>
        /// RadComboBox.SelectedValue is an empty string when nothing is selected, so parsing it to
        /// a number without a check throws FormatException.
        /// </summary>
        protected global::Telerik.Web.UI.RadComboBox ddlb_Template;
        protected global::System.Web.UI.WebControls.Label to;
        protected global::Telerik.Web.UI.RadComboBox ddl_Employee;
        protected global::Telerik.Web.UI.RadComboBox ddlJobPosition;
        protected global::Telerik.Web.UI.RadComboBox rdc_Applicant;
        /// <summary>
        /// HtmlGenericControl renders whatever tag the markup gives it. Attributes set from code,
        /// such as src, are written out as given.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ContentIframe;
        /// <summary>
        /// TextBox.Text returns an empty string rather than null when the box is blank, so a null
        /// check alone never detects an empty entry.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txt_ContractId;
        protected global::System.Web.UI.WebControls.Label lbl_CDate;
        /// <summary>
        /// RadDatePicker.SelectedDate is a nullable DateTime and is null when no date is picked.
        /// Reading .Value without checking HasValue throws.
        /// </summary>
        protected global::Telerik.Web.UI.RadDatePicker rdp_CDate;
        protected global::System.Web.UI.WebControls.Label lbl_ContractType;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox rdc_ContractType;
        /// <summary>
        /// The tab strip and the multipage are separate controls. Which RadPageView shows follows
        /// the multipage's selected index.
        /// </summary>
        protected global::Telerik.Web.UI.RadTabStrip rdTab_Contract;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;
        /// <summary>
        /// Each RadPageView field is one pane of RadMultiPage1. Controls on a hidden pane still
        /// exist and keep their posted values.
        /// </summary>
        protected global::Telerik.Web.UI.RadPageView rdpv_BasicInfo;
        protected global::System.Web.UI.WebControls.Label lbl_SubHead;
        protected global::System.Web.UI.WebControls.Label lbl_AppointmentDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_AppointmentDate;
        /// <summary>
        /// CheckBox.Checked is false unless the box was ticked on the posted form or set in code.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox chk_ManagementApproved;
        protected global::System.Web.UI.WebControls.Label Label30;
        protected global::System.Web.UI.WebControls.Label lbl_Probation;
        protected global::System.Web.UI.WebControls.Label Label2;
        /// <summary>
        /// RadNumericTextBox.Value is a nullable double and is null when the box is empty.
        /// Converting to an int rounds or truncates depending on the conversion used.
        /// </summary>
        protected global::Telerik.Web.UI.RadNumericTextBox txt_Probation;
        protected global::System.Web.UI.WebControls.Label lbl_EmployeeCode;
        /// <summary>
        /// The prefix and the code are two separate text boxes. Each one's Text must be read on its
        /// own, because neither field contains the other.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCode_Prefix;
        protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCode;
        protected global::System.Web.UI.WebControls.Label lbl_JoiningDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_JoiningDate;
        protected global::System.Web.UI.WebControls.Label lbl_ConfirmationDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ConfirmationDate;
        protected global::System.Web.UI.WebControls.Label Label41;
        protected global::System.Web.UI.WebControls.TextBox txt_WWID;
        protected global::System.Web.UI.WebControls.Label lblPlacement;
        protected global::System.Web.UI.WebControls.Label lblLocation;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::Telerik.Web.UI.RadComboBox ddlLocation;
        protected global::System.Web.UI.WebControls.Label lbl_Department;
        protected global::System.Web.UI.WebControls.Label Label18;
        protected global::Telerik.Web.UI.RadComboBox ddlDepartment;
        protected global::System.Web.UI.WebControls.Label lbl_Shift;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::Telerik.Web.UI.RadComboBox ddlShift;
        protected global::System.Web.UI.WebControls.Label lbl_Section;
        protected global::Telerik.Web.UI.RadComboBox ddlSection;
        protected global::System.Web.UI.WebControls.Label lbl_EmployeeType;
        protected global::System.Web.UI.WebControls.Label Label20;
        protected global::Telerik.Web.UI.RadComboBox ddlEmployeeType;
        protected global::System.Web.UI.WebControls.Label lbl_Grade;
        protected global::Telerik.Web.UI.RadComboBox ddlGrade;
        protected global::System.Web.UI.WebControls.Label lblPeriod;
        protected global::System.Web.UI.WebControls.Label Period;
        protected global::System.Web.UI.WebControls.Label Label21;
        protected global::Telerik.Web.UI.RadComboBox rdc_Calender_Period;
        protected global::System.Web.UI.WebControls.Label lbl_ApplicantName;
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
        protected global::Telerik.Web.UI.RadDatePicker rdp_DOB;
        protected global::System.Web.UI.WebControls.Label lbl_POB;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.TextBox txt_POB;
        protected global::System.Web.UI.WebControls.Label lbl_Gender;
        protected global::System.Web.UI.WebControls.Label Label25;
        protected global::Telerik.Web.UI.RadComboBox ddlGender;
        protected global::System.Web.UI.WebControls.Label lbl_MaritalStatus;
        protected global::System.Web.UI.WebControls.Label Label26;
        protected global::Telerik.Web.UI.RadComboBox ddlMaritalStatus;
        protected global::System.Web.UI.WebControls.Label lbl_Religion;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::Telerik.Web.UI.RadComboBox ddlReligion;
        protected global::System.Web.UI.WebControls.Label lbl_PermanentAddress;
        protected global::System.Web.UI.WebControls.TextBox txt_PermAddress;
        /// <summary>
        /// Two RadioButtons behave as a choice between each other only when they share a GroupName.
        /// Otherwise both can be checked at once.
        /// </summary>
        protected global::System.Web.UI.WebControls.RadioButton rdbPrmAsMailingAddress;
        protected global::System.Web.UI.WebControls.Label Label28;
        protected global::System.Web.UI.WebControls.Label lblPerCity;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadComboBox ddlPerCity;
        protected global::System.Web.UI.WebControls.Label lblPerCountry;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadComboBox ddlPerCountry;
        protected global::System.Web.UI.WebControls.Label lbl_PrAddress;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txt_PrAddress;
        protected global::System.Web.UI.WebControls.RadioButton rdbPreMailingAddress;
        protected global::System.Web.UI.WebControls.Label Label29;
        protected global::System.Web.UI.WebControls.Label lblPreCity;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Telerik.Web.UI.RadComboBox ddlPreCity;
        protected global::System.Web.UI.WebControls.Label lblPreCountry;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::Telerik.Web.UI.RadComboBox ddlPreCountry;
        protected global::System.Web.UI.WebControls.Label lbl_Contact;
        protected global::System.Web.UI.WebControls.Label lbl_Email;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.TextBox txt_Email;
        protected global::System.Web.UI.WebControls.Label lbl_Residence;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.TextBox txt_PhResidence;
        protected global::System.Web.UI.WebControls.Label lbl_Mobile;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::System.Web.UI.WebControls.TextBox txt_Mobile;
        protected global::System.Web.UI.WebControls.Label lbl_Secandary;
        protected global::System.Web.UI.WebControls.Label Label32;
        protected global::System.Web.UI.WebControls.TextBox txt_SecondryContact;
        protected global::System.Web.UI.WebControls.Label lbl_subHeading4;
        protected global::System.Web.UI.WebControls.Label lbl_NIC;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.TextBox txt_NIC;
        protected global::System.Web.UI.WebControls.Label lbl_DateOfIssuance;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::Telerik.Web.UI.RadDatePicker rdp_DateOfIssuance;
        protected global::System.Web.UI.WebControls.Label lbl_DateOfExpiry;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::Telerik.Web.UI.RadDatePicker rdp_DateOfExpiry;
        protected global::System.Web.UI.WebControls.Label lbl_NTN;
        protected global::System.Web.UI.WebControls.TextBox txt_NTN;
        protected global::System.Web.UI.WebControls.Label lbl_EOBI;
        /// <summary>
        /// The checkbox, number box and date picker are independent controls. Nothing in their
        /// declarations ties the text box or date to the checkbox state.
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
        protected global::System.Web.UI.WebControls.Label Label31;
        protected global::System.Web.UI.WebControls.TextBox txt_Medical;
        protected global::System.Web.UI.WebControls.Label Label48;
        protected global::System.Web.UI.WebControls.CheckBox chk_InsuranceMem;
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
        protected global::System.Web.UI.WebControls.Label lbl_CPAddress;
        protected global::System.Web.UI.WebControls.Label Label24;
        protected global::System.Web.UI.WebControls.TextBox txt_CPAddress;
        protected global::System.Web.UI.WebControls.Label Lbl_relationShip;
        protected global::System.Web.UI.WebControls.Label Label33;
        protected global::System.Web.UI.WebControls.TextBox txt_contactRelationShip;
        protected global::System.Web.UI.WebControls.Label lbl_subHeading9;
        protected global::System.Web.UI.WebControls.Label lbl_SalaryGroup;
        protected global::Telerik.Web.UI.RadComboBox ddlSalaryGroup;
        protected global::System.Web.UI.WebControls.Label lbl_GrossSalary;
        /// <summary>
        /// Gross salary comes back as a nullable double, so currency amounts are subject to binary
        /// floating-point rounding until converted.
        /// </summary>
        protected global::Telerik.Web.UI.RadNumericTextBox txt_GrossSalary;
        protected global::System.Web.UI.WebControls.Label lbl_LeaveGroup;
        protected global::Telerik.Web.UI.RadComboBox rdc_LeaveGroup;
        protected global::System.Web.UI.WebControls.Label lbl_AccessGroup;
        protected global::Telerik.Web.UI.RadComboBox rdc_AccessGroup;
        protected global::Telerik.Web.UI.RadPageView rdpv_Qualification;
        /// <summary>
        /// Each grid further down has its own ajax panel and loading panel pair, so an ajax request
        /// in one tab redraws only that grid's panel.
        /// </summary>
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        /// <summary>
        /// A RadGrid keeps its rendered rows in its own view state. Changing a bound table has no
        /// visible effect until the grid is rebound.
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
        protected global::Telerik.Web.UI.RadPageView rdp_vAssignJd;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel4;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel4;
        protected global::Telerik.Web.UI.RadGrid RadGridAssignJd;
        #endregion

        #region Properties
        /// <summary>
        /// An absent entry reads as false, because Convert.ToBoolean(null) returns false.
        /// </summary>
        private bool CheckRedirects
        {
            get
            {
                // Only bools and strings such as "True" or "false" convert cleanly. A stored
                // string like "yes" would throw FormatException.
                return Convert.ToBoolean(ViewState["CheckRedirects"]);
            }
            set
            {
                // Stored as a boxed bool, so the getter's conversion always receives a bool after
                // any write through this property.
                this.ViewState["CheckRedirects"] = value;
            }
        }
        /// <summary>
        /// Returns null when nothing has been stored. The Number properties further down return an
        /// empty string in the same case, so callers must check each kind differently.
        /// </summary>
        public string Code
        {
            get
            {
                // A stored string returns itself from ToString, so the getter yields exactly the
                // text that was set, and an empty string stays empty rather than becoming null.
                if (ViewState["Code"] != null)
                    return (ViewState["Code"].ToString() == null ? null : (ViewState["Code"].ToString()));
                else
                    return null;
            }
            // Assigning null makes the getter return null again, the same as never having set it.
            set { this.ViewState["Code"] = value; }
        }
        public string CodePrefix
        {
            get
            {
                // Reads the same way as Code. An absent prefix is null and an empty prefix is an
                // empty string, so a caller building a full code must handle both.
                if (ViewState["CodePrefix"] != null)
                    return (ViewState["CodePrefix"].ToString() == null ? null : (ViewState["CodePrefix"].ToString()));
                else
                    return null;
            }
            set { this.ViewState["CodePrefix"] = value; }
        }
        /// <summary>
        /// Stored under the key "Grade", not "GradeVS". Reads 0 when absent. Both branches of the
        /// conditional give the same value.
        /// </summary>
        public int GradeVS
        {
            get
            {
                // Convert.ToInt32 accepts the int that the setter stores. A non-numeric string put
                // under "Grade" by other code would throw FormatException here.
                if (ViewState["Grade"] != null)
                    return (Convert.ToInt32(ViewState["Grade"]) == 0 ? 0 : Convert.ToInt32(ViewState["Grade"]));
                else
                    return 0;
            }
            // Any direct write to ViewState["Grade"] elsewhere on the page changes what GradeVS
            // returns, because the two share the key.
            set { this.ViewState["Grade"] = value; }
        }
        /// <summary>
        /// Read through Convert.ToInt32, so a stored string of digits also works. An absent value
        /// reads as 0.
        /// </summary>
        public int CodeLength
        {
            get
            {
                // Example: after CodeLength = 6 the getter returns 6. After the string "6" is
                // stored directly under the key, it also returns 6 through the conversion.
                if (ViewState["CodeLength"] != null)
                    return (Convert.ToInt32(ViewState["CodeLength"]) == 0 ? 0 : Convert.ToInt32(ViewState["CodeLength"]));
                else
                    return 0;
            }
            set { this.ViewState["CodeLength"] = value; }
        }
        /// <summary>
        /// Returns the stored value's text form, or null when absent.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    // Non-string values stored under the key come back as their ToString text, so
                    // a stored bool true reads as "True".
                    return ViewState["AutoTag"].ToString();
                }
                else return null;
            }
            // Because the getter checks for null, assigning null here reads back as null, the same
            // as never set.
            set { this.ViewState["AutoTag"] = value; }
        }
        /// <summary>
        /// Reads 0 when absent, the same as CodeLength.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                // A stored negative number passes through unchanged. The getter maps only a
                // missing entry to 0.
                if (ViewState["CodePrefixLength"] != null)
                    return (Convert.ToInt32(ViewState["CodePrefixLength"]) == 0 ? 0 : Convert.ToInt32(ViewState["CodePrefixLength"]));
                else
                    return 0;
            }
            set { this.ViewState["CodePrefixLength"] = value; }
        }
        /// <summary>
        /// These DataSet properties keep lookup data in view state across postbacks, which avoids
        /// refetching it on each request. Each returns null until first assigned, and whatever is
        /// assigned must be serializable for view state to save it.
        /// </summary>
        public DataSet dsEmployeeType
        {
            get
            {
                // The direct cast throws InvalidCastException if something other than a DataSet
                // was stored under "dsEmployeeType" by writing ViewState directly.
                return (ViewState["dsEmployeeType"] == null ? null : (DataSet)ViewState["dsEmployeeType"]);
            }
            // Assigning null empties the cache, so the next read returns null and the lookup data
            // has to be assigned again.
            set { this.ViewState["dsEmployeeType"] = value; }
        }

        public DataSet dsContractType
        {
            get
            {
                // Each DataSet property uses a key equal to its own name, so every key is distinct
                // and no two caches overwrite each other.
                return (ViewState["dsContractType"] == null ? null : (DataSet)ViewState["dsContractType"]);
            }
            set { this.ViewState["dsContractType"] = value; }
        }
        public DataSet dsLeaveGroup
        {
            get
            {
                return (ViewState["dsLeaveGroup"] == null ? null : (DataSet)ViewState["dsLeaveGroup"]);
            }
            set { this.ViewState["dsLeaveGroup"] = value; }
        }
        public DataSet dsSalaryGroup
        {
            get
            {
                return (ViewState["dsSalaryGroup"] == null ? null : (DataSet)ViewState["dsSalaryGroup"]);
            }
            set { this.ViewState["dsSalaryGroup"] = value; }
        }
        public DataSet dsShift
        {
            get
            {
                // A cached DataSet keeps every table and row it held when stored. Rows deleted
                // from the source after that still appear here until the property is reassigned.
                return (ViewState["dsShift"] == null ? null : (DataSet)ViewState["dsShift"]);
            }
            set { this.ViewState["dsShift"] = value; }
        }
        public DataSet dsGrade
        {
            get
            {
                return (ViewState["dsGrade"] == null ? null : (DataSet)ViewState["dsGrade"]);
            }
            set { this.ViewState["dsGrade"] = value; }
        }
        public DataSet dsAccessGroup
        {
            get
            {
                return (ViewState["dsAccessGroup"] == null ? null : (DataSet)ViewState["dsAccessGroup"]);
            }
            set { this.ViewState["dsAccessGroup"] = value; }
        }
        public DataSet dsDepartment
        {
            get
            {
                return (ViewState["dsDepartment"] == null ? null : (DataSet)ViewState["dsDepartment"]);
            }
            set { this.ViewState["dsDepartment"] = value; }
        }
        public DataSet dsSection
        {
            get
            {
                return (ViewState["dsSection"] == null ? null : (DataSet)ViewState["dsSection"]);
            }
            set { this.ViewState["dsSection"] = value; }
        }
        public DataSet dsDesignation
        {
            get
            {
                return (ViewState["dsDesignation"] == null ? null : (DataSet)ViewState["dsDesignation"]);
            }
            set { this.ViewState["dsDesignation"] = value; }
        }
        public DataSet dsApplicant
        {
            get
            {
                // Every cached DataSet is serialized into the hidden view state field on each
                // response, so large lookup sets add to every postback's size.
                return (ViewState["dsApplicant"] == null ? null : (DataSet)ViewState["dsApplicant"]);
            }
            set { this.ViewState["dsApplicant"] = value; }
        }
        /// <summary>
        /// Defaults to true when never set, so a first visit is treated as a new record until
        /// something stores false.
        /// </summary>
        public bool IsNew
        {
            get
            {
                // The direct bool unbox relies on the setter storing bool. Once false is stored,
                // IsNew stays false on every later postback until true is stored again.
                if (ViewState["_isNew"] != null)
                    return (bool)(ViewState["_isNew"]);
                else
                    return true;
            }
            set { this.ViewState["_isNew"] = value; }
        }

        /// <summary>
        /// The Number properties can only be set inside this page. They read as an empty string,
        /// never null, when unset, so string.IsNullOrEmpty covers the unset case.
        /// </summary>
        public string JobOfferNumber
        {
            get
            {
                // The getter maps a missing entry to an empty string, so assigning null through
                // the private setter also reads back as empty.
                if (ViewState["JobOfferNumber"] != null)
                    return ViewState["JobOfferNumber"].ToString();
                else return string.Empty;
            }
            // Other classes can read the number, but only code inside this page can change it.
            private set
            {
                ViewState["JobOfferNumber"] = value;
            }
        }

        public string EmployeeNumber
        {
            get
            {
                if (ViewState["EmployeeNumber"] != null)
                    return ViewState["EmployeeNumber"].ToString();
                else return string.Empty;
            }
            private set
            {
                ViewState["EmployeeNumber"] = value;
            }
        }

        public string JobDescriptionNumber
        {
            get
            {
                // Same empty-string default as the other Number properties, so IsNullOrEmpty is
                // the check for "not yet known".
                if (ViewState["JobDescriptionNumber"] != null)
                    return ViewState["JobDescriptionNumber"].ToString();
                else return string.Empty;
            }
            private set
            {
                ViewState["JobDescriptionNumber"] = value;
            }
        }

        public string ApplicantNumber
        {
            get
            {
                if (ViewState["ApplicantNumber"] != null)
                    return ViewState["ApplicantNumber"].ToString();
                else return string.Empty;
            }
            private set
            {
                ViewState["ApplicantNumber"] = value;
            }
        }



        /// <summary>
        /// The id properties unbox with a direct int cast. This works only because the private
        /// setter stores int values. A long or a string placed under the same key would throw
        /// InvalidCastException. An unset id reads as 0.
        /// </summary>
        public int DrivingLicenseId
        {
            get
            {
                // The direct int unbox throws InvalidCastException for any boxed type other than
                // int, including a stored long or short.
                if (ViewState["DrivingLicenseId"] != null)
                    return (int)(ViewState["DrivingLicenseId"]);
                else return 0;
            }
            private set
            {
                // An id of 0 is indistinguishable from an unset one, because the getter returns 0
                // for a missing entry.
                ViewState["DrivingLicenseId"] = value;
            }
        }

        public int PassportId
        {
            get
            {
                if (ViewState["PassportId"] != null)
                    return (int)(ViewState["PassportId"]);
                else return 0;
            }
            private set
            {
                ViewState["PassportId"] = value;
            }
        }

        public int ContactPersonId
        {
            get
            {
                // Same unboxing rule and 0 default as the other id properties. The key matches the
                // property name.
                if (ViewState["ContactPersonId"] != null)
                    return (int)(ViewState["ContactPersonId"]);
                else return 0;
            }
            private set
            {
                ViewState["ContactPersonId"] = value;
            }
        }

        public int HealthHistoryId
        {
            get
            {
                // An assigned 0 and a never-assigned value both read as 0 here.
                if (ViewState["HealthHistoryId"] != null)
                    return (int)(ViewState["HealthHistoryId"]);
                else return 0;
            }
            private set
            {
                ViewState["HealthHistoryId"] = value;
            }
        }

        /// <summary>
        /// These list properties return null, not an empty list, until assigned. Callers must
        /// null-check before enumerating or adding. The element types must be serializable for the
        /// page to save view state.
        /// </summary>
        public List<EmployeeQualificationSchema> EmployeeQualification
        {
            get
            {
                // The cast requires the stored object to be exactly a List of the schema type. A
                // different collection type under the key throws InvalidCastException.
                if (ViewState["EmployeeQualification"] != null)
                    return (List<EmployeeQualificationSchema>)(ViewState["EmployeeQualification"]);
                else return null;
            }
            private set
            {
                // Assigning null removes the list as far as the getter can tell, and later reads
                // return null again.
                ViewState["EmployeeQualification"] = value;
            }
        }
        public List<EmployeeSkillsSchema> EmployeeSkills
        {
            get
            {
                // Same null-until-assigned rule as the other lists, so a first Add needs a new
                // list assigned beforehand.
                if (ViewState["EmployeeSkills"] != null)
                    return (List<EmployeeSkillsSchema>)(ViewState["EmployeeSkills"]);
                else return null;
            }
            private set
            {
                ViewState["EmployeeSkills"] = value;
            }
        }
        public List<EmployeeExperienceSchema> EmployeeExperience
        {
            get
            {
                if (ViewState["EmployeeExperience"] != null)
                    return (List<EmployeeExperienceSchema>)(ViewState["EmployeeExperience"]);
                else return null;
            }
            private set
            {
                ViewState["EmployeeExperience"] = value;
            }
        }
        /// <summary>
        /// Stored under the key "AssignJd", so it shares no entry with dtAssignJd, whose key is
        /// "_dtAssignJd".
        /// </summary>
        public List<AssignJdSchema> AssignJdSchema
        {
            get
            {
                // Reads the "AssignJd" key. A write to "_dtAssignJd" never changes this list.
                if (ViewState["AssignJd"] != null)
                    return (List<AssignJdSchema>)(ViewState["AssignJd"]);
                else return null;
            }
            private set
            {
                ViewState["AssignJd"] = value;
            }
        }
        #region Qualification Datatable

        /// <summary>
        /// The four table properties hold whole DataTables in view state, so the rows added between
        /// postbacks come back on the next request. They return null until something assigns them.
        /// Callers need to build an empty table with the matching Create method before adding the
        /// first row. Every row also travels to the browser and back in the page's hidden view
        /// state field, so page size grows with the row count.
        /// </summary>
        public DataTable dtQualification
        {
            // Returns whatever table was stored, including one with no rows, so null and an empty
            // table mean different things to callers.
            get
            {
                // Casting a missing view state entry to DataTable yields null rather than
                // throwing, so this check works when nothing has been stored yet.
                if ((DataTable)this.ViewState["_dtQualification"] == null)
                    return null;
                else
                    return (DataTable)this.ViewState["_dtQualification"];

            }

            set
            {
                // Assigning null clears the stored table, and the next read returns null until a
                // new table is assigned.
                this.ViewState["_dtQualification"] = value;


            }
        }

        /// <summary>
        /// Builds an empty qualification table. Rows are read and written by column name, so a
        /// renamed column breaks every place that uses the old name. QID is the only numeric
        /// column; the rest, including the pass-out year, are strings.
        /// </summary>
        private DataTable CreateQualificationDataTable()
        {
            // The table has no name, no primary key and no constraints, so it accepts any rows
            // whose values fit the column types.
            DataTable dt = new DataTable();

            // The variable name does not match the column. This variable is the string column SID,
            // and id further down is the int column QID.
            DataColumn qlfTid = new DataColumn("SID");
            DataColumn id = new DataColumn("QID");
            DataColumn qlfId = new DataColumn("QLF_ID");
            DataColumn qlfName = new DataColumn("QLF_TITLE");
            DataColumn InstituteId = new DataColumn("IST_ID");
            DataColumn InstituteName = new DataColumn("IST_NAME");
            DataColumn Major = new DataColumn("MAJOR");
            DataColumn Minor = new DataColumn("MINOR");
            // PASSOUT is text, so sorting on it compares strings. For example, "999" sorts after
            // "2010" because '9' is greater than '2'.
            DataColumn passOutYear = new DataColumn("PASSOUT");
            DataColumn Results = new DataColumn("RESULT");
            // Column types are fixed here, before the table holds any rows. A value that cannot
            // convert to the column type, such as text in QID, is rejected when the row is set.
            qlfTid.DataType = System.Type.GetType("System.String");
            // Type.GetType with a name string resolves at run time, so a misspelled type name is
            // not caught at compile time and returns null.
            id.DataType = System.Type.GetType("System.Int32");
            qlfId.DataType = System.Type.GetType("System.String");
            qlfName.DataType = System.Type.GetType("System.String");
            InstituteId.DataType = System.Type.GetType("System.String");
            InstituteName.DataType = System.Type.GetType("System.String");
            Major.DataType = System.Type.GetType("System.String");
            Minor.DataType = System.Type.GetType("System.String");
            passOutYear.DataType = System.Type.GetType("System.String");
            Results.DataType = System.Type.GetType("System.String");

            // Columns are added in declaration order, which gives the positional order of
            // ItemArray. Code that fills rows by position depends on SID coming first and QID
            // second.
            dt.Columns.Add(qlfTid);
            // Adding a second column with a name already in the table throws
            // DuplicateNameException, so each name here must stay unique.
            dt.Columns.Add(id);
            dt.Columns.Add(qlfId);
            dt.Columns.Add(qlfName);
            dt.Columns.Add(InstituteId);
            dt.Columns.Add(InstituteName);
            dt.Columns.Add(Major);
            dt.Columns.Add(Minor);
            dt.Columns.Add(passOutYear);
            dt.Columns.Add(Results);
            // The table has 10 columns: SID, QID, QLF_ID, QLF_TITLE, IST_ID, IST_NAME, MAJOR,
            // MINOR, PASSOUT, RESULT. Nothing marks QID unique, so two rows with the same QID are
            // both kept.
            return dt;

        }

        #endregion
        #region Experience Datatable

        public DataTable dtExperience
        {
            get
            {
                // The getter works like dtQualification's, returning null only when nothing is
                // stored under "_dtExperience".
                if ((DataTable)this.ViewState["_dtExperience"] == null)
                    return null;
                else
                    return (DataTable)this.ViewState["_dtExperience"];

            }

            set
            {
                // Assigning a table replaces the stored one whole. Rows from the old table are not
                // merged in.
                this.ViewState["_dtExperience"] = value;


            }
        }

        /// <summary>
        /// Builds an empty work-history table. STDATE and ENDATE are typed as DateTime despite the
        /// variable names, so they take full dates and reject free text. EID is the only integer
        /// column.
        /// </summary>
        private DataTable CreateExperienceDataTable()
        {
            // Like the other tables, this one has no key and no constraints, so it enforces no
            // rule between STDATE and ENDATE.
            DataTable dt = new DataTable();

            // Besides the SID/EID pair, the Company and JobTitle columns hold both an id and a
            // display title, so a row can be shown without another lookup.
            DataColumn expTid = new DataColumn("SID");
            DataColumn id = new DataColumn("EID");
            DataColumn CompanyId = new DataColumn("FNA_ID");
            DataColumn CompanyName = new DataColumn("FNA_TITLE");
            DataColumn JobTitleId = new DataColumn("JBT_ID");
            DataColumn JobTitle = new DataColumn("JBT_TITLE");
            DataColumn Employer = new DataColumn("EMPLOYER");
            DataColumn expYear = new DataColumn("STDATE");
            DataColumn expMonth = new DataColumn("ENDATE");

            expTid.DataType = System.Type.GetType("System.String");
            // New DataColumns allow DBNull by default, so a row can be added with EID or either
            // date left unset.
            id.DataType = System.Type.GetType("System.Int32");
            CompanyId.DataType = System.Type.GetType("System.String");
            CompanyName.DataType = System.Type.GetType("System.String");
            JobTitleId.DataType = System.Type.GetType("System.String");
            JobTitle.DataType = System.Type.GetType("System.String");
            Employer.DataType = System.Type.GetType("System.String");
            // A string assigned to a DateTime column is converted when the row value is set. Text
            // that does not parse as a date throws ArgumentException at that point.
            expYear.DataType = System.Type.GetType("System.DateTime");
            expMonth.DataType = System.Type.GetType("System.DateTime");

            dt.Columns.Add(expTid);
            dt.Columns.Add(id);
            dt.Columns.Add(CompanyId);
            dt.Columns.Add(CompanyName);
            dt.Columns.Add(JobTitleId);
            dt.Columns.Add(JobTitle);
            dt.Columns.Add(Employer);
            dt.Columns.Add(expYear);
            dt.Columns.Add(expMonth);
            // The table has 9 columns in the order SID, EID, FNA_ID, FNA_TITLE, JBT_ID, JBT_TITLE,
            // EMPLOYER, STDATE, ENDATE.
            return dt;

        }

        #endregion
        #region Skill Datatable

        public DataTable dtSkill
        {
            get
            {
                // A missing "_dtSkill" entry reads as null through the cast, the same as the other
                // table properties.
                if ((DataTable)this.ViewState["_dtSkill"] == null)
                    return null;
                else
                    return (DataTable)this.ViewState["_dtSkill"];

            }

            set
            {
                // The stored table is serialized with its schema, so column types set by
                // CreateSkillDataTable persist across postbacks.
                this.ViewState["_dtSkill"] = value;


            }
        }

        /// <summary>
        /// Builds an empty skills table. The variables do not line up with the column names: SKLTID
        /// is the integer column named SKID, and SklEXP is SKL_ID. Code should rely on the string
        /// names.
        /// </summary>
        private DataTable CreateSkillDataTable()
        {
            // This smallest table has 5 columns and, like the others, no primary key.
            DataTable dt = new DataTable();


            DataColumn SKLTID = new DataColumn("SKID");
            DataColumn skillTId = new DataColumn("SID");
            // ESK_LEVEL is typed as a string, so any text is accepted as a proficiency and nothing
            // limits it to a fixed set of levels.
            DataColumn Proficiency = new DataColumn("ESK_LEVEL");
            DataColumn SklEXP = new DataColumn("SKL_ID");
            DataColumn skillId = new DataColumn("SKL_TITLE");


            skillTId.DataType = System.Type.GetType("System.String");
            // SKID is the only numeric column, so assigning text that is not an integer to it
            // throws when the row value is set.
            SKLTID.DataType = System.Type.GetType("System.Int32");
            Proficiency.DataType = System.Type.GetType("System.String");
            SklEXP.DataType = System.Type.GetType("System.String");
            skillId.DataType = System.Type.GetType("System.String");


            // Because SID is added before SKID, the positional order is SID, SKID, ESK_LEVEL,
            // SKL_ID, SKL_TITLE. This differs from the declaration order above.
            dt.Columns.Add(skillTId);
            dt.Columns.Add(SKLTID);
            dt.Columns.Add(Proficiency);
            dt.Columns.Add(SklEXP);
            dt.Columns.Add(skillId);

            // Example of a positional fill: new object[] { "x", 1, "level", "id", "title" } maps
            // to SID, SKID, ESK_LEVEL, SKL_ID, SKL_TITLE in that order.
            return dt;

        }

        #endregion
        #region Assign JD Datatable

        /// <summary>
        /// Kept under "_dtAssignJd", separate from the AssignJdSchema list, so the table and the
        /// list can hold different contents.
        /// </summary>
        public DataTable dtAssignJd
        {
            get
            {
                // A missing "_dtAssignJd" entry reads as null, independent of whether the
                // AssignJdSchema list has been set.
                if ((DataTable)this.ViewState["_dtAssignJd"] == null)
                    return null;
                else
                    return (DataTable)this.ViewState["_dtAssignJd"];

            }

            set
            {
                // Assigning here changes only "_dtAssignJd". The AssignJdSchema list under
                // "AssignJd" keeps its own contents.
                this.ViewState["_dtAssignJd"] = value;


            }
        }

        /// <summary>
        /// Builds an empty job-description assignment table. The variable SId is the integer column
        /// RTID, and EmpId is the string column SID. Each row carries both the ids and the display
        /// names for the administrative and functional entries, so a grid can show it without
        /// another lookup.
        /// </summary>
        private DataTable CreateAssgnJdDataTable()
        {
            DataTable dt = new DataTable();
            DataColumn SId = new DataColumn("RTID");
            DataColumn EmpId = new DataColumn("SID");
            DataColumn AdminJD = new DataColumn("EMP_ADMINID");
            DataColumn FuncJd = new DataColumn("EMP_FUNCID");
            // RT_TYPETAG is a plain string column, so the table accepts any tag value and does not
            // restrict how many rows carry a given tag.
            DataColumn PrimaryColumn = new DataColumn("RT_TYPETAG");
            DataColumn AdminEmpId = new DataColumn("ADMINEMPID");
            DataColumn FuncEmpId = new DataColumn("FUNCEMPID");
            DataColumn AdminJdtitle = new DataColumn("JD_TITLE");
            DataColumn AdminFullName = new DataColumn("ADMINEmpFullName");
            DataColumn FuncFullName = new DataColumn("FUNCEmpFullName");
            // RT_ID and JD_ID are typed as strings, not numbers, so numeric ids placed here are
            // stored as their text form.
            DataColumn ReportId = new DataColumn("RT_ID");
            DataColumn Title = new DataColumn("RT_TITLE");
            DataColumn JdId = new DataColumn("JD_ID");
           


            EmpId.DataType = System.Type.GetType("System.String");
            // RTID is the only integer column in this table. Every other column, including the
            // employee ids, is a string.
            SId.DataType = System.Type.GetType("System.Int32");
            AdminJD.DataType = System.Type.GetType("System.String");
            FuncJd.DataType = System.Type.GetType("System.String");
            PrimaryColumn.DataType = System.Type.GetType("System.String");
            AdminEmpId.DataType = System.Type.GetType("System.String");
            FuncEmpId.DataType = System.Type.GetType("System.String");
            AdminJdtitle.DataType = System.Type.GetType("System.String");
            AdminFullName.DataType = System.Type.GetType("System.String");
            FuncFullName.DataType = System.Type.GetType("System.String");
            ReportId.DataType = System.Type.GetType("System.String");
            Title.DataType = System.Type.GetType("System.String");
            JdId.DataType = System.Type.GetType("System.String");
          




            // SID is added before RTID, so positional access sees the string SID column first, the
            // same as in the other three tables.
            dt.Columns.Add(EmpId);
            // Positional order follows these Add calls: SID, RTID, EMP_ADMINID, EMP_FUNCID,
            // RT_TYPETAG, ADMINEMPID, FUNCEMPID, JD_TITLE, ADMINEmpFullName, FUNCEmpFullName,
            // RT_ID, RT_TITLE, JD_ID.
            dt.Columns.Add(SId);
            dt.Columns.Add(AdminJD);
            dt.Columns.Add(FuncJd);
            dt.Columns.Add(PrimaryColumn);
            dt.Columns.Add(AdminEmpId);
            dt.Columns.Add(FuncEmpId);
            dt.Columns.Add(AdminJdtitle);
            dt.Columns.Add(AdminFullName);
            dt.Columns.Add(FuncFullName);
            dt.Columns.Add(ReportId);
            dt.Columns.Add(Title);
            dt.Columns.Add(JdId);












            // Returns a 13-column table with no rows. An ItemArray assigned to it may be shorter
            // than 13 values, but not longer.
            return dt;

        }

        #endregion
        #endregion
    }
}
