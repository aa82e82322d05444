<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.DrivingLicenseInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblEmp_Id" runat="server" />
<asp:Label ID="lblEmpCode" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridDriv" runat="server" OnItemDataBound="RadGridDriv_ItemDataBound" OnItemCommand="RadGridDriv_ItemCommand" OnNeedDataSource="RadGridDriv_NeedDataSource"></telerik:RadGrid>
</asp:Content>
