<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.ViewEmpStatusChange" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadGrid ID="gvWF1" runat="server" OnNeedDataSource="gvWF1_NeedDataSource" OnItemDataBound="gvWF1_ItemDataBound"></telerik:RadGrid>
</asp:Content>
