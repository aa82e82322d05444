<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_ManualAttendance" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HEmpId" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnViewReport" runat="server" Text="View Report" OnClick="btnViewReport_Click" />
To <telerik:RadDatePicker ID="rdp_ToDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label2" runat="server" />
From <telerik:RadDatePicker ID="rdp_FromDate" runat="server" AutoPostBack="true" OnSelectedDateChanged="rdp_FromDate_SelectedDateChanged"></telerik:RadDatePicker>
<asp:RadioButton ID="rbOwn" runat="server" Text="Own" OnCheckedChanged="rbOwn_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbTeam" runat="server" Text="Team" />
<asp:Label ID="Label1" runat="server" />
<asp:RadioButton ID="rbFuncTeam" runat="server" Text="Functional team" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" Text="Administrative team" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
Employee <telerik:RadComboBox ID="ddlEmployees" runat="server"></telerik:RadComboBox>
</asp:Content>
