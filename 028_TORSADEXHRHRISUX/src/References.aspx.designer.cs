//------------------------------------------------------------------------------
// The controls of References that its code uses (the page's markup declares them).
//------------------------------------------------------------------------------

namespace TORSADEX.HR.HRIS.UX
{
    public partial class References
    {
        protected global::System.Web.UI.WebControls.TextBox EMP_NIC;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden EmpId;
        protected global::System.Web.UI.WebControls.Image Empimg;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEvi;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HRefNo;
        protected global::Telerik.Web.UI.RadGrid Place;
        protected global::Telerik.Web.UI.RadGrid RadGridAssignJd;
        protected global::Telerik.Web.UI.RadGrid RadGridCardInfo;
        protected global::Telerik.Web.UI.RadGrid RadGridCont;
        protected global::Telerik.Web.UI.RadGrid RadGridDriv;
        protected global::Telerik.Web.UI.RadGrid RadGridEmpRef;
        protected global::Telerik.Web.UI.RadGrid RadGridExp;
        protected global::Telerik.Web.UI.RadGrid RadGridHealth;
        protected global::Telerik.Web.UI.RadGrid RadGridPass;
        protected global::Telerik.Web.UI.RadGrid RadGridQaul;
        protected global::Telerik.Web.UI.RadGrid RadGridSkills;
        protected global::Telerik.Web.UI.RadTreeView Tv_Admmin;
        protected global::Telerik.Web.UI.RadTreeView Tv_Func;
        protected global::Telerik.Web.UI.RadComboBox cbbloodgr;
        protected global::System.Web.UI.WebControls.CheckBox chk_ContractualEmployee;
        protected global::System.Web.UI.WebControls.CheckBox chk_EOBI;
        protected global::System.Web.UI.WebControls.CheckBox chk_InsuranceMem;
        protected global::System.Web.UI.WebControls.CheckBox chk_MultipleBank;
        protected global::System.Web.UI.WebControls.CheckBox chk_OutsourceEmployee;
        protected global::System.Web.UI.WebControls.CheckBox chk_SSN;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblAdminteam;
        protected global::System.Web.UI.WebControls.Label lblEmp_Id;
        protected global::System.Web.UI.WebControls.Label lblFuncteam;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.LinkButton lnkRemove;
        protected global::Telerik.Web.UI.RadComboBox rcb_AccessGroup;
        protected global::Telerik.Web.UI.RadComboBox rcb_City;
        protected global::Telerik.Web.UI.RadComboBox rcb_Country;
        protected global::Telerik.Web.UI.RadComboBox rcb_Gender;
        protected global::Telerik.Web.UI.RadComboBox rcb_LeaveGroup;
        protected global::Telerik.Web.UI.RadComboBox rcb_MaritalStatus;
        protected global::Telerik.Web.UI.RadComboBox rcb_Religion;
        protected global::System.Web.UI.WebControls.RadioButton rdbPreMailingAddress;
        protected global::System.Web.UI.WebControls.RadioButton rdbPrmAsMailingAddress;
        protected global::Telerik.Web.UI.RadComboBox rdc_BankBranchId;
        protected global::Telerik.Web.UI.RadDatePicker rdp_Appointmentdate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_CnicIssue;
        protected global::Telerik.Web.UI.RadDatePicker rdp_Confirmationdate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ContractEndDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ContractStartDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_Dob;
        protected global::Telerik.Web.UI.RadDatePicker rdp_EobiDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ExpiryDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_Joindate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_SSNDate;
        protected global::System.Web.UI.WebControls.TextBox txtBirthPalce;
        protected global::System.Web.UI.WebControls.TextBox txtCell;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.TextBox txtCurrent;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtEobi;
        protected global::System.Web.UI.WebControls.TextBox txtFatherName;
        protected global::System.Web.UI.WebControls.TextBox txtFirstName;
        protected global::System.Web.UI.WebControls.TextBox txtLastName;
        protected global::System.Web.UI.WebControls.TextBox txtMedicalnumber;
        protected global::System.Web.UI.WebControls.TextBox txtNtn;
        protected global::System.Web.UI.WebControls.TextBox txtPerAddress;
        protected global::System.Web.UI.WebControls.TextBox txtProbation;
        protected global::System.Web.UI.WebControls.TextBox txtResidence;
        protected global::System.Web.UI.WebControls.TextBox txtSsn;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtWWID;
        protected global::System.Web.UI.WebControls.TextBox txt_BankAccountNo;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.FileUpload fuDoc;
        protected global::System.Web.UI.WebControls.RadioButton rbNone;
        protected global::System.Web.UI.WebControls.RadioButton rbEmployee;
        protected global::System.Web.UI.WebControls.RadioButton rbAdmin;
        protected global::System.Web.UI.WebControls.RadioButton rbBoth;
        protected global::System.Web.UI.WebControls.Repeater rptDocument;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hEmpId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenTag;
    }
}
