<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Skills" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// The grid's filter boxes call this as a key goes into them (RadGrid1_ItemCreated): once the key is in the box, the grid's
// Filter command for the column is posted back, and the grid shows the rows whose column holds what the box holds.
function fireFilterCommand(column, filterFunction, box, e) { setTimeout(function () { if (box.value != box.defaultValue) __doPostBack('ctl00$ContentPlaceHolder1$RadGrid1', 'Filter:' + column + ':' + filterFunction); }, 0); }
</script>
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnDataBound="RadGrid1_DataBound" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCreated="RadGrid1_ItemCreated"><ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="SKL_ID" UniqueName="SKL_ID" Display="false" /><telerik:GridBoundColumn DataField="SKL_CODE" UniqueName="SKL_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="SKL_TITLE" UniqueName="SKL_TITLE" HeaderText="Title" /><telerik:GridBoundColumn DataField="SKL_DESCRIPTION" UniqueName="SKL_DESCRIPTION" HeaderText="Description" /><telerik:GridBoundColumn DataField="ACTUALCODE" UniqueName="ACTUALCODE" Display="false" /></Columns></telerik:RadGrid>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HDes" runat="server" />
<input type="hidden" id="HId" runat="server" />
<input type="hidden" id="HAutoCode" runat="server" />
<input type="hidden" id="HEnabledCodeTextBox" runat="server" />
<input type="hidden" id="HPrefixLength" runat="server" />
<input type="hidden" id="HCodePrefix" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server" OnClientTabSelected="MasterTabSelected"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<asp:Label ID="SKL_ID" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
Code <telerik:RadTextBox ID="SKL_CODE_PREFIX" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="SKL_CODE" runat="server"></telerik:RadTextBox>
Title <telerik:RadTextBox ID="SKL_TITLE" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label1" runat="server" />
Description <telerik:RadTextBox ID="SKL_DESCRIPTION" runat="server"></telerik:RadTextBox>
</asp:Content>
