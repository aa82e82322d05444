<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.rec.Letter" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="Label6" runat="server" />
<telerik:RadComboBox ID="ddlReportGroups" runat="server" OnSelectedIndexChanged="ddlReportGroups_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="grdTemplates" runat="server"></telerik:RadGrid>
</asp:Content>
