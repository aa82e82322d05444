/*
 * Code-behind for an employee record page built on ASP.NET Web Forms and Telerik controls. On the
 * first request it reads the employee id from the query string, fills the form and binds the
 * detail grids, then sets the contract-date inputs and tab visibility from a checkbox and from
 * config settings. The id is kept in lblEmp_Id, whose text survives postbacks, and each grid's
 * NeedDataSource handler reloads its rows from that label, so the label must be set before any
 * grid asks for data. The references grid also decides, row by row, whether its evidence link is
 * shown. Choosing a marital status turns the spouse-name inputs on or off, and a radio button
 * switches between two document panels; the handlers with a try block report failures by showing
 * the error image, hiding the success image and writing the message into lblMessage.
 */
using System;
using System.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using CoreEmployee = TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data;
using System.Data.SqlClient;
using Telerik.Web.UI;
using System.Configuration;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using System.Data.OleDb;
using ADMINBL = TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using CoreAdmin = TORSADEX.HR.ADMIN.CORE;
using WF = TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using WF_CORE = TORSADEX.HR.HRIS.WORKFLOW.CORE;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using CoreHRIS = TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// ASP.NET wires each protected field to the markup control with the same ID, so renaming a
        /// field without renaming the control in the page markup breaks that link.
        /// </summary>
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager_Placement;
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// Hidden input that mirrors lblEmp_Id; Page_Load copies the query-string id into it right
        /// after setting the label, so client-side code sees the same id.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden EmpId;
        protected global::System.Web.UI.WebControls.Button Save;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected global::System.Web.UI.WebControls.Button btnReim;
        protected global::System.Web.UI.WebControls.Label LblPrefix;
        protected global::Telerik.Web.UI.RadComboBox ddl_Prefix;
        protected global::System.Web.UI.WebControls.Label lblRfid;
        protected global::System.Web.UI.WebControls.TextBox txtRfid;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.Label lblFirstName;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtFirstName;
        protected global::System.Web.UI.WebControls.Label lblFatherName;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtFatherName;
        protected global::System.Web.UI.WebControls.Label lblDob;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadDatePicker rdp_Dob;
        protected global::System.Web.UI.WebControls.Label lblWWID;
        protected global::System.Web.UI.WebControls.TextBox txtWWID;
        protected global::System.Web.UI.WebControls.Label lblLastName;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtLastName;
        protected global::System.Web.UI.WebControls.Label lblUserID;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.Label lblJoinDate;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadDatePicker rdp_Joindate;
        protected global::System.Web.UI.WebControls.Image Empimg;
        protected global::System.Web.UI.WebControls.LinkButton lnkRemove;
        /// <summary>
        /// Page_Load finds the Training tab in this strip by its exact caption text, so renaming
        /// that tab in the markup changes which tab, if any, is found.
        /// </summary>
        protected global::Telerik.Web.UI.RadTabStrip rdTab_Emp;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected global::Telerik.Web.UI.RadPageView rdpv_BasicInfo;
        protected global::System.Web.UI.WebControls.Label Label30;
        protected global::System.Web.UI.WebControls.Label Label31;
        protected global::System.Web.UI.WebControls.Label Label32;
        protected global::Telerik.Web.UI.RadDatePicker rdp_Appointmentdate;
        protected global::System.Web.UI.WebControls.Label Label33;
        protected global::System.Web.UI.WebControls.Label Label34;
        protected global::System.Web.UI.WebControls.TextBox txtProbation;
        protected global::System.Web.UI.WebControls.Label Label35;
        protected global::System.Web.UI.WebControls.Label Label36;
        protected global::Telerik.Web.UI.RadDatePicker rdp_Confirmationdate;
        protected global::System.Web.UI.WebControls.Label Label39;
        protected global::System.Web.UI.WebControls.CheckBox chk_OutsourceEmployee;
        protected global::System.Web.UI.WebControls.Label Label46;
        /// <summary>
        /// On first load this checkbox alone decides whether both contract date pickers are
        /// enabled; its checked state is read after the form has been filled.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox chk_ContractualEmployee;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trContract;
        protected global::System.Web.UI.WebControls.Label Label38;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trContract1;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ContractStartDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trContract2;
        protected global::System.Web.UI.WebControls.Label Label40;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trContract3;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ContractEndDate;
        /// <summary>
        /// Holds the current employee id for the whole page life; every NeedDataSource handler and
        /// the references row binding read it, so an empty label means the grids query with an
        /// empty id.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblEmp_Id;
        protected global::System.Web.UI.WebControls.Label lblGender;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Telerik.Web.UI.RadComboBox rcb_Gender;
        protected global::System.Web.UI.WebControls.Label lblmaritalStatus;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::Telerik.Web.UI.RadComboBox rcb_MaritalStatus;
        /// <summary>
        /// Spouse-name label, caption and textbox; rcb_MaritalStatus_SelectedIndexChanged enables
        /// all three only for a married status and otherwise also clears the textbox text.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label spn;
        protected global::System.Web.UI.WebControls.Label spnameS;
        protected global::System.Web.UI.WebControls.TextBox spnameT;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Label Label42;
        protected global::System.Web.UI.WebControls.TextBox txtBirthPalce;
        protected global::System.Web.UI.WebControls.Label Label41;
        protected global::System.Web.UI.WebControls.Label Label18;
        protected global::Telerik.Web.UI.RadComboBox rcb_City;
        protected global::System.Web.UI.WebControls.Label lblContry;
        protected global::System.Web.UI.WebControls.Label Label37;
        protected global::Telerik.Web.UI.RadComboBox rcb_Country;
        protected global::System.Web.UI.WebControls.Label lblNat;
        protected global::System.Web.UI.WebControls.Label Label49;
        protected global::System.Web.UI.WebControls.TextBox txtNat;
        protected global::System.Web.UI.WebControls.Label lblbloodgr;
        protected global::Telerik.Web.UI.RadComboBox cbbloodgr;
        protected global::System.Web.UI.WebControls.Label lblNic;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.TextBox EMP_NIC;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::System.Web.UI.WebControls.TextBox txtCurrent;
        protected global::System.Web.UI.WebControls.RadioButton rdbPreMailingAddress;
        protected global::System.Web.UI.WebControls.Label lblReligion;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::Telerik.Web.UI.RadComboBox rcb_Religion;
        protected global::System.Web.UI.WebControls.Label Label44;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.TextBox txtPerAddress;
        protected global::System.Web.UI.WebControls.RadioButton rdbPrmAsMailingAddress;
        protected global::System.Web.UI.WebControls.Label lblEthnicity;
        protected global::System.Web.UI.WebControls.Label Label52;
        protected global::Telerik.Web.UI.RadComboBox rdbEthnicity;
        protected global::System.Web.UI.WebControls.Label Label51;
        protected global::System.Web.UI.WebControls.Label Label53;
        protected global::System.Web.UI.WebControls.Label Label54;
        protected global::Telerik.Web.UI.RadComboBox rdcfirstlanguage;
        protected global::System.Web.UI.WebControls.Label Label55;
        protected global::System.Web.UI.WebControls.Label Label56;
        protected global::Telerik.Web.UI.RadComboBox rdcSecondlanguage;
        protected global::System.Web.UI.WebControls.Label Label57;
        protected global::System.Web.UI.WebControls.Label Label58;
        protected global::Telerik.Web.UI.RadComboBox rdcThirdlanguage;
        protected global::System.Web.UI.WebControls.Label lblPhone;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.TextBox txtResidence;
        protected global::System.Web.UI.WebControls.Label lblSecNo;
        protected global::System.Web.UI.WebControls.Label Label43;
        protected global::System.Web.UI.WebControls.TextBox txtSecNo;
        protected global::System.Web.UI.WebControls.Label lblCell;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.TextBox txtCell;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.Label Label121;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label lblLIfeInsurance;
        protected global::System.Web.UI.WebControls.CheckBox chkLifeInsurance;
        protected global::System.Web.UI.WebControls.Label lblhthins;
        protected global::System.Web.UI.WebControls.CheckBox txththins;
        protected global::System.Web.UI.WebControls.Label lblPEmail;
        protected global::System.Web.UI.WebControls.TextBox txtPemail;
        protected global::System.Web.UI.WebControls.Label lblNicIssueDate;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::Telerik.Web.UI.RadDatePicker rdp_CnicIssue;
        protected global::System.Web.UI.WebControls.Label lblExpiryDate;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ExpiryDate;
        protected global::System.Web.UI.WebControls.Label lbl_EOBI;
        protected global::System.Web.UI.WebControls.CheckBox chk_EOBI;
        protected global::System.Web.UI.WebControls.Label lblEobi;
        protected global::System.Web.UI.WebControls.TextBox txtEobi;
        protected global::System.Web.UI.WebControls.Label Label24;
        protected global::Telerik.Web.UI.RadDatePicker rdp_EobiDate;
        protected global::System.Web.UI.WebControls.Label lbl_SSN;
        protected global::System.Web.UI.WebControls.CheckBox chk_SSN;
        protected global::System.Web.UI.WebControls.Label lblSsn;
        protected global::System.Web.UI.WebControls.TextBox txtSsn;
        protected global::System.Web.UI.WebControls.Label Label50;
        protected global::Telerik.Web.UI.RadDatePicker rdp_SSNDate;
        protected global::System.Web.UI.WebControls.Label lblNtn;
        protected global::System.Web.UI.WebControls.TextBox txtNtn;
        protected global::System.Web.UI.WebControls.Label lblLeaveGroup;
        protected global::System.Web.UI.WebControls.TextBox txtMedicalnumber;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.Label Label45;
        protected global::Telerik.Web.UI.RadComboBox rcb_LeaveGroup;
        protected global::System.Web.UI.WebControls.Label Label48;
        protected global::System.Web.UI.WebControls.CheckBox chk_InsuranceMem;
        protected global::System.Web.UI.WebControls.Label lblAccessGroup;
        protected global::System.Web.UI.WebControls.Label Label20;
        protected global::Telerik.Web.UI.RadComboBox rcb_AccessGroup;
        protected global::System.Web.UI.WebControls.Label Label61;
        protected global::System.Web.UI.WebControls.CheckBox chk_MultipleBank;
        protected global::System.Web.UI.WebControls.TextBox txt_BankAccountNo;
        protected global::System.Web.UI.WebControls.Label Label47;
        protected global::Telerik.Web.UI.RadComboBox rdc_BankBranchId;
        protected global::System.Web.UI.WebControls.Label LblGrchk;
        protected global::System.Web.UI.WebControls.CheckBox CBgrchk;
        protected global::System.Web.UI.WebControls.Label lblgrchk2;
        protected global::Telerik.Web.UI.RadDatePicker RadDatePickerGrChk;
        protected global::System.Web.UI.WebControls.Label lblpfchk;
        protected global::System.Web.UI.WebControls.CheckBox CBpfchk;
        protected global::System.Web.UI.WebControls.Label lblPfProfit;
        protected global::System.Web.UI.WebControls.CheckBox txtPfProfit;
        protected global::System.Web.UI.WebControls.Label lbldoj;
        protected global::Telerik.Web.UI.RadDatePicker RadDatePickerPFChk;
        protected global::System.Web.UI.WebControls.Label lbl_Domicile;
        protected global::System.Web.UI.WebControls.TextBox txt_Domicile;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpPlacement;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::Telerik.Web.UI.RadGrid Place;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpQualification;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel2;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel2;
        protected global::Telerik.Web.UI.RadGrid RadGridQaul;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpExperience;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel3;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel3;
        protected global::Telerik.Web.UI.RadGrid RadGridExp;
        protected global::Telerik.Web.UI.RadPageView rdpv_Skills;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel4;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel4;
        protected global::Telerik.Web.UI.RadGrid RadGridSkills;
        protected global::Telerik.Web.UI.RadPageView rdpv_FamilyINfo;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid GridFamily;
        protected global::Telerik.Web.UI.RadPageView rdpv_Team;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div5;
        protected global::System.Web.UI.WebControls.Label lblFuncteam;
        protected global::Telerik.Web.UI.RadTreeView Tv_Func;
        protected global::System.Web.UI.WebControls.Label lblAdminteam;
        protected global::Telerik.Web.UI.RadTreeView Tv_Admmin;
        protected global::Telerik.Web.UI.RadPageView rdpv_HealthHistory;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel6;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel6;
        protected global::Telerik.Web.UI.RadGrid RadGridHealth;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpCardInfo;
        protected global::System.Web.UI.WebControls.Label lblDrivingLicense;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel7;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel7;
        protected global::Telerik.Web.UI.RadGrid RadGridDriv;
        protected global::System.Web.UI.WebControls.Label lblPassport;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel8;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel8;
        protected global::Telerik.Web.UI.RadGrid RadGridPass;
        protected global::System.Web.UI.WebControls.Label Label22;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel9;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel9;
        protected global::Telerik.Web.UI.RadGrid RadGridCardInfo;
        protected global::Telerik.Web.UI.RadPageView rdpv_Empdocs;
        /// <summary>
        /// Radio buttons that pick between the Docgrid1 and Docgrid2 document panels; only the A
        /// choice has a handler here, and it shows Docgrid1.
        /// </summary>
        protected global::System.Web.UI.WebControls.RadioButton rbDocgridA;
        protected global::System.Web.UI.WebControls.RadioButton rbDocgridB;
        /// <summary>
        /// First document panel; Page_Load and rbDocgridA_OnCheckedChanged both make it visible
        /// while hiding Docgrid2, so the two panels are never shown together by this code.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Docgrid1;
        protected global::System.Web.UI.WebControls.Label Label23;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hEmpId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HQueryString;
        protected global::System.Web.UI.WebControls.Label lblUploader;
        protected global::System.Web.UI.WebControls.Label Label25;
        protected global::System.Web.UI.WebControls.FileUpload fuDoc;
        protected global::System.Web.UI.WebControls.Button btnUpload;
        protected global::System.Web.UI.WebControls.Label Label26;
        protected global::System.Web.UI.WebControls.Label Label27;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.Label Label28;
        protected global::System.Web.UI.WebControls.RadioButton rbNone;
        protected global::System.Web.UI.WebControls.RadioButton rbEmployee;
        protected global::System.Web.UI.WebControls.RadioButton rbAdmin;
        protected global::System.Web.UI.WebControls.RadioButton rbBoth;
        protected global::System.Web.UI.WebControls.Label lbl_Document;
        protected global::System.Web.UI.WebControls.Label Label59;
        protected global::System.Web.UI.WebControls.DropDownList TMP_WF_ID;
        protected global::System.Web.UI.WebControls.Repeater rptDocument;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Docgrid2;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel14;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel14;
        protected global::Telerik.Web.UI.RadGrid DocumentGrid;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpOthers;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel10;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel10;
        protected global::System.Web.UI.WebControls.Label lblContactPerson;
        protected global::Telerik.Web.UI.RadGrid RadGridCont;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel11;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel11;
        protected global::System.Web.UI.WebControls.Label Label21;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEvi;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HRefNo;
        protected global::Telerik.Web.UI.RadGrid RadGridEmpRef;
        protected global::Telerik.Web.UI.RadPageView rdpv_AssignJd;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel12;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel12;
        protected global::Telerik.Web.UI.RadGrid RadGridAssignJd;
        protected global::Telerik.Web.UI.RadPageView rdpv_INSURANCEPLAN;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel13;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel13;
        protected global::Telerik.Web.UI.RadGrid RadGridINSPLANE;
        protected global::Telerik.Web.UI.RadPageView rdpv_Training;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel15;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel15;
        protected global::Telerik.Web.UI.RadGrid raddgvTraining;

        string json;
        string emp_id;


        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // All loading runs only on the first request; on postbacks the controls keep their
                // state through view state, and the grids fetch fresh rows through their
                // NeedDataSource handlers instead.
                if (!IsPostBack)
                {
                    // Runs before the id check, so it happens both when an existing employee is
                    // opened and when the page is opened with no id.
                    OnLoad();
                    // Without an id in the query string none of the record loading below runs, and
                    // the form keeps its blank state.
                    if (Request.QueryString["id"] != null)
                    {
                        string currentPeriod = CommonMethods.Get_PeriodId().ToString();
                        string currentActivePeriodID = CommonMethods.UserContext.ActivePeriodID;

                        // The raw query-string value is used as the employee id with no parsing;
                        // it goes into the label first because every helper below and every later
                        // NeedDataSource call reads lblEmp_Id.Text.
                        lblEmp_Id.Text = Request.QueryString["id"];
                        EmpId.Value = lblEmp_Id.Text;
                        // The form fields are filled before the grids so that values such as the
                        // contractual checkbox are in place when the checks after this block read
                        // them.
                        PopulateForm();
                        SetValues();
                        // Each loader is followed by an explicit DataBind on its grid so the grids
                        // render on the first request rather than waiting for a later rebind.
                        BindPlacement(lblEmp_Id.Text);

                        Place.DataBind();
                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();
                        EmployeeExperience(lblEmp_Id.Text);
                        RadGridExp.DataBind();
                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();
                        EmployeeHealthHistory(lblEmp_Id.Text);
                        RadGridHealth.DataBind();
                        EmployeeSkills(lblEmp_Id.Text);
                        RadGridSkills.DataBind();
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();
                        // The two team tree views and the picture have no grid DataBind after
                        // them; their loaders handle their own controls.
                        FunctionalTeam(lblEmp_Id.Text);
                        AdmintratorTeam(lblEmp_Id.Text);
                        LoadEmpPicture(lblEmp_Id.Text);
                        BindAllAttachment(lblEmp_Id.Text);
                        EmployeeAssignJd(lblEmp_Id.Text);
                        RadGridAssignJd.DataBind();
                        EmployeeFamilyInfo(lblEmp_Id.Text);
                        GridFamily.DataBind();
                        // The document panel defaults are set after the attachment binding, with
                        // Docgrid1 shown and Docgrid2 hidden, which matches the A choice of the
                        // document radio buttons.
                        ShowHideFilter();
                        Docgrid1.Visible = true;
                        Docgrid2.Visible = false;
                        DocumentWorkflow();
                        // Training rows are loaded here even though the next lines hide the tab;
                        // the tab is shown again further down only when the TrainingUNC setting is
                        // "1".
                        getTraining(lblEmp_Id.Text);
                        
                        // FindTabByText needs an exact caption match; if no tab reads "Training"
                        // the as-cast gives null, setting Visible throws, and the catch below
                        // reports it and the remaining setup steps are skipped.
                        RadTab tabTraining = rdTab_Emp.FindTabByText("Training") as RadTab;
                        // This hide runs only when an id is present. Example: with an id and
                        // TrainingUNC set to "1", the tab is hidden here and made visible again
                        // below; without an id, the tab keeps its markup default unless that
                        // setting shows it.
                        tabTraining.Visible = false;
                       
                    }
                   
                    // Both contract date pickers follow the same checkbox: checked enables the
                    // start and end dates, unchecked disables both. This runs even when no id was
                    // given, in which case the checkbox holds its markup default.
                    if (chk_ContractualEmployee.Checked)
                    {
                        rdp_ContractStartDate.Enabled = true;
                    }
                    else
                        rdp_ContractStartDate.Enabled = false;
                    if (chk_ContractualEmployee.Checked)
                    {
                        rdp_ContractEndDate.Enabled = true;

                    }

                    else
                        rdp_ContractEndDate.Enabled = false;

                    // AppSettings returns null for a missing key, and null never equals "1", so
                    // tabs stay visible unless the setting is exactly "1"; values such as "true"
                    // or " 1" do not trigger HideTabs.
                    if (ConfigurationManager.AppSettings["hideTabs"] == "1")
                    {
                        HideTabs();
                    }
                   // Runs after HideTabs and after the hide above, so when the setting is "1" the
                   // Training tab ends up visible regardless of those earlier steps. The same
                   // exact-caption lookup applies, and a missing tab throws into the catch.
                   if(ConfigurationManager.AppSettings["TrainingUNC"] == "1")
                    {
                        RadTab t = rdTab_Emp.FindTabByText("Training") as RadTab;
                        t.Visible = true;
                    }


                }
            }
            catch (Exception ex)
            {
              
                // Any exception stops the rest of first-load setup, so grids after the failing
                // step stay unbound; the message is shown with the error image on and the success
                // image off.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// This handler has no try block, so any exception here is not written to lblMessage the
        /// way the other handlers report errors.
        /// </summary>
        protected void rcb_MaritalStatus_SelectedIndexChanged(object sender, EventArgs e)
        {

            string p = rcb_MaritalStatus.SelectedItem.Text;
            // Keeps only the text before the first "(". Example: "Married (M)" becomes "Married "
            // with a trailing space, which matches below; plain "Married" with no parenthesis
            // stays "Married" and falls into the else branch.
            string value = rcb_MaritalStatus.SelectedItem.Text.Split('(')[0].ToString();

            if (String.IsNullOrWhiteSpace(value)) { }
            // Matching is exact and case-sensitive apart from the listed variants, and each
            // variant includes the trailing space that comes from cutting the text before "(".
            if (value == "Married " || value == "married " || value == "Marry " || value == "marry ")
            {
                spn.Enabled = true;
                spnameS.Enabled = true;
                spnameT.Enabled = true;
            }
            else
            {
               
                  // Any other status disables the spouse inputs and clears the typed spouse name,
                  // so switching from married to single and back leaves the name empty.
                  spn.Enabled = false;
                  spnameS.Enabled = false;
                  spnameT.Text = "";
                 spnameT.Enabled = false;


            }

        }
        /// <summary>
        /// RadGrid raises NeedDataSource whenever it needs rows, such as on rebind, paging or
        /// sorting, and then binds to whatever data source the loader left on it; the id comes from
        /// the label, which keeps its value across postbacks.
        /// </summary>
        protected void Place_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                BindPlacement(lblEmp_Id.Text);




            }
            catch (Exception ex)
            {
               
                // Errors are reported in the page's shared message area instead of being rethrown,
                // so a failed reload shows a message while the grid stays on the page.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Reloads the qualification rows for the employee in lblEmp_Id whenever the grid asks for
        /// data after the first load.
        /// </summary>
        protected void RadGridQaul_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                EmployeeQualification(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Reloads the assigned job-description rows; Page_Load binds this grid on first load, and
        /// later binds go through this handler.
        /// </summary>
        protected void RadGridAssignJd_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {

                EmployeeAssignJd(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }

        }
        /// <summary>
        /// Reloads the experience rows from the same label-held id used by the other grid handlers.
        /// </summary>
        protected void RadGridExp_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {

                EmployeeExperience(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Reloads the contact-person rows; like the other handlers, it depends on lblEmp_Id being
        /// set during the first load.
        /// </summary>
        protected void RadGridCont_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {

                EmployeeContactPerson(lblEmp_Id.Text);

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Page_Load does not bind the references grid, so this event is the only path that loads
        /// its rows here.
        /// </summary>
        protected void RadGridEmpRef_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {

                EmployeeReferences(lblEmp_Id.Text);

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Runs once for each item the grid binds; header, footer and pager items fail the
        /// GridDataItem check and are left untouched.
        /// </summary>
        protected void RadGridEmpRef_ItemDataBound(object sender, GridItemEventArgs e)
        {

            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    // Looks up the image button in the row's Action column. If that cell has no
                    // lnkViewRef button, the cast yields null and the visibility assignment below
                    // throws into the catch.
                    System.Web.UI.WebControls.ImageButton lnkViewRefEvidence = ((GridEditableItem)item)["Action"].FindControl("lnkViewRef") as System.Web.UI.WebControls.ImageButton;

                    // Builds an envelope carrying the page's employee id as its master value and
                    // fetches references through the setup business layer; this query runs again
                    // for every data row, keyed by the page's employee id rather than by the row.
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee oEmployee = SetupBLFactory.GetEmployee();

                    TORSADEX.HR.HRIS.CORE.IEnvelope loEmployeeImageEnv = new CoreHRIS.Envelope();
                    loEmployeeImageEnv.SetMaster(lblEmp_Id.Text);

                    DataSet ds = (DataSet)oEmployee.GetEmployeeReferenceByEmpID(loEmployeeImageEnv).GetMaster();

                    // The evidence tag is read from the reference this row shows, so each row
                    // decides its own link visibility.
                    object refEvidenceTag = DataBinder.Eval(item.DataItem, "REF_EVIDENCE_TAG");
                    {

                        // DBNull converts to an empty string, so rows with no tag are skipped and
                        // keep the link's default visibility.
                        if (refEvidenceTag != null && refEvidenceTag.ToString() != string.Empty)
                        {
                            // Only the tag text "1" shows the link; any other non-empty value, for
                            // example "0", hides it.
                            if (refEvidenceTag.ToString() == "1")
                                lnkViewRefEvidence.Visible = true;
                            else
                                lnkViewRefEvidence.Visible = false;
                        }




                    }
                }


            }
            catch (Exception ex)
            {
                // A failure on one row stops that row's handling and writes the message, but it
                // does not stop the binding of other rows.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Reloads the driving-licence rows for the employee held in lblEmp_Id.
        /// </summary>
        protected void RadGridDriv_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {

                EmployeeDrivingLicense(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Page_Load does not bind the card-info grid, so its rows come only through this handler.
        /// </summary>
        protected void RadGridCardInfo_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {


                EmployeeCustomCardInfo(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Reloads the health-history rows; on first load Page_Load binds this grid directly.
        /// </summary>
        protected void RadGridHealth_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {

                EmployeeHealthHistory(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Reloads the family rows for the employee held in lblEmp_Id.
        /// </summary>
        protected void GridFamily_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {



                EmployeeFamilyInfo(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// The insurance-plan grid is not bound in Page_Load, so its data arrives only through this
        /// event.
        /// </summary>
        protected void RadGridINSPLANE_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {

                Employeeinsuranceplane(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Reloads the skill rows from the label-held id.
        /// </summary>
        protected void RadGridSkills_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {

                EmployeeSkills(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Reloads the passport rows from the label-held id.
        /// </summary>
        protected void RadGridPass_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {

                EmployeePassPort(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Does nothing when the event fires for the button being unchecked; only the checked case
        /// clears old messages and shows the first document panel.
        /// </summary>
        protected void rbDocgridA_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbDocgridA.Checked == true)
                {
                    // Clears any earlier success or error message along with both status images,
                    // so a message from a previous action does not stay on screen after switching
                    // panels.
                    lblMessage.Text = "";
                    imgerror.Visible = false;
                    imgsuccess.Visible = false;
                    Docgrid1.Visible = true;
                    Docgrid2.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Tries to map the raw exception text to a message meant for display, and falls
                // back to the raw ex.Message when that mapping returns null.
                string errorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, CoreHRIS.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

    }
}
