<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.WF.AlertConfiguration" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:RegularExpressionValidator ID="revtxtAdminEmail" runat="server" ControlToValidate="txtAdminEmail" ValidationExpression=".*" />
<input type="hidden" id="HAlertId" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Add" OnClick="btnSave_Click" />
<img id="img3" runat="server" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Label ID="lblTitle" runat="server" Text="Title" />
<asp:Label ID="Label1" runat="server" Text="Title" />
<asp:TextBox ID="txtTitle" runat="server" />
<asp:CheckBox ID="chkActive" runat="server" Text="Active" />
<asp:Label ID="lblMsg" runat="server" Text="Message" />
<asp:Label ID="Label4" runat="server" Text="Message" />
<asp:TextBox ID="txtMsg" runat="server" />
<asp:Label ID="Label9" runat="server" Text="Start Date" />
<asp:Label ID="Label10" runat="server" Text="Start date" />
<telerik:RadDatePicker ID="rdtStartDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label11" runat="server" Text="Expiry Date" />
<asp:Label ID="Label12" runat="server" Text="Expiry date" />
<telerik:RadDatePicker ID="rdtExpiryDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblNoOfStages" runat="server" Text="Alert On" />
<asp:Label ID="Label3" runat="server" Text="Alert on" />
<telerik:RadComboBox ID="ddlAlertOn" runat="server" OnSelectedIndexChanged="ddlAlertOn_SelectedIndexChanged" AutoPostBack="true"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Employee" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Employer" Value="2" /><telerik:RadComboBoxItem runat="server" Text="WorkFlow" Value="3" /></telerik:RadComboBox>
<asp:Label ID="lblfield" runat="server" Text="Field" />
<asp:Label ID="Label20" runat="server" />
<asp:UpdatePanel ID="updateField" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Field <telerik:RadComboBox ID="ddlField" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label13" runat="server" Text="Alert Before" />
<asp:RadioButton ID="rdbHour" runat="server" GroupName="Period" Text="Hours" />
<asp:RadioButton ID="rdbDays" runat="server" GroupName="Period" Text="Days" />
<asp:RadioButton ID="rdbMonths" runat="server" GroupName="Period" Text="Months" />
Days <asp:TextBox ID="txtDays" runat="server" />
<asp:Label ID="Label15" runat="server" Text="Delivery Type" />
<asp:Label ID="Label16" runat="server" Text="Delivery type" />
<telerik:RadComboBox ID="ddlDeliveryType" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Email" Value="E" /><telerik:RadComboBoxItem runat="server" Text="PopUp" Value="P" /><telerik:RadComboBoxItem runat="server" Text="Both" Value="B" /></telerik:RadComboBox>
<asp:RadioButton ID="rdbGroupRecipient" runat="server" GroupName="Recipient" Checked="true" Text="Recipient Groups" OnCheckedChanged="rdbGroupRecipient_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rdbEmpRecipient" runat="server" GroupName="Recipient" Text="Recipient Employees" OnCheckedChanged="rdbEmpRecipient_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label5" runat="server" Text="Admin Email" />
<asp:Label ID="Label6" runat="server" Text="Admin email" />
<asp:TextBox ID="txtAdminEmail" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Recipients" />
<asp:Label ID="Label8" runat="server" />
<telerik:RadGrid ID="GridRecipient" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource"><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkStatus" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_FULLNAME" UniqueName="EMP_FULLNAME" HeaderText="Name" /></Columns></telerik:RadGrid>
<table><tr id="trImplementRadios" runat="server"><td></td></tr></table>
<asp:RadioButton ID="rdbGroupImplement" runat="server" GroupName="Implement" Checked="true" Text="Implement Groups" OnCheckedChanged="rdbGroupImplement_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rdbEmpImplement" runat="server" GroupName="Implement" Text="Implement Employees" OnCheckedChanged="rdbEmpImplement_CheckedChanged" AutoPostBack="true" />
<asp:CheckBox ID="chkImplementCanReceive" runat="server" Text="Implementers also receive" />
<table><tr id="trImplement" runat="server"><td></td></tr></table>
<asp:Label ID="Label7" runat="server" Text="Implementers" />
<asp:Label ID="Label14" runat="server" />
<telerik:RadGrid ID="GridImplement" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridImplement_NeedDataSource"><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkStatus" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_FULLNAME" UniqueName="EMP_FULLNAME" HeaderText="Name" /></Columns></telerik:RadGrid>
</asp:Content>
