<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ReimType" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnDataBound="RadGrid1_DataBound" OnNeedDataSource="RadGrid1_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="RTYP_ID" UniqueName="RTYP_ID" Display="false" /><telerik:GridBoundColumn DataField="RTYP_CODE" UniqueName="RTYP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="RTYP_TITLE" UniqueName="RTYP_TITLE" HeaderText="Title" /><telerik:GridBoundColumn UniqueName="RTYP_ACTIVE" Display="false" /><telerik:GridBoundColumn DataField="ACTUALCODE" UniqueName="ACTUALCODE" Display="false" /></Columns></telerik:RadGrid>
<telerik:RadTabStrip ID="RadTabStrip1" runat="server" OnClientTabSelected="MasterTabSelected"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<asp:Label ID="RTYP_ID" runat="server" />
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
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="Label1" runat="server" Text="Code" />
<telerik:RadTextBox ID="RTYP_CODE_PREFIX" runat="server"></telerik:RadTextBox>
Code <telerik:RadTextBox ID="RTYP_CODE" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label2" runat="server" Text="Title" />
<telerik:RadTextBox ID="RTYP_TITLE" runat="server"></telerik:RadTextBox>
<asp:CheckBox ID="REIM_ALLOWPROBATION" runat="server" Text="Allowed in probation" />
</asp:Content>
