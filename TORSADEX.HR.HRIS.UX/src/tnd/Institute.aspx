<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Institute" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" AutoGenerateColumns="false" runat="server" OnDataBound="RadGrid1_DataBound" OnNeedDataSource="RadGrid1_NeedDataSource"><ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="IST_ID" UniqueName="IST_ID" Display="false" /><telerik:GridBoundColumn DataField="IST_CODE" UniqueName="IST_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="IST_NAME" UniqueName="IST_NAME" HeaderText="Name" /><telerik:GridBoundColumn DataField="IST_ADDRESS1" UniqueName="IST_ADDRESS1" HeaderText="Address 1" /><telerik:GridBoundColumn DataField="IST_ADDRESS2" UniqueName="IST_ADDRESS2" HeaderText="Address 2" /><telerik:GridBoundColumn DataField="IST_POBOX" UniqueName="IST_POBOX" HeaderText="P.O. box" /><telerik:GridBoundColumn DataField="IST_POSTALCODE" UniqueName="IST_POSTALCODE" HeaderText="Postal code" /><telerik:GridBoundColumn DataField="IST_TELEPHONE" UniqueName="IST_TELEPHONE" HeaderText="Telephone" /><telerik:GridBoundColumn DataField="IST_FAX" UniqueName="IST_FAX" HeaderText="Fax" /><telerik:GridBoundColumn DataField="IST_EMAIL" UniqueName="IST_EMAIL" HeaderText="E-mail" /><telerik:GridBoundColumn DataField="IST_CONTACTPERSON1" UniqueName="IST_CONTACTPERSON1" HeaderText="Contact person 1" /><telerik:GridBoundColumn DataField="IST_CONTACTPERSON2" UniqueName="IST_CONTACTPERSON2" HeaderText="Contact person 2" /><telerik:GridBoundColumn DataField="IST_STATUS" UniqueName="IST_STATUS" Display="false" /><telerik:GridBoundColumn DataField="CPY_ID" UniqueName="CPY_ID" Display="false" /><telerik:GridBoundColumn DataField="IST_URL" UniqueName="IST_URL" HeaderText="Web site" /><telerik:GridBoundColumn DataField="CTY_ID" UniqueName="CTY_ID" Display="false" /><telerik:GridBoundColumn DataField="ACTUALCODE" UniqueName="ACTUALCODE" Display="false" /></Columns></telerik:RadGrid>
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
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
Code <telerik:RadTextBox ID="IST_CODE_PREFIX" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="IST_CODE" runat="server"></telerik:RadTextBox>
Name <telerik:RadTextBox ID="IST_NAME" runat="server"></telerik:RadTextBox>
Address 1 <telerik:RadTextBox ID="IST_ADDRESS1" runat="server"></telerik:RadTextBox>
Address 2 <telerik:RadTextBox ID="IST_ADDRESS2" runat="server"></telerik:RadTextBox>
P.O. box <telerik:RadTextBox ID="IST_POBOX" runat="server"></telerik:RadTextBox>
Postal code <telerik:RadTextBox ID="IST_POSTALCODE" runat="server"></telerik:RadTextBox>
Telephone <telerik:RadTextBox ID="IST_TELEPHONE" runat="server"></telerik:RadTextBox>
Fax <telerik:RadTextBox ID="IST_FAX" runat="server"></telerik:RadTextBox>
E-mail <telerik:RadTextBox ID="IST_EMAIL" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="IST_EMAIL" ValidationExpression=".*" />
Contact person 1 <telerik:RadTextBox ID="IST_CONTACTPERSON1" runat="server"></telerik:RadTextBox>
Contact person 2 <telerik:RadTextBox ID="IST_CONTACTPERSON2" runat="server"></telerik:RadTextBox>
<asp:CheckBox ID="IST_STATUS" runat="server" Text="Active" />
Web site <telerik:RadTextBox ID="IST_URL" runat="server"></telerik:RadTextBox>
City <telerik:RadComboBox ID="CTY_ID" runat="server"></telerik:RadComboBox>
</asp:Content>
