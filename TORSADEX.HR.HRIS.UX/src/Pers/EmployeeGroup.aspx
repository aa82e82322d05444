<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.EmployeeGroup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="hEMPGID" runat="server" />
<img id="imgsave" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Add" OnClick="btnSave_Click" />
<img id="img3" runat="server" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label8" runat="server" />
Code <asp:Label ID="lblCodePrefix" runat="server" />
<asp:TextBox ID="txtCode" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label7" runat="server" Text="Title" />
<asp:TextBox ID="txtTitle" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:CheckBox ID="chkAdminGroup" runat="server" Text="Admin Group" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Group type" />
<telerik:RadComboBox ID="ddl_GroupType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_GroupType_IndexChanged"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="General" Value="General" /><telerik:RadComboBoxItem runat="server" Text="Performance" Value="Performance" /><telerik:RadComboBoxItem runat="server" Text="Alert" Value="Alert" /><telerik:RadComboBoxItem runat="server" Text="Templates" Value="Templates" /></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" Text="Employees" />
<asp:ListBox ID="lsbEmployee" runat="server" SelectionMode="Multiple" />
</asp:Content>
