<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.SkillInfo" %>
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
<asp:TextBox ID="txtCode" runat="server" />
<asp:Label ID="lblFirstName" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:TextBox ID="txtFirstName" runat="server" />
<asp:Label ID="lblFatherName" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:TextBox ID="txtFatherName" runat="server" />
<asp:Label ID="lblDob" runat="server" />
<asp:Label ID="Label4" runat="server" />
<telerik:RadDatePicker ID="rdp_Dob" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblWWID" runat="server" />
<asp:TextBox ID="txtWWID" runat="server" />
<asp:Label ID="lblLastName" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:TextBox ID="txtLastName" runat="server" />
<asp:Label ID="lblUserID" runat="server" />
<asp:TextBox ID="txtUserID" runat="server" />
<asp:Label ID="lblJoinDate" runat="server" />
<asp:Label ID="Label5" runat="server" />
<telerik:RadDatePicker ID="rdp_Joindate" runat="server"></telerik:RadDatePicker>
<asp:Image ID="Empimg" runat="server" />
<asp:LinkButton ID="lnkRemove" runat="server" Text="Remove" />
<telerik:RadTabStrip ID="rdTab_Emp" runat="server"></telerik:RadTabStrip>
<telerik:RadMultiPage ID="RadMultiPage1" runat="server"></telerik:RadMultiPage>
<telerik:RadPageView ID="rdpv_Skills" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridSkills" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridSkills_ItemCommand" OnNeedDataSource="RadGridSkills_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /><telerik:GridBoundColumn UniqueName="ESK_SEQUENCENO" HeaderText="ESK_SEQUENCENO" /><telerik:GridBoundColumn UniqueName="SKL_TITLE" HeaderText="SKL_TITLE" /><telerik:GridBoundColumn UniqueName="ESK_LEVEL" HeaderText="ESK_LEVEL" /></Columns></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpExperience" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridExp" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridExp_ItemDataBound" OnNeedDataSource="RadGridExp_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn UniqueName="EFNA_TITLE" HeaderText="EFNA_TITLE" /><telerik:GridBoundColumn UniqueName="JBT_TITLE" HeaderText="JBT_TITLE" /><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /></Columns></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_BasicInfo" runat="server"></telerik:RadPageView>
<asp:Label ID="Label30" runat="server" />
<asp:Label ID="Label31" runat="server" />
<asp:Label ID="Label32" runat="server" />
<telerik:RadDatePicker ID="rdp_Appointmentdate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label33" runat="server" />
<asp:Label ID="Label34" runat="server" />
<asp:TextBox ID="txtProbation" runat="server" />
<asp:Label ID="Label35" runat="server" />
<asp:Label ID="Label36" runat="server" />
<telerik:RadDatePicker ID="rdp_Confirmationdate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label39" runat="server" />
<asp:CheckBox ID="chk_OutsourceEmployee" runat="server" Text="Outsource Employee" />
<asp:Label ID="Label46" runat="server" />
<asp:CheckBox ID="chk_ContractualEmployee" runat="server" OnCheckedChanged="chk_ContractualEmployee_CheckedChanged" AutoPostBack="true" Text="Contractual Employee" />
<table><tr><td id="trContract" runat="server"></td></tr></table>
<asp:Label ID="Label38" runat="server" />
<table><tr><td id="trContract1" runat="server"></td></tr></table>
<telerik:RadDatePicker ID="rdp_ContractStartDate" runat="server"></telerik:RadDatePicker>
<table><tr><td id="trContract2" runat="server"></td></tr></table>
<asp:Label ID="Label40" runat="server" />
<table><tr><td id="trContract3" runat="server"></td></tr></table>
<telerik:RadDatePicker ID="rdp_ContractEndDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblEmp_Id" runat="server" />
<asp:Label ID="lblGender" runat="server" />
<asp:Label ID="Label6" runat="server" />
<telerik:RadComboBox ID="rcb_Gender" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblmaritalStatus" runat="server" />
<asp:Label ID="Label7" runat="server" />
<telerik:RadComboBox ID="rcb_MaritalStatus" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblReligion" runat="server" />
<asp:Label ID="Label9" runat="server" />
<telerik:RadComboBox ID="rcb_Religion" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="Label42" runat="server" />
<asp:TextBox ID="txtBirthPalce" runat="server" />
<asp:Label ID="Label41" runat="server" />
<asp:Label ID="Label18" runat="server" />
<telerik:RadComboBox ID="rcb_City" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblContry" runat="server" />
<asp:Label ID="Label37" runat="server" />
<telerik:RadComboBox ID="rcb_Country" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblNat" runat="server" />
<asp:Label ID="Label49" runat="server" />
<asp:TextBox ID="txtNat" runat="server" />
<asp:Label ID="lblbloodgr" runat="server" />
<telerik:RadComboBox ID="cbbloodgr" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label17" runat="server" />
<asp:Label ID="Label19" runat="server" />
<asp:TextBox ID="txtCurrent" runat="server" />
<asp:RadioButton ID="rdbPreMailingAddress" runat="server" Text="Present Address As Mailing Address" />
<asp:Label ID="Label44" runat="server" />
<asp:TextBox ID="txtPerAddress" runat="server" />
<asp:RadioButton ID="rdbPrmAsMailingAddress" runat="server" Text="Permanent Address As Mailing Address" />
<asp:Label ID="lblPhone" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:TextBox ID="txtResidence" runat="server" />
<asp:Label ID="lblSecNo" runat="server" />
<asp:Label ID="Label43" runat="server" />
<asp:TextBox ID="txtSecNo" runat="server" />
<asp:Label ID="lblCell" runat="server" />
<asp:Label ID="Label12" runat="server" />
<asp:TextBox ID="txtCell" runat="server" />
<asp:Label ID="lblEmail" runat="server" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:Label ID="lblPEmail" runat="server" />
<asp:TextBox ID="txtPemail" runat="server" />
<asp:Label ID="lblNic" runat="server" />
<asp:Label ID="Label14" runat="server" />
<asp:TextBox ID="EMP_NIC" runat="server" />
<asp:Label ID="lblNicIssueDate" runat="server" />
<asp:Label ID="Label15" runat="server" />
<telerik:RadDatePicker ID="rdp_CnicIssue" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblExpiryDate" runat="server" />
<asp:Label ID="Label16" runat="server" />
<telerik:RadDatePicker ID="rdp_ExpiryDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_EOBI" runat="server" />
<asp:CheckBox ID="chk_EOBI" runat="server" Text="EOBI" />
<asp:Label ID="lblEobi" runat="server" />
<asp:TextBox ID="txtEobi" runat="server" />
<asp:Label ID="Label24" runat="server" />
<telerik:RadDatePicker ID="rdp_EobiDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_SSN" runat="server" />
<asp:CheckBox ID="chk_SSN" runat="server" Text="SSN" />
<asp:Label ID="lblSsn" runat="server" />
<asp:TextBox ID="txtSsn" runat="server" />
<asp:Label ID="Label50" runat="server" />
<telerik:RadDatePicker ID="rdp_SSNDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblNtn" runat="server" />
<asp:TextBox ID="txtNtn" runat="server" />
<asp:Label ID="lblLeaveGroup" runat="server" />
<asp:TextBox ID="txtMedicalnumber" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label45" runat="server" />
<telerik:RadComboBox ID="rcb_LeaveGroup" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label48" runat="server" />
<asp:CheckBox ID="chk_InsuranceMem" runat="server" Text="Insurance Member" />
<asp:Label ID="lblAccessGroup" runat="server" />
<asp:Label ID="Label20" runat="server" />
<telerik:RadComboBox ID="rcb_AccessGroup" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label61" runat="server" />
<asp:CheckBox ID="chk_MultipleBank" runat="server" Text="Multiple Bank" />
<asp:TextBox ID="txt_BankAccountNo" runat="server" />
<asp:Label ID="Label47" runat="server" />
<telerik:RadComboBox ID="rdc_BankBranchId" runat="server"></telerik:RadComboBox>
<asp:Label ID="LblGrchk" runat="server" />
<asp:CheckBox ID="CBgrchk" runat="server" Text="Gratuity" />
<asp:Label ID="lblgrchk2" runat="server" />
<telerik:RadDatePicker ID="RadDatePickerGrChk" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblpfchk" runat="server" />
<asp:CheckBox ID="CBpfchk" runat="server" Text="Provident Fund" />
<asp:Label ID="lbldoj" runat="server" />
<telerik:RadDatePicker ID="RadDatePickerPFChk" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblhthins" runat="server" />
<asp:TextBox ID="txththins" runat="server" />
<telerik:RadPageView ID="rdpv_EmpPlacement" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="Place" runat="server" AutoGenerateColumns="false" OnItemDataBound="Place_ItemDataBound" OnItemCommand="Place_ItemCommand" OnNeedDataSource="Place_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn UniqueName="CLP_ID" HeaderText="CLP_ID" /><telerik:GridBoundColumn UniqueName="CLP_DESCRIPTION" HeaderText="CLP_DESCRIPTION" /><telerik:GridBoundColumn UniqueName="LOC_TITLE" HeaderText="LOC_TITLE" /><telerik:GridBoundColumn UniqueName="DPT_TITLE" HeaderText="DPT_TITLE" /><telerik:GridBoundColumn UniqueName="SEC_TITLE" HeaderText="SEC_TITLE" /><telerik:GridBoundColumn UniqueName="DSG_TITLE" HeaderText="DSG_TITLE" /><telerik:GridBoundColumn UniqueName="EMPG_TITLE" HeaderText="EMPG_TITLE" /><telerik:GridBoundColumn UniqueName="EMT_TITLE" HeaderText="EMT_TITLE" /><telerik:GridBoundColumn UniqueName="SHT_TITLE" HeaderText="SHT_TITLE" /><telerik:GridBoundColumn UniqueName="SLG_TITLE" HeaderText="SLG_TITLE" /><telerik:GridBoundColumn UniqueName="FUNT" HeaderText="FUNT" /><telerik:GridBoundColumn UniqueName="ADMINSTO" HeaderText="ADMINSTO" /><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /></Columns></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpQualification" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridQaul" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridQaul_ItemDataBound" OnItemCommand="RadGridQaul_ItemCommand" OnNeedDataSource="RadGridQaul_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn UniqueName="QLF_TITLE" HeaderText="QLF_TITLE" /><telerik:GridBoundColumn UniqueName="IST_NAME" HeaderText="IST_NAME" /><telerik:GridBoundColumn UniqueName="EQL_MAJOR" HeaderText="EQL_MAJOR" /><telerik:GridBoundColumn UniqueName="EQL_MINOR" HeaderText="EQL_MINOR" /><telerik:GridBoundColumn UniqueName="EQL_PASSOUT" HeaderText="EQL_PASSOUT" /><telerik:GridBoundColumn UniqueName="EQL_RESULT" HeaderText="EQL_RESULT" /><telerik:GridBoundColumn UniqueName="EQL_REMARKS" HeaderText="EQL_REMARKS" /><telerik:GridBoundColumn UniqueName="EQL_SEQUENCENO" HeaderText="EQL_SEQUENCENO" /><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /></Columns></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Team" runat="server"></telerik:RadPageView>
<div id="Div5" runat="server"><asp:Label ID="lblFuncteam" runat="server" /></div>
<telerik:RadTreeView ID="Tv_Func" runat="server"></telerik:RadTreeView>
<asp:Label ID="lblAdminteam" runat="server" />
<telerik:RadTreeView ID="Tv_Admmin" runat="server"></telerik:RadTreeView>
<telerik:RadPageView ID="rdpv_HealthHistory" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridHealth" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridHealth_ItemCommand" OnNeedDataSource="RadGridHealth_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /><telerik:GridBoundColumn UniqueName="EHH_SEQUENCENO" HeaderText="EHH_SEQUENCENO" /><telerik:GridBoundColumn UniqueName="EHH_DESCRIPTION" HeaderText="EHH_DESCRIPTION" /><telerik:GridBoundColumn UniqueName="EHH_HASDISABILITY" HeaderText="EHH_HASDISABILITY" /></Columns></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpCardInfo" runat="server"></telerik:RadPageView>
<asp:Label ID="lblDrivingLicense" runat="server" />
<telerik:RadGrid ID="RadGridDriv" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridDriv_ItemDataBound" OnItemCommand="RadGridDriv_ItemCommand" OnNeedDataSource="RadGridDriv_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn UniqueName="CON_TITLE" HeaderText="CON_TITLE" /><telerik:GridBoundColumn UniqueName="EDL_NUMBER" HeaderText="EDL_NUMBER" /><telerik:GridBoundColumn UniqueName="EDL_TYPE" HeaderText="EDL_TYPE" /><telerik:GridBoundColumn UniqueName="EDL_ISSUEDATE" HeaderText="EDL_ISSUEDATE" /><telerik:GridBoundColumn UniqueName="EDL_EXPIRYDATE" HeaderText="EDL_EXPIRYDATE" /><telerik:GridBoundColumn UniqueName="EDL_ISSUEPLACE" HeaderText="EDL_ISSUEPLACE" /><telerik:GridBoundColumn UniqueName="EDL_SEQUENCENO" HeaderText="EDL_SEQUENCENO" /><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /></Columns></telerik:RadGrid>
<asp:Label ID="lblPassport" runat="server" />
<telerik:RadGrid ID="RadGridPass" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridPass_ItemDataBound" OnItemCommand="RadGridPass_ItemCommand" OnNeedDataSource="RadGridPass_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn UniqueName="EPT_NUMBER" HeaderText="EPT_NUMBER" /><telerik:GridBoundColumn UniqueName="EPT_ISSUEDATE" HeaderText="EPT_ISSUEDATE" /><telerik:GridBoundColumn UniqueName="EPT_EXPIRYDATE" HeaderText="EPT_EXPIRYDATE" /><telerik:GridBoundColumn UniqueName="EPT_ISSUEPLACE" HeaderText="EPT_ISSUEPLACE" /><telerik:GridBoundColumn UniqueName="CON_TITLE" HeaderText="CON_TITLE" /><telerik:GridBoundColumn UniqueName="EPT_SEQUENCENO" HeaderText="EPT_SEQUENCENO" /><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /></Columns></telerik:RadGrid>
<asp:Label ID="Label22" runat="server" />
<telerik:RadGrid ID="RadGridCardInfo" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridCardInfo_ItemCommand" OnItemDataBound="RadGridCardInfo_ItemDataBound" OnNeedDataSource="RadGridCardInfo_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn UniqueName="CRDT_TITLE" HeaderText="CRDT_TITLE" /><telerik:GridBoundColumn UniqueName="OTH_CARD_NO" HeaderText="OTH_CARD_NO" /><telerik:GridBoundColumn UniqueName="OTH_ISSUE_DATE" HeaderText="OTH_ISSUE_DATE" /><telerik:GridBoundColumn UniqueName="OTH_EXPIRY_DATE" HeaderText="OTH_EXPIRY_DATE" /><telerik:GridBoundColumn UniqueName="CTY_TITLE" HeaderText="CTY_TITLE" /><telerik:GridBoundColumn UniqueName="CON_TITLE" HeaderText="CON_TITLE" /><telerik:GridBoundColumn UniqueName="OTH_SEQ_NO" HeaderText="OTH_SEQ_NO" /><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /></Columns></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Empdocs" runat="server"></telerik:RadPageView>
<asp:Label ID="Label23" runat="server" />
<input type="hidden" id="hEmpId" runat="server" />
<input type="hidden" id="HScreenTag" runat="server" />
<input type="hidden" id="HQueryString" runat="server" />
<asp:Label ID="lblUploader" runat="server" />
<asp:Label ID="Label25" runat="server" />
<asp:FileUpload ID="fuDoc" runat="server" />
<asp:Button ID="btnUpload" runat="server" OnClick="btnAttach_Click" Text="Upload" />
<asp:Label ID="Label26" runat="server" />
<asp:Label ID="Label27" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="Label28" runat="server" />
<asp:RadioButton ID="rbNone" runat="server" Text="None" />
<asp:RadioButton ID="rbEmployee" runat="server" Text="Employee" />
<asp:RadioButton ID="rbAdmin" runat="server" Text="Admin" />
<asp:RadioButton ID="rbBoth" runat="server" Text="Both" />
<asp:Repeater ID="rptDocument" runat="server" OnItemCommand="rptDocument_ItemCommand" />
<telerik:RadPageView ID="rdpv_EmpOthers" runat="server"></telerik:RadPageView>
<asp:Label ID="lblContactPerson" runat="server" />
<telerik:RadGrid ID="RadGridCont" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridCont_ItemCommand" OnNeedDataSource="RadGridCont_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn UniqueName="ECP_NAME" HeaderText="ECP_NAME" /><telerik:GridBoundColumn UniqueName="ECP_RELATIONSHIP" HeaderText="ECP_RELATIONSHIP" /><telerik:GridBoundColumn UniqueName="ECP_ADDRESS" HeaderText="ECP_ADDRESS" /><telerik:GridBoundColumn UniqueName="ECP_CELLNO" HeaderText="ECP_CELLNO" /><telerik:GridBoundColumn UniqueName="ECP_SECONDARY_NO" HeaderText="ECP_SECONDARY_NO" /><telerik:GridBoundColumn UniqueName="ECP_SEQUENCENO" HeaderText="ECP_SEQUENCENO" /><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /></Columns></telerik:RadGrid>
<asp:Label ID="Label21" runat="server" />
<input type="hidden" id="HEvi" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<telerik:RadGrid ID="RadGridEmpRef" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridEmpRef_ItemCommand" OnNeedDataSource="RadGridEmpRef_NeedDataSource" OnItemDataBound="RadGridEmpRef_ItemDataBound" ShowFooter="true"><MasterTableView DataKeyNames="EMP_ID,REF_SEQ_NO"><Columns><telerik:GridTemplateColumn UniqueName="REF_SEQ_NO" Display="false"><ItemTemplate><asp:Label ID="lblRefSeqNo" runat="server" Text='<%# Eval("REF_SEQ_NO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_NAME" HeaderText="Name"><ItemTemplate><asp:Label ID="lblRefName" runat="server" Text='<%# Eval("REF_NAME") %>' /><telerik:RadTextBox ID="txtEditRefName" runat="server" Text='<%# Eval("REF_NAME") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefName" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_COMAPNY" HeaderText="Company"><ItemTemplate><asp:Label ID="lblRefComp" runat="server" Text='<%# Eval("REF_COMAPNY") %>' /><telerik:RadTextBox ID="txtEditRefComp" runat="server" Text='<%# Eval("REF_COMAPNY") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefComp" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_DESIGNATION" HeaderText="Designation"><ItemTemplate><asp:Label ID="lblRefResig" runat="server" Text='<%# Eval("REF_DESIGNATION") %>' /><telerik:RadTextBox ID="txtEditRefDesig" runat="server" Text='<%# Eval("REF_DESIGNATION") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefDesig" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_ADDRESS" HeaderText="Address"><ItemTemplate><asp:Label ID="lblRefAddr" runat="server" Text='<%# Eval("REF_ADDRESS") %>' /><telerik:RadTextBox ID="txtEditRefAddr" runat="server" Text='<%# Eval("REF_ADDRESS") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefAddr" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_PHONENO" HeaderText="Phone"><ItemTemplate><asp:Label ID="lblRefPhone" runat="server" Text='<%# Eval("REF_PHONENO") %>' /><telerik:RadTextBox ID="txtEditRefPhone" runat="server" Text='<%# Eval("REF_PHONENO") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefPhone" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_CELL_NO" HeaderText="Cell"><ItemTemplate><asp:Label ID="lblRefCell" runat="server" Text='<%# Eval("REF_CELL_NO") %>' /><telerik:RadTextBox ID="txtEditRefCell" runat="server" Text='<%# Eval("REF_CELL_NO") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefCell" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_EMAIL" HeaderText="E-mail"><ItemTemplate><asp:Label ID="lblRefEmail" runat="server" Text='<%# Eval("REF_EMAIL") %>' /><telerik:RadTextBox ID="txtEditRefEmail" runat="server" Text='<%# Eval("REF_EMAIL") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefEmail" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_CNIC" HeaderText="CNIC"><ItemTemplate><asp:Label ID="lblRefCnic" runat="server" Text='<%# Eval("REF_CNIC") %>' /><telerik:RadTextBox ID="txtEditRefCnic" runat="server" Text='<%# Eval("REF_CNIC") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefCnic" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Internal" HeaderText="Internal"><ItemTemplate><asp:Label ID="lblEmpRefInternal" runat="server" Text='<%# Eval("Internal") %>' /><asp:CheckBox ID="chkEditEmpRefInternal" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><asp:CheckBox ID="chkAddEmpRefInternal" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEditRef" runat="server" CommandName="EditRef" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateRef" runat="server" CommandName="UpdateRef" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancelRef" runat="server" CommandName="CancelRef" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteRef" runat="server" CommandName="DeleteRef" AlternateText="Delete" /><asp:ImageButton ID="lnkViewRef" runat="server" CommandName="ViewRef" AlternateText="View" Visible="false" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddRef" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_AssignJd" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridAssignJd" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridAssignJd_ItemDataBound" OnNeedDataSource="RadGridAssignJd_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn UniqueName="RT_TITLE" HeaderText="RT_TITLE" /><telerik:GridBoundColumn UniqueName="RT_TYPETAG" HeaderText="RT_TYPETAG" /><telerik:GridBoundColumn UniqueName="FUNCEmpFullName" HeaderText="FUNCEmpFullName" /><telerik:GridBoundColumn UniqueName="ADMINEmpFullName" HeaderText="ADMINEmpFullName" /><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /></Columns></telerik:RadGrid>
</asp:Content>
