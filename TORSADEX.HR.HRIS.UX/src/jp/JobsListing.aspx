<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.jp.JobsListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<div id="dvPostedJobs" runat="server">
<asp:DataList ID="dlPostedJobs" runat="server" OnItemCommand="dlPostedJobs_ItemCommand"><ItemTemplate><span class="job"><%# Eval("JD_TITLE") %> (<%# Eval("DPT_TITLE") %>, <%# Eval("EMT_TITLE") %>)</span> <a href='JobsListing.aspx?p=dvJobPreview&amp;JDID=<%# Eval("JD_ID") %>&amp;M=0&amp;S=1'>Preview</a> <asp:LinkButton ID="lnkApply" runat="server" Text="Apply" CommandArgument='<%# Eval("JD_ID") + "," + Eval("REQ_ID") %>' /></ItemTemplate></asp:DataList>
<asp:LinkButton ID="lnk_Prev" runat="server" Text="Previous" />
<asp:Repeater ID="rptPages" runat="server" OnItemCommand="rptPages_ItemCommand" OnItemDataBound="rptPages_ItemDataBound"><ItemTemplate><asp:LinkButton ID="btnPage" runat="server" Text='<%# Container.DataItem %>' /></ItemTemplate></asp:Repeater>
<asp:LinkButton ID="lnk_Next" runat="server" Text="Next" />
</div>
<div id="dvJobPreview" runat="server">
<asp:DataList ID="dlPreviewJobs" runat="server" OnItemCommand="dvJobPreview_ItemCommand"><ItemTemplate><span class="job"><%# Eval("JD_TITLE") %></span> <asp:LinkButton ID="lnkApply" runat="server" Text="Apply" CommandArgument='<%# Eval("JD_ID") + "," + Eval("REQ_ID") %>' /></ItemTemplate></asp:DataList>
<div id="divjdSection1" runat="server"><asp:Label ID="lblTitle" runat="server" /><asp:Label ID="lblColumn1Title" runat="server" /><asp:Label ID="lblColumn2Title" runat="server" /></div>
<telerik:RadGrid ID="gvJDSection" runat="server"></telerik:RadGrid>
<div id="divjdSection2" runat="server"><asp:Label ID="lblTitle2" runat="server" /><asp:Label ID="lblColumn1Title2" runat="server" /><asp:Label ID="lblColumn2Title2" runat="server" /></div>
<telerik:RadGrid ID="gvJDSection2" runat="server"></telerik:RadGrid>
<div id="divjdSection3" runat="server"><asp:Label ID="lblTitle3" runat="server" /><asp:Label ID="lblColumn1Title3" runat="server" /><asp:Label ID="lblColumn2Title3" runat="server" /></div>
<telerik:RadGrid ID="gvJDSection3" runat="server"></telerik:RadGrid>
<div id="divjdSection4" runat="server"><asp:Label ID="lblTitle4" runat="server" /><asp:Label ID="lblColumn1Title4" runat="server" /><asp:Label ID="lblColumn2Title4" runat="server" /></div>
<telerik:RadGrid ID="gvJDSection4" runat="server"></telerik:RadGrid>
<div id="divjdSection5" runat="server"><asp:Label ID="lblTitle5" runat="server" /><asp:Label ID="lblColumn1Title5" runat="server" /><asp:Label ID="lblColumn2Title5" runat="server" /></div>
<telerik:RadGrid ID="gvJDSection5" runat="server"></telerik:RadGrid>
<div id="dvKeyCriteria" runat="server"></div>
<telerik:RadGrid ID="gvKeyCriteria" runat="server"></telerik:RadGrid>
<div id="dvQualification" runat="server"></div>
<telerik:RadGrid ID="gvQualifications" runat="server"></telerik:RadGrid>
<div id="dvExperience" runat="server"></div>
<telerik:RadGrid ID="gvExperiences" runat="server"></telerik:RadGrid>
</div>
<div id="dvJobApply" runat="server"><asp:Label ID="lblAppFirstName" runat="server" Text="First name" />
<telerik:RadTextBox ID="txtAppFName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppLastName" runat="server" Text="Last name" />
<telerik:RadTextBox ID="txtAppLName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppEmail" runat="server" Text="Email" />
<telerik:RadTextBox ID="txtAppEmail" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppDOB" runat="server" Text="Date of birth" />
<telerik:RadDatePicker ID="rdpDOB" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblGender" runat="server" Text="Gender" />
<asp:DropDownList ID="ddlAppGender" runat="server"><asp:ListItem Text="Male" Value="1" /><asp:ListItem Text="Female" Value="2" /></asp:DropDownList>
<asp:Label ID="lblAppMarStat" runat="server" Text="Marital status" />
<asp:DropDownList ID="ddlAppMarStat" runat="server"><asp:ListItem Text="Single" Value="1" /><asp:ListItem Text="Married" Value="2" /></asp:DropDownList>
<asp:Label ID="lblAppExpSal" runat="server" Text="Expected salary" />
<telerik:RadTextBox ID="txtAppExpSal" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppCurSal" runat="server" Text="Current salary" />
<telerik:RadTextBox ID="txtAppCurSal" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppTotExp" runat="server" Text="Total experience" />
<telerik:RadTextBox ID="txtAppTotExp" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppNotPer" runat="server" Text="Notice period" />
<telerik:RadTextBox ID="txtAppNotPer" runat="server"></telerik:RadTextBox>
<asp:DropDownList ID="ddlAppNotPer" runat="server"><asp:ListItem Text="Days" Value="Days" /><asp:ListItem Text="Weeks" Value="Weeks" /><asp:ListItem Text="Months" Value="Months" /></asp:DropDownList>
<asp:Label ID="lblAppRelatives" runat="server" Text="Relatives working here" />
<asp:RadioButton ID="rbAppyes" runat="server" GroupName="AppRelatives" Text="Yes" />
<asp:RadioButton ID="rbAppNo" runat="server" GroupName="AppRelatives" Checked="true" Text="No" />
<asp:Label ID="lblAppAdd" runat="server" Text="Address" />
<telerik:RadTextBox ID="txtAppAddress" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppCity" runat="server" Text="City" />
<telerik:RadTextBox ID="txtAppCity" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppCountry" runat="server" Text="Country" />
<telerik:RadTextBox ID="txtAppCountry" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppPhone" runat="server" Text="Phone" />
<telerik:RadTextBox ID="txtAppPhone" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppCell" runat="server" Text="Cell" />
<telerik:RadTextBox ID="txtAppCell" runat="server"></telerik:RadTextBox>
<asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="gvQualification" runat="server" OnItemCommand="gvQualification_ItemCommand" AutoGenerateColumns="false"><MasterTableView AutoGenerateColumns="false"><Columns><telerik:GridBoundColumn UniqueName="ExpandColumn" Display="false" /><telerik:GridBoundColumn UniqueName="RowIndicator" Display="false" /><telerik:GridButtonColumn UniqueName="EditQual" CommandName="EditQual" Text="Edit" /><telerik:GridButtonColumn UniqueName="Delete" CommandName="Delete" Text="Delete" /><telerik:GridBoundColumn DataField="CND_ID" UniqueName="CND_ID" HeaderText="Candidate" Display="false" /><telerik:GridBoundColumn DataField="CND_QUAL_ID" UniqueName="CND_QUAL_ID" HeaderText="No." Display="false" /><telerik:GridBoundColumn DataField="QLF_ID" UniqueName="QLF_ID" HeaderText="Qualification" Display="false" /><telerik:GridBoundColumn DataField="QLF_Text" UniqueName="QLF_Text" HeaderText="Qualification" /><telerik:GridBoundColumn DataField="IST_ID" UniqueName="IST_ID" HeaderText="Institute" Display="false" /><telerik:GridBoundColumn DataField="IST_Text" UniqueName="IST_Text" HeaderText="Institute" /><telerik:GridBoundColumn DataField="CND_QUAL_MAJORDISC" UniqueName="CND_QUAL_MAJORDISC" HeaderText="Major" /><telerik:GridBoundColumn DataField="CND_QUAL_MINORDISC" UniqueName="CND_QUAL_MINORDISC" HeaderText="Minor" /><telerik:GridBoundColumn DataField="CND_QUAL_PASSOUTYEAR" UniqueName="CND_QUAL_PASSOUTYEAR" HeaderText="Pass-out year" /><telerik:GridBoundColumn DataField="CND_QUAL_RESULT" UniqueName="CND_QUAL_RESULT" HeaderText="Result" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lblAppQual" runat="server" Text="Qualification" />
<asp:DropDownList ID="ddlQualification" runat="server" />
<asp:Label ID="lblAppInst" runat="server" Text="Institute" />
<asp:DropDownList ID="ddlInstitute" runat="server" />
<asp:Label ID="lblAppMajDisc" runat="server" Text="Major discipline" />
<telerik:RadTextBox ID="txtAppMajDisc" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblMinDisc" runat="server" Text="Minor discipline" />
<telerik:RadTextBox ID="txtAppMinDisc" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppPassYear" runat="server" Text="Passing year" />
<telerik:RadTextBox ID="txtAppPassYear" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppResult" runat="server" Text="Result" />
<telerik:RadTextBox ID="txtAppResult" runat="server"></telerik:RadTextBox>
<asp:Button ID="btnSaveQualification" runat="server" Text="Add qualification" OnClick="btnSaveQualification_Click" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="gvExperience" runat="server" OnItemCommand="gvExperience_ItemCommand" AutoGenerateColumns="false"><MasterTableView AutoGenerateColumns="false"><Columns><telerik:GridBoundColumn UniqueName="ExpandColumn" Display="false" /><telerik:GridBoundColumn UniqueName="RowIndicator" Display="false" /><telerik:GridButtonColumn UniqueName="EditExp" CommandName="EditExp" Text="Edit" /><telerik:GridButtonColumn UniqueName="Delete" CommandName="Delete" Text="Delete" /><telerik:GridBoundColumn DataField="CND_ID" UniqueName="CND_ID" HeaderText="Candidate" Display="false" /><telerik:GridBoundColumn DataField="CND_EXP_ID" UniqueName="CND_EXP_ID" HeaderText="No." Display="false" /><telerik:GridBoundColumn DataField="CND_EXP_JOBTITLE" UniqueName="CND_EXP_JOBTITLE" HeaderText="Job title" /><telerik:GridBoundColumn DataField="CND_EXP_EMPLOYER" UniqueName="CND_EXP_EMPLOYER" HeaderText="Employer" /><telerik:GridBoundColumn DataField="CND_EXP_TOTEXP" UniqueName="CND_EXP_TOTEXP" HeaderText="Total experience" /><telerik:GridBoundColumn DataField="FNA_ID" UniqueName="FNA_ID" HeaderText="Functional area" Display="false" /><telerik:GridBoundColumn DataField="FNA_TITLE" UniqueName="FNA_TITLE" HeaderText="Functional area" /><telerik:GridBoundColumn DataField="CND_EXP_STARTDATE" UniqueName="CND_EXP_STARTDATE" HeaderText="From" /><telerik:GridBoundColumn DataField="CND_EXP_ENDDATE" UniqueName="CND_EXP_ENDDATE" HeaderText="To" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lblAppJT" runat="server" Text="Job title" />
<telerik:RadTextBox ID="txtAppJT" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppEmp" runat="server" Text="Employer" />
<telerik:RadTextBox ID="txtAppEmp" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppQualTotExp" runat="server" Text="Total experience" />
<telerik:RadTextBox ID="txtAppQualTotExp" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAppFuncArea" runat="server" Text="Functional area" />
<asp:DropDownList ID="ddlFunctionalArea" runat="server" />
<asp:Label ID="lblAppDurFrom" runat="server" Text="From" />
<telerik:RadDatePicker ID="rdpAppDurFrom" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblAppDurTo" runat="server" Text="To" />
<telerik:RadDatePicker ID="rdpAppDurTo" runat="server"></telerik:RadDatePicker>
<asp:Button ID="btnSaveExperience" runat="server" Text="Add experience" OnClick="btnSaveExperience_Click" />
<asp:Label ID="lblAppResFile" runat="server" Text="Resume file" />
<asp:FileUpload ID="fpAppResFile" runat="server" />
<asp:Label ID="lblAppResPText" runat="server" Text="Resume as plain text" />
<telerik:RadTextBox ID="txtAppResPText" runat="server"></telerik:RadTextBox>
<asp:Button ID="btnApplyingBack" runat="server" Text="Back" />
<asp:Button ID="btnApplying" runat="server" Text="Apply" OnClick="btnApplying_Click" />
</div>
<asp:Label ID="lblMessage" runat="server" />
<div id="dvRegister" runat="server"><asp:Label ID="lblFirstName" runat="server" Text="First name" />
<telerik:RadTextBox ID="txtFirstName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblLastName" runat="server" Text="Last name" />
<telerik:RadTextBox ID="txtLastName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblUserID" runat="server" Text="Email" />
<telerik:RadTextBox ID="txtRegEmail" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblRegPwd" runat="server" Text="Password" />
<telerik:RadTextBox ID="txtRegPwd" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblRetypePwd" runat="server" Text="Retype password" />
<telerik:RadTextBox ID="txtRetypePwd" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblLegNote" runat="server" Text="Legal note" />
<telerik:RadTextBox ID="txtLegNote" runat="server"></telerik:RadTextBox>
<asp:Button ID="btnRegBack" runat="server" Text="Back" />
<asp:Button ID="btnRegister" runat="server" Text="Register" />
<asp:Label ID="lblEmail" runat="server" Text="Email" />
<telerik:RadTextBox ID="txtEmail" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblPwd" runat="server" Text="Password" />
<telerik:RadTextBox ID="txtPwd" runat="server"></telerik:RadTextBox>
<asp:Button ID="btnLogin" runat="server" Text="Sign in" />
<asp:HyperLink ID="lnkRegNow" runat="server" Text="Register now" />
</div>
</asp:Content>
