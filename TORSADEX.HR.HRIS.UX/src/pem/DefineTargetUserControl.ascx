<%@ Control Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.pem.DefineTargetUserControl" %>
<asp:Label ID="Label3" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddlb_Employee" runat="server" OnSelectedIndexChanged="ddlb_Employee_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" Text="Year" />
<telerik:RadComboBox ID="ddlb_Year" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Title" runat="server" />
<telerik:RadGrid ID="GridView1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridView1_NeedDataSource" OnDataBound="GridView1_DataBound" OnItemDataBound="GridView1_ItemDataBound" OnInsertCommand="GridView1_InsertCommand" OnDeleteCommand="GridView1_DeleteCommand" OnUpdateCommand="GridView1_UpdateCommand" OnDetailTableDataBind="GridView1_DetailTableDataBind" OnItemCommand="GridView1_ItemCommand"><MasterTableView Name="Objectives" DataKeyNames="ObjtDt_Id" CommandItemDisplay="Top"><Columns>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" /><telerik:GridBoundColumn DataField="ObjtDt_Id" UniqueName="ObjtDt_Id" Display="false" />
<telerik:GridBoundColumn DataField="ObjtDt_Milestone" UniqueName="ObjtDt_Milestone" HeaderText="Target" /><telerik:GridCheckBoxColumn DataField="ObjtDt_AddTask" UniqueName="ObjtDt_AddTask" HeaderText="Additional Task" />
<telerik:GridBoundColumn DataField="ObjtDt_AssesseRemarks" UniqueName="ObjtDt_AssesseRemarks" HeaderText="Self Remarks" /><telerik:GridNumericColumn DataField="ObjtDt_Rating" UniqueName="ObjtDt_Rating" HeaderText="Self Rating" />
<telerik:GridBoundColumn DataField="ObjtDt_HODRemarks" UniqueName="ObjtDt_HODRemarks" HeaderText="Supervisor's Remarks" /><telerik:GridNumericColumn DataField="ObjtDt_HODRating" UniqueName="ObjtDt_HODRating" HeaderText="Supervisor's Rating" />
<telerik:GridBoundColumn DataField="ObjtDt_RevRemarks" UniqueName="ObjtDt_RevRemarks" HeaderText="Reviewer Remarks" /><telerik:GridNumericColumn DataField="ObjtDt_RevRating" UniqueName="ObjtDt_RevRating" HeaderText="Reviewer Rating" />
<telerik:GridBoundColumn DataField="ObjtDt_Rev1Remarks" UniqueName="ObjtDt_Rev1Remarks" HeaderText="Reviewer1 Remarks" /><telerik:GridNumericColumn DataField="ObjtDt_Rev1Rating" UniqueName="ObjtDt_Rev1Rating" HeaderText="Reviewer1 Rating" />
<telerik:GridBoundColumn DataField="ObjtDt_Rev2Remarks" UniqueName="ObjtDt_Rev2Remarks" HeaderText="Reviewer2 Remarks" /><telerik:GridNumericColumn DataField="ObjtDt_Rev2Rating" UniqueName="ObjtDt_Rev2Rating" HeaderText="Reviewer2 Rating" />
<telerik:GridBoundColumn DataField="ObjtDt_Weight" UniqueName="ObjtDt_Weight" HeaderText="Weight" /><telerik:GridTemplateColumn UniqueName="Delete"><ItemTemplate><asp:ImageButton ID="btn_Delete" runat="server" CommandName="Delete" AlternateText="Delete" /></ItemTemplate></telerik:GridTemplateColumn>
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
