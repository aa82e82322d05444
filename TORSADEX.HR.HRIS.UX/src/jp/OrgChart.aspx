<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.jp.OrgChart" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" />
<table><tr id="trDpt" runat="server"><td></td></tr></table>
Department <telerik:RadComboBox ID="ddlDepartments" runat="server"></telerik:RadComboBox>
Grade <telerik:RadComboBox ID="ddlEmployeeGrade" runat="server"></telerik:RadComboBox>
<table><tr id="trHrchy" runat="server"><td></td></tr></table>
Hierarchy level from <telerik:RadComboBox ID="ddlHierarchylevelfrom" runat="server"></telerik:RadComboBox>
to <telerik:RadComboBox ID="ddlHierarchylevelto" runat="server"></telerik:RadComboBox>
<table><tr id="trTeamAndJobTitle" runat="server"><td></td></tr></table>
<table><tr><td id="tdJobTitle" runat="server"></td></tr></table>
<table><tr><td id="tdDdlJobTitle" runat="server"></td></tr></table>
Job title <telerik:RadComboBox ID="ddlJobTitle" runat="server"></telerik:RadComboBox>
<table><tr><td id="tdTeam" runat="server"></td></tr></table>
<asp:RadioButton ID="rdbFunc" runat="server" Text="Functional" />
<asp:RadioButton ID="rdbAdmin" runat="server" Text="Administrative" />
</asp:Content>
