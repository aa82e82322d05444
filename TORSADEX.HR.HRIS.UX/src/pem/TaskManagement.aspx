<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.TaskManagement" %>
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
<asp:LinkButton ID="btnSearchRelevence" runat="server" Text="Search by Relevance" OnClick="btnSearchRelevence_Click" />
<li id="liBulk" runat="server"><img id="img2" runat="server" /></li>
<asp:LinkButton ID="btnBulk" runat="server" Text="Bulk Action" OnClick="btnBulk_Click" />
<div id="divAllCri" runat="server"></div>
<asp:RadioButton ID="rbFuncTeam" runat="server" Text="Functional Team" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" Text="Admin Team" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAllEmployee" runat="server" Text="All Employees" OnCheckedChanged="rbAllEmployee_CheckedChanged" AutoPostBack="true" />
<asp:HiddenField ID="hfIsAdminUser" runat="server" />
<asp:CheckBox ID="chkClosed" runat="server" OnCheckedChanged="chkClosedJob_CheckedChanged" AutoPostBack="true" Text="Closed" />
<asp:RadioButton ID="rdbAll" runat="server" Text="All" />
<asp:RadioButton ID="rdbRecent" runat="server" Text="Recent" />
<asp:RadioButton ID="rdbInitial" runat="server" Text="Initial" />
Requests <asp:DropDownList ID="ddlRequestRange" runat="server" OnSelectedIndexChanged="ddlRequestRange_SelectedIndexChanged" AutoPostBack="true" />
<asp:Label ID="Label2" runat="server" Text="Requests" />
<asp:ListBox ID="lsbRequest" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Apply Date" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Applied on <asp:DropDownList ID="ddlApplyDate" runat="server" OnSelectedIndexChanged="ddlApplyDate_SelectedIndexChanged" AutoPostBack="true" />
<table><tr><td id="tdDateRange" runat="server"></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
From <telerik:RadDatePicker ID="rdp_FromDate" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdp_ToDate" runat="server"></telerik:RadDatePicker>
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<table id="tbGrid" runat="server"><tr><td></td></tr></table>
<telerik:RadGrid ID="gvCandidateLocal" runat="server" AutoGenerateColumns="false" OnItemCommand="gvCandidateLocal_ItemCommand" OnNeedDataSource="gvCandidateLocal_NeedDataSource" OnItemDataBound="gvCandidateLocal_ItemDataBound"><MasterTableView><Columns><telerik:GridBoundColumn UniqueName="EMPFULLNAME" DataField="EMPFULLNAME" HeaderText="Employee" /><telerik:GridBoundColumn UniqueName="TS_START_DATE" DataField="TS_START_DATE" HeaderText="Start Date" DataFormatString="{0:dd-MMM-yyyy}" /><telerik:GridBoundColumn UniqueName="TS_ACTIVITY" DataField="TS_ACTIVITY" HeaderText="Activity" /><telerik:GridBoundColumn UniqueName="TS_TASK" DataField="TS_TASK" HeaderText="Task" /><telerik:GridBoundColumn UniqueName="TS_DURATION" DataField="TS_DURATION" HeaderText="Duration" /><telerik:GridBoundColumn UniqueName="CLI_TITLE" DataField="CLI_TITLE" HeaderText="Client" /><telerik:GridBoundColumn UniqueName="TPD_TITLE" DataField="TPD_TITLE" HeaderText="Product" /><telerik:GridBoundColumn UniqueName="TPR_TITLE" DataField="TPR_TITLE" HeaderText="Project" /><telerik:GridBoundColumn UniqueName="WRK_TITLE" DataField="WRK_TITLE" HeaderText="Working Mode" /><telerik:GridBoundColumn UniqueName="TS_COMMENT" DataField="TS_COMMENT" HeaderText="Comment" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
