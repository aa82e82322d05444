<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.csp.Attributes" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
Template <asp:TextBox ID="txtTemplateTitle" runat="server" />
<telerik:RadTreeView ID="trEntities" runat="server" OnNodeClick="trEntities_NodeClick"></telerik:RadTreeView>
<asp:Button ID="btnInsertAttribute" runat="server" Text="Insert" OnClick="btnInsertAttribute_Click" />
<telerik:RadGrid ID="grdAttributes" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdAttributes_NeedDataSource" OnDeleteCommand="grdAttributes_DeleteCommand" OnEditCommand="grdAttributes_EditCommand" OnUpdateCommand="grdAttributes_UpdateCommand" OnCancelCommand="grdAttributes_CancelCommand"><Columns><telerik:GridButtonColumn CommandName="Delete" Text="Delete" UniqueName="Delete" /><telerik:GridEditCommandColumn UniqueName="Edit" /><telerik:GridBoundColumn DataField="TPTSNCR_ID" UniqueName="TPTSNCR_ID" Display="false" /><telerik:GridBoundColumn DataField="displayAttribute" UniqueName="displayAttribute" HeaderText="Attribute" ReadOnly="true" /><telerik:GridTemplateColumn UniqueName="_ACTIVE" HeaderText="Active"><ItemTemplate><%# Eval("_ACTIVE") %></ItemTemplate><EditItemTemplate><asp:CheckBox ID="chkActiveEdit" runat="server" Checked='<%# Eval("_ACTIVE") %>' /></EditItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
</form></body></html>
