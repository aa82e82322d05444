<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.ScheduledEvaluations" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnRefresh" runat="server" Text="Search" OnClick="btnRefresh_Click" />
<li id="liSelectedAssessor" runat="server"></li>
<asp:LinkButton ID="lbtnSelectedAssessor" runat="server" Text="Update selected assessors" OnClick="btnSelectedAssessorBulk_Click" />
<li id="liAllAssessor" runat="server"></li>
<asp:LinkButton ID="lBtnAllAssessor" runat="server" Text="Update all assessors" OnClick="btnAllAssessorBulk_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblFormTitle" runat="server" />
Department <telerik:RadComboBox ID="ddlDepartment" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" />
Section <telerik:RadComboBox ID="ddlSection" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" />
Location <telerik:RadComboBox ID="ddlLocation" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label4" runat="server" />
Assessment form <telerik:RadComboBox ID="ddlAssessmentForm" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="Label1" runat="server" />
Year <telerik:RadComboBox ID="ddl_Year" runat="server" OnSelectedIndexChanged="ddl_Year_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:RadioButton ID="rbMyAssessment" runat="server" GroupName="Assessments" Checked="true" Text="My Assessments" />
<asp:RadioButton ID="rbAllAssessment" runat="server" GroupName="Assessments" Text="All Assessments" />
<asp:CheckBox ID="chkFinal" runat="server" Text="Show final" />
From <telerik:RadDatePicker ID="dtDateFrom" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="dtDateTo" runat="server"></telerik:RadDatePicker>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource"><MasterTableView DataKeyNames="SCHASR_ID"><Columns>
<telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkCandidate" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="Name" />
<telerik:GridBoundColumn DataField="PLN_TITLE" UniqueName="PLN_TITLE" HeaderText="Form" /><telerik:GridBoundColumn DataField="PLNSTG_TITLE" UniqueName="PLNSTG_TITLE" HeaderText="Stage" />
<telerik:GridBoundColumn DataField="Assessor_FullName" UniqueName="Assessor_FullName" HeaderText="Assessor" /><telerik:GridBoundColumn DataField="ASMNT_STATUS" UniqueName="ASMNT_STATUS" HeaderText="Status" />
<telerik:GridButtonColumn UniqueName="Evaluate" CommandName="Evaluate" Text="Evaluate" />
<telerik:GridBoundColumn DataField="Assessor_UserId" UniqueName="Assessor_UserId" Display="false" /><telerik:GridBoundColumn DataField="AsmSch_CandidateId" UniqueName="AsmSch_CandidateId" Display="false" />
<telerik:GridBoundColumn DataField="PLN_ID" UniqueName="PLN_ID" Display="false" /><telerik:GridBoundColumn DataField="PLNSTG_ID" UniqueName="PLNSTG_ID" Display="false" />
<telerik:GridBoundColumn DataField="ASMSCH_YEAR" UniqueName="ASMSCH_YEAR" Display="false" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" Display="false" />
<telerik:GridBoundColumn DataField="PERIOD_ID" UniqueName="PERIOD_ID" Display="false" /><telerik:GridBoundColumn DataField="PLN_EFFCTVEMONTHFR" UniqueName="PLN_EFFCTVEMONTHFR" Display="false" />
<telerik:GridBoundColumn DataField="SCHASR_ID" UniqueName="SCHASR_ID" Display="false" />
</Columns></MasterTableView></telerik:RadGrid>
Subject <asp:TextBox ID="txtSubject" runat="server" />
Message <asp:TextBox ID="detail" runat="server" />
<asp:Button ID="btnSend" runat="server" Text="Send" />
To <asp:TextBox ID="txtTo" runat="server" />
<asp:Label ID="lblLoginName" runat="server" />
<telerik:RadGrid ID="RadGrid2" runat="server" OnSelectedIndexChanged="RadGrid2_SelectedIndexChanged"><ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings></telerik:RadGrid>
</asp:Content>
