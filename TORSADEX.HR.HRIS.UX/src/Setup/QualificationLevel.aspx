<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Setup.QualificationLevel" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnDataBound="RadGrid1_DataBound" OnNeedDataSource="RadGrid1_NeedDataSource"><ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="QLL_ID" UniqueName="QLL_ID" Display="false" /><telerik:GridBoundColumn DataField="QLL_CODE" UniqueName="QLL_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="QLL_TITLE" UniqueName="QLL_TITLE" HeaderText="Title" /></Columns></telerik:RadGrid>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<asp:Label ID="QLL_ID" runat="server" />
<asp:Button ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<asp:Button ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
Code <telerik:RadTextBox ID="QLL_CODE" runat="server"></telerik:RadTextBox>
Title <telerik:RadTextBox ID="QLL_TITLE" runat="server"></telerik:RadTextBox>
</asp:Content>
