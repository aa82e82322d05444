<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Attendance" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" OnClick="SearchAttendance_Click" Text="btnSearch" />
<asp:RadioButton ID="rbBoth" runat="server" GroupName="Whose" Text="rbBoth" />
<asp:RadioButton ID="rbOwn" runat="server" GroupName="Whose" Checked="true" Text="rbOwn" OnCheckedChanged="rbOwn_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbTeam" runat="server" GroupName="Whose" Text="rbTeam" OnCheckedChanged="rbOwn_CheckedChanged" AutoPostBack="true" />
<telerik:RadDatePicker ID="rdpFromDateSearch" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdpToDateSearch" runat="server"></telerik:RadDatePicker>
<div id="divAllCri" runat="server"></div>
<table id="tbAttendance" runat="server"><tr><td></td></tr></table>
<asp:Repeater ID="rptMyAttendance" runat="server"><ItemTemplate><div><%# Eval("EA_DATE", "{0:dd-MMM-yyyy}") %> | <%# Eval("EA_DAY") %> | <%# Eval("EA_IN", "{0:HH:mm}") %> | <%# Eval("EA_OUT", "{0:HH:mm}") %> | <%# Eval("EA_WORK_HOURS") %> | <%# Eval("EA_REMARKS") %></div></ItemTemplate></asp:Repeater>
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<div id="DivId" runat="server"></div>
<div id="divTeam" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<asp:RadioButton ID="rbFuncTeam" runat="server" GroupName="Team" Checked="true" Text="rbFuncTeam" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" GroupName="Team" Text="rbAdminTeam" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
<table><tr><td id="tdEmployee" runat="server"></td></tr></table>
<asp:RadioButton ID="rbAllEmployee" runat="server" GroupName="Team" Text="rbAllEmployee" OnCheckedChanged="rbAllEmployee_CheckedChanged" AutoPostBack="true" />
<telerik:RadComboBox ID="ddlEmployees" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="ddl_SpeciField" runat="server" OnSelectedIndexChanged="ddl_SpeciField_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<table><tr><td id="lblspecified" runat="server"></td></tr></table>
<asp:Label ID="lblActualDataDdl" runat="server" />
<table><tr><td id="ddlspecified" runat="server"></td></tr></table>
<telerik:RadComboBox ID="ddl_ActualData" runat="server"></telerik:RadComboBox>
<asp:Label ID="dtfrom" runat="server" />
<telerik:RadDatePicker ID="rdpFromDate" runat="server"></telerik:RadDatePicker>
<asp:TextBox ID="txtFrom" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:Label ID="lblActualDataDd2" runat="server" />
<telerik:RadDatePicker ID="rdpToDate" runat="server"></telerik:RadDatePicker>
<asp:TextBox ID="txtTo" runat="server" />
<asp:Button ID="btnFilter" runat="server" Text="btnFilter" OnClick="btnFilter_Click" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridTeamAttendance" runat="server" OnItemCommand="GridTeamAttendance_ItemCommand" OnNeedDataSource="GridTeamAttendance_NeedDataSource" OnItemDataBound="GridTeamAttendance_ItemDataBound"></telerik:RadGrid>
</form></body></html>
