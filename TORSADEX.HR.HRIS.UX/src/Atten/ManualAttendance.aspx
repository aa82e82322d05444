<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ManualAttendance" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="SearchAttendance_Click" />
<div id="divbackbutton" runat="server"></div>
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:RadioButton ID="rbBoth" runat="server" Text="Both" />
<asp:RadioButton ID="rbOwn" runat="server" Text="Own" />
<asp:RadioButton ID="rbTeam" runat="server" Text="Team" />
From <telerik:RadDatePicker ID="rdpFromDateSearch" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdpToDateSearch" runat="server"></telerik:RadDatePicker>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<div id="divTeam" runat="server"></div>
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<div id="divAllCri" runat="server"></div>
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label19" runat="server" />
<asp:RadioButton ID="rbFuncTeam" runat="server" GroupName="Team" Text="Functional Team" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" GroupName="Team" Text="Admin Team" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAllEmployee" runat="server" GroupName="Team" Text="All Employees" OnCheckedChanged="rbAllEmployee_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label2" runat="server" Text="Employees" />
<asp:ListBox ID="lsbEmployee" runat="server" SelectionMode="Multiple" />
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<div id="divExport" runat="server"></div>
<asp:LinkButton ID="btnWordExport" runat="server" Text="Word" OnClick="btnWordExport_Click" />
<asp:LinkButton ID="btnExcelExport" runat="server" Text="Excel" OnClick="btnExcelExport_Click" />
<asp:LinkButton ID="btnCsvExport" runat="server" Text="CSV" OnClick="btnCsvExport_Click" />
<asp:LinkButton ID="btnPdfExport" runat="server" Text="PDF" OnClick="btnPdfExport_Click" />
<telerik:RadGrid ID="GridManualAttendance" AutoGenerateColumns="false" runat="server" OnItemCommand="GridManualAttendance_ItemCommand" OnNeedDataSource="GridManualAttendance_NeedDataSource" OnItemDataBound="GridManualAttendance_ItemDataBound"><MasterTableView DataKeyNames="ASS_ID,EMP_ID,LT_ID,ATD_LATE_IN,CLP_ID,ATS_ID,ATD_DISASTER_TAG,ATD_LATEIN_ALLOWED,ATD_EARLYOUT_ALLOWED"><Columns><telerik:GridBoundColumn DataField="EMPFULLNAME" UniqueName="EMPFULLNAME" HeaderText="Employee" /><telerik:GridBoundColumn DataField="ATD_SCHEDULE_DATE" UniqueName="ATD_SCHEDULE_DATE" HeaderText="Date" DataFormatString="{0:yyyy-MM-dd}" /><telerik:GridTemplateColumn UniqueName="ATD_ACTUAL_ARRIVAL_TIME" HeaderText="Arrival Time"><ItemTemplate><asp:Label ID="lblEmpTimeIn" runat="server" Text='<%# Eval("ATD_ACTUAL_ARRIVAL_TIME") %>' /><telerik:RadTimePicker ID="tpEmpEditTimeIn" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ATD_ACTUAL_DEPARTURE_TIME" HeaderText="Departure Time"><ItemTemplate><asp:Label ID="lblEmpTimeOut" runat="server" Text='<%# Eval("ATD_ACTUAL_DEPARTURE_TIME") %>' /><telerik:RadTimePicker ID="tpEmpEditTimeOut" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="LT_ID" HeaderText="Leave Type"><ItemTemplate><asp:Label ID="lblLeaveType" runat="server" Text='<%# Eval("LT_DESCRIPTION") %>' /><telerik:RadComboBox ID="ddlEditLeaveType" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ATD_LATE_IN" HeaderText="Late In"><ItemTemplate><asp:Label ID="lblLate" runat="server" Text='<%# Eval("ATD_LATE_IN") %>' /><telerik:RadComboBox ID="ddlEditLate" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ATD_REMARKS" HeaderText="Remarks"><ItemTemplate><asp:Label ID="lblRemarks" runat="server" Text='<%# Eval("ATD_REMARKS") %>' /><asp:TextBox ID="txtRemarksEdit" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" CommandName="EditAtten" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdate" runat="server" CommandName="UpdateAtten" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancel" runat="server" CommandName="CancelAtten" AlternateText="Cancel" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
