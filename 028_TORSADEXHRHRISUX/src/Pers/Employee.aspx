<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Employee" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager_Placement" runat="server"></telerik:RadAjaxManager>
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="EmpId" runat="server" />
<asp:Button ID="Save" runat="server" Text="Save" OnClick="Save_Click" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Button ID="btnReim" runat="server" Text="Reimbursement" OnClick="btnReim_Click" />
<asp:Label ID="LblPrefix" runat="server" />
<telerik:RadComboBox ID="ddl_Prefix" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblRfid" runat="server" />
<asp:TextBox ID="txtRfid" runat="server" />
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
<telerik:RadTabStrip ID="rdTab_Emp" runat="server" MultiPageID="RadMultiPage1"><Tabs><telerik:RadTab Text="Basic Info" /><telerik:RadTab Text="Placement" /><telerik:RadTab Text="Qualification" /><telerik:RadTab Text="Experience" /><telerik:RadTab Text="Skills" /><telerik:RadTab Text="Family Info" /><telerik:RadTab Text="Team" /><telerik:RadTab Text="Health History" /><telerik:RadTab Text="Card Info" /><telerik:RadTab Text="Documents" /><telerik:RadTab Text="Others" /><telerik:RadTab Text="Assign JD" /><telerik:RadTab Text="Insurance Plan" /><telerik:RadTab Text="Training" /></Tabs></telerik:RadTabStrip>
<telerik:RadMultiPage ID="RadMultiPage1" runat="server"></telerik:RadMultiPage>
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
<asp:Label ID="spn" runat="server" />
<asp:Label ID="spnameS" runat="server" />
<asp:TextBox ID="spnameT" runat="server" />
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
<asp:Label ID="lblNic" runat="server" />
<asp:Label ID="Label14" runat="server" />
<asp:TextBox ID="EMP_NIC" runat="server" />
<asp:Label ID="Label17" runat="server" />
<asp:Label ID="Label19" runat="server" />
<asp:TextBox ID="txtCurrent" runat="server" />
<asp:RadioButton ID="rdbPreMailingAddress" runat="server" Text="Present Address As Mailing Address" />
<asp:Label ID="lblReligion" runat="server" />
<asp:Label ID="Label9" runat="server" />
<telerik:RadComboBox ID="rcb_Religion" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label44" runat="server" />
<asp:Label ID="Label13" runat="server" />
<asp:TextBox ID="txtPerAddress" runat="server" />
<asp:RadioButton ID="rdbPrmAsMailingAddress" runat="server" Text="Permanent Address As Mailing Address" />
<asp:Label ID="lblEthnicity" runat="server" />
<asp:Label ID="Label52" runat="server" />
<telerik:RadComboBox ID="rdbEthnicity" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label51" runat="server" />
<asp:Label ID="Label53" runat="server" />
<asp:Label ID="Label54" runat="server" />
<telerik:RadComboBox ID="rdcfirstlanguage" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label55" runat="server" />
<asp:Label ID="Label56" runat="server" />
<telerik:RadComboBox ID="rdcSecondlanguage" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label57" runat="server" />
<asp:Label ID="Label58" runat="server" />
<telerik:RadComboBox ID="rdcThirdlanguage" runat="server"></telerik:RadComboBox>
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
<asp:Label ID="Label121" runat="server" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression=".*" />
<asp:Label ID="lblLIfeInsurance" runat="server" />
<asp:CheckBox ID="chkLifeInsurance" runat="server" Text="Life Insurance" />
<asp:Label ID="lblhthins" runat="server" />
<asp:CheckBox ID="txththins" runat="server" Text="txththins" />
<asp:Label ID="lblPEmail" runat="server" />
<asp:TextBox ID="txtPemail" runat="server" />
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
<asp:Label ID="lblPfProfit" runat="server" />
<asp:CheckBox ID="txtPfProfit" runat="server" Text="PF Profit" />
<asp:Label ID="lbldoj" runat="server" />
<telerik:RadDatePicker ID="RadDatePickerPFChk" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_Domicile" runat="server" />
<asp:TextBox ID="txt_Domicile" runat="server" />
<telerik:RadPageView ID="rdpv_EmpPlacement" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="Place" runat="server" AutoGenerateColumns="false" OnItemCommand="Place_ItemCommand" OnNeedDataSource="Place_NeedDataSource" OnItemDataBound="Place_ItemDataBound"><MasterTableView DataKeyNames="CLP_ID,EMP_ID,LOC_ID,DPT_ID,SEC_ID,SHT_ID,DSG_ID,EMPG_ID,EMT_ID,SLG_ID"><Columns><telerik:GridTemplateColumn UniqueName="CLP_ID" Display="false"><ItemTemplate><asp:Label ID="lblPeriodId" runat="server" Text='<%# Eval("CLP_ID") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="CLP_DESCRIPTION" UniqueName="CLP_DESCRIPTION" HeaderText="Period" /><telerik:GridTemplateColumn UniqueName="LOC_TITLE" HeaderText="LOC_TITLE"><ItemTemplate><asp:Label ID="lblLocation" runat="server" Text='<%# Eval("LOC_TITLE") %>' /><telerik:RadComboBox ID="ddlEditLocation" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="DPT_TITLE" HeaderText="DPT_TITLE"><ItemTemplate><asp:Label ID="lblDepartment" runat="server" Text='<%# Eval("DPT_TITLE") %>' /><telerik:RadComboBox ID="ddlEditDepartment" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="SEC_TITLE" HeaderText="SEC_TITLE"><ItemTemplate><asp:Label ID="lblSection" runat="server" Text='<%# Eval("SEC_TITLE") %>' /><telerik:RadComboBox ID="ddlEditSection" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="SHT_TITLE" HeaderText="SHT_TITLE"><ItemTemplate><asp:Label ID="lblShift" runat="server" Text='<%# Eval("SHT_TITLE") %>' /><telerik:RadComboBox ID="ddlEditShift" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="DSG_TITLE" HeaderText="DSG_TITLE"><ItemTemplate><asp:Label ID="lblDesignation" runat="server" Text='<%# Eval("DSG_TITLE") %>' /><telerik:RadComboBox ID="ddlEditDesignation" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EMPG_TITLE" HeaderText="EMPG_TITLE"><ItemTemplate><asp:Label ID="lblEmpGrade" runat="server" Text='<%# Eval("EMPG_TITLE") %>' /><telerik:RadComboBox ID="ddlEditEmpGrade" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EMT_TITLE" HeaderText="EMT_TITLE"><ItemTemplate><asp:Label ID="lblEmpType" runat="server" Text='<%# Eval("EMT_TITLE") %>' /><telerik:RadComboBox ID="ddlEditEmpType" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="SLG_TITLE" HeaderText="SLG_TITLE"><ItemTemplate><asp:Label ID="lblSalaryGroup" runat="server" Text='<%# Eval("SLG_TITLE") %>' /><telerik:RadComboBox ID="ddlEditSalaryGroup" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="FUNT" HeaderText="FUNT"><ItemTemplate><asp:Label ID="lblFuncToEmployee" runat="server" Text='<%# Eval("FUNT") %>' /><telerik:RadComboBox ID="ddlEditFuncToEmployee" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ADMINSTO" HeaderText="ADMINSTO"><ItemTemplate><asp:Label ID="lblAdminToEmployee" runat="server" Text='<%# Eval("ADMINSTO") %>' /><telerik:RadComboBox ID="ddlEditAdminToEmployee" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditPlace" runat="server" CommandName="EditPlace" AlternateText="Edit" /><asp:ImageButton ID="lnkDeletePlace" runat="server" CommandName="DeletePlace" AlternateText="Delete" /><asp:ImageButton ID="lnkUpdatePlace" runat="server" CommandName="UpdatePlace" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancelPlace" runat="server" CommandName="CancelPlace" AlternateText="Cancel" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpQualification" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel2" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridQaul" runat="server" OnItemDataBound="RadGridQaul_ItemDataBound" OnItemCommand="RadGridQaul_ItemCommand" OnNeedDataSource="RadGridQaul_NeedDataSource"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpExperience" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel3" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel3" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridExp" runat="server" OnItemCommand="RadGridExp_ItemCommand" OnItemDataBound="RadGridExp_ItemDataBound" OnNeedDataSource="RadGridExp_NeedDataSource"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Skills" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel4" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel4" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridSkills" runat="server" OnItemDataBound="RadGridSkills_ItemDataBound" OnItemCommand="RadGridSkills_ItemCommand" OnNeedDataSource="RadGridSkills_NeedDataSource"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_FamilyINfo" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridFamily" runat="server" OnNeedDataSource="GridFamily_NeedDataSource"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Team" runat="server"></telerik:RadPageView>
<div id="Div5" runat="server"><asp:Label ID="lblFuncteam" runat="server" /></div>
<telerik:RadTreeView ID="Tv_Func" runat="server"></telerik:RadTreeView>
<asp:Label ID="lblAdminteam" runat="server" />
<telerik:RadTreeView ID="Tv_Admmin" runat="server"></telerik:RadTreeView>
<telerik:RadPageView ID="rdpv_HealthHistory" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel6" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel6" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridHealth" runat="server" OnItemCommand="RadGridHealth_ItemCommand" OnNeedDataSource="RadGridHealth_NeedDataSource"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpCardInfo" runat="server"></telerik:RadPageView>
<asp:Label ID="lblDrivingLicense" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel7" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel7" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridDriv" runat="server" OnItemCommand="RadGridDriv_ItemCommand" OnNeedDataSource="RadGridDriv_NeedDataSource"></telerik:RadGrid>
<asp:Label ID="lblPassport" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel8" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel8" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridPass" runat="server" OnItemDataBound="RadGridPass_ItemDataBound" OnItemCommand="RadGridPass_ItemCommand" OnNeedDataSource="RadGridPass_NeedDataSource"></telerik:RadGrid>
<asp:Label ID="Label22" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel9" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel9" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridCardInfo" runat="server" OnItemDataBound="RadGridCardInfo_ItemDataBound" OnItemCommand="RadGridCardInfo_ItemCommand" OnNeedDataSource="RadGridCardInfo_NeedDataSource"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Empdocs" runat="server"></telerik:RadPageView>
<asp:RadioButton ID="rbDocgridA" runat="server" Text="rbDocgridA" />
<asp:RadioButton ID="rbDocgridB" runat="server" Text="rbDocgridB" />
<div id="Docgrid1" runat="server"><asp:Label ID="Label23" runat="server" /></div>
<input type="hidden" id="hEmpId" runat="server" />
<input type="hidden" id="HScreenTag" runat="server" />
<input type="hidden" id="HQueryString" runat="server" />
<asp:Label ID="lblUploader" runat="server" />
<asp:Label ID="Label25" runat="server" />
<asp:FileUpload ID="fuDoc" runat="server" />
<asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnAttach_Click" />
<asp:Label ID="Label26" runat="server" />
<asp:Label ID="Label27" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="Label28" runat="server" />
<asp:RadioButton ID="rbNone" runat="server" Text="None" />
<asp:RadioButton ID="rbEmployee" runat="server" Text="Employee" />
<asp:RadioButton ID="rbAdmin" runat="server" Text="Admin" />
<asp:RadioButton ID="rbBoth" runat="server" Text="Both" />
<asp:Label ID="lbl_Document" runat="server" Text="Documentation" />
<asp:Label ID="Label59" runat="server" Text="Workflow" />
<asp:DropDownList ID="TMP_WF_ID" runat="server" />
<asp:Repeater ID="rptDocument" runat="server" OnItemCommand="rptDocument_ItemCommand" OnItemDataBound="rptDocument_ItemDataBound"><ItemTemplate><div><asp:LinkButton ID="lnkOpen" runat="server" CommandName="Open" CommandArgument='<%# Eval("DOC_GUID") + "," + Eval("DOC_FILENAME") + "," + Eval("DOC_TYPE") + "," + Eval("DOC_EXT") %>' Text='<%# Eval("DOC_FILENAME") %>' /> <%# Eval("DOC_DESC") %> <%# Eval("ViewRights") %> <asp:ImageButton ID="lnkRemove" runat="server" CommandName="Remove" AlternateText="Remove" CommandArgument='<%# Eval("DOC_GUID") + "," + Eval("DOC_FILENAME") + "," + Eval("DOC_TYPE") + "," + Eval("DOC_EXT") %>' /></div></ItemTemplate></asp:Repeater>
<div id="Docgrid2" runat="server"></div>
<asp:GridView ID="GridView1" runat="server" OnRowCommand="GridView1_RowCommand" OnRowDataBound="GridView1_RowDataBound" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel14" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel14" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="DocumentGrid" runat="server" OnNeedDataSource="DocumentGrid_NeedDataSource" OnItemDataBound="DocumentGrid_ItemDataBound"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpOthers" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel10" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel10" runat="server"></telerik:RadAjaxPanel>
<asp:Label ID="lblContactPerson" runat="server" />
<telerik:RadGrid ID="RadGridCont" runat="server" OnNeedDataSource="RadGridCont_NeedDataSource"></telerik:RadGrid>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel11" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel11" runat="server"></telerik:RadAjaxPanel>
<asp:Label ID="Label21" runat="server" />
<input type="hidden" id="HEvi" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<telerik:RadGrid ID="RadGridEmpRef" runat="server" OnItemCommand="RadGridEmpRef_ItemCommand" OnNeedDataSource="RadGridEmpRef_NeedDataSource" OnItemDataBound="RadGridEmpRef_ItemDataBound"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_AssignJd" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel12" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel12" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridAssignJd" runat="server" OnItemDataBound="RadGridAssignJd_ItemDataBound" OnItemCommand="RadGridAssignJd_ItemCommand" OnNeedDataSource="RadGridAssignJd_NeedDataSource"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_INSURANCEPLAN" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel13" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel13" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridINSPLANE" runat="server" OnItemCommand="RadGridINSPLANE_ItemCommand" OnItemDataBound="RadGridINSPLANE_ItemDataBound" OnNeedDataSource="RadGridINSPLANE_NeedDataSource"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Training" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel15" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel15" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="raddgvTraining" runat="server" OnItemDataBound="raddgvTraining_DataBound"></telerik:RadGrid>
</asp:Content>
