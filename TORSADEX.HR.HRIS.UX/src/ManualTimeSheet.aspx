<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.ManualTimeSheet" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="SearchAttendance_Click" />
<asp:Label ID="lblToDate" runat="server" Text="To" />To <telerik:RadDatePicker ID="rdpToDateSearch" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label2" runat="server" Text="From" />
<telerik:RadDatePicker ID="rdpFromDateSearch" runat="server"></telerik:RadDatePicker>
<asp:RadioButton ID="rbOwn" runat="server" GroupName="Whose" Text="My attendance" OnCheckedChanged="rbOwn_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbTeam" runat="server" GroupName="Whose" Text="Team" />
<asp:Label ID="Label1" runat="server" />
<div id="DivId" runat="server"></div>
<div id="divTeam" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<asp:RadioButton ID="rbFuncTeam" runat="server" GroupName="Team" Text="Functional team" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" GroupName="Team" Text="Administrative team" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
<table><tr><td id="tdEmployee" runat="server"></td></tr></table>
<asp:RadioButton ID="rbAllEmployee" runat="server" GroupName="Team" Text="All employees" OnCheckedChanged="rbAllEmployee_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="lblEmployees" runat="server" Text="Employee" />Employee <telerik:RadComboBox ID="ddlEmployees" runat="server"></telerik:RadComboBox>
<telerik:RadButton ID="SubmitAtten" runat="server" Text="Submit" OnClick="SubmitAttendance_Click"></telerik:RadButton>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridTeamAttendance" runat="server" AutoGenerateColumns="false" OnItemCommand="GridTeamAttendance_ItemCommand" OnNeedDataSource="GridTeamAttendance_NeedDataSource" OnItemDataBound="GridTeamAttendance_ItemDataBound"><MasterTableView DataKeyNames="MT_REQ_ID,MT_EMP_ID,MT_DATE,MT_IN,MT_OUT,MT_REMARKS,MT_STATUS,MT_CLP_ID,MT_WorkingFrom,MT_AvailLeave"><Columns><telerik:GridTemplateColumn UniqueName="CheckBoxTemplateColumn" HeaderText="Submit"><ItemTemplate><asp:CheckBox ID="chkH" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="MT_REQ_ID" UniqueName="MT_REQ_ID" HeaderText="" Display="false" /><telerik:GridBoundColumn DataField="MT_EMP_ID" UniqueName="MT_EMP_ID" HeaderText="" Display="false" /><telerik:GridBoundColumn DataField="EMPFULLNAME" UniqueName="EMPFULLNAME" HeaderText="Employee" /><telerik:GridBoundColumn DataField="MT_DATE" UniqueName="MT_DATE" HeaderText="Date" /><telerik:GridBoundColumn DataField="MT_DAY" UniqueName="MT_DAY" HeaderText="Day" /><telerik:GridTemplateColumn UniqueName="MT_WorkingFrom" HeaderText="Working from"><ItemTemplate><telerik:RadComboBox ID="ddlWorkingFrom" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlWorkingFrom_OnSelectedIndexChanged"></telerik:RadComboBox></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="MT_AvailLeave" HeaderText="Leave"><ItemTemplate><telerik:RadComboBox ID="ddlAvailLeave" runat="server"></telerik:RadComboBox></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="MT_DEPARTURE_DATE" HeaderText="Departure date"><ItemTemplate><asp:Label ID="lblDepartureDate" runat="server" Text='<%# Eval("MT_DEPARTURE_DATE") %>' /><telerik:RadDatePicker ID="rdpEditDepartureDate" runat="server" Visible="false"></telerik:RadDatePicker></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="MT_IN" HeaderText="Time in"><ItemTemplate><asp:Label ID="lblTimeIn" runat="server" Text='<%# Eval("MT_IN") %>' /><telerik:RadTimePicker ID="tpEditTimeIn" runat="server" Visible="false"></telerik:RadTimePicker></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="MT_OUT" HeaderText="Time out"><ItemTemplate><asp:Label ID="lblTimeOut" runat="server" Text='<%# Eval("MT_OUT") %>' /><telerik:RadTimePicker ID="tpEditTimeOut" runat="server" Visible="false"></telerik:RadTimePicker></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="MT_REMARKS" HeaderText="Remarks"><ItemTemplate><asp:Label ID="lblRemarks" runat="server" Text='<%# Eval("MT_REMARKS") %>' /><asp:TextBox ID="txtRemarksEdit" runat="server" Text='<%# Eval("MT_REMARKS") %>' Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="MT_STATUS" UniqueName="MT_STATUS" HeaderText="Status" /><telerik:GridTemplateColumn UniqueName="Action" HeaderText=""><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" CommandName="EditAtten" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdate" runat="server" CommandName="UpdateAtten" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancel" runat="server" CommandName="CancelAtten" AlternateText="Cancel" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</form></body></html>
