<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.CandidateSearch" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<script type="text/javascript">
// Basic search (ab) and Advanced search (aa) switch the criteria shown: lblhidden takes 0 or 1, which the search reads,
// and the tables and the links' colours are set as the code keeps them on each post back (MaintainStateOfSearch).
function ShowSearch(v) {
    var p = 'ctl00_ContentPlaceHolder1_', a = v == '1';
    document.getElementById(p + 'lblhidden').value = v;
    document.getElementById(p + 'AdvanceSearch').style.display = a ? '' : 'none';
    document.getElementById(p + 'BasicSearch').style.display = a ? 'none' : '';
    document.getElementById(p + 'aa').style.color = a ? '#FE9A15' : '#000000';
    document.getElementById(p + 'ab').style.color = a ? '#000000' : '#FE9A15';
    return false;
}
</script>
<input type="hidden" id="lblhidden" runat="server" value="0" />
<a id="ab" runat="server" href="#" onclick="return ShowSearch('0');">Basic search</a>
<a id="aa" runat="server" href="#" onclick="return ShowSearch('1');">Advanced search</a>
<table id="BasicSearch" runat="server"><tr><td>
<asp:Label ID="lbl_jobrequest" runat="server" />
<asp:Label ID="lbl_asjob" runat="server" Text="Job request" />
<telerik:RadComboBox ID="Basic_jobRequest" runat="server"></telerik:RadComboBox>
<asp:CheckBox ID="Basic_Chkclosed" runat="server" Text="Closed" AutoPostBack="true" OnCheckedChanged="chkclosed_Basic_CheckedChanged" />
<asp:Label ID="lbl_qul" runat="server" Text="Qualification" />
<telerik:RadComboBox ID="Basic_Qualification" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_BasicAppStatus" runat="server" Text="Application status" />
<telerik:RadComboBox ID="Basic_AppStatus" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Short listed" Value="3" /><telerik:RadComboBoxItem runat="server" Text="Rejected" Value="4" /><telerik:RadComboBoxItem runat="server" Text="Reviewed" Value="5" /><telerik:RadComboBoxItem runat="server" Text="Not Suitable" Value="6" /><telerik:RadComboBoxItem runat="server" Text="Future Interest" Value="7" /><telerik:RadComboBoxItem runat="server" Text="Being Processed" Value="8" /></telerik:RadComboBox>
<asp:Label ID="lbl_basicExp" runat="server" Text="Experience" />
<telerik:RadComboBox ID="Basic_Exp" runat="server"><telerik:RadComboBoxItem runat="server" Text="Exactly" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Starting" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Up to" Value="2" /></telerik:RadComboBox>
<telerik:RadNumericTextBox ID="Basic_Exptxt" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_basicSpacific" runat="server" />
<asp:CheckBox ID="Basic_Chk" runat="server" Text="Relevant experience" />
</td></tr></table>
<table id="AdvanceSearch" runat="server"><tr><td>
<asp:Label ID="lbl_JobDescription" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Job request" />
<telerik:RadComboBox ID="rdc_JobRequest" runat="server"></telerik:RadComboBox>
<asp:CheckBox ID="chkClosed" runat="server" OnCheckedChanged="chkClosed_Advance_CheckedChanged" AutoPostBack="true" Text="Closed" />
<asp:Label ID="lbl_Qualification" runat="server" Text="Qualification" />
<telerik:RadComboBox ID="rdc_Qualification" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblGpa" runat="server" Text="GPA" />
<telerik:RadTextBox ID="txtGpa" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_Institute" runat="server" Text="Institute" />
<telerik:RadComboBox ID="rdc_Institute" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Experience" runat="server" Text="Experience" />
<telerik:RadComboBox ID="rdc_Exp" runat="server"><telerik:RadComboBoxItem runat="server" Text="Exactly" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Starting" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Up to" Value="2" /></telerik:RadComboBox>
<telerik:RadNumericTextBox ID="txt_Experince" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_chkexp" runat="server" />
<asp:CheckBox ID="Chk_Exp" runat="server" Text="Relevant experience" />
<asp:Label ID="lbl_JobTitle" runat="server" Text="Job title" />
<telerik:RadComboBox ID="rdc_JobTitle" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblIndustry" runat="server" Text="Industry" />
<telerik:RadTextBox ID="txtIndustry" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_AppStatus" runat="server" Text="Application status" />
<telerik:RadComboBox ID="rdc_ApplicationState" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Short listed" Value="3" /><telerik:RadComboBoxItem runat="server" Text="Rejected" Value="4" /><telerik:RadComboBoxItem runat="server" Text="Reviewed" Value="5" /><telerik:RadComboBoxItem runat="server" Text="Not Suitable" Value="6" /><telerik:RadComboBoxItem runat="server" Text="Future Interest" Value="7" /><telerik:RadComboBoxItem runat="server" Text="Being Processed" Value="8" /></telerik:RadComboBox>
<asp:Label ID="lbl_Gender" runat="server" Text="Gender" />
<telerik:RadComboBox ID="rdc_Gender" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblAge" runat="server" Text="Age" />
<telerik:RadNumericTextBox ID="txtAge" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lblSalayForm" runat="server" Text="Salary from" />
<telerik:RadNumericTextBox ID="txtSalaryFrom" runat="server"></telerik:RadNumericTextBox>
to <telerik:RadNumericTextBox ID="txtSalaryTo" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lblCanName" runat="server" Text="Candidate name" />
<telerik:RadTextBox ID="txtCanName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblCanEmail" runat="server" Text="Candidate email" />
<telerik:RadTextBox ID="txtCanEmail" runat="server"></telerik:RadTextBox>
</td></tr></table>
<table id="RadioButtonTable" runat="server"><tr><td></td></tr></table>
<asp:RadioButton ID="rdbLocal" runat="server" GroupName="Source" Checked="true" Text="Local" OnCheckedChanged="rdbLocal_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rdbOnline" runat="server" GroupName="Source" Text="Online" OnCheckedChanged="rdbOnline_CheckedChanged" AutoPostBack="true" />
<asp:Button ID="btnSearch" runat="server" OnClick="Search_Click" Text="Search" />
<asp:Button ID="btnDownloadAll" runat="server" Text="Download all" OnClick="btnDownloadAll_Click" />
<table id="tblCandStatus" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblChangeApplication" runat="server" Text="Change application status" />
<telerik:RadComboBox ID="rdc_ApplicationStatus" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Short listed" Value="3" /><telerik:RadComboBoxItem runat="server" Text="Rejected" Value="4" /><telerik:RadComboBoxItem runat="server" Text="Reviewed" Value="5" /><telerik:RadComboBoxItem runat="server" Text="Not Suitable" Value="6" /><telerik:RadComboBoxItem runat="server" Text="Future Interest" Value="7" /><telerik:RadComboBoxItem runat="server" Text="Being Processed" Value="8" /></telerik:RadComboBox>
<asp:Button ID="btnApply" runat="server" Text="Apply" OnClick="btnApply_Click" />
<asp:Label ID="lblRating" runat="server" Text="Rating" />
<telerik:RadComboBox ID="rdcRating" runat="server"></telerik:RadComboBox>
<asp:Button ID="btnRating" runat="server" Text="Rating" OnClick="btnRating_Click" />
<asp:Label ID="lblTotalApplications" runat="server" />
<telerik:RadGrid ID="gvCandidateLocal" runat="server" AutoGenerateColumns="false" OnItemCommand="gvCandidateLocal_ItemCommand" OnNeedDataSource="gvCandidateLocal_NeedDataSource"><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkCandidateDownload" runat="server" /><asp:CheckBox ID="chkStatus" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="CND_ID" UniqueName="CND_ID" Display="false" /><telerik:GridBoundColumn DataField="CND_NAME" UniqueName="CND_NAME" HeaderText="Name" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" HeaderText="Job" /><telerik:GridBoundColumn DataField="STATUS" UniqueName="STATUS" HeaderText="Status" /><telerik:GridBoundColumn DataField="CND_EMAIL" UniqueName="CND_EMAIL" HeaderText="Email" /><telerik:GridBoundColumn DataField="CND_APPLIEDON" UniqueName="CND_APPLIEDON" HeaderText="Applied On" /><telerik:GridBoundColumn DataField="SCH_ID" UniqueName="SCH_ID" Display="false" /><telerik:GridBoundColumn DataField="CND_APPLICATIONSTATE" UniqueName="CND_APPLICATIONSTATE" Display="false" /><telerik:GridButtonColumn UniqueName="Download" CommandName="Download" Text="Download CV" /></Columns></telerik:RadGrid>
<telerik:RadGrid ID="gvCandidateOnline" runat="server" OnItemCommand="gvCandidateOnline_ItemCommand" OnNeedDataSource="gvCandidateOnline_NeedDataSource" AutoGenerateColumns="false"><MasterTableView DataKeyNames="JobApp_sID" AutoGenerateColumns="false"><Columns><telerik:GridTemplateColumn UniqueName="Select" HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkCandidateDownload" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="JobApp_sID" UniqueName="JobApp_sID" HeaderText="Application" Display="false" /><telerik:GridBoundColumn DataField="JobApp_JS_sName" UniqueName="JobApp_JS_sName" HeaderText="Name" /><telerik:GridBoundColumn DataField="JobApp_JS_sEmailAddress" UniqueName="JobApp_JS_sEmailAddress" HeaderText="Email" /><telerik:GridBoundColumn DataField="JobApp_JS_Qualification_sTitle" UniqueName="JobApp_JS_Qualification_sTitle" HeaderText="Qualification" /><telerik:GridBoundColumn DataField="JobApp_JE_sTotalExperienceYears" UniqueName="JobApp_JE_sTotalExperienceYears" HeaderText="Total experience" /><telerik:GridBoundColumn DataField="JobApp_JS_sExpectedSalary" UniqueName="JobApp_JS_sExpectedSalary" HeaderText="Expected salary" /><telerik:GridButtonColumn UniqueName="Download" CommandName="Download" Text="Download" /><telerik:GridButtonColumn UniqueName="DownloadCV" CommandName="DownloadCV" Text="Download CV" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
