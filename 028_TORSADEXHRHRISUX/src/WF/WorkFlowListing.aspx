<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.WF.WorkFlowListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="NewWF" runat="server" Text="NewWF" OnClick="NewWF_Click" />
<asp:Label ID="lblHidInActiveWF" runat="server" />
<asp:CheckBox ID="chkHidInActiveWF" runat="server" Text="chkHidInActiveWF" OnCheckedChanged="chkHidInActiveWF_CheckedChanged" AutoPostBack="true" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvWF" runat="server" OnNeedDataSource="gvWF_NeedDataSource" OnItemDataBound="gvWF_ItemDataBound"></telerik:RadGrid>
</asp:Content>
