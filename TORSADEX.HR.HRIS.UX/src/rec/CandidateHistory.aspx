<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.CandidateHistory" %>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="server">
<script type="text/javascript">
// A candidate's Edit (one candidate) and Bulk (the checked ones) open their actions, HistoryCandidateActions.aspx, with the URL the code builds
// (the code writes the call at the top of the form: these stand in the head).
function OpenSingleChangeWindow(url) { window.open(url, 'CandidateActions', 'width=800,height=600,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
function OpenBulkWindow(url) { window.open(url, 'CandidateActions', 'width=800,height=600,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
</script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="lblhidden" runat="server" />
<input type="hidden" id="hQualTag" runat="server" />
<input type="hidden" id="hExpTag" runat="server" />
<input type="hidden" id="hOtherTag" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<li id="liRel" runat="server"><img id="img1" runat="server" /></li>
<asp:LinkButton ID="btnSearchRelevence" runat="server" Text="Search relevence" OnClick="btnSearchRelevence_Click" />
<li id="liBulk" runat="server"><img id="img2" runat="server" /></li>
<asp:LinkButton ID="btnBulk" runat="server" Text="Bulk" OnClick="btnBulk_Click" />
<div id="divAllCri" runat="server"><asp:Label ID="Label3" runat="server" /></div>
Job positions <asp:ListBox ID="lsbJobPosition" runat="server" />
<asp:CheckBox ID="chkClosed" runat="server" OnCheckedChanged="chkClosedJob_CheckedChanged" AutoPostBack="true" Text="Closed" />
<asp:RadioButton ID="rdbAll" runat="server" Text="All" OnCheckedChanged="rdbAll_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rdbRecent" runat="server" Text="Recent" />
<asp:RadioButton ID="rdbInitial" runat="server" Text="Initial" />
Requests <telerik:RadComboBox ID="ddl_RequestRange" runat="server" OnSelectedIndexChanged="ddlRequestRange_SelectedIndexChanged" AutoPostBack="true"><telerik:RadComboBoxItem runat="server" Text="Today" Value="Today" /><telerik:RadComboBoxItem runat="server" Text="Yesterday" Value="Yesterday" /><telerik:RadComboBoxItem runat="server" Text="This Week" Value="This Week" /><telerik:RadComboBoxItem runat="server" Text="Last Week" Value="Last Week" /><telerik:RadComboBoxItem runat="server" Text="This Month" Value="This Month" /><telerik:RadComboBoxItem runat="server" Text="Last Month" Value="Last Month" /><telerik:RadComboBoxItem runat="server" Text="Date Range" Value="Date Range" /></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" Text="Request" />
<asp:ListBox ID="lsbRequest" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Applied on <telerik:RadComboBox ID="ddlApplyDate" runat="server" OnSelectedIndexChanged="ddlApplyDate_SelectedIndexChanged" AutoPostBack="true"><telerik:RadComboBoxItem runat="server" Text="Today" Value="Today" /><telerik:RadComboBoxItem runat="server" Text="Yesterday" Value="Yesterday" /><telerik:RadComboBoxItem runat="server" Text="This Week" Value="This Week" /><telerik:RadComboBoxItem runat="server" Text="Last Week" Value="Last Week" /><telerik:RadComboBoxItem runat="server" Text="This Month" Value="This Month" /><telerik:RadComboBoxItem runat="server" Text="Last Month" Value="Last Month" /><telerik:RadComboBoxItem runat="server" Text="Date Range" Value="Date Range" /></telerik:RadComboBox>
<table><tr><td id="tdDateRange" runat="server"></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
From <telerik:RadDatePicker ID="rdp_FromDate" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdp_ToDate" runat="server"></telerik:RadDatePicker>
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<table id="tbGrid" runat="server"><tr><td></td></tr></table>
<telerik:RadGrid ID="gvCandidateLocal" runat="server" AutoGenerateColumns="false" OnItemCommand="gvCandidateLocal_ItemCommand" OnNeedDataSource="gvCandidateLocal_NeedDataSource" OnItemDataBound="gvCandidateLocal_ItemDataBound"><MasterTableView DataKeyNames="CND_ID,CND_APPLICATIONSTATE,REQ_ID,CND_RATING,JD_ID,CND_NAME"></MasterTableView><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkCandidate" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="CND_ID" UniqueName="CND_ID" Display="false" /><telerik:GridBoundColumn DataField="CND_NAME" UniqueName="CND_NAME" HeaderText="Name" /><telerik:GridButtonColumn CommandName="EditCND" Text="Edit" UniqueName="EditCND" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" HeaderText="Job" /><telerik:GridBoundColumn DataField="CNDST_TITLE" UniqueName="CNDST_TITLE" HeaderText="Status" /><telerik:GridBoundColumn DataField="RAT_TITLE" UniqueName="RAT_TITLE" HeaderText="Rating" /><telerik:GridBoundColumn DataField="CND_APPLIEDON" UniqueName="CND_APPLIEDON" HeaderText="Applied On" /><telerik:GridBoundColumn DataField="CND_APPLICATIONSTATE" UniqueName="CND_APPLICATIONSTATE" Display="false" /><telerik:GridBoundColumn DataField="CNDST_COLOUR" UniqueName="CNDST_COLOUR" Display="false" /><telerik:GridBoundColumn DataField="REQ_ID" UniqueName="REQ_ID" Display="false" /><telerik:GridBoundColumn DataField="JD_ID" UniqueName="JD_ID" Display="false" /><telerik:GridBoundColumn DataField="CND_RATING" UniqueName="CND_RATING" Display="false" /><telerik:GridBoundColumn DataField="CND_REFERREDBY" UniqueName="CND_REFERREDBY" Display="false" /><telerik:GridBoundColumn DataField="CND_TEST_DATE" UniqueName="CND_TEST_DATE" Display="false" /><telerik:GridBoundColumn DataField="CND_SCORE" UniqueName="CND_SCORE" Display="false" /><telerik:GridBoundColumn DataField="CND_SUMMARY" UniqueName="CND_SUMMARY" Display="false" /><telerik:GridBoundColumn DataField="CND_INTERVIEW" UniqueName="CND_INTERVIEW" Display="false" /><telerik:GridBoundColumn DataField="CND_TECHAREA_EXP" UniqueName="CND_TECHAREA_EXP" Display="false" /></Columns></telerik:RadGrid>
</asp:Content>
