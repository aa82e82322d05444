<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.DefineTargetsBlank" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="divAllCri" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /><img id="imgsearch" runat="server" /></div>
<asp:LinkButton ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
<img id="imgsave" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
<asp:Button ID="btnShowHideSearchCriteria" runat="server" Text=" - " OnClick="btnShowHideSearchCriteria_Click" />
<asp:Label ID="lblSearchCriteria" runat="server" />
<asp:Panel ID="SearchCriteriaPanel" runat="server" />
<asp:Label ID="lbl_Department" runat="server" />
Department <telerik:RadComboBox ID="ddlb_Department" runat="server" OnSelectedIndexChanged="ddlb_Department_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_Section" runat="server" />
Section <telerik:RadComboBox ID="ddlb_Section" runat="server" OnSelectedIndexChanged="ddlb_Section_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_Location" runat="server" />
Location <telerik:RadComboBox ID="ddlb_Location" runat="server" OnSelectedIndexChanged="ddlb_Location_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="lblReqMessage" runat="server" />
<asp:Label ID="Label19" runat="server" />
<asp:RadioButton ID="rbFuncTeam1" runat="server" GroupName="Team" Text="Functional Team" OnCheckedChanged="rdbFunc_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam1" runat="server" GroupName="Team" Text="Admin Team" OnCheckedChanged="rdbAdmin_OnCheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAllEmp1" runat="server" GroupName="Team" Text="All Employees" OnCheckedChanged="rdbAll_OnCheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label2" runat="server" />
Employee <telerik:RadComboBox ID="ddlb_Employee" runat="server" OnSelectedIndexChanged="ddlb_Employee_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
Employee <telerik:RadComboBox ID="ddlb_Employee1" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label7" runat="server" />
Year <telerik:RadComboBox ID="ddlb_Year" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Status" runat="server" />
<asp:Label ID="Label8" runat="server" />
<telerik:RadComboBox ID="ddlb_status" runat="server"><Items><telerik:RadComboBoxItem runat="server" Text="Submitted" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Approved" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Rejected" Value="2" /></Items></telerik:RadComboBox>
<asp:Label ID="Label4" runat="server" />
<asp:UpdatePanel ID="updpnl_TotalAwards" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Total awards <telerik:RadNumericTextBox ID="txt_TotalAwards" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_notes" runat="server" />
Comments <asp:TextBox ID="txt_Comments" runat="server" />
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<div id="DivId" runat="server"><asp:Label ID="lbl_Title" runat="server" /></div>
<div id="gridpanelform" runat="server"></div>
<telerik:RadGrid ID="GridView1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridView1_NeedDataSource" OnDataBound="GridView1_DataBound" OnItemDataBound="GridView1_ItemDataBound" OnInsertCommand="GridView1_InsertCommand" OnDeleteCommand="GridView1_DeleteCommand" OnDetailTableDataBind="GridView1_DetailTableDataBind" OnItemCommand="GridView1_ItemCommand"><MasterTableView Name="Objectives" DataKeyNames="ObjtDt_Id,Objt_Id" CommandItemDisplay="Top"><Columns>
<telerik:GridTemplateColumn UniqueName="EditBtn"><ItemTemplate><asp:ImageButton ID="EditButton" runat="server" CommandName="Edit" AlternateText="Edit" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="ObjtDt_Id" UniqueName="ObjtDt_Id" Display="false" />
<telerik:GridBoundColumn DataField="ObjtDt_Milestone" UniqueName="ObjtDt_Milestone" HeaderText="Target" /><telerik:GridCheckBoxColumn DataField="ObjtDt_AddTask" UniqueName="ObjtDt_AddTask" HeaderText="Additional Task" />
<telerik:GridBoundColumn DataField="ObjtDt_AssesseRemarks" UniqueName="ObjtDt_AssesseRemarks" HeaderText="Self Remarks" /><telerik:GridNumericColumn DataField="ObjtDt_Rating" UniqueName="ObjtDt_Rating" HeaderText="Self Rating" />
<telerik:GridBoundColumn DataField="ObjtDt_HODRemarks" UniqueName="ObjtDt_HODRemarks" HeaderText="Supervisor's Remarks" /><telerik:GridNumericColumn DataField="ObjtDt_HODRating" UniqueName="ObjtDt_HODRating" HeaderText="Supervisor's Rating" />
<telerik:GridBoundColumn DataField="ObjtDt_RevRemarks" UniqueName="ObjtDt_RevRemarks" HeaderText="Reviewer Remarks" /><telerik:GridNumericColumn DataField="ObjtDt_RevRating" UniqueName="ObjtDt_RevRating" HeaderText="Reviewer Rating" />
<telerik:GridBoundColumn DataField="ObjtDt_Rev1Remarks" UniqueName="ObjtDt_Rev1Remarks" HeaderText="Reviewer1 Remarks" /><telerik:GridNumericColumn DataField="ObjtDt_Rev1Rating" UniqueName="ObjtDt_Rev1Rating" HeaderText="Reviewer1 Rating" />
<telerik:GridBoundColumn DataField="ObjtDt_Rev2Remarks" UniqueName="ObjtDt_Rev2Remarks" HeaderText="Reviewer2 Remarks" /><telerik:GridNumericColumn DataField="ObjtDt_Rev2Rating" UniqueName="ObjtDt_Rev2Rating" HeaderText="Reviewer2 Rating" />
<telerik:GridTemplateColumn UniqueName="Download"><ItemTemplate><asp:ImageButton ID="lnkDownload" runat="server" OnClick="button_click" AlternateText="Evidence" /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Delete"><ItemTemplate><asp:ImageButton ID="btn_Delete" runat="server" CommandName="Delete" AlternateText="Delete" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
</Columns><DetailTables><telerik:GridTableView Name="Sections" DataKeyNames="ObjtDtSec_Id" CommandItemDisplay="Top"><Columns>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" /><telerik:GridButtonColumn UniqueName="DeleteSection" CommandName="DeleteSection" Text="Delete" />
<telerik:GridBoundColumn DataField="ObjtDtSec_Id" UniqueName="ObjtDtSec_Id" Display="false" /><telerik:GridBoundColumn DataField="ObjtDt_Id" UniqueName="ObjtDt_Id" Display="false" />
<telerik:GridBoundColumn DataField="ObjtDt_Objective" UniqueName="ObjtDt_Objective" HeaderText="Objective" /><telerik:GridDateTimeColumn DataField="OBJTDT_STARTDATE" UniqueName="OBJTDT_STARTDATE" HeaderText="Start Date" />
<telerik:GridDateTimeColumn DataField="ObjtDt_TargetDate" UniqueName="ObjtDt_TargetDate" HeaderText="Target Date" /><telerik:GridBoundColumn DataField="ObjtDtSec_Remarks" UniqueName="ObjtDtSec_Remarks" HeaderText="Self Remarks" />
<telerik:GridNumericColumn DataField="ObjtDtSec_Rating" UniqueName="ObjtDtSec_Rating" HeaderText="Self Rating" /><telerik:GridBoundColumn DataField="ObjtDtSec_HODRemarks" UniqueName="ObjtDtSec_HODRemarks" HeaderText="Supervisor's Remarks" />
<telerik:GridNumericColumn DataField="ObjtDtSec_HODRating" UniqueName="ObjtDtSec_HODRating" HeaderText="Supervisor's Rating" /><telerik:GridBoundColumn DataField="ObjtDtSec_RevRemarks" UniqueName="ObjtDtSec_RevRemarks" HeaderText="Reviewer Remarks" />
<telerik:GridNumericColumn DataField="ObjtDtSec_RevRating" UniqueName="ObjtDtSec_RevRating" HeaderText="Reviewer Rating" /><telerik:GridBoundColumn DataField="ObjtDtSec_Rev1Remarks" UniqueName="ObjtDtSec_Rev1Remarks" HeaderText="Reviewer1 Remarks" />
<telerik:GridNumericColumn DataField="ObjtDtSec_Rev1Rating" UniqueName="ObjtDtSec_Rev1Rating" HeaderText="Reviewer1 Rating" /><telerik:GridBoundColumn DataField="ObjtDtSec_Rev2Remarks" UniqueName="ObjtDtSec_Rev2Remarks" HeaderText="Reviewer2 Remarks" />
<telerik:GridNumericColumn DataField="ObjtDtSec_Rev2Rating" UniqueName="ObjtDtSec_Rev2Rating" HeaderText="Reviewer2 Rating" /><telerik:GridNumericColumn DataField="ObjtDtSec_Weight" UniqueName="ObjtDtSec_Weight" HeaderText="Weight" />
<telerik:GridNumericColumn DataField="ObjtDtSec_PrcntCompltd" UniqueName="ObjtDtSec_PrcntCompltd" HeaderText="% Completed" /><telerik:GridDateTimeColumn DataField="OBJTDT_ACTUALDATE" UniqueName="OBJTDT_ACTUALDATE" HeaderText="Actual Date" />
</Columns></telerik:GridTableView></DetailTables></MasterTableView></telerik:RadGrid>
</asp:Content>
