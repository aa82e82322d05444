<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Setup.Competency" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnDataBound="RadGrid1_DataBound" OnNeedDataSource="RadGrid1_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="CPT_ID" UniqueName="CPT_ID" Display="false" /><telerik:GridBoundColumn DataField="CPT_CODE" UniqueName="CPT_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="CPT_TITLE" UniqueName="CPT_TITLE" HeaderText="Title" /><telerik:GridBoundColumn DataField="CPT_NATURE" UniqueName="CPT_NATURE" HeaderText="Nature" /><telerik:GridBoundColumn DataField="CPT_REMARKS" UniqueName="CPT_REMARKS" HeaderText="Remarks" /><telerik:GridBoundColumn DataField="FNA_ID" UniqueName="FNA_ID" Display="false" /><telerik:GridBoundColumn DataField="CPT_LEVEL" UniqueName="CPT_LEVEL" HeaderText="Level" /><telerik:GridBoundColumn DataField="ACTUALCODE" UniqueName="ACTUALCODE" Display="false" /></Columns></telerik:RadGrid>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HNature" runat="server" />
<input type="hidden" id="Hremarks" runat="server" />
<input type="hidden" id="HLevel" runat="server" />
<input type="hidden" id="HAutoCode" runat="server" />
<input type="hidden" id="HEnabledCodeTextBox" runat="server" />
<input type="hidden" id="HPrefixLength" runat="server" />
<input type="hidden" id="HCodePrefix" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server" OnClientTabSelected="MasterTabSelected"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<asp:Label ID="CPT_ID" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
Code <telerik:RadTextBox ID="CPT_CODE_PREFIX" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="CPT_CODE" runat="server"></telerik:RadTextBox>
Title <telerik:RadTextBox ID="CPT_TITLE" runat="server"></telerik:RadTextBox>
Nature <telerik:RadTextBox ID="CPT_NATURE" runat="server"></telerik:RadTextBox>
Level <telerik:RadTextBox ID="CPT_LEVEL" runat="server"></telerik:RadTextBox>
Remarks <telerik:RadTextBox ID="CPT_REMARKS" runat="server"></telerik:RadTextBox>
Functional area <telerik:RadComboBox ID="FNA_ID" runat="server"></telerik:RadComboBox>
</asp:Content>
