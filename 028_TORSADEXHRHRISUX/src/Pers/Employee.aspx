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
<telerik:RadGrid ID="Place" runat="server" OnItemCommand="Place_ItemCommand" OnNeedDataSource="Place_NeedDataSource" OnItemDataBound="Place_ItemDataBound"><MasterTableView DataKeyNames="CLP_ID,EMP_ID,LOC_ID,DPT_ID,SEC_ID,SHT_ID,DSG_ID,EMPG_ID,EMT_ID,SLG_ID"><Columns><telerik:GridTemplateColumn UniqueName="CLP_ID" Display="false"><ItemTemplate><asp:Label ID="lblPeriodId" runat="server" Text='<%# Eval("CLP_ID") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="CLP_DESCRIPTION" UniqueName="CLP_DESCRIPTION" HeaderText="Period" /><telerik:GridTemplateColumn UniqueName="LOC_TITLE" HeaderText="LOC_TITLE"><ItemTemplate><asp:Label ID="lblLocation" runat="server" Text='<%# Eval("LOC_TITLE") %>' /><telerik:RadComboBox ID="ddlEditLocation" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="DPT_TITLE" HeaderText="DPT_TITLE"><ItemTemplate><asp:Label ID="lblDepartment" runat="server" Text='<%# Eval("DPT_TITLE") %>' /><telerik:RadComboBox ID="ddlEditDepartment" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="SEC_TITLE" HeaderText="SEC_TITLE"><ItemTemplate><asp:Label ID="lblSection" runat="server" Text='<%# Eval("SEC_TITLE") %>' /><telerik:RadComboBox ID="ddlEditSection" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="SHT_TITLE" HeaderText="SHT_TITLE"><ItemTemplate><asp:Label ID="lblShift" runat="server" Text='<%# Eval("SHT_TITLE") %>' /><telerik:RadComboBox ID="ddlEditShift" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="DSG_TITLE" HeaderText="DSG_TITLE"><ItemTemplate><asp:Label ID="lblDesignation" runat="server" Text='<%# Eval("DSG_TITLE") %>' /><telerik:RadComboBox ID="ddlEditDesignation" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EMPG_TITLE" HeaderText="EMPG_TITLE"><ItemTemplate><asp:Label ID="lblEmpGrade" runat="server" Text='<%# Eval("EMPG_TITLE") %>' /><telerik:RadComboBox ID="ddlEditEmpGrade" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EMT_TITLE" HeaderText="EMT_TITLE"><ItemTemplate><asp:Label ID="lblEmpType" runat="server" Text='<%# Eval("EMT_TITLE") %>' /><telerik:RadComboBox ID="ddlEditEmpType" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="SLG_TITLE" HeaderText="SLG_TITLE"><ItemTemplate><asp:Label ID="lblSalaryGroup" runat="server" Text='<%# Eval("SLG_TITLE") %>' /><telerik:RadComboBox ID="ddlEditSalaryGroup" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="FUNT" HeaderText="FUNT"><ItemTemplate><asp:Label ID="lblFuncToEmployee" runat="server" Text='<%# Eval("FUNT") %>' /><telerik:RadComboBox ID="ddlEditFuncToEmployee" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ADMINSTO" HeaderText="ADMINSTO"><ItemTemplate><asp:Label ID="lblAdminToEmployee" runat="server" Text='<%# Eval("ADMINSTO") %>' /><telerik:RadComboBox ID="ddlEditAdminToEmployee" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditPlace" runat="server" CommandName="EditPlace" AlternateText="Edit" /><asp:ImageButton ID="lnkDeletePlace" runat="server" CommandName="DeletePlace" AlternateText="Delete" /><asp:ImageButton ID="lnkUpdatePlace" runat="server" CommandName="UpdatePlace" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancelPlace" runat="server" CommandName="CancelPlace" AlternateText="Cancel" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpQualification" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel2" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridQaul" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnItemDataBound="RadGridQaul_ItemDataBound" OnItemCommand="RadGridQaul_ItemCommand" OnNeedDataSource="RadGridQaul_NeedDataSource"><MasterTableView AutoGenerateColumns="false" DataKeyNames="EMP_ID,EQL_SEQUENCENO,QLF_ID,IST_ID" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="EQL_SEQUENCENO" HeaderText="No."><ItemTemplate><asp:Label ID="lblQualSeqNo" runat="server" Text='<%# Eval("EQL_SEQUENCENO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="QLF_TITLE" HeaderText="Qualification"><ItemTemplate><asp:Label ID="lblQualification" runat="server" Text='<%# Eval("QLF_TITLE") %>' /><telerik:RadComboBox ID="ddlEditQualification" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddQualification" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="IST_NAME" HeaderText="Institute"><ItemTemplate><asp:Label ID="lblInstitute" runat="server" Text='<%# Eval("IST_NAME") %>' /><telerik:RadComboBox ID="ddlEditInstitute" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddInstitute" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EQL_MAJOR" HeaderText="Major"><ItemTemplate><asp:Label ID="lblQualificationMajor" runat="server" Text='<%# Eval("EQL_MAJOR") %>' /><telerik:RadTextBox ID="txtEditQualificationMajor" runat="server" Text='<%# Eval("EQL_MAJOR") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddQualificationMajor" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EQL_MINOR" HeaderText="Minor"><ItemTemplate><asp:Label ID="lblQualificationMinor" runat="server" Text='<%# Eval("EQL_MINOR") %>' /><telerik:RadTextBox ID="txtEditQualificationMinor" runat="server" Text='<%# Eval("EQL_MINOR") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddQualificationMinor" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EQL_PASSOUT" HeaderText="Passing Year"><ItemTemplate><asp:Label ID="lblQualificationPassOut" runat="server" Text='<%# Eval("EQL_PASSOUT") %>' /><telerik:RadNumericTextBox ID="txtEditQualificationPassOut" runat="server" Text='<%# Eval("EQL_PASSOUT") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadNumericTextBox ID="txtAddQualificationPassOut" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EQL_RESULT" HeaderText="Result"><ItemTemplate><asp:Label ID="lblQualificationResult" runat="server" Text='<%# Eval("EQL_RESULT") %>' /><telerik:RadTextBox ID="txtEditQualificationResult" runat="server" Text='<%# Eval("EQL_RESULT") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddQualificationResult" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EQL_REMARKS" HeaderText="Remarks"><ItemTemplate><asp:Label ID="lblQualificationRemarks" runat="server" Text='<%# Eval("EQL_REMARKS") %>' /><telerik:RadTextBox ID="txtEditQualificationRemarks" runat="server" Text='<%# Eval("EQL_REMARKS") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddQualificationRemarks" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditQual" runat="server" CommandName="EditQual" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateQual" runat="server" CommandName="UpdateQual" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancelQual" runat="server" CommandName="CancelQual" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteQual" runat="server" CommandName="DeleteQual" AlternateText="Delete" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddQual" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpExperience" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel3" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel3" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridExp" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnItemCommand="RadGridExp_ItemCommand" OnItemDataBound="RadGridExp_ItemDataBound" OnNeedDataSource="RadGridExp_NeedDataSource"><MasterTableView AutoGenerateColumns="false" DataKeyNames="EMP_ID,EEX_SEQUENCENO" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="EEX_SEQUENCENO" HeaderText="No."><ItemTemplate><asp:Label ID="lblExpSeqNo" runat="server" Text='<%# Eval("EEX_SEQUENCENO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EEX_EMPLOYER" HeaderText="Employer"><ItemTemplate><asp:Label ID="lblExpEmployer" runat="server" Text='<%# Eval("EEX_EMPLOYER") %>' /><telerik:RadTextBox ID="txtEditExpEmployer" runat="server" Text='<%# Eval("EEX_EMPLOYER") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddExpEmployer" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="JBT_TITLE" HeaderText="Job Title"><ItemTemplate><asp:Label ID="lblJobTitle" runat="server" Text='<%# Eval("JBT_ID") %>' /><telerik:RadTextBox ID="txtEditJobTitle" runat="server" Text='<%# Eval("JBT_ID") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddJobTitle" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EFNA_TITLE" HeaderText="Functional Area"><ItemTemplate><asp:Label ID="lblFuncArea" runat="server" Text='<%# Eval("FNA_ID") %>' /><telerik:RadTextBox ID="txtEditFuncArea" runat="server" Text='<%# Eval("FNA_ID") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddFuncArea" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EEX_FROMDATE" HeaderText="From"><ItemTemplate><asp:Label ID="lblFromDate" runat="server" Text='<%# Eval("EEX_FROMDATE", "{0:dd/MM/yyyy}") %>' /><telerik:RadDatePicker ID="txtFromDateEdit" runat="server" DbSelectedDate='<%# Eval("EEX_FROMDATE") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtFromDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EEX_TODATE" HeaderText="To"><ItemTemplate><asp:Label ID="lblToDate" runat="server" Text='<%# Eval("EEX_TODATE", "{0:dd/MM/yyyy}") %>' /><telerik:RadDatePicker ID="txtToDateEdit" runat="server" DbSelectedDate='<%# Eval("EEX_TODATE") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtToDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EEX_PAST_EXP" HeaderText="Experience"><ItemTemplate><asp:Label ID="lblExperience" runat="server" Text='<%# Eval("EEX_PAST_EXP") %>' /><asp:TextBox ID="txtExperienceEdit" runat="server" Text='<%# Eval("EEX_PAST_EXP") %>' Visible="false" /></ItemTemplate><FooterTemplate><asp:TextBox ID="txtExperienceAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EEX_STARTING_SAL" HeaderText="Starting Salary"><ItemTemplate><asp:Label ID="lblStartingSalary" runat="server" Text='<%# Eval("EEX_STARTING_SAL") %>' /><telerik:RadTextBox ID="txtEditStartingSalary" runat="server" Text='<%# Eval("EEX_STARTING_SAL") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddStartingSalary" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EEX_LAST_SAL" HeaderText="Last Salary"><ItemTemplate><asp:Label ID="lblLastSalary" runat="server" Text='<%# Eval("EEX_LAST_SAL") %>' /><telerik:RadTextBox ID="txtEditLastSalary" runat="server" Text='<%# Eval("EEX_LAST_SAL") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddLastSalary" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EEX_JOB_SUMMARY" HeaderText="Job Summary"><ItemTemplate><asp:Label ID="lblJobSummary" runat="server" Text='<%# Eval("EEX_JOB_SUMMARY") %>' /><telerik:RadTextBox ID="txtEditJobSummary" runat="server" Text='<%# Eval("EEX_JOB_SUMMARY") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddJobSummary" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EEX_BENEFITS_DETAILS" HeaderText="Benefits"><ItemTemplate><asp:Label ID="lblBenefitDetails" runat="server" Text='<%# Eval("EEX_BENEFITS_DETAILS") %>' /><telerik:RadTextBox ID="txtEditBenefitDetails" runat="server" Text='<%# Eval("EEX_BENEFITS_DETAILS") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddBenefitDetails" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditExp" runat="server" CommandName="EditExp" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateExp" runat="server" CommandName="UpdateExp" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancelExp" runat="server" CommandName="CancelExp" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteExp" runat="server" CommandName="DeleteExp" AlternateText="Delete" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddExp" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Skills" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel4" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel4" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridSkills" runat="server" OnItemDataBound="RadGridSkills_ItemDataBound" OnItemCommand="RadGridSkills_ItemCommand" OnNeedDataSource="RadGridSkills_NeedDataSource"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_FamilyINfo" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridFamily" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnNeedDataSource="GridFamily_NeedDataSource" OnItemDataBound="GridFamily_ItemDataBound" OnItemCommand="GridFamily_ItemCommand"><MasterTableView AutoGenerateColumns="false" DataKeyNames="EMP_ID,EFI_SEQUENCENO,RLA_ID,BLG_ID" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="EFI_SEQUENCENO" HeaderText="No."><ItemTemplate><asp:Label ID="lblRefSeqNo" runat="server" Text='<%# Eval("EFI_SEQUENCENO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EFI_NAME" HeaderText="Name"><ItemTemplate><asp:Label ID="lblEFIName" runat="server" Text='<%# Eval("EFI_NAME") %>' /><telerik:RadTextBox ID="txtEditEFIName" runat="server" Text='<%# Eval("EFI_NAME") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddEFIName" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="RLA_TITLE" HeaderText="Relation"><ItemTemplate><asp:Label ID="lblEFIRla" runat="server" Text='<%# Eval("RLA_ID") %>' /><telerik:RadComboBox ID="ddlEditEFIRla" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddEFIRla" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EFI_NEXTOFKIN" HeaderText="Next of Kin"><ItemTemplate><asp:Label ID="lblNextofKin" runat="server" Text='<%# Eval("EFI_NEXTOFKIN") %>' /><asp:CheckBox ID="chkEditNextOfKin" runat="server" Visible="false" Checked='<%# Convert.ToString(Eval("EFI_NEXTOFKIN")) == "1" %>' /></ItemTemplate><FooterTemplate><asp:CheckBox ID="chkAddNextOfKin" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EFI_DOB" HeaderText="Date of Birth"><ItemTemplate><asp:Label ID="lblExpiryDate" runat="server" Text='<%# Eval("EFI_DOB", "{0:dd/MM/yyyy}") %>' /><asp:Label ID="hCardExpiryDate" runat="server" Text='<%# Eval("EFI_DOB") %>' Visible="false" /><telerik:RadDatePicker ID="txtExpiryDateEdit" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtExpiryDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="BLG_TITLE" HeaderText="Blood Group"><ItemTemplate><asp:Label ID="lblEFIBlg" runat="server" Text='<%# Eval("BLG_ID") %>' /><telerik:RadComboBox ID="ddlEditBloodGroup" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddBloodGroup" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EFI_ADDRESS" HeaderText="Address"><ItemTemplate><asp:Label ID="lblEFIAddr" runat="server" Text='<%# Eval("EFI_ADDRESS") %>' /><telerik:RadTextBox ID="txtEditEFIAddr" runat="server" Text='<%# Eval("EFI_ADDRESS") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddEFIAddres" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EFI_PHONE" HeaderText="Phone"><ItemTemplate><asp:Label ID="lblEFIFax" runat="server" Text='<%# Eval("EFI_FAXNO") %>' /><telerik:RadTextBox ID="txtEditEFIFaxno" runat="server" Text='<%# Eval("EFI_FAXNO") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddEFIFaxno" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EFI_EMAIL" HeaderText="E-mail"><ItemTemplate><asp:Label ID="lblEFIEmail" runat="server" Text='<%# Eval("EFI_EMAIL") %>' /><telerik:RadTextBox ID="txtEditEFIEmail" runat="server" Text='<%# Eval("EFI_EMAIL") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddEFIEmail" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EFI_REMARKS" HeaderText="Remarks"><ItemTemplate><asp:Label ID="lblEmpEFIremark" runat="server" Text='<%# Eval("EFI_REMARKS") %>' /><telerik:RadTextBox ID="txtEditEFIremark" runat="server" Text='<%# Eval("EFI_REMARKS") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddEFIremark" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EFI_ISemployee" HeaderText="Employee"><ItemTemplate><asp:Label ID="lblISEmployeeChk" runat="server" Text='<%# Eval("EFI_ISemployee") %>' /><asp:CheckBox ID="chkEditISEmployeeChk" runat="server" Visible="false" Checked='<%# Convert.ToString(Eval("EFI_ISemployee")) == "1" %>' /></ItemTemplate><FooterTemplate><asp:CheckBox ID="chkAddISEmployeeChk" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EMP_CODE" HeaderText="Employee Code"><ItemTemplate><asp:Label ID="lblemployeecode" runat="server" Text='<%# Eval("EFI_SRELATIVE_EMP_ID") %>' /><telerik:RadComboBox ID="ddlEditemployeecode" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddemployeecode" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditEFI" runat="server" CommandName="EditEFI" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateFEI" runat="server" CommandName="UpdateEFI" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancelEFI" runat="server" CommandName="CancelEFI" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteEFI" runat="server" CommandName="DeleteEFI" AlternateText="Delete" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddEFI" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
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
<telerik:RadGrid ID="RadGridPass" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnItemDataBound="RadGridPass_ItemDataBound" OnItemCommand="RadGridPass_ItemCommand" OnNeedDataSource="RadGridPass_NeedDataSource"><MasterTableView AutoGenerateColumns="false" DataKeyNames="EMP_ID,EPT_SEQUENCENO,EPT_ISSUEPLACE,CON_ID" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="EPT_SEQUENCENO" HeaderText="No."><ItemTemplate><asp:Label ID="lblPassSeqNo" runat="server" Text='<%# Eval("EPT_SEQUENCENO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EPT_NUMBER" HeaderText="Passport No."><ItemTemplate><asp:Label ID="lblPassNumber" runat="server" Text='<%# Eval("EPT_NUMBER") %>' /><telerik:RadTextBox ID="txtEditPassNumber" runat="server" Text='<%# Eval("EPT_NUMBER") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddPassNumber" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EPT_ISSUEDATE" HeaderText="Issue Date"><ItemTemplate><asp:Label ID="lblPassIssueDate" runat="server" Text='<%# Eval("EPT_ISSUEDATE", "{0:dd/MM/yyyy}") %>' /><asp:Label ID="hPassIssueDate" runat="server" Text='<%# Eval("EPT_ISSUEDATE") %>' Visible="false" /><telerik:RadDatePicker ID="txtPassIssueDateEdit" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtPassIssueDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EPT_EXPIRYDATE" HeaderText="Expiry Date"><ItemTemplate><asp:Label ID="lblPassExpiryDate" runat="server" Text='<%# Eval("EPT_EXPIRYDATE", "{0:dd/MM/yyyy}") %>' /><asp:Label ID="hPassExpiryDate" runat="server" Text='<%# Eval("EPT_EXPIRYDATE") %>' Visible="false" /><telerik:RadDatePicker ID="txtPassExpiryDateEdit" runat="server" Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtPassExpiryDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EPT_ISSUEPLACE" HeaderText="Issue Place"><ItemTemplate><asp:Label ID="lblPassIssuePlace" runat="server" Text='<%# Eval("CTY_TITLE") %>' /><telerik:RadComboBox ID="ddlEditPassIssuePlace" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddPassIssuePlace" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="CON_TITLE" HeaderText="Country"><ItemTemplate><asp:Label ID="lblPassCountry" runat="server" Text='<%# Eval("CON_TITLE") %>' /><telerik:RadComboBox ID="ddlEditPassCountry" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddPassCountry" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditPass" runat="server" CommandName="EditPass" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdatePass" runat="server" CommandName="UpdatePass" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancelPass" runat="server" CommandName="CancelPass" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeletePass" runat="server" CommandName="DeletePass" AlternateText="Delete" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddPass" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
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
<telerik:RadGrid ID="RadGridAssignJd" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnItemDataBound="RadGridAssignJd_ItemDataBound" OnItemCommand="RadGridAssignJd_ItemCommand" OnNeedDataSource="RadGridAssignJd_NeedDataSource"><MasterTableView AutoGenerateColumns="false" DataKeyNames="EMP_ID,RT_ID,JD_ID,ADMINEMPID,FUNCEMPID,RT_TYPETAG" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="RT_TITLE" HeaderText="Reporting Type"><ItemTemplate><asp:Label ID="lblReportingType" runat="server" Text='<%# Eval("RT_TITLE") %>' /><telerik:RadComboBox ID="ddlEditReportingType" runat="server" Visible="false" AutoPostBack="true" /></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddReportingType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAddReportingType_SelectedIndexChanged" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="JD_TITLE" HeaderText="Job Position"><ItemTemplate><asp:Label ID="lblJD" runat="server" Text='<%# Eval("JD_TITLE") %>' /><telerik:RadComboBox ID="ddlEditJD" runat="server" Visible="false" AutoPostBack="true" /></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddJD" runat="server" AutoPostBack="true" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="RT_TYPETAG" HeaderText="Level"><ItemTemplate><asp:Label ID="lblLevel" runat="server" Text='<%# Eval("RT_TYPETAG") %>' /><telerik:RadComboBox ID="ddlEditLevel" runat="server" Visible="false"><telerik:RadComboBoxItem runat="server" Value="-1" Text="Please Select" /><telerik:RadComboBoxItem runat="server" Value="0" Text="0" /><telerik:RadComboBoxItem runat="server" Value="1" Text="1" /></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddLevel" runat="server"><telerik:RadComboBoxItem runat="server" Value="-1" Text="Please Select" /><telerik:RadComboBoxItem runat="server" Value="0" Text="0" /><telerik:RadComboBoxItem runat="server" Value="1" Text="1" /></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="FUNCEmpFullName" HeaderText="Functional Reporting"><ItemTemplate><asp:Label ID="lblFuncReporting" runat="server" Text='<%# Eval("FUNCEmpFullName") %>' /><telerik:RadComboBox ID="ddlEditFuncReporting" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddFuncReporting" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ADMINEmpFullName" HeaderText="Administrative Reporting"><ItemTemplate><asp:Label ID="lblAdminReporting" runat="server" Text='<%# Eval("ADMINEmpFullName") %>' /><telerik:RadComboBox ID="ddlEditAdminReporting" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddAdminReporting" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditAssignId" runat="server" CommandName="EditAssignId" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateAssignId" runat="server" CommandName="UpdateAssignId" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancelAssignId" runat="server" CommandName="CancelAssignId" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteAssignId" runat="server" CommandName="DeleteAssignId" AlternateText="Delete" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddAssignId" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_INSURANCEPLAN" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel13" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel13" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridINSPLANE" runat="server" OnItemCommand="RadGridINSPLANE_ItemCommand" OnItemDataBound="RadGridINSPLANE_ItemDataBound" OnNeedDataSource="RadGridINSPLANE_NeedDataSource"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Training" runat="server"></telerik:RadPageView>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel15" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel15" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="raddgvTraining" runat="server" OnItemDataBound="raddgvTraining_DataBound"></telerik:RadGrid>
</asp:Content>
