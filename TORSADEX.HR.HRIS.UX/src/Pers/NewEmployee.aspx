<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.NewEmployee" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// The applicant list names this as its change script when another candidate is chosen (ddlApplicant_SelectedIndexChanged): the form's text boxes are emptied.
function Clear() { var f = document.forms[0].elements; for (var i = 0; i < f.length; i++) if (f[i].type == 'text' || f[i].type == 'textarea') f[i].value = ''; }
</script>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblEmpID" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<asp:Button ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<asp:Button ID="btnRejectEmpReq" runat="server" Text="Reject Request" OnClick="btnRejectEmpReq_Click" />
<asp:Button ID="Delete" runat="server" OnClick="Delete_Click" Text="Delete" />
<asp:Button ID="btn_GenerateLetters" runat="server" OnClick="GenerateLetters_Click" Text="Generate Letters" />
<asp:UpdatePanel ID="UpdtPnel_Template" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Letter template <telerik:RadComboBox ID="ddlb_Template" runat="server"></telerik:RadComboBox>
<table id="ReqAppEmpTable" runat="server" visible="false"><tr><td></td></tr></table>
<asp:CheckBox ID="chkReqApp" runat="server" Text="Request Approval" />
<asp:Label ID="Label71" runat="server" />
<asp:Label ID="Label72" runat="server" Text="Approving authority" />
<telerik:RadComboBox ID="ddlAppAuthority" runat="server"></telerik:RadComboBox>
<table id="ReqApplicantTable" runat="server"><tr><td></td></tr></table>
Job position <telerik:RadComboBox ID="ddlJobPosition1" runat="server" OnItemDataBound="ddlJobPosition1_ItemDataBound" OnSelectedIndexChanged="ddlJobPosition1_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
Applicant <telerik:RadComboBox ID="rdc_Applicant" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlApplicant_SelectedIndexChanged"></telerik:RadComboBox>
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Contract no. <asp:TextBox ID="txt_ContractId" runat="server" />
<asp:Label ID="lbl_CDate" runat="server" Text="Contract date" />
<telerik:RadDatePicker ID="rdp_CDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_ContractType" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Contract type" />
<telerik:RadComboBox ID="rdc_ContractType" runat="server"></telerik:RadComboBox>
<telerik:RadTabStrip ID="rdTab_Contract" runat="server"></telerik:RadTabStrip>
<telerik:RadMultiPage ID="RadMultiPage1" runat="server"></telerik:RadMultiPage>
<telerik:RadPageView ID="rdpv_BasicInfo" runat="server"></telerik:RadPageView>
<asp:Label ID="lbl_SubHead" runat="server" />
<asp:Label ID="Label44" runat="server" />
<asp:CheckBox ID="chk_ManagementApproved" runat="server" Text="Management Approved" />
<asp:Label ID="Label70" runat="server" Text="RFID" />
<asp:TextBox ID="txt_RFID" runat="server" />
<asp:Label ID="lbl_AppointmentDate" runat="server" />
<asp:Label ID="Label30" runat="server" Text="Appointment date" />
<telerik:RadDatePicker ID="rdp_AppointmentDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_EmployeeCode" runat="server" />
<asp:Label ID="Label40" runat="server" Text="Employee code" />
<asp:ImageButton ID="btnEmpCode" runat="server" AlternateText="Look up" />
<asp:TextBox ID="txt_EmployeeCode_Prefix" runat="server" />
<asp:TextBox ID="txt_EmployeeCode" runat="server" />
<asp:Label ID="lbl_JoiningDate" runat="server" />
<asp:Label ID="Label31" runat="server" Text="Joining date" />
<telerik:RadDatePicker ID="rdp_JoiningDate" runat="server" AutoPostBack="true" OnSelectedDateChanged="rdp_JoiningDate_SelectedDateChanged"></telerik:RadDatePicker>
<asp:Label ID="lbl_Probation" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Probation" />
<telerik:RadNumericTextBox ID="txt_Probation" runat="server" AutoPostBack="true" OnTextChanged="txt_Probation_OnTextChanged"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_ConfirmationDate" runat="server" />
<asp:Label ID="Label32" runat="server" Text="Confirmation date" />
<telerik:RadDatePicker ID="rdp_ConfirmationDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label43" runat="server" />
<asp:CheckBox ID="chk_OutsourceEmployee" runat="server" Text="Outsource Employee" />
<asp:CheckBox ID="chk_ContractualEmployee" runat="server" Text="Contractual Employee" />
<asp:Label ID="Label41" runat="server" Text="WWID" />
<asp:TextBox ID="txt_WWID" runat="server" />
<table><tr id="trContract" runat="server"><td></td></tr></table>
<asp:Label ID="Label42" runat="server" />
<asp:Label ID="Label45" runat="server" Text="Contract start date" />
<telerik:RadDatePicker ID="rdp_ContractStartDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label46" runat="server" />
<asp:Label ID="Label47" runat="server" Text="Contract end date" />
<telerik:RadDatePicker ID="rdp_ContractEndDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblPlacement" runat="server" />
<asp:Label ID="Period" runat="server" />
<asp:Label ID="Label25" runat="server" Text="Calendar period" />
<telerik:RadComboBox ID="rdc_Calender_Period" runat="server"></telerik:RadComboBox>
<asp:Label ID="LblJobPosition" runat="server" />
<asp:Label ID="Label26" runat="server" Text="Job position" />
<telerik:RadComboBox ID="ddlJobPosition" runat="server" OnSelectedIndexChanged="ddlJobPosition_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_Shift" runat="server" />
<asp:Label ID="Label19" runat="server" />
<telerik:RadComboBox ID="ddlShift" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Section" runat="server" />
<asp:Label ID="Label20" runat="server" />
<telerik:RadComboBox ID="ddlSection" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_EmployeeType" runat="server" />
<asp:Label ID="Label21" runat="server" />
<telerik:RadComboBox ID="ddlEmployeeType" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Grade" runat="server" />
<telerik:RadComboBox ID="ddlGrade" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblPeriod" runat="server" />
<asp:Label ID="lblLocation" runat="server" />
<asp:Label ID="Label17" runat="server" />
<telerik:RadComboBox ID="ddlLocation" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Department" runat="server" />
<asp:Label ID="Label18" runat="server" />
<telerik:RadComboBox ID="ddlDepartment" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_ApplicantName" runat="server" Text="Prefix" />
<telerik:RadComboBox ID="ddl_Prefix" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_FirstName" runat="server" />
<asp:Label ID="Label27" runat="server" Text="First name" />
<asp:TextBox ID="txt_FirstName" runat="server" />
<asp:Label ID="Label38" runat="server" />
<asp:Label ID="Label39" runat="server" Text="Last name" />
<asp:TextBox ID="txt_LastName" runat="server" />
<asp:Label ID="lbl_FName" runat="server" />
<asp:Label ID="Label10" runat="server" Text="Father's name" />
<asp:TextBox ID="txt_FName" runat="server" />
<asp:Label ID="lbl_DOB" runat="server" />
<asp:Label ID="Label33" runat="server" Text="Date of birth" />
<telerik:RadDatePicker ID="rdp_DOB" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_POB" runat="server" />
<asp:Label ID="Label11" runat="server" Text="Place of birth" />
<asp:TextBox ID="txt_POB" runat="server" />
<asp:Label ID="lbl_Gender" runat="server" />
<asp:Label ID="Label28" runat="server" Text="Gender" />
<telerik:RadComboBox ID="ddlGender" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_MaritalStatus" runat="server" />
<asp:Label ID="Label29" runat="server" Text="Marital status" />
<telerik:RadComboBox ID="ddlMaritalStatus" runat="server" OnSelectedIndexChanged="ddlMaritalStatus_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_Religion" runat="server" />
<asp:Label ID="Label12" runat="server" Text="Religion" />
<telerik:RadComboBox ID="ddlReligion" runat="server"></telerik:RadComboBox>
<asp:Label ID="spn" runat="server" />
<asp:Label ID="spnameS" runat="server" Text="Spouse name" />
<asp:TextBox ID="spnameT" runat="server" />
<asp:Label ID="lbl_PermanentAddress" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Permanent address" />
<asp:TextBox ID="txt_PermAddress" runat="server" />
<asp:RadioButton ID="rdbPrmAsMailingAddress" runat="server" Text="Permanent Address As Mailing Address" />
<asp:Label ID="lblPerCity" runat="server" />
<asp:Label ID="Label3" runat="server" Text="City" />
<telerik:RadComboBox ID="ddlPerCity" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblPerCountry" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Country" />
<telerik:RadComboBox ID="ddlPerCountry" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_PrAddress" runat="server" Text="Present address" />
<asp:TextBox ID="txt_PrAddress" runat="server" />
<asp:RadioButton ID="rdbPreMailingAddress" runat="server" Text="Present Address As Mailing Address" />
<asp:Label ID="lblPreCity" runat="server" />
<asp:Label ID="Label6" runat="server" Text="City" />
<telerik:RadComboBox ID="ddlPreCity" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblPreCountry" runat="server" />
<asp:Label ID="Label7" runat="server" Text="Country" />
<telerik:RadComboBox ID="ddlPreCountry" runat="server"></telerik:RadComboBox>
<asp:Label ID="Ethnicity_L" runat="server" />
<asp:Label ID="Ethnicity_LV" runat="server" Text="Ethnicity" />
<telerik:RadComboBox ID="ddlEthnicity" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label62" runat="server" />
<asp:Label ID="Label63" runat="server" />
<asp:Label ID="Label64" runat="server" Text="First language" />
<telerik:RadComboBox ID="ddlfirstlang" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label65" runat="server" />
<asp:Label ID="Label66" runat="server" Text="Second language" />
<telerik:RadComboBox ID="ddlsecondlang" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label67" runat="server" />
<asp:Label ID="Label68" runat="server" Text="Third language" />
<telerik:RadComboBox ID="ddlthirdlang" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Contact" runat="server" />
<asp:Label ID="lbl_Email" runat="server" />
<asp:Label ID="Label9" runat="server" Text="Email" />
<asp:TextBox ID="txt_Email" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txt_Email" ValidationExpression=".*" />
<asp:Label ID="lbl_Residence" runat="server" />
<asp:Label ID="Label13" runat="server" Text="Phone (residence)" />
<asp:TextBox ID="txt_PhResidence" runat="server" />
<asp:Label ID="lbl_Mobile" runat="server" />
<asp:Label ID="Label14" runat="server" Text="Mobile" />
<asp:TextBox ID="txt_Mobile" runat="server" />
<asp:Label ID="lbl_subHeading4" runat="server" />
<asp:Label ID="lbl_NIC" runat="server" />
<asp:Label ID="Label8" runat="server" Text="NIC" />
<asp:TextBox ID="txt_NIC" runat="server" />
<asp:Label ID="lbl_DateOfIssuance" runat="server" />
<asp:Label ID="Label15" runat="server" Text="Date of issuance" />
<telerik:RadDatePicker ID="rdp_DateOfIssuance" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_DateOfExpiry" runat="server" />
<asp:Label ID="Label16" runat="server" Text="Date of expiry" />
<telerik:RadDatePicker ID="rdp_DateOfExpiry" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_NTN" runat="server" Text="NTN" />
<asp:TextBox ID="txt_NTN" runat="server" />
<asp:Label ID="lbl_Medical" runat="server" Text="Medical" />
<asp:TextBox ID="txt_Medical" runat="server" />
<asp:Label ID="Label48" runat="server" />
<asp:CheckBox ID="chk_InsuranceMem" runat="server" Text="Insurance Member" />
<asp:Label ID="lbl_EOBI" runat="server" />
<asp:CheckBox ID="chk_EOBI" runat="server" Text="EOBI" />
<asp:TextBox ID="txt_EOBI" runat="server" />
<asp:Label ID="Label49" runat="server" Text="EOBI date" />
<telerik:RadDatePicker ID="rdp_EobiDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_SSN" runat="server" />
<asp:CheckBox ID="chk_SSN" runat="server" Text="SSN" />
<asp:TextBox ID="txt_SSN" runat="server" />
<asp:Label ID="Label50" runat="server" Text="SSN date" />
<telerik:RadDatePicker ID="rdp_SSNDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblDomicile" runat="server" />
<asp:Label ID="Label69" runat="server" Text="Domicile" />
<asp:TextBox ID="txt_Domicile" runat="server" />
<asp:Label ID="lbl_subHeading5" runat="server" />
<asp:Label ID="lbl_PassportNo" runat="server" Text="Passport no" />
<asp:TextBox ID="txt_Passport" runat="server" />
<asp:Label ID="lbl_Country" runat="server" Text="Country" />
<telerik:RadComboBox ID="rdc_Country" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_PlaceOfIssuance" runat="server" Text="Place of issuance" />
<telerik:RadComboBox ID="rdc_PlaceOfIssuance" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_DateOfIssue" runat="server" Text="Date of issue" />
<telerik:RadDatePicker ID="rdp_PIssueDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_PIssueDate" runat="server" Text="Date of expiry" />
<telerik:RadDatePicker ID="rdp_PExpiryDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_subHeading6" runat="server" />
<asp:Label ID="lbl_DLicence" runat="server" Text="Driving licence" />
<asp:TextBox ID="txt_DLicence" runat="server" />
<asp:Label ID="lbl_DLicenceType" runat="server" Text="Licence type" />
<telerik:RadComboBox ID="rdc_LicenseType" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_DlIssueDate" runat="server" Text="Issue date" />
<telerik:RadDatePicker ID="rdp_DLIssueDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_DlExpiryDate" runat="server" Text="Expiry date" />
<telerik:RadDatePicker ID="rdp_DLExpiryDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_DLCountry" runat="server" Text="Country" />
<telerik:RadComboBox ID="rdc_DLCountry" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_DLIssuePlace" runat="server" Text="Place of issue" />
<asp:TextBox ID="txt_DLIssuePlace" runat="server" />
<asp:Label ID="lbl_subHeading7" runat="server" />
<asp:Label ID="lbl_Health" runat="server" />
<asp:CheckBox ID="chk_HealthDetails" runat="server" AutoPostBack="true" OnCheckedChanged="chk_HealthDetails_Changed" Text="Health Details" />
<asp:TextBox ID="txt_HealthDetails" runat="server" />
<asp:Label ID="lbl_subHeading8" runat="server" />
<asp:Label ID="lbl_CPName" runat="server" />
<asp:Label ID="Label22" runat="server" Text="Contact person" />
<asp:TextBox ID="txt_CPName" runat="server" />
<asp:Label ID="lbl_CPPhone" runat="server" />
<asp:Label ID="Label23" runat="server" Text="Contact phone" />
<asp:TextBox ID="txt_CPPhone" runat="server" />
<asp:Label ID="Label58" runat="server" />
<asp:Label ID="Label59" runat="server" Text="Relationship" />
<asp:TextBox ID="txtRelationship" runat="server" />
<asp:Label ID="Label60" runat="server" />
<asp:Label ID="Label61" runat="server" Text="Secondary number" />
<asp:TextBox ID="txtSecondrynumber" runat="server" />
<asp:Label ID="lbl_CPAddress" runat="server" />
<asp:Label ID="Label24" runat="server" Text="Contact address" />
<asp:TextBox ID="txt_CPAddress" runat="server" />
<asp:Label ID="lbl_subHeading9" runat="server" />
<asp:Label ID="lbl_SalaryGroup" runat="server" />
<asp:Label ID="Label34" runat="server" Text="Salary group" />
<telerik:RadComboBox ID="ddlSalaryGroup" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_GrossSalary" runat="server" />
<asp:Label ID="Label35" runat="server" Text="Gross salary" />
<telerik:RadNumericTextBox ID="txt_GrossSalary" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_LeaveGroup" runat="server" />
<asp:Label ID="Label36" runat="server" Text="Leave group" />
<telerik:RadComboBox ID="rdc_LeaveGroup" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_AccessGroup" runat="server" />
<asp:Label ID="Label37" runat="server" Text="Access group" />
<telerik:RadComboBox ID="rdc_AccessGroup" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label51" runat="server" />
<asp:CheckBox ID="chk_MultipleBank" runat="server" Text="Multiple Bank" />
Bank account no. <asp:TextBox ID="txt_BankAccountNo" runat="server" />
<asp:Label ID="Label52" runat="server" Text="Bank branch" />
<telerik:RadComboBox ID="rdc_BankBranchId" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label53" runat="server" />
<asp:CheckBox ID="chk_schedule" runat="server" Text="Schedule" />
<asp:HiddenField ID="hfEmployeeID" runat="server" />
<asp:Label ID="Label54" runat="server" />
<asp:Label ID="Label56" runat="server" Text="Assessment form" />
<telerik:RadComboBox ID="ddlAssessmentForm" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label55" runat="server" />
<asp:Label ID="Label57" runat="server" Text="Schedule date" />
<telerik:RadDatePicker ID="rdpScheduleDate" runat="server"></telerik:RadDatePicker>
<telerik:RadPageView ID="rdpv_Qualification" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvQualification" runat="server" OnDeleteCommand="gvQualification_DeleteCommand" OnUpdateCommand="gvQualification_UpdateCommand" OnNeedDataSource="gvQualification_NeedDataSource" OnItemDataBound="gvQualification_ItemDataBound" OnItemCommand="gvQualification_ItemCommand" AutoGenerateColumns="false" ShowFooter="true"><MasterTableView DataKeyNames="QID,QLF_ID,IST_ID,SID" AutoGenerateColumns="false" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="QID" HeaderText="No." Display="false"><ItemTemplate><asp:Label ID="lblQualificationID" runat="server" Text='<%# Eval("QID") %>' /></ItemTemplate><EditItemTemplate><asp:Label ID="lblQualificationIDEdit" runat="server" Text='<%# Eval("QID") %>' /></EditItemTemplate><FooterTemplate><asp:Label ID="lblQualificationIDAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="QLF_TITLE" HeaderText="Qualification"><ItemTemplate><asp:Label ID="lblQLFTitle" runat="server" Text='<%# Eval("QLF_TITLE") %>' /></ItemTemplate><EditItemTemplate><telerik:RadComboBox ID="ddlQLFTitleEdit" runat="server"></telerik:RadComboBox></EditItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlQLFTitleAdd" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="IST_NAME" HeaderText="Institute"><ItemTemplate><asp:Label ID="lblQLFInstitute" runat="server" Text='<%# Eval("IST_NAME") %>' /></ItemTemplate><EditItemTemplate><telerik:RadComboBox ID="ddlQLFInstitueEdit" runat="server"></telerik:RadComboBox></EditItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlQLFInstituteAdd" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="MAJOR" HeaderText="Major"><ItemTemplate><asp:Label ID="lblQLFMajor" runat="server" Text='<%# Eval("MAJOR") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtQLFMajorEdit" runat="server" Text='<%# Eval("MAJOR") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtQLFMajorAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="MINOR" HeaderText="Minor"><ItemTemplate><asp:Label ID="lblQLFMinor" runat="server" Text='<%# Eval("MINOR") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtQLFMinorEdit" runat="server" Text='<%# Eval("MINOR") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtQLFMinorAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="PASSOUT" HeaderText="Pass-out year"><ItemTemplate><asp:Label ID="lblQLFPassOut" runat="server" Text='<%# Eval("PASSOUT") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtQLFPassOutEdit" runat="server" Text='<%# Eval("PASSOUT") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtQualificationPassOutAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="RESULT" HeaderText="Result"><ItemTemplate><asp:Label ID="lblQLFResult" runat="server" Text='<%# Eval("RESULT") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtQLFResultEdit" runat="server" Text='<%# Eval("RESULT") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtQLFResultAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Command" HeaderText="Action"><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate><EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Save" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAdd" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Skills" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel2" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvSkills" runat="server" OnNeedDataSource="gvSkill_NeedDataSource" OnItemCommand="gvSkill_ItemCommand" OnItemDataBound="gvSkill_ItemDataBound" OnUpdateCommand="gvSkill_UpdateCommand" OnDeleteCommand="gvSkill_DeleteCommand" AutoGenerateColumns="false" ShowFooter="true"><MasterTableView DataKeyNames="SKID,SKL_ID,ESK_LEVEL,SID" AutoGenerateColumns="false" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="SKL_TITLE" HeaderText="Skill"><ItemTemplate><asp:Label ID="lblSKLTitle" runat="server" Text='<%# Eval("SKL_TITLE") %>' /></ItemTemplate><EditItemTemplate><telerik:RadComboBox ID="ddlSKLEdit" runat="server"></telerik:RadComboBox></EditItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlSKLAdd" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ESK_LEVEL" HeaderText="Level"><ItemTemplate><asp:Label ID="lblSkillLevel" runat="server" Text='<%# Eval("ESK_LEVEL") %>' /></ItemTemplate><EditItemTemplate><telerik:RadComboBox ID="ddlSTPEdit" runat="server"><Items><telerik:RadComboBoxItem Value="Please Select" Text="Please Select" /><telerik:RadComboBoxItem Value="Beginner" Text="Beginner" /><telerik:RadComboBoxItem Value="Intermediate" Text="Intermediate" /><telerik:RadComboBoxItem Value="Expert" Text="Expert" /></Items></telerik:RadComboBox></EditItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlSTPAdd" runat="server"><Items><telerik:RadComboBoxItem Value="Please Select" Text="Please Select" /><telerik:RadComboBoxItem Value="Beginner" Text="Beginner" /><telerik:RadComboBoxItem Value="Intermediate" Text="Intermediate" /><telerik:RadComboBoxItem Value="Expert" Text="Expert" /></Items></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Command" HeaderText="Action"><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate><EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Save" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAdd" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpHistory" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel3" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel3" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvExperience" runat="server" OnDeleteCommand="gvExperience_DeleteCommand" OnUpdateCommand="gvExperience_UpdateCommand" OnNeedDataSource="gvExperience_NeedDataSource" OnItemDataBound="gvExperience_ItemDataBound" OnItemCommand="gvExperience_ItemCommand" AutoGenerateColumns="false" ShowFooter="true"><MasterTableView DataKeyNames="EID,FNA_ID,JBT_ID,SID" AutoGenerateColumns="false" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="FNA_TITLE" HeaderText="Functional area"><ItemTemplate><asp:Label ID="lblFNATitle" runat="server" Text='<%# Eval("FNA_TITLE") %>' /></ItemTemplate><EditItemTemplate><telerik:RadComboBox ID="ddlFNAEdit" runat="server"></telerik:RadComboBox></EditItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlFNAAdd" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="JBT_TITLE" HeaderText="Job title"><ItemTemplate><asp:Label ID="lblJBTTitle" runat="server" Text='<%# Eval("JBT_TITLE") %>' /></ItemTemplate><EditItemTemplate><telerik:RadComboBox ID="ddlJBTEdit" runat="server"></telerik:RadComboBox></EditItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlJBTAdd" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EMPLOYER" HeaderText="Employer"><ItemTemplate><asp:Label ID="lblEmployer" runat="server" Text='<%# Eval("EMPLOYER") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtEmployerEdit" runat="server" Text='<%# Eval("EMPLOYER") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtEmployerAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="STDATE" HeaderText="From"><ItemTemplate><asp:Label ID="lblFromDate" runat="server" Text='<%# Eval("STDATE") %>' /></ItemTemplate><EditItemTemplate><telerik:RadDatePicker ID="rdpFromDateEdit" runat="server" DbSelectedDate='<%# Eval("STDATE") %>' /></EditItemTemplate><FooterTemplate><telerik:RadDatePicker ID="rdpFromDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ENDATE" HeaderText="To"><ItemTemplate><asp:Label ID="lblToDate" runat="server" Text='<%# Eval("ENDATE") %>' /></ItemTemplate><EditItemTemplate><telerik:RadDatePicker ID="rdpToDateEdit" runat="server" DbSelectedDate='<%# Eval("ENDATE") %>' /></EditItemTemplate><FooterTemplate><telerik:RadDatePicker ID="rdpToDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EEX_PAST_EXP" HeaderText="Experience"><ItemTemplate><asp:Label ID="lblExperience" runat="server" Text='<%# Eval("EEX_PAST_EXP") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtExperienceEdit" runat="server" Text='<%# Eval("EEX_PAST_EXP") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtExperienceAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Command" HeaderText="Action"><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate><EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Save" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAdd" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
