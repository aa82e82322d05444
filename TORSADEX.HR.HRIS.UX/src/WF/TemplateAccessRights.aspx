<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.WF.TemplateAccessRights" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="hEMPGID" runat="server" />
<img id="imgsave" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Add" OnClick="btnSave_Click" />
<img id="img3" runat="server" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Label ID="Label1" runat="server" Text="Code" />
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="lblCodePrefix" runat="server" />
<asp:TextBox ID="txtCode" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Title" />
<asp:Label ID="Label7" runat="server" Text="Title" />
<asp:TextBox ID="txtTitle" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Admin Group" />
<asp:CheckBox ID="chkAdminGroup" runat="server" Text="Admin group" />
<asp:Label ID="Label6" runat="server" Text="Employee Group" />
<asp:Label ID="Label5" runat="server" Text="Group type" />
<telerik:RadComboBox ID="ddl_GroupType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_GroupType_IndexChanged"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" Text="Templates" />
<asp:ListBox ID="lsbTemplates" runat="server" SelectionMode="Multiple" />
</asp:Content>
