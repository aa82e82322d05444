<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.jp.BudgetedPositionsDesignation" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridBudgetedPositions" runat="server" AutoGenerateColumns="false" OnItemCommand="GridBudgetedPositions_ItemCommand" OnNeedDataSource="GridBudgetedPositions_NeedDataSource" OnItemDataBound="GridBudgetedPositions_ItemDataBound"><MasterTableView DataKeyNames="BPD_POSITIONS"></MasterTableView><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkH" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="BPD_ID" UniqueName="BPD_ID" Display="false" /><telerik:GridBoundColumn DataField="BPD_TITLE" UniqueName="BPD_TITLE" HeaderText="Designation" /><telerik:GridTemplateColumn UniqueName="BPD_POSITIONS" HeaderText="Positions"><ItemTemplate><asp:Label ID="lblRemarks" runat="server" Text='<%# Eval("BPD_POSITIONS") %>' /><telerik:RadNumericTextBox ID="txtRemarksEdit" runat="server" Text='<%# Eval("BPD_POSITIONS") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" CommandName="Edit" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdate" runat="server" CommandName="UpdateBP" AlternateText="Update" /><asp:ImageButton ID="lnkCancel" runat="server" CommandName="Cancel" AlternateText="Cancel" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
<asp:Button ID="Button2" runat="server" Text="Save" OnClick="Btn_Save_Click" />
</asp:Content>
