<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.csp.ReportGroup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnDataBound="RadGrid1_DataBound" OnNeedDataSource="RadGrid1_OnNeedDataSource"><ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="RptGrp_Id" UniqueName="ID" Display="false" /><telerik:GridBoundColumn DataField="RptGrp_Code" UniqueName="RptGrp_Code" HeaderText="Code" /><telerik:GridBoundColumn DataField="RptGrp_Title" UniqueName="RptGrp_Title" HeaderText="Title" /><telerik:GridBoundColumn DataField="ACTUALCODE" UniqueName="ACTUALCODE" Display="false" /><telerik:GridBoundColumn DataField="RptGrp_Description" UniqueName="RptGrp_Description" HeaderText="Description" /></Columns></telerik:RadGrid>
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
<asp:Label ID="RptGrp_Id" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="lbl_Code" runat="server" Text="Code" />
<asp:Label ID="Label1" runat="server" Text="Code" />
<telerik:RadTextBox ID="CAT_CODE_PREFIX" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="RptGrp_Code" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_Title" runat="server" Text="Title" />
<asp:Label ID="Label2" runat="server" Text="Title" />
<telerik:RadTextBox ID="RptGrp_Title" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_Description" runat="server" Text="Description" />
<telerik:RadTextBox ID="RptGrp_Description" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="ID" runat="server"></telerik:RadTextBox>
</asp:Content>
