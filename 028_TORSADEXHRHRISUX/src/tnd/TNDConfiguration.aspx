<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.TNDConfiguration" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="gvTNDConfiguration" runat="server" OnNeedDataSource="gvTNDConfiguration_NeedDataSource" OnItemDataBound="gvTNDConfiguration_ItemDataBound" OnItemCommand="gvTNDConfiguration_ItemCommand"><Columns><telerik:GridBoundColumn UniqueName="ASF_TITLE" HeaderText="ASF_TITLE" /><telerik:GridBoundColumn UniqueName="Action" HeaderText="Action" /><telerik:GridBoundColumn UniqueName="TND_CONFIG_TITLE" HeaderText="TND_CONFIG_TITLE" /></Columns></telerik:RadGrid>
</asp:Content>
