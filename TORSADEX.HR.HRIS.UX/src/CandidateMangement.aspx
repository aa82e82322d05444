<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.CandidateMangement" %>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="server">
<script type="text/javascript">
// The search opens the action history (ActionHistory.aspx) in a window; the code writes the call at the top of the form, so this stands in the head.
function openMyModal(url) { window.open(url, 'ActionHistory', 'width=800,height=500,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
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
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<img id="img1" runat="server" />
<asp:LinkButton ID="btnSearchRelevence" runat="server" Text="Search by Relevance" OnClick="btnSearchRelevence_Click" />
<img id="img2" runat="server" />
<asp:LinkButton ID="btnBulk" runat="server" Text="Bulk Search" OnClick="btnBulk_Click" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="lbl_JobDescription" runat="server" Text="Job request" />
<asp:DropDownList ID="ddlJobRequest" runat="server" />
<asp:CheckBox ID="chkClosed" runat="server" OnCheckedChanged="chkClosed_Advance_CheckedChanged" AutoPostBack="true" Text="Include Closed Requests" />
<asp:Label ID="Label1" runat="server" Text="Applied on" />
<asp:DropDownList ID="ddlApplyDate" runat="server" OnSelectedIndexChanged="ddlApplyDate_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Text="Today" Value="Today" /><asp:ListItem Text="Yesterday" Value="Yesterday" /><asp:ListItem Text="This Week" Value="This Week" /><asp:ListItem Text="Last Week" Value="Last Week" /><asp:ListItem Text="This Month" Value="This Month" /><asp:ListItem Text="Last Month" Value="Last Month" /><asp:ListItem Text="Date Range" Value="Date Range" /></asp:DropDownList>
<table><tr><td id="tdDateRange" runat="server"></td></tr></table>
From <telerik:RadDatePicker ID="rdp_FromDate" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdp_ToDate" runat="server"></telerik:RadDatePicker>
<asp:ImageButton ID="imgQual" runat="server" AlternateText="Show qualification" />
<table id="tbQual" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lbl_Qualification" runat="server" Text="Qualification" />
<asp:DropDownList ID="ddlQualification" runat="server" />
<asp:Label ID="lblGpa" runat="server" Text="GPA" />
<asp:TextBox ID="txtGpa" runat="server" />
<asp:Label ID="lbl_Institute" runat="server" Text="Institute" />
<asp:DropDownList ID="ddlInstitute" runat="server" />
<asp:ImageButton ID="imgExp" runat="server" AlternateText="Show experience" />
<table id="tbExp" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lbl_Experience" runat="server" Text="Experience (years)" />
<asp:DropDownList ID="rdc_Exp" runat="server" />
Experience (years) <telerik:RadNumericTextBox ID="txt_Experince" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_chkexp" runat="server" />
<asp:CheckBox ID="Chk_Exp" runat="server" Text="Filter by experience" />
<asp:Label ID="lbl_JobTitle" runat="server" Text="Job title" />
<asp:DropDownList ID="ddlJobTitle" runat="server" />
<asp:Label ID="lblIndustry" runat="server" Text="Industry" />
<asp:TextBox ID="txtIndustry" runat="server" />
<asp:ImageButton ID="imgOther" runat="server" AlternateText="Show other criteria" />
<table id="tbOther" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lbl_AppStatus" runat="server" Text="Application status" />
<asp:DropDownList ID="ddlApplicationState" runat="server"><asp:ListItem Text="Please Select" Value="0" /><asp:ListItem Text="Short listed" Value="3" /><asp:ListItem Text="Rejected" Value="4" /><asp:ListItem Text="Reviewed" Value="5" /><asp:ListItem Text="Not Suitable" Value="6" /><asp:ListItem Text="Future Interest" Value="7" /><asp:ListItem Text="Being Processed" Value="8" /></asp:DropDownList>
<asp:Label ID="Label2" runat="server" Text="Rating" />
<asp:DropDownList ID="ddlRating" runat="server" />
<asp:Label ID="lblSalayForm" runat="server" Text="Salary from" />
<telerik:RadNumericTextBox ID="txtSalaryFrom" runat="server"></telerik:RadNumericTextBox>
to <telerik:RadNumericTextBox ID="txtSalaryTo" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lblCanName" runat="server" Text="Name" />
<asp:TextBox ID="txtCanName" runat="server" />
<asp:Label ID="lblCanEmail" runat="server" Text="Email" />
<asp:TextBox ID="txtCanEmail" runat="server" />
<asp:Label ID="lbl_Gender" runat="server" Text="Gender" />
<asp:DropDownList ID="ddlGender" runat="server" />
<asp:Label ID="lblAge" runat="server" Text="Age" />
<telerik:RadNumericTextBox ID="txtAge" runat="server"></telerik:RadNumericTextBox>
<telerik:RadGrid ID="gvCandidateLocal" runat="server" AutoGenerateColumns="false" OnItemCommand="gvCandidateLocal_ItemCommand" OnNeedDataSource="gvCandidateLocal_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="CND_ID" UniqueName="CND_ID" Display="false" /><telerik:GridBoundColumn DataField="CND_NAME" UniqueName="CND_NAME" HeaderText="Name" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" HeaderText="Job" /><telerik:GridBoundColumn DataField="STATUS" UniqueName="STATUS" HeaderText="Status" /><telerik:GridBoundColumn DataField="CND_EMAIL" UniqueName="CND_EMAIL" HeaderText="Email" /><telerik:GridBoundColumn DataField="CND_APPLIEDON" UniqueName="CND_APPLIEDON" HeaderText="Applied On" /><telerik:GridButtonColumn UniqueName="Download" CommandName="Download" Text="Download CV" /></Columns></telerik:RadGrid>
</asp:Content>
