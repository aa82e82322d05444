<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.WF.TemplateFieldListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="btnSearch" OnClick="Search_Click" />
<asp:Label ID="lblTempalte" runat="server" />
<telerik:RadComboBox ID="ddlTemplate" runat="server"></telerik:RadComboBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RGTmplisting" runat="server" OnNeedDataSource="RGTmplisting_NeedDataSource" OnItemDataBound="RGTmplisting_ItemDataBound" OnDeleteCommand="RGTmplisting_DeleteRecord"></telerik:RadGrid>
</asp:Content>
