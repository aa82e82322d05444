<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.FamilyInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<input type="hidden" id="HEmpId" runat="server" />
<telerik:RadGrid ID="FIGrid" runat="server" AutoGenerateColumns="false" OnDataBound="FIGrid_DataBound" OnNeedDataSource="FIGrid_NeedDataSource"><MasterTableView DataKeyNames="EMP_ID,EFI_SEQUENCENO"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EFI_SEQUENCENO" UniqueName="EFI_SEQUENCENO" Display="false" /><telerik:GridBoundColumn DataField="EFI_NAME" UniqueName="EFI_NAME" HeaderText="EFI_NAME" /><telerik:GridBoundColumn DataField="RLA_TITLE" UniqueName="RLA_TITLE" HeaderText="RLA_TITLE" /><telerik:GridBoundColumn DataField="GEN_TITLE" UniqueName="GEN_TITLE" HeaderText="GEN_TITLE" /><telerik:GridBoundColumn DataField="EFI_DOB" UniqueName="EFI_DOB" HeaderText="EFI_DOB" /><telerik:GridBoundColumn DataField="EFI_SRELATIVE_EMP_ID" UniqueName="EMP_CODE" HeaderText="Relative Employee" /><telerik:GridBoundColumn DataField="EFI_ADDRESS" UniqueName="EFI_ADDRESS" HeaderText="EFI_ADDRESS" /><telerik:GridBoundColumn DataField="EFI_PHONE" UniqueName="EFI_PHONE" HeaderText="EFI_PHONE" /><telerik:GridBoundColumn DataField="EFI_FAXNO" UniqueName="EFI_FAXNO" HeaderText="EFI_FAXNO" /><telerik:GridBoundColumn DataField="EFI_EMAIL" UniqueName="EFI_EMAIL" HeaderText="EFI_EMAIL" /><telerik:GridBoundColumn DataField="BLG_TITLE" UniqueName="BLG_TITLE" HeaderText="BLG_TITLE" /><telerik:GridBoundColumn DataField="CTY_TITLE" UniqueName="CTY_TITLE" HeaderText="CTY_TITLE" /><telerik:GridBoundColumn DataField="EFI_REMARKS" UniqueName="EFI_REMARKS" HeaderText="EFI_REMARKS" /><telerik:GridBoundColumn DataField="RLA_ID" UniqueName="RLA_ID" Display="false" /><telerik:GridBoundColumn DataField="BLG_ID" UniqueName="BLG_ID" Display="false" /><telerik:GridBoundColumn DataField="CTY_ID" UniqueName="CTY_ID" Display="false" /><telerik:GridBoundColumn DataField="EFI_NEXTOFKIN" UniqueName="EFI_NEXTOFKIN" Display="false" /><telerik:GridBoundColumn DataField="GEN_ID" UniqueName="GEN_ID" Display="false" /><telerik:GridBoundColumn DataField="EFI_ISemployee" UniqueName="EFI_ISemployee" Display="false" /><telerik:GridBoundColumn DataField="status_" UniqueName="status_" HeaderText="status_" /><telerik:GridBoundColumn DataField="refno_" UniqueName="refno_" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HId" runat="server" />
<input type="hidden" id="HStatus" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<input type="hidden" id="Hidden1" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<div id="divTab" runat="server"><asp:Label ID="EMP_ID" runat="server" /><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="HEvi" runat="server" />
<a id="aShowEvidence" runat="server">aShowEvidence</a>
<li id="lisave" runat="server"><img id="imgedit" runat="server" /></li>
<asp:LinkButton ID="SaveChanges" runat="server" Text="SaveChanges" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="EFI_SEQUENCENO" runat="server" />
<asp:Label ID="Lable1" runat="server" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadTextBox ID="EFI_NAME" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label3" runat="server" />
<telerik:RadComboBox ID="RLA_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="label5" runat="server" />
<telerik:RadComboBox ID="GEN_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label6" runat="server" />
<telerik:RadComboBox ID="EFI_NEXTOFKIN" runat="server"><telerik:RadComboBoxItem runat="server" Text="No" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Yes" Value="1" /></telerik:RadComboBox>
<asp:Label ID="Label7" runat="server" />
<telerik:RadDatePicker ID="EFI_DOB" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label8" runat="server" />
<telerik:RadComboBox ID="CTY_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label9" runat="server" />
<telerik:RadTextBox ID="EFI_ADDRESS" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label10" runat="server" />
<telerik:RadComboBox ID="BLG_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label11" runat="server" />
<telerik:RadTextBox ID="EFI_PHONE" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="EFI_PHONE" ValidationExpression=".*" />
<asp:Label ID="Label12" runat="server" />
<telerik:RadTextBox ID="EFI_EMAIL" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="EFI_EMAIL" ValidationExpression=".*" />
<asp:Label ID="Label14" runat="server" />
<telerik:RadTextBox ID="EFI_FAXNO" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label15" runat="server" />
<telerik:RadTextBox ID="EFI_REMARKS" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label16" runat="server" />
<telerik:RadComboBox ID="EFI_ISemployee" runat="server"><telerik:RadComboBoxItem runat="server" Text="No" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Yes" Value="1" /></telerik:RadComboBox>
<asp:Label ID="Label17" runat="server" />
<telerik:RadComboBox ID="EMP_CODE" runat="server"></telerik:RadComboBox>
</asp:Content>
