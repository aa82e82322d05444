<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.References" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:TextBox ID="EMP_NIC" runat="server" />
<input type="hidden" id="EmpId" runat="server" />
<asp:Image ID="Empimg" runat="server" />
<input type="hidden" id="HEvi" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<telerik:RadGrid ID="Place" runat="server" OnItemDataBound="Place_ItemDataBound" OnItemCommand="Place_ItemCommand"></telerik:RadGrid>
<telerik:RadGrid ID="RadGridAssignJd" runat="server" OnItemDataBound="RadGridAssignJd_ItemDataBound" OnItemCommand="RadGridAssignJd_ItemCommand"></telerik:RadGrid>
<telerik:RadGrid ID="RadGridCardInfo" runat="server" OnItemDataBound="RadGridCardInfo_ItemDataBound" OnItemCommand="RadGridCardInfo_ItemCommand"></telerik:RadGrid>
<telerik:RadGrid ID="RadGridCont" runat="server" OnItemCommand="RadGridCont_ItemCommand"></telerik:RadGrid>
<telerik:RadGrid ID="RadGridDriv" runat="server" OnItemDataBound="RadGridDriv_ItemDataBound" OnItemCommand="RadGridDriv_ItemCommand"></telerik:RadGrid>
<telerik:RadGrid ID="RadGridEmpRef" runat="server" OnItemCommand="RadGridEmpRef_ItemCommand"></telerik:RadGrid>
<telerik:RadGrid ID="RadGridExp" runat="server" OnItemDataBound="RadGridExp_ItemDataBound"></telerik:RadGrid>
<telerik:RadGrid ID="RadGridHealth" runat="server" OnItemCommand="RadGridHealth_ItemCommand"></telerik:RadGrid>
<telerik:RadGrid ID="RadGridPass" runat="server" OnItemCommand="RadGridPass_ItemCommand" OnItemDataBound="RadGridPass_ItemDataBound"></telerik:RadGrid>
<telerik:RadGrid ID="RadGridQaul" runat="server" OnItemDataBound="RadGridQaul_ItemDataBound" OnItemCommand="RadGridQaul_ItemCommand"></telerik:RadGrid>
<telerik:RadGrid ID="RadGridSkills" runat="server" OnItemCommand="RadGridSkills_ItemCommand"></telerik:RadGrid>
<telerik:RadTreeView ID="Tv_Admmin" runat="server"></telerik:RadTreeView>
<telerik:RadTreeView ID="Tv_Func" runat="server"></telerik:RadTreeView>
<telerik:RadComboBox ID="cbbloodgr" runat="server"></telerik:RadComboBox>
<asp:CheckBox ID="chk_ContractualEmployee" runat="server" Text="chk_ContractualEmployee" AutoPostBack="true" OnCheckedChanged="chk_ContractualEmployee_CheckedChanged" />
<asp:CheckBox ID="chk_EOBI" runat="server" Text="chk_EOBI" />
<asp:CheckBox ID="chk_InsuranceMem" runat="server" Text="chk_InsuranceMem" />
<asp:CheckBox ID="chk_MultipleBank" runat="server" Text="chk_MultipleBank" />
<asp:CheckBox ID="chk_OutsourceEmployee" runat="server" Text="chk_OutsourceEmployee" />
<asp:CheckBox ID="chk_SSN" runat="server" Text="chk_SSN" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblAdminteam" runat="server" />
<asp:Label ID="lblEmp_Id" runat="server" />
<asp:Label ID="lblFuncteam" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:LinkButton ID="lnkRemove" runat="server" Text="lnkRemove" />
<telerik:RadComboBox ID="rcb_AccessGroup" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="rcb_City" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="rcb_Country" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="rcb_Gender" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="rcb_LeaveGroup" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="rcb_MaritalStatus" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="rcb_Religion" runat="server"></telerik:RadComboBox>
<asp:RadioButton ID="rdbPreMailingAddress" runat="server" Text="rdbPreMailingAddress" />
<asp:RadioButton ID="rdbPrmAsMailingAddress" runat="server" Text="rdbPrmAsMailingAddress" />
<telerik:RadComboBox ID="rdc_BankBranchId" runat="server"></telerik:RadComboBox>
<telerik:RadDatePicker ID="rdp_Appointmentdate" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdp_CnicIssue" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdp_Confirmationdate" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdp_ContractEndDate" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdp_ContractStartDate" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdp_Dob" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdp_EobiDate" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdp_ExpiryDate" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdp_Joindate" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdp_SSNDate" runat="server"></telerik:RadDatePicker>
<asp:TextBox ID="txtBirthPalce" runat="server" />
<asp:TextBox ID="txtCell" runat="server" />
<asp:TextBox ID="txtCode" runat="server" />
<asp:TextBox ID="txtCurrent" runat="server" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:TextBox ID="txtEobi" runat="server" />
<asp:TextBox ID="txtFatherName" runat="server" />
<asp:TextBox ID="txtFirstName" runat="server" />
<asp:TextBox ID="txtLastName" runat="server" />
<asp:TextBox ID="txtMedicalnumber" runat="server" />
<asp:TextBox ID="txtNtn" runat="server" />
<asp:TextBox ID="txtPerAddress" runat="server" />
<asp:TextBox ID="txtProbation" runat="server" />
<asp:TextBox ID="txtResidence" runat="server" />
<asp:TextBox ID="txtSsn" runat="server" />
<asp:TextBox ID="txtUserID" runat="server" />
<asp:TextBox ID="txtWWID" runat="server" />
<asp:TextBox ID="txt_BankAccountNo" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:FileUpload ID="fuDoc" runat="server" />
<asp:RadioButton ID="rbNone" runat="server" Text="rbNone" />
<asp:RadioButton ID="rbEmployee" runat="server" Text="rbEmployee" />
<asp:RadioButton ID="rbAdmin" runat="server" Text="rbAdmin" />
<asp:RadioButton ID="rbBoth" runat="server" Text="rbBoth" />
<asp:Button ID="btnAttach" runat="server" Text="Attach" OnClick="btnAttach_Click" />
<asp:Repeater ID="rptDocument" runat="server" OnItemCommand="rptDocument_ItemCommand" />
<input type="hidden" id="hEmpId" runat="server" />
<input type="hidden" id="HScreenTag" runat="server" />
</form></body></html>
