<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.FamilyInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<input type="hidden" id="HEmpId" runat="server" />
<telerik:RadGrid ID="FIGrid" runat="server" AutoGenerateColumns="false" OnDataBound="FIGrid_DataBound" OnNeedDataSource="FIGrid_NeedDataSource"><MasterTableView DataKeyNames="EMP_ID,EFI_SEQUENCENO"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EFI_SEQUENCENO" UniqueName="EFI_SEQUENCENO" Display="false" /><telerik:GridBoundColumn DataField="EFI_NAME" UniqueName="EFI_NAME" HeaderText="Name" /><telerik:GridBoundColumn DataField="RLA_TITLE" UniqueName="RLA_TITLE" HeaderText="Relation" /><telerik:GridBoundColumn DataField="GEN_TITLE" UniqueName="GEN_TITLE" HeaderText="Gender" /><telerik:GridBoundColumn DataField="EFI_DOB" UniqueName="EFI_DOB" HeaderText="Date of Birth" /><telerik:GridBoundColumn DataField="EFI_SRELATIVE_EMP_ID" UniqueName="EMP_CODE" HeaderText="Relative Employee" /><telerik:GridBoundColumn DataField="EFI_ADDRESS" UniqueName="EFI_ADDRESS" HeaderText="Address" /><telerik:GridBoundColumn DataField="EFI_PHONE" UniqueName="EFI_PHONE" HeaderText="Phone" /><telerik:GridBoundColumn DataField="EFI_FAXNO" UniqueName="EFI_FAXNO" HeaderText="Fax" /><telerik:GridBoundColumn DataField="EFI_EMAIL" UniqueName="EFI_EMAIL" HeaderText="E-mail" /><telerik:GridBoundColumn DataField="BLG_TITLE" UniqueName="BLG_TITLE" HeaderText="Blood Group" /><telerik:GridBoundColumn DataField="CTY_TITLE" UniqueName="CTY_TITLE" HeaderText="City" /><telerik:GridBoundColumn DataField="EFI_REMARKS" UniqueName="EFI_REMARKS" HeaderText="Remarks" /><telerik:GridBoundColumn DataField="RLA_ID" UniqueName="RLA_ID" Display="false" /><telerik:GridBoundColumn DataField="BLG_ID" UniqueName="BLG_ID" Display="false" /><telerik:GridBoundColumn DataField="CTY_ID" UniqueName="CTY_ID" Display="false" /><telerik:GridBoundColumn DataField="EFI_NEXTOFKIN" UniqueName="EFI_NEXTOFKIN" Display="false" /><telerik:GridBoundColumn DataField="GEN_ID" UniqueName="GEN_ID" Display="false" /><telerik:GridBoundColumn DataField="EFI_ISemployee" UniqueName="EFI_ISemployee" Display="false" /><telerik:GridBoundColumn DataField="status_" UniqueName="status_" HeaderText="Status" /><telerik:GridBoundColumn DataField="refno_" UniqueName="refno_" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HId" runat="server" />
<input type="hidden" id="HStatus" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<input type="hidden" id="Hidden1" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<div id="divTab" runat="server"><asp:Label ID="EMP_ID" runat="server" /><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="HEvi" runat="server" />
<a id="aShowEvidence" runat="server">Show Evidence</a>
<li id="lisave" runat="server"><img id="imgedit" runat="server" /></li>
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="EFI_SEQUENCENO" runat="server" />
<asp:Label ID="Lable1" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Name" />
<telerik:RadTextBox ID="EFI_NAME" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Relation" />
<telerik:RadComboBox ID="RLA_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="label5" runat="server" Text="Gender" />
<telerik:RadComboBox ID="GEN_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label6" runat="server" Text="Next of Kin" />
<telerik:RadComboBox ID="EFI_NEXTOFKIN" runat="server"><telerik:RadComboBoxItem runat="server" Text="No" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Yes" Value="1" /></telerik:RadComboBox>
<asp:Label ID="Label7" runat="server" Text="Date of Birth" />
<telerik:RadDatePicker ID="EFI_DOB" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label8" runat="server" Text="City" />
<telerik:RadComboBox ID="CTY_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label9" runat="server" Text="Address" />
<telerik:RadTextBox ID="EFI_ADDRESS" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label10" runat="server" Text="Blood Group" />
<telerik:RadComboBox ID="BLG_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label11" runat="server" Text="Phone" />
<telerik:RadTextBox ID="EFI_PHONE" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="EFI_PHONE" ValidationExpression=".*" />
<asp:Label ID="Label12" runat="server" Text="E-mail" />
<telerik:RadTextBox ID="EFI_EMAIL" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="EFI_EMAIL" ValidationExpression=".*" />
<asp:Label ID="Label14" runat="server" Text="Fax" />
<telerik:RadTextBox ID="EFI_FAXNO" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label15" runat="server" Text="Remarks" />
<telerik:RadTextBox ID="EFI_REMARKS" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label16" runat="server" Text="Employee" />
<telerik:RadComboBox ID="EFI_ISemployee" runat="server"><telerik:RadComboBoxItem runat="server" Text="No" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Yes" Value="1" /></telerik:RadComboBox>
<asp:Label ID="Label17" runat="server" Text="Relative Employee" />
<telerik:RadComboBox ID="EMP_CODE" runat="server"></telerik:RadComboBox>
</asp:Content>
