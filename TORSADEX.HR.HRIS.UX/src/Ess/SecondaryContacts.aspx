<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.SecondaryContacts" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadGrid ID="SecGrid" runat="server" AutoGenerateColumns="false" OnDataBound="SecGrid_DataBound" OnNeedDataSource="SecGrid_NeedDataSource"><MasterTableView DataKeyNames="EMP_ID,ECP_SEQUENCENO"><Columns><telerik:GridBoundColumn DataField="ECP_NAME" UniqueName="ECP_NAME" HeaderText="Name" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" HeaderText="" Display="false" /><telerik:GridBoundColumn DataField="ECP_ADDRESS" UniqueName="ECP_ADDRESS" HeaderText="Address" /><telerik:GridBoundColumn DataField="ECP_SEQUENCENO" UniqueName="ECP_SEQUENCENO" HeaderText="" Display="false" /><telerik:GridBoundColumn DataField="CTY_ID" UniqueName="CTY_ID" HeaderText="" Display="false" /><telerik:GridBoundColumn DataField="CTY_TITLE" UniqueName="CTY_TITLE" HeaderText="City" /><telerik:GridBoundColumn DataField="CON_ID" UniqueName="CON_ID" HeaderText="" Display="false" /><telerik:GridBoundColumn DataField="CON_TITLE" UniqueName="CON_TITLE" HeaderText="Country" /><telerik:GridBoundColumn DataField="ECP_CELLNO" UniqueName="ECP_CELLNO" HeaderText="Cell No" /><telerik:GridBoundColumn DataField="ECP_PHONE" UniqueName="ECP_PHONE" HeaderText="Phone" /><telerik:GridBoundColumn DataField="ECP_FAXNO" UniqueName="ECP_FAXNO" HeaderText="Fax" /><telerik:GridBoundColumn DataField="ECP_EMAIL" UniqueName="ECP_EMAIL" HeaderText="E-mail" /><telerik:GridBoundColumn DataField="ECP_REMARKS" UniqueName="ECP_REMARKS" HeaderText="Remarks" /><telerik:GridBoundColumn DataField="status_" UniqueName="status_" HeaderText="Status" /><telerik:GridBoundColumn DataField="refno_" UniqueName="refno_" HeaderText="" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HId" runat="server" />
<input type="hidden" id="HStatus" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<input type="hidden" id="HEmpId" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<div id="divTab" runat="server"><asp:Label ID="EMP_ID" runat="server" /><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="HEvi" runat="server" />
<a id="aShowEvidence" runat="server">Show Evidence</a>
<li id="lisave" runat="server"><img id="imgedit" runat="server" /></li>
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="ECP_SEQUENCENO" runat="server" />
<asp:Label ID="lblContName" runat="server" Text="Name" />
<telerik:RadTextBox ID="ECP_NAME" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblAddress" runat="server" Text="Address" />
<asp:Label ID="Label1" runat="server" Text="Address" />
<telerik:RadTextBox ID="ECP_ADDRESS" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblCity" runat="server" Text="City" />
<telerik:RadComboBox ID="CTY_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblCountry" runat="server" Text="Country" />
<telerik:RadComboBox ID="CON_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblcellNo" runat="server" Text="Cell No" />
<asp:Label ID="Label2" runat="server" Text="Cell no" />
<telerik:RadTextBox ID="ECP_CELLNO" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="ECP_CELLNO" ValidationExpression=".*" />
<asp:Label ID="Label3" runat="server" Text="Phone" />
<telerik:RadTextBox ID="ECP_PHONE" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="ECP_PHONE" ValidationExpression=".*" />
<asp:Label ID="Label4" runat="server" Text="Fax" />
<telerik:RadTextBox ID="ECP_FAXNO" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="ECP_FAXNO" ValidationExpression=".*" />
<asp:Label ID="Label5" runat="server" Text="E-mail" />
<telerik:RadTextBox ID="ECP_EMAIL" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="ValidatorEmail" runat="server" ControlToValidate="ECP_EMAIL" ValidationExpression=".*" />
<asp:Label ID="Label6" runat="server" Text="Remarks" />
<telerik:RadTextBox ID="ECP_REMARKS" runat="server"></telerik:RadTextBox>
</asp:Content>
