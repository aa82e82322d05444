<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Shift" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadFormDecorator ID="QsfFromDecorator" runat="server"></telerik:RadFormDecorator>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnDataBound="RadGrid1_DataBound" OnNeedDataSource="RadGrid1_NeedDataSource"><ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="SHT_ID" UniqueName="SHT_ID" Display="false" /><telerik:GridBoundColumn DataField="SHT_CODE" UniqueName="SHT_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="SHT_TITLE" UniqueName="SHT_TITLE" HeaderText="Title" /><telerik:GridBoundColumn DataField="ACTUALCODE" UniqueName="ACTUALCODE" Display="false" /></Columns></telerik:RadGrid>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HId" runat="server" />
<input type="hidden" id="HAutoCode" runat="server" />
<input type="hidden" id="HEnabledCodeTextBox" runat="server" />
<input type="hidden" id="HPrefixLength" runat="server" />
<input type="hidden" id="HCodePrefix" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server" OnClientTabSelected="MasterTabSelected"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<asp:Label ID="SHT_ID" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
Code <telerik:RadTextBox ID="SHT_CODE_PREFIX" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="SHT_CODE" runat="server"></telerik:RadTextBox>
Title <telerik:RadTextBox ID="SHT_TITLE" runat="server"></telerik:RadTextBox>
</asp:Content>
