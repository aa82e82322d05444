<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ExperienceInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblEmp_Id" runat="server" />
<asp:Label ID="lblEmpCode" runat="server" />
<telerik:RadGrid ID="RadGridPass" runat="server" OnNeedDataSource="RadGridPass_NeedDataSource" OnItemDataBound="RadGridPass_ItemDataBound" OnItemCommand="RadGridPass_ItemCommand"></telerik:RadGrid>
</asp:Content>
