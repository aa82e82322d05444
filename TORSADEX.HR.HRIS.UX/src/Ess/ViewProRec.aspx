<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.ViewProrec" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadGrid ID="gvWF" runat="server" OnNeedDataSource="gvWF_NeedDataSource" OnItemDataBound="gvWF_ItemDataBound"></telerik:RadGrid>
</asp:Content>
