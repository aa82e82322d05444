<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.TrainingResource" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// The grid's filter boxes call this as a key goes into them (RadGrid1_ItemCreated): once the key is in the box, the grid's
// Filter command for the column is posted back, and the grid shows the rows whose column holds what the box holds.
function fireFilterCommand(column, filterFunction, box, e) { setTimeout(function () { if (box.value != box.defaultValue) __doPostBack('ctl00$ContentPlaceHolder1$RadGrid1', 'Filter:' + column + ':' + filterFunction); }, 0); }
</script>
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
<asp:Label ID="TR_ID" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
Code <telerik:RadTextBox ID="TR_CODE_PREFIX" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="TR_CODE" runat="server"></telerik:RadTextBox>
Name <telerik:RadTextBox ID="TR_TITLE" runat="server"></telerik:RadTextBox>
Address <telerik:RadTextBox ID="TR_ADDRESS" runat="server"></telerik:RadTextBox>
Email <telerik:RadTextBox ID="TR_EMAIL" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TR_EMAIL" ValidationExpression=".*" />
Cell no <telerik:RadTextBox ID="TR_CELLNO" runat="server"></telerik:RadTextBox>
Phone no <telerik:RadTextBox ID="TR_PHONENO" runat="server"></telerik:RadTextBox>
Company <telerik:RadTextBox ID="TR_COMPANY" runat="server"></telerik:RadTextBox>
Designation <telerik:RadTextBox ID="TR_DESIGNATION" runat="server"></telerik:RadTextBox>
Qualification <telerik:RadTextBox ID="TR_QUALIFICATION" runat="server"></telerik:RadTextBox>
Experience <telerik:RadNumericTextBox ID="TR_EXP" runat="server"></telerik:RadNumericTextBox>
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnDataBound="RadGrid1_DataBound" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCreated="RadGrid1_ItemCreated"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="TR_ID" UniqueName="TR_ID" Display="false" /><telerik:GridBoundColumn DataField="TR_CODE" UniqueName="TR_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="TR_TITLE" UniqueName="TR_TITLE" HeaderText="Title" /><telerik:GridBoundColumn DataField="ACTUALCODE" UniqueName="ACTUALCODE" Display="false" /><telerik:GridBoundColumn DataField="TR_ADDRESS" UniqueName="TR_ADDRESS" HeaderText="Address" /><telerik:GridBoundColumn DataField="TR_EMAIL" UniqueName="TR_EMAIL" HeaderText="Email" /><telerik:GridBoundColumn DataField="TR_CELLNO" UniqueName="TR_CELLNO" HeaderText="Cell no." /><telerik:GridBoundColumn DataField="TR_PHONENO" UniqueName="TR_PHONENO" HeaderText="Phone no." /><telerik:GridBoundColumn DataField="TR_COMPANY" UniqueName="TR_COMPANY" HeaderText="Company" /><telerik:GridBoundColumn DataField="TR_DESIGNATION" UniqueName="TR_DESIGNATION" HeaderText="Designation" /><telerik:GridBoundColumn DataField="TR_QUALIFICATION" UniqueName="TR_QUALIFICATION" HeaderText="Qualification" /><telerik:GridBoundColumn DataField="TR_EXP" UniqueName="TR_EXP" HeaderText="Experience" /></Columns></telerik:RadGrid>
</asp:Content>
