<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.DocumentDownload" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Label ID="lblSearchCriteria" runat="server" />
<asp:Label ID="lblDocName" runat="server" Text="Document name" />
<telerik:RadTextBox ID="txtDocName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblCategory" runat="server" Text="Category" />
<telerik:RadComboBox ID="ddlDocCategory" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblDesc" runat="server" Text="Description" />
<telerik:RadTextBox ID="txtDesc" runat="server"></telerik:RadTextBox>
<telerik:RadGrid ID="DLGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="DLGrid_NeedDataSource" OnItemCommand="DLGrid_ItemCommand"><Columns><telerik:GridBoundColumn DataField="EDC_NAME" UniqueName="EDC_NAME" HeaderText="Document" /><telerik:GridBoundColumn DataField="DCT_TITLE" UniqueName="DCT_TITLE" HeaderText="Category" /><telerik:GridBoundColumn DataField="EDC_DESC" UniqueName="EDC_DESC" HeaderText="Description" /><telerik:GridTemplateColumn UniqueName="Download"><ItemTemplate><asp:LinkButton ID="lnkDownload" runat="server" CommandName="Download" CommandArgument='<%# Eval("EDC_ID") + "," + Eval("EDC_FILENAME") + "," + Eval("EDC_MIMETYPE") %>' Text="Download" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
</asp:Content>
