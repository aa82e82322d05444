<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.SecondaryContacts" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadGrid ID="SecGrid" runat="server" OnDataBound="SecGrid_DataBound" OnNeedDataSource="SecGrid_NeedDataSource"><Columns><telerik:GridBoundColumn DataField="ECP_NAME" UniqueName="ECP_NAME" HeaderText="ECP_NAME" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" HeaderText="EMP_ID" /><telerik:GridBoundColumn DataField="ECP_ADDRESS" UniqueName="ECP_ADDRESS" HeaderText="ECP_ADDRESS" /><telerik:GridBoundColumn DataField="CTY_ID" UniqueName="CTY_ID" HeaderText="CTY_ID" /><telerik:GridBoundColumn DataField="CON_ID" UniqueName="CON_ID" HeaderText="CON_ID" /><telerik:GridBoundColumn DataField="ECP_CELLNO" UniqueName="ECP_CELLNO" HeaderText="ECP_CELLNO" /><telerik:GridBoundColumn DataField="ECP_PHONE" UniqueName="ECP_PHONE" HeaderText="ECP_PHONE" /><telerik:GridBoundColumn DataField="ECP_FAXNO" UniqueName="ECP_FAXNO" HeaderText="ECP_FAXNO" /><telerik:GridBoundColumn DataField="ECP_EMAIL" UniqueName="ECP_EMAIL" HeaderText="ECP_EMAIL" /><telerik:GridBoundColumn DataField="ECP_REMARKS" UniqueName="ECP_REMARKS" HeaderText="ECP_REMARKS" /><telerik:GridBoundColumn DataField="status_" UniqueName="status_" HeaderText="status_" /><telerik:GridBoundColumn DataField="refno_" UniqueName="refno_" HeaderText="refno_" /></Columns></telerik:RadGrid>
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HId" runat="server" />
<input type="hidden" id="HStatus" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<input type="hidden" id="HEmpId" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<div id="divTab" runat="server"><asp:Label ID="EMP_ID" runat="server" /><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="HEvi" runat="server" />
<a id="aShowEvidence" runat="server">aShowEvidence</a>
<li id="lisave" runat="server"><img id="imgedit" runat="server" /></li>
<asp:LinkButton ID="SaveChanges" runat="server" Text="SaveChanges" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="ECP_SEQUENCENO" runat="server" />
<asp:Label ID="lblContName" runat="server" />
<telerik:RadTextBox ID="ECP_NAME" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAddress" runat="server" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadTextBox ID="ECP_ADDRESS" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblCity" runat="server" />
<telerik:RadComboBox ID="CTY_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblCountry" runat="server" />
<telerik:RadComboBox ID="CON_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblcellNo" runat="server" />
<asp:Label ID="Label2" runat="server" />
<telerik:RadTextBox ID="ECP_CELLNO" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="ECP_CELLNO" ValidationExpression=".*" />
<asp:Label ID="Label3" runat="server" />
<telerik:RadTextBox ID="ECP_PHONE" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="ECP_PHONE" ValidationExpression=".*" />
<asp:Label ID="Label4" runat="server" />
<telerik:RadTextBox ID="ECP_FAXNO" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="ECP_FAXNO" ValidationExpression=".*" />
<asp:Label ID="Label5" runat="server" />
<telerik:RadTextBox ID="ECP_EMAIL" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="ValidatorEmail" runat="server" ControlToValidate="ECP_EMAIL" ValidationExpression=".*" />
<asp:Label ID="Label6" runat="server" />
<telerik:RadTextBox ID="ECP_REMARKS" runat="server"></telerik:RadTextBox>
</asp:Content>
