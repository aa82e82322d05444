<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Institute" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnDataBound="RadGrid1_DataBound" OnNeedDataSource="RadGrid1_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="IST_ID" UniqueName="IST_ID" Display="false" /><telerik:GridBoundColumn DataField="IST_CODE" UniqueName="IST_CODE" HeaderText="IST_CODE" /><telerik:GridBoundColumn DataField="IST_NAME" UniqueName="IST_NAME" HeaderText="IST_NAME" /><telerik:GridBoundColumn DataField="IST_ADDRESS1" UniqueName="IST_ADDRESS1" HeaderText="IST_ADDRESS1" /><telerik:GridBoundColumn DataField="IST_ADDRESS2" UniqueName="IST_ADDRESS2" HeaderText="IST_ADDRESS2" /><telerik:GridBoundColumn DataField="IST_POBOX" UniqueName="IST_POBOX" HeaderText="IST_POBOX" /><telerik:GridBoundColumn DataField="IST_POSTALCODE" UniqueName="IST_POSTALCODE" HeaderText="IST_POSTALCODE" /><telerik:GridBoundColumn DataField="IST_TELEPHONE" UniqueName="IST_TELEPHONE" HeaderText="IST_TELEPHONE" /><telerik:GridBoundColumn DataField="IST_FAX" UniqueName="IST_FAX" HeaderText="IST_FAX" /><telerik:GridBoundColumn DataField="IST_EMAIL" UniqueName="IST_EMAIL" HeaderText="IST_EMAIL" /><telerik:GridBoundColumn DataField="IST_CONTACTPERSON1" UniqueName="IST_CONTACTPERSON1" HeaderText="IST_CONTACTPERSON1" /><telerik:GridBoundColumn DataField="IST_CONTACTPERSON2" UniqueName="IST_CONTACTPERSON2" HeaderText="IST_CONTACTPERSON2" /><telerik:GridBoundColumn DataField="IST_STATUS" UniqueName="IST_STATUS" Display="false" /><telerik:GridBoundColumn DataField="CPY_ID" UniqueName="CPY_ID" Display="false" /><telerik:GridBoundColumn DataField="IST_URL" UniqueName="IST_URL" HeaderText="IST_URL" /><telerik:GridBoundColumn DataField="CTY_ID" UniqueName="CTY_ID" Display="false" /></Columns></telerik:RadGrid>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HId" runat="server" />
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HAddress1" runat="server" />
<input type="hidden" id="HAdress2" runat="server" />
<input type="hidden" id="HPOX" runat="server" />
<input type="hidden" id="HPCode" runat="server" />
<input type="hidden" id="HTelephone" runat="server" />
<input type="hidden" id="HFax" runat="server" />
<input type="hidden" id="HEmail" runat="server" />
<input type="hidden" id="HCPersonPri" runat="server" />
<input type="hidden" id="HCpersonSec" runat="server" />
<input type="hidden" id="HUrl" runat="server" />
<input type="hidden" id="HCity" runat="server" />
<input type="hidden" id="HAutoCode" runat="server" />
<input type="hidden" id="HEnabledCodeTextBox" runat="server" />
<input type="hidden" id="HPrefixLength" runat="server" />
<input type="hidden" id="HCodePrefix" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server" OnClientTabSelected="MasterTabSelected"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<asp:Label ID="IST_ID" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="SaveChanges" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<telerik:RadTextBox ID="IST_CODE_PREFIX" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="IST_CODE" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="IST_NAME" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="IST_ADDRESS1" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="IST_ADDRESS2" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="IST_POBOX" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="IST_POSTALCODE" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="IST_TELEPHONE" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="IST_FAX" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="IST_EMAIL" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="IST_EMAIL" ValidationExpression=".*" />
<telerik:RadTextBox ID="IST_CONTACTPERSON1" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="IST_CONTACTPERSON2" runat="server"></telerik:RadTextBox>
<asp:CheckBox ID="IST_STATUS" runat="server" Text="IST_STATUS" />
<telerik:RadTextBox ID="IST_URL" runat="server"></telerik:RadTextBox>
<telerik:RadComboBox ID="CTY_ID" runat="server"></telerik:RadComboBox>
</asp:Content>
