<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.ManualTimeSheet" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="btnSearch" OnClick="SearchAttendance_Click" />
<telerik:RadDatePicker ID="rdpToDateSearch" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label2" runat="server" />
<telerik:RadDatePicker ID="rdpFromDateSearch" runat="server"></telerik:RadDatePicker>
<asp:RadioButton ID="rbOwn" runat="server" GroupName="Whose" Text="rbOwn" OnCheckedChanged="rbOwn_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbTeam" runat="server" GroupName="Whose" Text="rbTeam" />
<asp:Label ID="Label1" runat="server" />
<div id="DivId" runat="server"></div>
<div id="divTeam" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<asp:RadioButton ID="rbFuncTeam" runat="server" GroupName="Team" Text="rbFuncTeam" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" GroupName="Team" Text="rbAdminTeam" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
<table><tr><td id="tdEmployee" runat="server"></td></tr></table>
<asp:RadioButton ID="rbAllEmployee" runat="server" GroupName="Team" Text="rbAllEmployee" OnCheckedChanged="rbAllEmployee_CheckedChanged" AutoPostBack="true" />
<telerik:RadComboBox ID="ddlEmployees" runat="server"></telerik:RadComboBox>
<telerik:RadButton ID="SubmitAtten" runat="server" OnClick="SubmitAttendance_Click"></telerik:RadButton>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridTeamAttendance" runat="server" OnItemCommand="GridTeamAttendance_ItemCommand" OnNeedDataSource="GridTeamAttendance_NeedDataSource" OnItemDataBound="GridTeamAttendance_ItemDataBound"></telerik:RadGrid>
</form></body></html>
