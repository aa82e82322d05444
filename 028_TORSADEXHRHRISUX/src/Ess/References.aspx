<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.References" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="EmpId" runat="server" />
<asp:Button ID="Save" runat="server" Text="Save" OnClick="Save_Click" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Button ID="btnReim" runat="server" Text="Reimbursement" OnClick="btnReim_Click" />
<asp:Label ID="lblCode" runat="server" />
Code <asp:TextBox ID="txtCode" runat="server" />
<asp:Label ID="lblFirstName" runat="server" />
<asp:Label ID="Label1" runat="server" />
First name <asp:TextBox ID="txtFirstName" runat="server" />
<asp:Label ID="lblFatherName" runat="server" />
<asp:Label ID="Label3" runat="server" />
Father name <asp:TextBox ID="txtFatherName" runat="server" />
<asp:Label ID="lblDob" runat="server" />
<asp:Label ID="Label4" runat="server" />
Date of birth <telerik:RadDatePicker ID="rdp_Dob" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblWWID" runat="server" />
Worldwide ID <asp:TextBox ID="txtWWID" runat="server" />
<asp:Label ID="lblLastName" runat="server" />
<asp:Label ID="Label2" runat="server" />
Last name <asp:TextBox ID="txtLastName" runat="server" />
<asp:Label ID="lblUserID" runat="server" />
User ID <asp:TextBox ID="txtUserID" runat="server" />
<asp:Label ID="lblJoinDate" runat="server" />
<asp:Label ID="Label5" runat="server" />
Joining date <telerik:RadDatePicker ID="rdp_Joindate" runat="server"></telerik:RadDatePicker>
<asp:Image ID="Empimg" runat="server" />
<asp:LinkButton ID="lnkRemove" runat="server" Text="Remove" OnClick="ClicklnkRemove" />
<telerik:RadTabStrip ID="rdTab_Emp" runat="server"></telerik:RadTabStrip>
<telerik:RadMultiPage ID="RadMultiPage1" runat="server"></telerik:RadMultiPage>
<telerik:RadPageView ID="rdpv_EmpOthers" runat="server"></telerik:RadPageView>
<asp:Label ID="Label21" runat="server" />
<input type="hidden" id="HEvi" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridEmpRef" runat="server" ShowFooter="true" OnItemCommand="RadGridEmpRef_ItemCommand" OnNeedDataSource="RadGridEmpRef_NeedDataSource" OnItemDataBound="RadGridEmpRef_ItemDataBound"><MasterTableView DataKeyNames="EMP_ID,REF_SEQ_NO"><Columns><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEditRef" runat="server" CommandName="EditRef" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateRef" runat="server" CommandName="UpdateRef" AlternateText="Save" Visible="false" /><asp:ImageButton ID="lnkCancelRef" runat="server" CommandName="CancelRef" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteRef" runat="server" CommandName="DeleteRef" AlternateText="Delete" /><asp:ImageButton ID="lnkViewRef" runat="server" CommandName="ViewRef" AlternateText="View evidence" /></ItemTemplate><FooterTemplate><asp:ImageButton ID="lnkAddRef" runat="server" CommandName="AddNew" AlternateText="Add" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_SEQ_NO" HeaderText="No."><ItemTemplate><asp:Label ID="lblRefSeqNo" runat="server" Text='<%# Eval("REF_SEQ_NO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_NAME" HeaderText="Name"><ItemTemplate><asp:Label ID="lblRefName" runat="server" Text='<%# Eval("REF_NAME") %>' /><telerik:RadTextBox ID="txtEditRefName" runat="server" Visible="false" Text='<%# Eval("REF_NAME") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefName" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_CNIC" HeaderText="CNIC"><ItemTemplate><asp:Label ID="lblRefCnic" runat="server" Text='<%# Eval("REF_CNIC") %>' /><telerik:RadTextBox ID="txtEditRefCnic" runat="server" Visible="false" Text='<%# Eval("REF_CNIC") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefCnic" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_DESIGNATION" HeaderText="Designation"><ItemTemplate><asp:Label ID="lblRefResig" runat="server" Text='<%# Eval("REF_DESIGNATION") %>' /><telerik:RadTextBox ID="txtEditRefDesig" runat="server" Visible="false" Text='<%# Eval("REF_DESIGNATION") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefDesig" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_COMAPNY" HeaderText="Company"><ItemTemplate><asp:Label ID="lblRefComp" runat="server" Text='<%# Eval("REF_COMAPNY") %>' /><telerik:RadTextBox ID="txtEditRefComp" runat="server" Visible="false" Text='<%# Eval("REF_COMAPNY") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefComp" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_ADDRESS" HeaderText="Address"><ItemTemplate><asp:Label ID="lblRefAddr" runat="server" Text='<%# Eval("REF_ADDRESS") %>' /><telerik:RadTextBox ID="txtEditRefAddr" runat="server" Visible="false" Text='<%# Eval("REF_ADDRESS") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefAddr" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_PHONENO" HeaderText="Phone"><ItemTemplate><asp:Label ID="lblRefPhone" runat="server" Text='<%# Eval("REF_PHONENO") %>' /><telerik:RadTextBox ID="txtEditRefPhone" runat="server" Visible="false" Text='<%# Eval("REF_PHONENO") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefPhone" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_CELL_NO" HeaderText="Cell No."><ItemTemplate><asp:Label ID="lblRefCell" runat="server" Text='<%# Eval("REF_CELL_NO") %>' /><telerik:RadTextBox ID="txtEditRefCell" runat="server" Visible="false" Text='<%# Eval("REF_CELL_NO") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefCell" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_EMAIL" HeaderText="E-mail"><ItemTemplate><asp:Label ID="lblRefEmail" runat="server" Text='<%# Eval("REF_EMAIL") %>' /><telerik:RadTextBox ID="txtEditRefEmail" runat="server" Visible="false" Text='<%# Eval("REF_EMAIL") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefEmail" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Internal" HeaderText="Internal"><ItemTemplate><asp:Label ID="lblEmpRefInternal" runat="server" Text='<%# Eval("REF_INTERNAL_TAG") %>' /><asp:CheckBox ID="chkEditEmpRefInternal" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><asp:CheckBox ID="chkAddEmpRefInternal" runat="server" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lblContactPerson" runat="server" />
<telerik:RadGrid ID="RadGridCont" runat="server" OnItemCommand="RadGridCont_ItemCommand" OnNeedDataSource="RadGridCont_NeedDataSource"><MasterTableView DataKeyNames=""><Columns></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_HealthHistory" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridHealth" runat="server" OnItemCommand="RadGridHealth_ItemCommand" OnNeedDataSource="RadGridHealth_NeedDataSource"><MasterTableView DataKeyNames=""><Columns><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /><telerik:GridBoundColumn UniqueName="EHH_DESCRIPTION" HeaderText="Description" /><telerik:GridBoundColumn UniqueName="EHH_HASDISABILITY" HeaderText="Disability" /><telerik:GridBoundColumn UniqueName="EHH_SEQUENCENO" HeaderText="No." /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Skills" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridSkills" runat="server" OnItemCommand="RadGridSkills_ItemCommand" OnNeedDataSource="RadGridSkills_NeedDataSource"><MasterTableView DataKeyNames=""><Columns><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /><telerik:GridBoundColumn UniqueName="ESK_LEVEL" HeaderText="Level" /><telerik:GridBoundColumn UniqueName="ESK_SEQUENCENO" HeaderText="No." /><telerik:GridBoundColumn UniqueName="SKL_TITLE" HeaderText="Skill" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpExperience" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridExp" runat="server" OnItemDataBound="RadGridExp_ItemDataBound" OnNeedDataSource="RadGridExp_NeedDataSource"><MasterTableView DataKeyNames=""><Columns><telerik:GridBoundColumn UniqueName="EFNA_TITLE" HeaderText="Functional area" /><telerik:GridBoundColumn UniqueName="JBT_TITLE" HeaderText="Job title" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_BasicInfo" runat="server"></telerik:RadPageView>
<asp:Label ID="Label30" runat="server" />
<asp:Label ID="Label31" runat="server" />
<asp:Label ID="Label32" runat="server" />
Appointment date <telerik:RadDatePicker ID="rdp_Appointmentdate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label33" runat="server" />
<asp:Label ID="Label34" runat="server" />
Probation days <asp:TextBox ID="txtProbation" runat="server" />
<asp:Label ID="Label35" runat="server" />
<asp:Label ID="Label36" runat="server" />
Confirmation date <telerik:RadDatePicker ID="rdp_Confirmationdate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label39" runat="server" />
<asp:CheckBox ID="chk_OutsourceEmployee" runat="server" Text="Outsource Employee" />
<asp:Label ID="Label46" runat="server" />
<asp:CheckBox ID="chk_ContractualEmployee" runat="server" Text="Contractual Employee" />
<table><tr><td id="trContract" runat="server"></td></tr></table>
<asp:Label ID="Label38" runat="server" />
<table><tr><td id="trContract1" runat="server"></td></tr></table>
Contract start date <telerik:RadDatePicker ID="rdp_ContractStartDate" runat="server"></telerik:RadDatePicker>
<table><tr><td id="trContract2" runat="server"></td></tr></table>
<asp:Label ID="Label40" runat="server" />
<table><tr><td id="trContract3" runat="server"></td></tr></table>
Contract end date <telerik:RadDatePicker ID="rdp_ContractEndDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblEmp_Id" runat="server" />
<asp:Label ID="lblGender" runat="server" />
<asp:Label ID="Label6" runat="server" />
Gender <telerik:RadComboBox ID="rcb_Gender" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblmaritalStatus" runat="server" />
<asp:Label ID="Label7" runat="server" />
Marital status <telerik:RadComboBox ID="rcb_MaritalStatus" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblReligion" runat="server" />
<asp:Label ID="Label9" runat="server" />
Religion <telerik:RadComboBox ID="rcb_Religion" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="Label42" runat="server" />
Place of birth <asp:TextBox ID="txtBirthPalce" runat="server" />
<asp:Label ID="Label41" runat="server" />
<asp:Label ID="Label18" runat="server" />
City <telerik:RadComboBox ID="rcb_City" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblContry" runat="server" />
<asp:Label ID="Label37" runat="server" />
Country <telerik:RadComboBox ID="rcb_Country" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblNat" runat="server" />
<asp:Label ID="Label49" runat="server" />
Nationality <asp:TextBox ID="txtNat" runat="server" />
<asp:Label ID="lblbloodgr" runat="server" />
Blood group <telerik:RadComboBox ID="cbbloodgr" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label17" runat="server" />
<asp:Label ID="Label19" runat="server" />
Present address <asp:TextBox ID="txtCurrent" runat="server" />
<asp:RadioButton ID="rdbPreMailingAddress" runat="server" Text="Present Address As Mailing Address" />
<asp:Label ID="Label44" runat="server" />
Permanent address <asp:TextBox ID="txtPerAddress" runat="server" />
<asp:RadioButton ID="rdbPrmAsMailingAddress" runat="server" Text="Permanent Address As Mailing Address" />
<asp:Label ID="lblPhone" runat="server" />
<asp:Label ID="Label11" runat="server" />
Phone <asp:TextBox ID="txtResidence" runat="server" />
<asp:Label ID="lblSecNo" runat="server" />
<asp:Label ID="Label43" runat="server" />
Secondary phone <asp:TextBox ID="txtSecNo" runat="server" />
<asp:Label ID="lblCell" runat="server" />
<asp:Label ID="Label12" runat="server" />
Cell <asp:TextBox ID="txtCell" runat="server" />
<asp:Label ID="lblEmail" runat="server" />
E-mail <asp:TextBox ID="txtEmail" runat="server" />
<asp:Label ID="lblPEmail" runat="server" />
Personal e-mail <asp:TextBox ID="txtPemail" runat="server" />
<asp:Label ID="lblNic" runat="server" />
<asp:Label ID="Label14" runat="server" />
ID card number <asp:TextBox ID="EMP_NIC" runat="server" />
<asp:Label ID="lblNicIssueDate" runat="server" />
<asp:Label ID="Label15" runat="server" />
ID card issue date <telerik:RadDatePicker ID="rdp_CnicIssue" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblExpiryDate" runat="server" />
<asp:Label ID="Label16" runat="server" />
ID card expiry date <telerik:RadDatePicker ID="rdp_ExpiryDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_EOBI" runat="server" />
<asp:CheckBox ID="chk_EOBI" runat="server" Text="EOBI" />
<asp:Label ID="lblEobi" runat="server" />
EOBI number <asp:TextBox ID="txtEobi" runat="server" />
<asp:Label ID="Label24" runat="server" />
EOBI joining date <telerik:RadDatePicker ID="rdp_EobiDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_SSN" runat="server" />
<asp:CheckBox ID="chk_SSN" runat="server" Text="SSN" />
<asp:Label ID="lblSsn" runat="server" />
SSN number <asp:TextBox ID="txtSsn" runat="server" />
<asp:Label ID="Label50" runat="server" />
SSN joining date <telerik:RadDatePicker ID="rdp_SSNDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblNtn" runat="server" />
Tax number <asp:TextBox ID="txtNtn" runat="server" />
<asp:Label ID="lblLeaveGroup" runat="server" />
Health card number <asp:TextBox ID="txtMedicalnumber" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label45" runat="server" />
Leave group <telerik:RadComboBox ID="rcb_LeaveGroup" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label48" runat="server" />
<asp:CheckBox ID="chk_InsuranceMem" runat="server" Text="Insurance Member" />
<asp:Label ID="lblAccessGroup" runat="server" />
<asp:Label ID="Label20" runat="server" />
Access group <telerik:RadComboBox ID="rcb_AccessGroup" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label61" runat="server" />
<asp:CheckBox ID="chk_MultipleBank" runat="server" Text="Multiple Bank" />
Bank account no <asp:TextBox ID="txt_BankAccountNo" runat="server" />
<asp:Label ID="Label47" runat="server" />
Bank <telerik:RadComboBox ID="rdc_BankBranchId" runat="server"></telerik:RadComboBox>
<asp:Label ID="LblGrchk" runat="server" />
<asp:CheckBox ID="CBgrchk" runat="server" Text="Gratuity" />
<asp:Label ID="lblgrchk2" runat="server" />
Gratuity date <telerik:RadDatePicker ID="RadDatePickerGrChk" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblpfchk" runat="server" />
<asp:CheckBox ID="CBpfchk" runat="server" Text="Provident Fund" />
<asp:Label ID="lbldoj" runat="server" />
Provident fund joining date <telerik:RadDatePicker ID="RadDatePickerPFChk" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblhthins" runat="server" />
Health insurance <asp:TextBox ID="txththins" runat="server" />
<telerik:RadPageView ID="rdpv_EmpPlacement" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="Place" runat="server" OnItemDataBound="Place_ItemDataBound" OnItemCommand="Place_ItemCommand" OnNeedDataSource="Place_NeedDataSource"><MasterTableView DataKeyNames="CLP_ID,EMP_ID"><Columns><telerik:GridBoundColumn UniqueName="ADMINSTO" HeaderText="Administrative reporting" /><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /><telerik:GridBoundColumn UniqueName="CLP_DESCRIPTION" HeaderText="Period" /><telerik:GridBoundColumn UniqueName="CLP_ID" HeaderText="Period ID" /><telerik:GridBoundColumn UniqueName="DPT_TITLE" HeaderText="Department" /><telerik:GridBoundColumn UniqueName="DSG_TITLE" HeaderText="Designation" /><telerik:GridBoundColumn UniqueName="EMPG_TITLE" HeaderText="Grade" /><telerik:GridBoundColumn UniqueName="EMT_TITLE" HeaderText="Employee type" /><telerik:GridBoundColumn UniqueName="FUNT" HeaderText="Functional reporting" /><telerik:GridBoundColumn UniqueName="LOC_TITLE" HeaderText="Location" /><telerik:GridBoundColumn UniqueName="SEC_TITLE" HeaderText="Section" /><telerik:GridBoundColumn UniqueName="SHT_TITLE" HeaderText="Shift" /><telerik:GridBoundColumn UniqueName="SLG_TITLE" HeaderText="Salary group" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpQualification" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridQaul" runat="server" OnItemDataBound="RadGridQaul_ItemDataBound" OnNeedDataSource="RadGridQaul_NeedDataSource" OnItemCommand="RadGridQaul_ItemCommand"><MasterTableView DataKeyNames="EMP_ID,EQL_SEQUENCENO,IST_ID,QLF_ID"><Columns><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /><telerik:GridBoundColumn UniqueName="EQL_MAJOR" HeaderText="Major" /><telerik:GridBoundColumn UniqueName="EQL_MINOR" HeaderText="Minor" /><telerik:GridBoundColumn UniqueName="EQL_PASSOUT" HeaderText="Passing year" /><telerik:GridBoundColumn UniqueName="EQL_REMARKS" HeaderText="Remarks" /><telerik:GridBoundColumn UniqueName="EQL_RESULT" HeaderText="Result" /><telerik:GridBoundColumn UniqueName="EQL_SEQUENCENO" HeaderText="No." /><telerik:GridBoundColumn UniqueName="IST_NAME" HeaderText="Institute" /><telerik:GridBoundColumn UniqueName="QLF_TITLE" HeaderText="Qualification" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Team" runat="server"></telerik:RadPageView>
<div id="Div5" runat="server"><asp:Label ID="lblFuncteam" runat="server" /></div>
<telerik:RadTreeView ID="Tv_Func" runat="server"></telerik:RadTreeView>
<asp:Label ID="lblAdminteam" runat="server" />
<telerik:RadTreeView ID="Tv_Admmin" runat="server"></telerik:RadTreeView>
<telerik:RadPageView ID="rdpv_EmpCardInfo" runat="server"></telerik:RadPageView>
<asp:Label ID="lblDrivingLicense" runat="server" />
<telerik:RadGrid ID="RadGridDriv" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridDriv_ItemDataBound" OnItemCommand="RadGridDriv_ItemCommand" OnNeedDataSource="RadGridDriv_NeedDataSource" ShowFooter="true"><MasterTableView DataKeyNames="CON_ID,EDL_SEQUENCENO,EMP_ID" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEditDriv" runat="server" CommandName="EditDriv" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateDriv" runat="server" CommandName="UpdateDriv" AlternateText="Save" Visible="false" /><asp:ImageButton ID="lnkCancelDriv" runat="server" CommandName="CancelDriv" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteDriv" runat="server" CommandName="DeleteDriv" AlternateText="Delete" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddDriv" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EDL_SEQUENCENO" HeaderText="No."><ItemTemplate><asp:Label ID="lblDrivSeqNo" runat="server" Text='<%# Eval("EDL_SEQUENCENO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EDL_NUMBER" HeaderText="Number"><ItemTemplate><asp:Label ID="lblDLNumber" runat="server" Text='<%# Eval("EDL_NUMBER") %>' /><telerik:RadTextBox ID="txtEditDLNumber" runat="server" Visible="false" Text='<%# Eval("EDL_NUMBER") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddDLNumber" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EDL_TYPE" HeaderText="Type"><ItemTemplate><asp:Label ID="lblDLType" runat="server" Text='<%# Eval("EDL_TYPE") %>' /><telerik:RadComboBox ID="ddlEditDLType" runat="server" Visible="false"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="HTV" Value="HTV" /><telerik:RadComboBoxItem runat="server" Text="LTV" Value="LTV" /></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddDLType" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="HTV" Value="HTV" /><telerik:RadComboBoxItem runat="server" Text="LTV" Value="LTV" /></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EDL_ISSUEDATE" HeaderText="Issue Date"><ItemTemplate><asp:Label ID="lblIssueDate" runat="server" Text='<%# Eval("EDL_ISSUEDATE", "{0:dd/MM/yyyy}") %>' /><asp:Label ID="hDrivIssueDate" runat="server" Visible="false" Text='<%# Eval("EDL_ISSUEDATE") %>' /><telerik:RadDatePicker ID="txtIssueDateEdit" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtIssueDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EDL_EXPIRYDATE" HeaderText="Expiry Date"><ItemTemplate><asp:Label ID="lblExpiryDate" runat="server" Text='<%# Eval("EDL_EXPIRYDATE", "{0:dd/MM/yyyy}") %>' /><asp:Label ID="hDrivExpiryDate" runat="server" Visible="false" Text='<%# Eval("EDL_EXPIRYDATE") %>' /><telerik:RadDatePicker ID="txtExpiryDateEdit" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtExpiryDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EDL_ISSUEPLACE" HeaderText="Issue Place"><ItemTemplate><asp:Label ID="lblIssuePlace" runat="server" Text='<%# Eval("EDL_ISSUEPLACE") %>' /><telerik:RadTextBox ID="txtEditIssuePlace" runat="server" Visible="false" Text='<%# Eval("EDL_ISSUEPLACE") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddIssuePlace" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="CON_TITLE" HeaderText="Country"><ItemTemplate><asp:Label ID="lblCountry" runat="server" Text='<%# Eval("CON_TITLE") %>' /><telerik:RadComboBox ID="ddlEditCountry" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddCountry" runat="server" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lblPassport" runat="server" />
<telerik:RadGrid ID="RadGridPass" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridPass_ItemCommand" OnItemDataBound="RadGridPass_ItemDataBound" OnNeedDataSource="RadGridPass_NeedDataSource" ShowFooter="true"><MasterTableView DataKeyNames="EMP_ID,EPT_SEQUENCENO,EPT_ISSUEPLACE,CON_ID" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="EPT_SEQUENCENO" HeaderText="No."><ItemTemplate><asp:Label ID="lblPassSeqNo" runat="server" Text='<%# Eval("EPT_SEQUENCENO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EPT_NUMBER" HeaderText="Passport No."><ItemTemplate><asp:Label ID="lblPassNumber" runat="server" Text='<%# Eval("EPT_NUMBER") %>' /><telerik:RadTextBox ID="txtEditPassNumber" runat="server" Visible="false" Text='<%# Eval("EPT_NUMBER") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddPassNumber" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EPT_ISSUEDATE" HeaderText="Issue date"><ItemTemplate><asp:Label ID="lblPassIssueDate" runat="server" Text='<%# Eval("EPT_ISSUEDATE") %>' /><asp:Label ID="hPassIssueDate" runat="server" Text='<%# Eval("EPT_ISSUEDATE") %>' Visible="false" /><telerik:RadDatePicker ID="txtPassIssueDateEdit" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtPassIssueDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EPT_EXPIRYDATE" HeaderText="Expiry date"><ItemTemplate><asp:Label ID="lblPassExpiryDate" runat="server" Text='<%# Eval("EPT_EXPIRYDATE") %>' /><asp:Label ID="hPassExpiryDate" runat="server" Text='<%# Eval("EPT_EXPIRYDATE") %>' Visible="false" /><telerik:RadDatePicker ID="txtPassExpiryDateEdit" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtPassExpiryDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EPT_ISSUEPLACE" HeaderText="Issue place"><ItemTemplate><asp:Label ID="lblPassIssuePlace" runat="server" Text='<%# Eval("CTY_TITLE") %>' /><telerik:RadComboBox ID="ddlEditPassIssuePlace" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddPassIssuePlace" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="CON_TITLE" HeaderText="Country"><ItemTemplate><asp:Label ID="lblPassCountry" runat="server" Text='<%# Eval("CON_TITLE") %>' /><telerik:RadComboBox ID="ddlEditPassCountry" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddPassCountry" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEditPass" runat="server" CommandName="EditPass" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdatePass" runat="server" CommandName="UpdatePass" AlternateText="Save" Visible="false" /><asp:ImageButton ID="lnkCancelPass" runat="server" CommandName="CancelPass" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeletePass" runat="server" CommandName="DeletePass" AlternateText="Delete" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddPass" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="Label22" runat="server" />
<telerik:RadGrid ID="RadGridCardInfo" runat="server" OnItemDataBound="RadGridCardInfo_ItemDataBound" OnItemCommand="RadGridCardInfo_ItemCommand" OnNeedDataSource="RadGridCardInfo_NeedDataSource"><MasterTableView DataKeyNames="CRDT_ID,EMP_ID,OTH_SEQ_NO"><Columns><telerik:GridBoundColumn UniqueName="CON_TITLE" HeaderText="Country" /><telerik:GridBoundColumn UniqueName="CRDT_TITLE" HeaderText="Card type" /><telerik:GridBoundColumn UniqueName="CTY_TITLE" HeaderText="City" /><telerik:GridBoundColumn UniqueName="OTH_CARD_NO" HeaderText="Card No." /><telerik:GridBoundColumn UniqueName="OTH_EXPIRY_DATE" HeaderText="Expiry date" /><telerik:GridBoundColumn UniqueName="OTH_ISSUE_DATE" HeaderText="Issue date" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Empdocs" runat="server"></telerik:RadPageView>
<asp:Label ID="Label23" runat="server" />
<input type="hidden" id="hEmpId" runat="server" />
<input type="hidden" id="HScreenTag" runat="server" />
<input type="hidden" id="HQueryString" runat="server" />
<asp:Label ID="lblUploader" runat="server" />
<asp:Label ID="Label25" runat="server" />
Document <asp:FileUpload ID="fuDoc" runat="server" />
<asp:Button ID="btnUpload" runat="server" Text="Upload" />
<asp:Label ID="Label26" runat="server" />
<asp:Label ID="Label27" runat="server" />
Description <asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="Label28" runat="server" />
<asp:RadioButton ID="rbNone" runat="server" Text="None" />
<asp:RadioButton ID="rbEmployee" runat="server" Text="Employee" />
<asp:RadioButton ID="rbAdmin" runat="server" Text="Admin" />
<asp:RadioButton ID="rbBoth" runat="server" Text="Both" />
<asp:Button ID="btnAttach" runat="server" Text="Attach" OnClick="btnAttach_Click" />
<asp:Repeater ID="rptDocument" runat="server" OnItemCommand="rptDocument_ItemCommand" />
<telerik:RadPageView ID="rdpv_AssignJd" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridAssignJd" runat="server" OnItemDataBound="RadGridAssignJd_ItemDataBound" OnItemCommand="RadGridAssignJd_ItemCommand" OnNeedDataSource="RadGridAssignJd_NeedDataSource"><MasterTableView DataKeyNames="ADMINEMPID,EMP_ID,FUNCEMPID,RT_ID"><Columns><telerik:GridBoundColumn UniqueName="ADMINEmpFullName" HeaderText="Administrative reporting" /><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /><telerik:GridBoundColumn UniqueName="FUNCEmpFullName" HeaderText="Functional reporting" /><telerik:GridBoundColumn UniqueName="RT_TITLE" HeaderText="Reporting type" /><telerik:GridBoundColumn UniqueName="RT_TYPETAG" HeaderText="Level" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
