<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.csp.Letters" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadComboBox ID="ddlReportGroup" runat="server" OnSelectedIndexChanged="ddlReportGroup_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<telerik:RadGrid ID="grdTemplate" runat="server" OnItemCommand="grdTemplate_ItemCommand"></telerik:RadGrid>
</asp:Content>
