<%@ Control Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.pem.DefineTargetUCddw" %>
<asp:Label ID="Label3" runat="server" />
<telerik:RadComboBox ID="ddlb_Employee" runat="server" OnSelectedIndexChanged="ddlb_Employee_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" />
<telerik:RadComboBox ID="ddlb_Year" runat="server"></telerik:RadComboBox>
<telerik:RadGrid ID="GridView1" runat="server" OnNeedDataSource="GridView1_NeedDataSource" OnDataBound="GridView1_DataBound" OnItemDataBound="GridView1_ItemDataBound" OnInsertCommand="GridView1_InsertCommand" OnDeleteCommand="GridView1_DeleteCommand" OnUpdateCommand="GridView1_UpdateCommand" OnDetailTableDataBind="GridView1_DetailTableDataBind" OnItemCommand="GridView1_ItemCommand"></telerik:RadGrid>
