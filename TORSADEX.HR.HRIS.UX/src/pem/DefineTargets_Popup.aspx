<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.pem.DefineTargets_Popup" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /><img id="imgsearch" runat="server" /></div>
<asp:LinkButton ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
<img id="imgsave" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Panel ID="Panel1" runat="server" />
<asp:Button ID="btnShowHideSearchCriteria" runat="server" Text=" - " OnClick="btnShowHideSearchCriteria_Click" />
<asp:Label ID="lblSearchCriteria" runat="server" />
<asp:Panel ID="SearchCriteriaPanel" runat="server" />
<asp:Label ID="lbl_Department" runat="server" Text="Department" />
<telerik:RadComboBox ID="ddlb_Department" runat="server" OnSelectedIndexChanged="ddlb_Department_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_Section" runat="server" Text="Section" />
<telerik:RadComboBox ID="ddlb_Section" runat="server" OnSelectedIndexChanged="ddlb_Section_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_Location" runat="server" Text="Location" />
<telerik:RadComboBox ID="ddlb_Location" runat="server" OnSelectedIndexChanged="ddlb_Location_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="Label19" runat="server" />
<asp:RadioButton ID="rbFuncTeam1" runat="server" Text="Functional Team" />
<asp:RadioButton ID="rbAdminTeam1" runat="server" Text="Admin Team" />
<asp:RadioButton ID="rbAllEmp1" runat="server" Text="All Employees" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddlb_Employee" runat="server" OnSelectedIndexChanged="ddlb_Employee_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
Employee <telerik:RadComboBox ID="ddlb_Employee1" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label7" runat="server" Text="Year" />
<telerik:RadComboBox ID="ddlb_Year" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label4" runat="server" />
<asp:UpdatePanel ID="updpnl_TotalAwards" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Total awards <telerik:RadNumericTextBox ID="txt_TotalAwards" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_notes" runat="server" Text="Comments" />
<asp:TextBox ID="txt_Comments" runat="server" />
<asp:Label ID="lbl_Title" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridView1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridView1_NeedDataSource" OnDataBound="GridView1_DataBound" OnItemDataBound="GridView1_ItemDataBound" OnInsertCommand="GridView1_InsertCommand" OnDeleteCommand="GridView1_DeleteCommand" OnUpdateCommand="GridView1_UpdateCommand" OnDetailTableDataBind="GridView1_DetailTableDataBind" OnItemCommand="GridView1_ItemCommand"><MasterTableView Name="Objectives" DataKeyNames="ObjtDt_Id" CommandItemDisplay="Top"><Columns>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" /><telerik:GridBoundColumn DataField="ObjtDt_Id" UniqueName="ObjtDt_Id" Display="false" />
<telerik:GridBoundColumn DataField="ObjtDt_Milestone" UniqueName="ObjtDt_Milestone" HeaderText="Target" /><telerik:GridCheckBoxColumn DataField="ObjtDt_AddTask" UniqueName="ObjtDt_AddTask" HeaderText="Additional Task" />
<telerik:GridBoundColumn DataField="ObjtDt_AssesseRemarks" UniqueName="ObjtDt_AssesseRemarks" HeaderText="Self Remarks" /><telerik:GridNumericColumn DataField="ObjtDt_Rating" UniqueName="ObjtDt_Rating" HeaderText="Self Rating" />
<telerik:GridBoundColumn DataField="ObjtDt_HODRemarks" UniqueName="ObjtDt_HODRemarks" HeaderText="Supervisor's Remarks" /><telerik:GridNumericColumn DataField="ObjtDt_HODRating" UniqueName="ObjtDt_HODRating" HeaderText="Supervisor's Rating" />
<telerik:GridButtonColumn UniqueName="Delete" CommandName="Delete" Text="Delete" />
</Columns><DetailTables><telerik:GridTableView Name="Sections" DataKeyNames="ObjtDtSec_Id" CommandItemDisplay="Top"><Columns>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" /><telerik:GridBoundColumn DataField="ObjtDtSec_Id" UniqueName="ObjtDtSec_Id" Display="false" /><telerik:GridBoundColumn DataField="ObjtDt_Id" UniqueName="ObjtDt_Id" Display="false" />
<telerik:GridBoundColumn DataField="ObjtDt_Objective" UniqueName="ObjtDt_Objective" HeaderText="Objective" /><telerik:GridDateTimeColumn DataField="OBJTDT_STARTDATE" UniqueName="OBJTDT_STARTDATE" HeaderText="Start Date" />
<telerik:GridDateTimeColumn DataField="ObjtDt_TargetDate" UniqueName="ObjtDt_TargetDate" HeaderText="Target Date" /><telerik:GridDateTimeColumn DataField="OBJTDT_ACTUALDATE" UniqueName="OBJTDT_ACTUALDATE" HeaderText="Actual Date" />
<telerik:GridBoundColumn DataField="ObjtDtSec_Remarks" UniqueName="ObjtDtSec_Remarks" HeaderText="Self Remarks" /><telerik:GridNumericColumn DataField="ObjtDtSec_Rating" UniqueName="ObjtDtSec_Rating" HeaderText="Self Rating" />
<telerik:GridBoundColumn DataField="ObjtDtSec_HODRemarks" UniqueName="ObjtDtSec_HODRemarks" HeaderText="Supervisor's Remarks" /><telerik:GridNumericColumn DataField="ObjtDtSec_HODRating" UniqueName="ObjtDtSec_HODRating" HeaderText="Supervisor's Rating" />
<telerik:GridNumericColumn DataField="ObjtDtSec_PrcntCompltd" UniqueName="ObjtDtSec_PrcntCompltd" HeaderText="% Completed" /><telerik:GridButtonColumn UniqueName="DeleteSection" CommandName="DeleteSection" Text="Delete" />
</Columns></telerik:GridTableView></DetailTables></MasterTableView></telerik:RadGrid>
</form></body></html>
