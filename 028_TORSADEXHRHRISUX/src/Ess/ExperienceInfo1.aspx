<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ExperienceInfo1" %>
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
<telerik:RadPageView ID="rdpv_EmpExperience" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridExp" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridExp_ItemDataBound" OnNeedDataSource="RadGridExp_NeedDataSource"><MasterTableView DataKeyNames="EMP_ID,EEX_SEQUENCENO"><Columns><telerik:GridBoundColumn DataField="EEX_EMPLOYER" UniqueName="EEX_EMPLOYER" HeaderText="EEX_EMPLOYER" /><telerik:GridBoundColumn DataField="EEX_FROMDATE" UniqueName="EEX_FROMDATE" HeaderText="EEX_FROMDATE" /><telerik:GridBoundColumn DataField="EEX_TODATE" UniqueName="EEX_TODATE" HeaderText="EEX_TODATE" /><telerik:GridBoundColumn DataField="EEX_JOB_SUMMARY" UniqueName="EEX_JOB_SUMMARY" HeaderText="EEX_JOB_SUMMARY" /><telerik:GridTemplateColumn UniqueName="EFNA_TITLE"><ItemTemplate></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="JBT_TITLE"><ItemTemplate></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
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
<telerik:RadGrid ID="RadGridQaul" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridQaul_ItemCommand" OnNeedDataSource="RadGridQaul_NeedDataSource"><MasterTableView DataKeyNames="EMP_ID,EQL_SEQUENCENO,IST_ID,QLF_ID"><Columns><telerik:GridBoundColumn UniqueName="Action" /><telerik:GridBoundColumn UniqueName="EQL_MAJOR" /><telerik:GridBoundColumn UniqueName="EQL_MINOR" /><telerik:GridBoundColumn UniqueName="EQL_PASSOUT" /><telerik:GridBoundColumn UniqueName="EQL_REMARKS" /><telerik:GridBoundColumn UniqueName="EQL_RESULT" /><telerik:GridBoundColumn UniqueName="EQL_SEQUENCENO" /><telerik:GridBoundColumn UniqueName="IST_NAME" /><telerik:GridBoundColumn UniqueName="QLF_TITLE" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Skills" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridSkills" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridSkills_ItemCommand" OnNeedDataSource="RadGridSkills_NeedDataSource"><MasterTableView DataKeyNames=""><Columns><telerik:GridBoundColumn UniqueName="Action" /><telerik:GridBoundColumn UniqueName="ESK_LEVEL" /><telerik:GridBoundColumn UniqueName="ESK_SEQUENCENO" /><telerik:GridBoundColumn UniqueName="SKL_TITLE" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Team" runat="server"></telerik:RadPageView>
<div id="Div5" runat="server"><asp:Label ID="lblFuncteam" runat="server" /></div>
<telerik:RadTreeView ID="Tv_Func" runat="server"></telerik:RadTreeView>
<asp:Label ID="lblAdminteam" runat="server" />
<telerik:RadTreeView ID="Tv_Admmin" runat="server"></telerik:RadTreeView>
<telerik:RadPageView ID="rdpv_HealthHistory" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridHealth" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridHealth_ItemCommand" OnNeedDataSource="RadGridHealth_NeedDataSource" ShowFooter="true"><MasterTableView DataKeyNames="EMP_ID,EHH_SEQUENCENO" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="EHH_SEQUENCENO"><ItemTemplate><asp:Label ID="lblHealthSeqNo" runat="server" Text='<%# Eval("EHH_SEQUENCENO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EHH_DESCRIPTION"><ItemTemplate><asp:Label ID="lblHealthDesc" runat="server" Text='<%# Eval("EHH_DESCRIPTION") %>' /><telerik:RadTextBox ID="txtEditHealthDesc" runat="server" Visible="false" Text='<%# Eval("EHH_DESCRIPTION") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddHealthDesc" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EHH_HASDISABILITY"><ItemTemplate><asp:Label ID="lblHealthDisability" runat="server" Text='<%# Eval("Disability") %>' /><asp:CheckBox ID="chkEditHealthDisability" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><asp:CheckBox ID="chkAddHealthDisability" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditHealth" runat="server" CommandName="EditHealth" AlternateText="EditHealth" /><asp:ImageButton ID="lnkUpdateHealth" runat="server" CommandName="UpdateHealth" AlternateText="UpdateHealth" Visible="false" /><asp:ImageButton ID="lnkCancelHealth" runat="server" CommandName="CancelHealth" AlternateText="CancelHealth" Visible="false" /><asp:ImageButton ID="lnkDeleteHealth" runat="server" CommandName="DeleteHealth" AlternateText="DeleteHealth" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddHealth" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpCardInfo" runat="server"></telerik:RadPageView>
<asp:Label ID="lblDrivingLicense" runat="server" />
<telerik:RadGrid ID="RadGridDriv" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridDriv_ItemDataBound" OnItemCommand="RadGridDriv_ItemCommand" OnNeedDataSource="RadGridDriv_NeedDataSource"><MasterTableView DataKeyNames=""><Columns><telerik:GridBoundColumn UniqueName="Action" /><telerik:GridBoundColumn UniqueName="CON_TITLE" /><telerik:GridBoundColumn UniqueName="EDL_EXPIRYDATE" /><telerik:GridBoundColumn UniqueName="EDL_ISSUEDATE" /><telerik:GridBoundColumn UniqueName="EDL_ISSUEPLACE" /><telerik:GridBoundColumn UniqueName="EDL_NUMBER" /><telerik:GridBoundColumn UniqueName="EDL_SEQUENCENO" /><telerik:GridBoundColumn UniqueName="EDL_TYPE" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lblPassport" runat="server" />
<telerik:RadGrid ID="RadGridPass" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridPass_ItemCommand" OnItemDataBound="RadGridPass_ItemDataBound" OnNeedDataSource="RadGridPass_NeedDataSource" ShowFooter="true"><MasterTableView DataKeyNames="EMP_ID,EPT_SEQUENCENO,EPT_ISSUEPLACE,CON_ID" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="EPT_SEQUENCENO"><ItemTemplate><asp:Label ID="lblPassSeqNo" runat="server" Text='<%# Eval("EPT_SEQUENCENO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EPT_NUMBER"><ItemTemplate><asp:Label ID="lblPassNumber" runat="server" Text='<%# Eval("EPT_NUMBER") %>' /><telerik:RadTextBox ID="txtEditPassNumber" runat="server" Visible="false" Text='<%# Eval("EPT_NUMBER") %>' /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddPassNumber" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EPT_ISSUEDATE"><ItemTemplate><asp:Label ID="lblPassIssueDate" runat="server" Text='<%# Eval("EPT_ISSUEDATE") %>' /><asp:Label ID="hPassIssueDate" runat="server" Text='<%# Eval("EPT_ISSUEDATE") %>' Visible="false" /><telerik:RadDatePicker ID="txtPassIssueDateEdit" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtPassIssueDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EPT_EXPIRYDATE"><ItemTemplate><asp:Label ID="lblPassExpiryDate" runat="server" Text='<%# Eval("EPT_EXPIRYDATE") %>' /><asp:Label ID="hPassExpiryDate" runat="server" Text='<%# Eval("EPT_EXPIRYDATE") %>' Visible="false" /><telerik:RadDatePicker ID="txtPassExpiryDateEdit" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtPassExpiryDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EPT_ISSUEPLACE"><ItemTemplate><asp:Label ID="lblPassIssuePlace" runat="server" Text='<%# Eval("CTY_TITLE") %>' /><telerik:RadComboBox ID="ddlEditPassIssuePlace" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddPassIssuePlace" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="CON_TITLE"><ItemTemplate><asp:Label ID="lblPassCountry" runat="server" Text='<%# Eval("CON_TITLE") %>' /><telerik:RadComboBox ID="ddlEditPassCountry" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddPassCountry" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditPass" runat="server" CommandName="EditPass" AlternateText="EditPass" /><asp:ImageButton ID="lnkUpdatePass" runat="server" CommandName="UpdatePass" AlternateText="UpdatePass" Visible="false" /><asp:ImageButton ID="lnkCancelPass" runat="server" CommandName="CancelPass" AlternateText="CancelPass" Visible="false" /><asp:ImageButton ID="lnkDeletePass" runat="server" CommandName="DeletePass" AlternateText="DeletePass" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddPass" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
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
<telerik:RadGrid ID="RadGridCont" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridCont_ItemCommand" OnNeedDataSource="RadGridCont_NeedDataSource"><MasterTableView DataKeyNames=""><Columns></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="Label21" runat="server" />
<input type="hidden" id="HEvi" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<telerik:RadGrid ID="RadGridEmpRef" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridEmpRef_ItemCommand" OnNeedDataSource="RadGridEmpRef_NeedDataSource" OnItemDataBound="RadGridEmpRef_ItemDataBound"><MasterTableView DataKeyNames="EMP_ID,REF_SEQ_NO"><Columns><telerik:GridBoundColumn UniqueName="Action" /><telerik:GridBoundColumn UniqueName="Internal" /><telerik:GridBoundColumn UniqueName="REF_ADDRESS" /><telerik:GridBoundColumn UniqueName="REF_CELL_NO" /><telerik:GridBoundColumn UniqueName="REF_CNIC" /><telerik:GridBoundColumn UniqueName="REF_COMAPNY" /><telerik:GridBoundColumn UniqueName="REF_DESIGNATION" /><telerik:GridBoundColumn UniqueName="REF_EMAIL" /><telerik:GridBoundColumn UniqueName="REF_NAME" /><telerik:GridBoundColumn UniqueName="REF_PHONENO" /><telerik:GridBoundColumn UniqueName="REF_SEQ_NO" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_AssignJd" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGridAssignJd" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGridAssignJd_ItemDataBound" OnNeedDataSource="RadGridAssignJd_NeedDataSource"><MasterTableView DataKeyNames="ADMINEMPID,EMP_ID,FUNCEMPID,RT_ID"><Columns><telerik:GridBoundColumn UniqueName="ADMINEmpFullName" /><telerik:GridBoundColumn UniqueName="Action" /><telerik:GridBoundColumn UniqueName="FUNCEmpFullName" /><telerik:GridBoundColumn UniqueName="RT_TITLE" /><telerik:GridBoundColumn UniqueName="RT_TYPETAG" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
