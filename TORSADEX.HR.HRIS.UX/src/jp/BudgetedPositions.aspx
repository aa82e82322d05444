<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.jp.BudgetedPositions" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblSearchCriteria" runat="server" />
<asp:Label ID="lblDepartment" runat="server" Text="Department" />
<telerik:RadComboBox ID="ddlDepartments" runat="server"></telerik:RadComboBox>
<asp:Button ID="Btn_Search" runat="server" Text="Search" OnClick="Btn_Search_Click" />
<asp:Label ID="lblLocation" runat="server" Text="Location" />
<telerik:RadComboBox ID="ddlLocation" runat="server"></telerik:RadComboBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridBudgetedPositions" runat="server" AutoGenerateColumns="false" OnItemCommand="GridBudgetedPositions_ItemCommand" OnNeedDataSource="GridBudgetedPositions_NeedDataSource" OnItemDataBound="GridBudgetedPositions_ItemDataBound"><MasterTableView DataKeyNames="JD_POSITIONS"></MasterTableView><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkH" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="JD_ID" UniqueName="JD_ID" Display="false" /><telerik:GridBoundColumn DataField="DPT_ID" UniqueName="DPT_ID" Display="false" /><telerik:GridBoundColumn DataField="LOC_ID" UniqueName="LOC_ID" Display="false" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" HeaderText="Job Position" /><telerik:GridBoundColumn DataField="DPT_TITLE" UniqueName="DPT_TITLE" HeaderText="Department" /><telerik:GridBoundColumn DataField="LOC_TITLE" UniqueName="LOC_TITLE" HeaderText="Location" /><telerik:GridTemplateColumn UniqueName="JD_POSITIONS" HeaderText="Positions"><ItemTemplate><telerik:RadNumericTextBox ID="txtRemarksEdit" runat="server" Text='<%# Eval("JD_POSITIONS") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" CommandName="Edit" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdate" runat="server" CommandName="UpdateBP" AlternateText="Update" /><asp:ImageButton ID="lnkCancel" runat="server" CommandName="Cancel" AlternateText="Cancel" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
<asp:Button ID="Button2" runat="server" Text="Save" OnClick="Btn_Save_Click" />
</asp:Content>
