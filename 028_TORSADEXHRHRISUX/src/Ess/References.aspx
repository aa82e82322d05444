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
<asp:LinkButton ID="lnkRemove" runat="server" Text="Remove" OnClick="ClicklnkRemove" />
<telerik:RadTabStrip ID="rdTab_Emp" runat="server"></telerik:RadTabStrip>
<telerik:RadMultiPage ID="RadMultiPage1" runat="server"></telerik:RadMultiPage>
<telerik:RadPageView ID="rdpv_EmpOthers" runat="server"></telerik:RadPageView>
<asp:Label ID="Label21" runat="server" />
<input type="hidden" id="HEvi" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridEmpRef" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnItemCommand="RadGridEmpRef_ItemCommand" OnNeedDataSource="RadGridEmpRef_NeedDataSource" OnItemDataBound="RadGridEmpRef_ItemDataBound"><MasterTableView DataKeyNames="EMP_ID,REF_SEQ_NO"><Columns><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditRef" runat="server" CommandName="EditRef" /><asp:ImageButton ID="lnkUpdateRef" runat="server" CommandName="UpdateRef" Visible="false" /><asp:ImageButton ID="lnkCancelRef" runat="server" CommandName="CancelRef" Visible="false" /><asp:ImageButton ID="lnkDeleteRef" runat="server" CommandName="DeleteRef" /><asp:ImageButton ID="lnkViewRef" runat="server" CommandName="ViewRef" /></ItemTemplate><FooterTemplate><asp:ImageButton ID="lnkAddRef" runat="server" CommandName="AddNew" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_SEQ_NO"><ItemTemplate><asp:Label ID="lblRefSeqNo" runat="server" Text='<%# Eval("REF_SEQ_NO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_NAME"><ItemTemplate><asp:Label ID="lblRefName" runat="server" Text='<%# Eval("REF_NAME") %>' /><telerik:RadTextBox ID="txtEditRefName" runat="server" Visible="false" Text='<%# Eval("REF_NAME") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefName" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_CNIC"><ItemTemplate><asp:Label ID="lblRefCnic" runat="server" Text='<%# Eval("REF_CNIC") %>' /><telerik:RadTextBox ID="txtEditRefCnic" runat="server" Visible="false" Text='<%# Eval("REF_CNIC") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefCnic" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_DESIGNATION"><ItemTemplate><asp:Label ID="lblRefResig" runat="server" Text='<%# Eval("REF_DESIGNATION") %>' /><telerik:RadTextBox ID="txtEditRefDesig" runat="server" Visible="false" Text='<%# Eval("REF_DESIGNATION") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefComp" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_COMAPNY"><ItemTemplate><asp:Label ID="lblRefComp" runat="server" Text='<%# Eval("REF_COMAPNY") %>' /><telerik:RadTextBox ID="txtEditRefComp" runat="server" Visible="false" Text='<%# Eval("REF_COMAPNY") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefDesig" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_ADDRESS"><ItemTemplate><asp:Label ID="lblRefAddr" runat="server" Text='<%# Eval("REF_ADDRESS") %>' /><telerik:RadTextBox ID="txtEditRefAddr" runat="server" Visible="false" Text='<%# Eval("REF_ADDRESS") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefAddr" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_PHONENO"><ItemTemplate><asp:Label ID="lblRefPhone" runat="server" Text='<%# Eval("REF_PHONENO") %>' /><telerik:RadTextBox ID="txtEditRefPhone" runat="server" Visible="false" Text='<%# Eval("REF_PHONENO") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefPhone" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_CELL_NO"><ItemTemplate><asp:Label ID="lblRefCell" runat="server" Text='<%# Eval("REF_CELL_NO") %>' /><telerik:RadTextBox ID="txtEditRefCell" runat="server" Visible="false" Text='<%# Eval("REF_CELL_NO") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefCell" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="REF_EMAIL"><ItemTemplate><asp:Label ID="lblRefEmail" runat="server" Text='<%# Eval("REF_EMAIL") %>' /><telerik:RadTextBox ID="txtEditRefEmail" runat="server" Visible="false" Text='<%# Eval("REF_EMAIL") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddRefEmail" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Internal"><ItemTemplate><asp:Label ID="lblEmpRefInternal" runat="server" Text='<%# Eval("REF_INTERNAL_TAG") %>' /><asp:CheckBox ID="chkEditEmpRefInternal" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><asp:CheckBox ID="chkAddEmpRefInternal" runat="server" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lblContactPerson" runat="server" />
<telerik:RadGrid ID="RadGridCont" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridCont_ItemCommand" OnNeedDataSource="RadGridCont_NeedDataSource"><MasterTableView DataKeyNames=""><Columns></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_HealthHistory" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridHealth" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridHealth_ItemCommand" OnNeedDataSource="RadGridHealth_NeedDataSource"><MasterTableView DataKeyNames=""><Columns><telerik:GridBoundColumn UniqueName="Action" /><telerik:GridBoundColumn UniqueName="EHH_DESCRIPTION" /><telerik:GridBoundColumn UniqueName="EHH_HASDISABILITY" /><telerik:GridBoundColumn UniqueName="EHH_SEQUENCENO" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Skills" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridSkills" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridSkills_ItemCommand" OnNeedDataSource="RadGridSkills_NeedDataSource"><MasterTableView DataKeyNames=""><Columns><telerik:GridBoundColumn UniqueName="Action" /><telerik:GridBoundColumn UniqueName="ESK_LEVEL" /><telerik:GridBoundColumn UniqueName="ESK_SEQUENCENO" /><telerik:GridBoundColumn UniqueName="SKL_TITLE" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpExperience" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridExp" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridExp_ItemDataBound" OnNeedDataSource="RadGridExp_NeedDataSource"><MasterTableView DataKeyNames=""><Columns><telerik:GridBoundColumn UniqueName="EFNA_TITLE" /><telerik:GridBoundColumn UniqueName="JBT_TITLE" /></Columns></MasterTableView></telerik:RadGrid>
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
<asp:CheckBox ID="chk_ContractualEmployee" runat="server" Text="Contractual Employee" />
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
<telerik:RadGrid ID="Place" runat="server" AutoGenerateColumns="false" OnItemDataBound="Place_ItemDataBound" OnItemCommand="Place_ItemCommand" OnNeedDataSource="Place_NeedDataSource"><MasterTableView DataKeyNames="CLP_ID,EMP_ID"><Columns><telerik:GridBoundColumn UniqueName="ADMINSTO" /><telerik:GridBoundColumn UniqueName="Action" /><telerik:GridBoundColumn UniqueName="CLP_DESCRIPTION" /><telerik:GridBoundColumn UniqueName="CLP_ID" /><telerik:GridBoundColumn UniqueName="DPT_TITLE" /><telerik:GridBoundColumn UniqueName="DSG_TITLE" /><telerik:GridBoundColumn UniqueName="EMPG_TITLE" /><telerik:GridBoundColumn UniqueName="EMT_TITLE" /><telerik:GridBoundColumn UniqueName="FUNT" /><telerik:GridBoundColumn UniqueName="LOC_TITLE" /><telerik:GridBoundColumn UniqueName="SEC_TITLE" /><telerik:GridBoundColumn UniqueName="SHT_TITLE" /><telerik:GridBoundColumn UniqueName="SLG_TITLE" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpQualification" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridQaul" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridQaul_ItemDataBound" OnNeedDataSource="RadGridQaul_NeedDataSource" OnItemCommand="RadGridQaul_ItemCommand"><MasterTableView DataKeyNames="EMP_ID,EQL_SEQUENCENO,IST_ID,QLF_ID"><Columns><telerik:GridBoundColumn UniqueName="Action" /><telerik:GridBoundColumn UniqueName="EQL_MAJOR" /><telerik:GridBoundColumn UniqueName="EQL_MINOR" /><telerik:GridBoundColumn UniqueName="EQL_PASSOUT" /><telerik:GridBoundColumn UniqueName="EQL_REMARKS" /><telerik:GridBoundColumn UniqueName="EQL_RESULT" /><telerik:GridBoundColumn UniqueName="EQL_SEQUENCENO" /><telerik:GridBoundColumn UniqueName="IST_NAME" /><telerik:GridBoundColumn UniqueName="QLF_TITLE" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Team" runat="server"></telerik:RadPageView>
<div id="Div5" runat="server"><asp:Label ID="lblFuncteam" runat="server" /></div>
<telerik:RadTreeView ID="Tv_Func" runat="server"></telerik:RadTreeView>
<asp:Label ID="lblAdminteam" runat="server" />
<telerik:RadTreeView ID="Tv_Admmin" runat="server"></telerik:RadTreeView>
<telerik:RadPageView ID="rdpv_EmpCardInfo" runat="server"></telerik:RadPageView>
<asp:Label ID="lblDrivingLicense" runat="server" />
<telerik:RadGrid ID="RadGridDriv" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridDriv_ItemDataBound" OnItemCommand="RadGridDriv_ItemCommand" OnNeedDataSource="RadGridDriv_NeedDataSource"><MasterTableView DataKeyNames=""><Columns><telerik:GridBoundColumn UniqueName="Action" /><telerik:GridBoundColumn UniqueName="CON_TITLE" /><telerik:GridBoundColumn UniqueName="EDL_EXPIRYDATE" /><telerik:GridBoundColumn UniqueName="EDL_ISSUEDATE" /><telerik:GridBoundColumn UniqueName="EDL_ISSUEPLACE" /><telerik:GridBoundColumn UniqueName="EDL_NUMBER" /><telerik:GridBoundColumn UniqueName="EDL_SEQUENCENO" /><telerik:GridBoundColumn UniqueName="EDL_TYPE" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lblPassport" runat="server" />
<telerik:RadGrid ID="RadGridPass" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridPass_ItemCommand" OnItemDataBound="RadGridPass_ItemDataBound" OnNeedDataSource="RadGridPass_NeedDataSource"><MasterTableView DataKeyNames=""><Columns><telerik:GridBoundColumn UniqueName="Action" /><telerik:GridBoundColumn UniqueName="CON_TITLE" /><telerik:GridBoundColumn UniqueName="EPT_EXPIRYDATE" /><telerik:GridBoundColumn UniqueName="EPT_ISSUEDATE" /><telerik:GridBoundColumn UniqueName="EPT_ISSUEPLACE" /><telerik:GridBoundColumn UniqueName="EPT_NUMBER" /><telerik:GridBoundColumn UniqueName="EPT_SEQUENCENO" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="Label22" runat="server" />
<telerik:RadGrid ID="RadGridCardInfo" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridCardInfo_ItemDataBound" OnItemCommand="RadGridCardInfo_ItemCommand" OnNeedDataSource="RadGridCardInfo_NeedDataSource"><MasterTableView DataKeyNames="CRDT_ID,EMP_ID,OTH_SEQ_NO"><Columns><telerik:GridBoundColumn UniqueName="CON_TITLE" /><telerik:GridBoundColumn UniqueName="CRDT_TITLE" /><telerik:GridBoundColumn UniqueName="CTY_TITLE" /><telerik:GridBoundColumn UniqueName="OTH_CARD_NO" /><telerik:GridBoundColumn UniqueName="OTH_EXPIRY_DATE" /><telerik:GridBoundColumn UniqueName="OTH_ISSUE_DATE" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Empdocs" runat="server"></telerik:RadPageView>
<asp:Label ID="Label23" runat="server" />
<input type="hidden" id="hEmpId" runat="server" />
<input type="hidden" id="HScreenTag" runat="server" />
<input type="hidden" id="HQueryString" runat="server" />
<asp:Label ID="lblUploader" runat="server" />
<asp:Label ID="Label25" runat="server" />
<asp:FileUpload ID="fuDoc" runat="server" />
<asp:Button ID="btnUpload" runat="server" Text="Upload" />
<asp:Label ID="Label26" runat="server" />
<asp:Label ID="Label27" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="Label28" runat="server" />
<asp:RadioButton ID="rbNone" runat="server" Text="None" />
<asp:RadioButton ID="rbEmployee" runat="server" Text="Employee" />
<asp:RadioButton ID="rbAdmin" runat="server" Text="Admin" />
<asp:RadioButton ID="rbBoth" runat="server" Text="Both" />
<asp:Button ID="btnAttach" runat="server" Text="Attach" OnClick="btnAttach_Click" />
<asp:Repeater ID="rptDocument" runat="server" OnItemCommand="rptDocument_ItemCommand" />
<telerik:RadPageView ID="rdpv_AssignJd" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridAssignJd" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridAssignJd_ItemDataBound" OnItemCommand="RadGridAssignJd_ItemCommand" OnNeedDataSource="RadGridAssignJd_NeedDataSource"><MasterTableView DataKeyNames="ADMINEMPID,EMP_ID,FUNCEMPID,RT_ID"><Columns><telerik:GridBoundColumn UniqueName="ADMINEmpFullName" /><telerik:GridBoundColumn UniqueName="Action" /><telerik:GridBoundColumn UniqueName="FUNCEmpFullName" /><telerik:GridBoundColumn UniqueName="RT_TITLE" /><telerik:GridBoundColumn UniqueName="RT_TYPETAG" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
