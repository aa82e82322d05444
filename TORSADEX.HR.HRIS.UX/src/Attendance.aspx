<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Attendance" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" OnClick="SearchAttendance_Click" Text="Search" />
<asp:RadioButton ID="rbBoth" runat="server" GroupName="Whose" Text="Both" />
<asp:RadioButton ID="rbOwn" runat="server" GroupName="Whose" Checked="true" Text="My attendance" OnCheckedChanged="rbOwn_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbTeam" runat="server" GroupName="Whose" Text="Team" OnCheckedChanged="rbOwn_CheckedChanged" AutoPostBack="true" />
From <telerik:RadDatePicker ID="rdpFromDateSearch" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdpToDateSearch" runat="server"></telerik:RadDatePicker>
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
<asp:RadioButton ID="rbFuncTeam" runat="server" GroupName="Team" Checked="true" Text="Functional team" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" GroupName="Team" Text="Administrative team" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
<table><tr><td id="tdEmployee" runat="server"></td></tr></table>
<asp:RadioButton ID="rbAllEmployee" runat="server" GroupName="Team" Text="All employees" OnCheckedChanged="rbAllEmployee_CheckedChanged" AutoPostBack="true" />
Employee <telerik:RadComboBox ID="ddlEmployees" runat="server"></telerik:RadComboBox>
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
<asp:Button ID="btnFilter" runat="server" Text="Filter" OnClick="btnFilter_Click" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridTeamAttendance" runat="server" OnItemCommand="GridTeamAttendance_ItemCommand" OnNeedDataSource="GridTeamAttendance_NeedDataSource" OnItemDataBound="GridTeamAttendance_ItemDataBound" AutoGenerateColumns="false" ShowFooter="true"><MasterTableView DataKeyNames="CLP_ID,EMP_ID" AutoGenerateColumns="false" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="EMP_ID" HeaderText="Employee"><ItemTemplate><asp:Label ID="lblEmpId" runat="server" Text='<%# Eval("EMPFULLNAME") %>' /><telerik:RadComboBox ID="ddlEditEmpId" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddEmpId" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EA_DATE" HeaderText="Date"><ItemTemplate><asp:Label ID="lblDate" runat="server" Text='<%# Eval("EA_DATE", "{0:yyyy-MM-dd}") %>' /><telerik:RadDatePicker ID="rdpEditDate" runat="server" DbSelectedDate='<%# Eval("EA_DATE") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="rdpAddDate" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EA_DEPARTURE_DATE" HeaderText="Departure date"><ItemTemplate><asp:Label ID="lblDepartureDate" runat="server" Text='<%# Eval("EA_DEPARTURE_DATE", "{0:yyyy-MM-dd}") %>' /><telerik:RadDatePicker ID="rdpEditDepartureDate" runat="server" DbSelectedDate='<%# Eval("EA_DEPARTURE_DATE") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="rdpAddDepartureDate" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EA_IN" HeaderText="Time in"><ItemTemplate><asp:Label ID="lblTimeIn" runat="server" Text='<%# Eval("EA_IN", "{0:HH:mm}") %>' /><telerik:RadTimePicker ID="tpEditTimeIn" runat="server" DbSelectedDate='<%# Eval("EA_IN") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTimePicker ID="tpAddTimeIn" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EA_OUT" HeaderText="Time out"><ItemTemplate><asp:Label ID="lblTimeOut" runat="server" Text='<%# Eval("EA_OUT", "{0:HH:mm}") %>' /><telerik:RadTimePicker ID="tpEditTimeOut" runat="server" DbSelectedDate='<%# Eval("EA_OUT") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTimePicker ID="tpAddTimeOut" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EA_REMARKS" HeaderText="Remarks"><ItemTemplate><asp:Label ID="lblRemarks" runat="server" Text='<%# Eval("EA_REMARKS") %>' /><asp:TextBox ID="txtRemarksEdit" runat="server" Text='<%# Eval("EA_REMARKS") %>' Visible="false" /></ItemTemplate><FooterTemplate><asp:TextBox ID="txtRemarksAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" CommandName="EditAtten" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdate" runat="server" CommandName="UpdateAtten" AlternateText="Save" Visible="false" /><asp:ImageButton ID="lnkCancel" runat="server" CommandName="CancelAtten" AlternateText="Cancel" Visible="false" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAdd" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</form></body></html>
