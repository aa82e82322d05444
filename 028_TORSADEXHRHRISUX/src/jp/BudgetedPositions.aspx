<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.jp.BudgetedPositions" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblSearchCriteria" runat="server" />
<asp:Label ID="lblDepartment" runat="server" />
<telerik:RadComboBox ID="ddlDepartments" runat="server"></telerik:RadComboBox>
<asp:Button ID="Btn_Search" runat="server" Text="Btn_Search" />
<asp:Label ID="lblLocation" runat="server" />
<telerik:RadComboBox ID="ddlLocation" runat="server"></telerik:RadComboBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridBudgetedPositions" runat="server" OnItemCommand="GridBudgetedPositions_ItemCommand" OnNeedDataSource="GridBudgetedPositions_NeedDataSource" OnItemDataBound="GridBudgetedPositions_ItemDataBound"></telerik:RadGrid>
<asp:Button ID="Button2" runat="server" Text="Button2" />
</asp:Content>
