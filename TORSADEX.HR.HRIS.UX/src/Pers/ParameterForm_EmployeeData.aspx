<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_EmployeeData" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="SearchEmployee" runat="server" Text="Search" OnClick="SearchEmployee_Click" />
<asp:Label ID="lbl_FormName" runat="server" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label3" runat="server" Text="Code" />
<asp:TextBox ID="txt_EMPCode" runat="server" />
<asp:Label ID="lblEmployee" runat="server" Text="First name" />
<asp:TextBox ID="txt_firstName" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Last name" />
<asp:TextBox ID="txt_LastName" runat="server" />
Gender <telerik:RadComboBox ID="ddl_Gender" runat="server"></telerik:RadComboBox>
Marital status <telerik:RadComboBox ID="ddl_MaritalStatus" runat="server"></telerik:RadComboBox>
Religion <telerik:RadComboBox ID="ddl_Religion" runat="server"></telerik:RadComboBox>
NIC <telerik:RadMaskedTextBox ID="txtEmpNic" runat="server"></telerik:RadMaskedTextBox>
City <telerik:RadComboBox ID="ddl_City" runat="server"></telerik:RadComboBox>
Country <telerik:RadComboBox ID="ddl_Country" runat="server"></telerik:RadComboBox>
Leave group <telerik:RadComboBox ID="ddl_LeaveGroup" runat="server"></telerik:RadComboBox>
Access group <telerik:RadComboBox ID="ddl_AccessGroup" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblStatus" runat="server" Text="Employees" />
<telerik:RadComboBox ID="ddl_Status" runat="server"></telerik:RadComboBox>
Specific field <telerik:RadComboBox ID="ddl_SpeciField" runat="server"></telerik:RadComboBox>
<table><tr><td id="lblspecified" runat="server"></td></tr></table>
<asp:Label ID="lblActualDataDdl" runat="server" />
<table><tr><td id="ddlspecified" runat="server"></td></tr></table>
<telerik:RadComboBox ID="ddl_ActualData" runat="server"></telerik:RadComboBox>
<asp:Label ID="dtfrom" runat="server" Text="From" />
<telerik:RadDatePicker ID="rdpFromDateSearch" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblActualDataDd2" runat="server" />
<telerik:RadDatePicker ID="rdpToDateSearch" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblErrorMsg" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="EmployeeItemDataBound"><MasterTableView DataKeyNames="EMP_ID"><Columns><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="First Name" /><telerik:GridBoundColumn DataField="EMP_LASTNAME" UniqueName="EMP_LASTNAME" HeaderText="Last Name" /><telerik:GridTemplateColumn UniqueName="Preview"><ItemTemplate><asp:Button ID="Button1" runat="server" Text="Preview" OnCommand="Button1_Command" CommandArgument='<%# Container.ItemIndex %>' /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
</asp:Content>
