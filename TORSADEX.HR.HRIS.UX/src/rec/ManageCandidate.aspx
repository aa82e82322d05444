<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ManageCandidate" %>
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
<li id="li1" runat="server"><img id="img5" runat="server" /></li>
<asp:LinkButton ID="btnNew" runat="server" Text="New" OnClick="btnNew_Click" />
<li id="li2" runat="server"><img id="img6" runat="server" /></li>
<asp:LinkButton ID="LinkButton2" runat="server" Text="Link button2" />
<div id="divAllCri" runat="server"></div>
<asp:CheckBox ID="chkClosed" runat="server" Text="Closed" />
NIC <telerik:RadMaskedTextBox ID="txtNic" runat="server"></telerik:RadMaskedTextBox>
<asp:RadioButton ID="rdbAll" runat="server" Text="All" OnCheckedChanged="rdbAll_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rdbRecent" runat="server" Text="Recent" />
<asp:RadioButton ID="rdbInitial" runat="server" Text="Initial" />
Requests <telerik:RadComboBox ID="ddl_RequestRange" runat="server" OnSelectedIndexChanged="ddlRequestRange_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" Text="Request" />
<asp:ListBox ID="lsbRequest" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Applied on <telerik:RadComboBox ID="ddlApplyDate" runat="server" OnSelectedIndexChanged="ddlApplyDate_SelectedIndexChanged" AutoPostBack="true"><Items><telerik:RadComboBoxItem Text="Today" Value="Today" /><telerik:RadComboBoxItem Text="Yesterday" Value="Yesterday" /><telerik:RadComboBoxItem Text="This Week" Value="This Week" /><telerik:RadComboBoxItem Text="Last Week" Value="Last Week" /><telerik:RadComboBoxItem Text="This Month" Value="This Month" /><telerik:RadComboBoxItem Text="Last Month" Value="Last Month" /><telerik:RadComboBoxItem Text="Date Range" Value="Date Range" /></Items></telerik:RadComboBox>
<table><tr><td id="tdDateRange" runat="server"></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
From <telerik:RadDatePicker ID="rdp_FromDate" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdp_ToDate" runat="server"></telerik:RadDatePicker>
<asp:ImageButton ID="imgQual" runat="server" AlternateText="Show qualification" />
<asp:ImageButton ID="imgQualMinus" runat="server" AlternateText="Hide qualification" />
<table id="tbQual" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lbl_Institute" runat="server" Text="Institute" />
<telerik:RadComboBox ID="ddlInstitute" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblGpa" runat="server" Text="Gpa" />
<asp:TextBox ID="txtGpa" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Qual" />
<asp:ListBox ID="lsbQual" runat="server" />
<asp:ImageButton ID="imgExp" runat="server" AlternateText="Show experience" />
<asp:ImageButton ID="imgExpMinus" runat="server" AlternateText="Hide experience" />
<table id="tbExp" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lbl_Experience" runat="server" Text="Experience" />
<telerik:RadComboBox ID="rdc_Exp" runat="server"></telerik:RadComboBox>
Experience (years) <telerik:RadNumericTextBox ID="txt_Experince" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_chkexp" runat="server" />
<asp:CheckBox ID="Chk_Exp" runat="server" Text="Chk exp" />
<asp:Label ID="lbl_JobTitle" runat="server" Text="Job title" />
<telerik:RadComboBox ID="ddlJobTitle" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblIndustry" runat="server" Text="Industry" />
<asp:TextBox ID="txtIndustry" runat="server" />
<asp:ImageButton ID="imgOther" runat="server" AlternateText="Show other criteria" />
<asp:ImageButton ID="imgOtherMinus" runat="server" AlternateText="Hide other criteria" />
<table id="tbOther" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblSalayForm" runat="server" Text="Salay form" />
<telerik:RadNumericTextBox ID="txtSalaryFrom" runat="server"></telerik:RadNumericTextBox>
to <telerik:RadNumericTextBox ID="txtSalaryTo" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lblCanName" runat="server" Text="Can name" />
<asp:TextBox ID="txtCanName" runat="server" />
<asp:Label ID="lblCanEmail" runat="server" Text="Can email" />
<asp:TextBox ID="txtCanEmail" runat="server" />
<asp:Label ID="lbl_Gender" runat="server" Text="Gender" />
<telerik:RadComboBox ID="ddlGender" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblAge" runat="server" Text="Age" />
<telerik:RadNumericTextBox ID="txtAge" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label4" runat="server" Text="Status" />
<asp:ListBox ID="lsbStatus" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Rating" />
<asp:ListBox ID="lsbRating" runat="server" />
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<table id="tbGrid" runat="server"><tr><td></td></tr></table>
<telerik:RadGrid ID="gvCandidateLocal" AutoGenerateColumns="false" runat="server" OnItemCommand="gvCandidateLocal_ItemCommand" OnNeedDataSource="gvCandidateLocal_NeedDataSource" OnItemDataBound="gvCandidateLocal_ItemDataBound"><MasterTableView DataKeyNames="CND_ID,CND_APPLICATIONSTATE,REQ_ID,CND_RATING,JD_ID,CND_NAME"><Columns><telerik:GridTemplateColumn UniqueName="Select" HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkCandidate" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="CND_ID" UniqueName="CND_ID" Display="false" /><telerik:GridBoundColumn DataField="CND_NAME" UniqueName="CND_NAME" HeaderText="Name" /><telerik:GridBoundColumn DataField="CND_APPLICATIONSTATE" UniqueName="CND_APPLICATIONSTATE" HeaderText="Application State" /><telerik:GridBoundColumn DataField="CND_RATING" UniqueName="CND_RATING" HeaderText="Rating" /><telerik:GridBoundColumn DataField="REQ_ID" UniqueName="REQ_ID" Display="false" /><telerik:GridBoundColumn DataField="JD_ID" UniqueName="JD_ID" Display="false" /><telerik:GridBoundColumn DataField="CNDST_COLOUR" UniqueName="CNDST_COLOUR" Display="false" /><telerik:GridButtonColumn UniqueName="Download" CommandName="Download" Text="Download CV" /><telerik:GridButtonColumn UniqueName="ChangeJob" CommandName="ChangeJob" Text="Change job" /><telerik:GridButtonColumn UniqueName="Status" CommandName="Status" Text="Status" /><telerik:GridButtonColumn UniqueName="Rating" CommandName="Rating" Text="Rating" /><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:ImageButton ID="lnkEditCND" runat="server" CommandName="Edit" AlternateText="Edit" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
