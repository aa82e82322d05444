<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.WF.TemplateFieldListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="Search_Click" />
<asp:Label ID="lblTempalte" runat="server" Text="Template" />
<telerik:RadComboBox ID="ddlTemplate" runat="server"></telerik:RadComboBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RGTmplisting" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RGTmplisting_NeedDataSource" OnItemDataBound="RGTmplisting_ItemDataBound" OnDeleteCommand="RGTmplisting_DeleteRecord"><Columns><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" ImageUrl="~/images/tools-icon-3.png" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="FLD_ID" UniqueName="FLD_ID" Display="false" /><telerik:GridBoundColumn DataField="TMP_ID" UniqueName="TMP_ID" Display="false" /><telerik:GridBoundColumn DataField="FTYP_ID" UniqueName="FTYP_ID" Display="false" /><telerik:GridBoundColumn DataField="FELMNT_ID" UniqueName="FELMNT_ID" Display="false" /><telerik:GridBoundColumn UniqueName="FLDVAL_ID" Display="false" /><telerik:GridBoundColumn DataField="FLD_CAPTION" UniqueName="FLD_CAPTION" HeaderText="Caption" /><telerik:GridBoundColumn DataField="FELMNT_TITLE" UniqueName="FELMNT_TITLE" HeaderText="Element" /><telerik:GridBoundColumn DataField="FTYP_TITLE" UniqueName="FTYP_TITLE" HeaderText="Type" /><telerik:GridBoundColumn DataField="FLD_SORTORDER" UniqueName="FLD_SORTORDER" HeaderText="Sort Order" /><telerik:GridButtonColumn CommandName="Delete" Text="Delete" UniqueName="Delete" /></Columns></telerik:RadGrid>
</asp:Content>
