<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.RandomFeedBack" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="lblhidden" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<input type="hidden" id="hCTP_ID" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnsubmit" runat="server" OnClick="btnSubmit_Click" Text="Submit" />
<li id="liSendMail" runat="server"><img id="img2" runat="server" /></li>
<asp:LinkButton ID="btnSendMail" runat="server" Text="Send Mail" OnClick="btnSendMail_Click" />
<img id="img1" runat="server" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="Export" />
<div id="divExport" runat="server"></div>
<asp:LinkButton ID="btnWordExport" runat="server" Text="Word" OnClick="btnWordExport_Click" />
<asp:LinkButton ID="btnExcelExport" runat="server" Text="Excel" OnClick="btnExcelExport_Click" />
<asp:LinkButton ID="btnCsvExport" runat="server" Text="CSV" OnClick="btnCsvExport_Click" />
<asp:LinkButton ID="btnPdfExport" runat="server" Text="PDF" OnClick="btnPdfExport_Click" />
<div id="divAllCri" runat="server"><asp:Label ID="Label19" runat="server" /></div>
<asp:RadioButton ID="rbFuncTeam" runat="server" Text="Functional team" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" Text="Administrative team" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAllEmp" runat="server" Text="All employees" OnCheckedChanged="rbAllEmp_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label14" runat="server" />
Shift <asp:DropDownList ID="ddlShift" runat="server" />
<asp:Label ID="Label2" runat="server" />
Employees <asp:ListBox ID="lsbEmployee" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Period <asp:DropDownList ID="ddlApplyDate" runat="server" OnSelectedIndexChanged="ddlApplyDate_SelectedIndexChanged" AutoPostBack="true" />
<table><tr><td id="tdDateRange" runat="server"></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
From <telerik:RadDatePicker ID="rdp_FromDate" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdp_ToDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label10" runat="server" />
<asp:CheckBox ID="chk_imported" runat="server" Text="Imported" />
<asp:Label ID="lbl_SubHead" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label8" runat="server" />
Change shift to <asp:DropDownList ID="ddlChangeShift" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:CheckBox ID="chkLateInAllowed" runat="server" Text="Late in allowed" />
Grace time in <telerik:RadTimePicker ID="rtpGraceTimeIn" runat="server"></telerik:RadTimePicker>
<asp:Label ID="Label5" runat="server" />
<asp:CheckBox ID="chkEarlyOutAllowed" runat="server" Text="Early out allowed" />
Grace time out <telerik:RadTimePicker ID="rtpGraceTimeOut" runat="server"></telerik:RadTimePicker>
<asp:LinkButton ID="Btn_ApplyAll" runat="server" OnClick="Btn_ApplyAll_Click" Text="Apply to all" />
<asp:LinkButton ID="Btn_Apply" runat="server" Text="Apply" />
<asp:Label ID="Label9" runat="server" />
Disaster <asp:DropDownList ID="ddlDisaster" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="Label7" runat="server" />
Remarks <asp:TextBox ID="txt_Remarks" runat="server" />
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<table id="tbGrid" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label22" runat="server" />
<asp:Label ID="Label17" runat="server" />
<asp:Label ID="Label18" runat="server" />
Subject <asp:TextBox ID="txtSubject" runat="server" />
<asp:Label ID="lblMood" runat="server" />
<asp:Label ID="Label20" runat="server" />
Mood <telerik:RadComboBox ID="ddlMoodfb" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label13" runat="server" />
<asp:Label ID="Label21" runat="server" />
Type <telerik:RadComboBox ID="ddlTypefb" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="Label12" runat="server" />
<table><tr><td id="td1" runat="server"></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Date <telerik:RadDatePicker ID="dtfb" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label15" runat="server" />
<asp:Label ID="Label16" runat="server" />
Message <asp:TextBox ID="txtMsg" runat="server" />
<telerik:RadGrid ID="GridSchAttendance" runat="server" OnItemCommand="GridSchAttendance_ItemCommand" OnNeedDataSource="GridSchAttendance_NeedDataSource" OnItemDataBound="GridSchAttendance_ItemDataBound" AutoGenerateColumns="false"><MasterTableView DataKeyNames="CLP_ID,EMP_ID,ASS_ID,ATS_ID" AutoGenerateColumns="false"><Columns><telerik:GridTemplateColumn UniqueName="CheckBoxTemplateColumn" HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EMPFULLNAME" UniqueName="EMPFULLNAME" HeaderText="Employee" /><telerik:GridBoundColumn DataField="ATD_SCHEDULE_DATE" UniqueName="ATD_SCHEDULE_DATE" HeaderText="Date" DataFormatString="{0:yyyy-MM-dd}" /><telerik:GridTemplateColumn UniqueName="ATS_ID" HeaderText="Shift"><ItemTemplate><asp:Label ID="lblShift" runat="server" Text='<%# Eval("ATS_SHORT_DESC") %>' /><telerik:RadComboBox ID="ddlEditShift" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ATD_GRACE_TIMEIN" HeaderText="Grace time in"><ItemTemplate><telerik:RadTimePicker ID="tpEditTimeIn" runat="server" DbSelectedDate='<%# Eval("ATD_GRACE_TIMEIN") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ATD_GRACE_TIMEOUT" HeaderText="Grace time out"><ItemTemplate><telerik:RadTimePicker ID="tpEditTimeOut" runat="server" DbSelectedDate='<%# Eval("ATD_GRACE_TIMEOUT") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ATD_LATEIN_ALLOWED" HeaderText="Late in allowed"><ItemTemplate><asp:CheckBox ID="chkEditLateInAllowed" runat="server" Checked='<%# Convert.ToString(Eval("ATD_LATEIN_ALLOWED")) == "1" %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ATD_EARLYOUT_ALLOWED" HeaderText="Early out allowed"><ItemTemplate><asp:CheckBox ID="chkEditEarlyoutAllowed" runat="server" Checked='<%# Convert.ToString(Eval("ATD_EARLYOUT_ALLOWED")) == "1" %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ATD_REMARKS" HeaderText="Remarks"><ItemTemplate><asp:Label ID="lblRemarks" runat="server" Text='<%# Eval("ATD_REMARKS") %>' /><asp:TextBox ID="txtRemarksEdit" runat="server" Text='<%# Eval("ATD_REMARKS") %>' Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" CommandName="EditSch" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdate" runat="server" CommandName="UpdateSch" AlternateText="Save" Visible="false" /><asp:ImageButton ID="lnkCancel" runat="server" CommandName="CancelSch" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDelete" runat="server" CommandName="DeleteSch" AlternateText="Delete" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
