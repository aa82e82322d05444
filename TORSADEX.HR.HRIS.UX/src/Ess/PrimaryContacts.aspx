<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.PrimaryContacts" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblEmpCode" runat="server" />
<input type="hidden" id="HEvi" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<input type="hidden" id="HEmpId" runat="server" />
<a id="aShowEvidence" runat="server">Show Evidence</a>
<img id="imgsave" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Label ID="lblAddress" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Address" />
<asp:TextBox ID="txtAress" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Contact name" />
<asp:TextBox ID="txtemp_PRICON_Name" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Relation" />
<asp:TextBox ID="txtemp_PRICON_Relation" runat="server" />
<asp:Label ID="lblCity" runat="server" />
<asp:Label ID="Label3" runat="server" Text="City" />
<telerik:RadComboBox ID="ddlCity1" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblCountry" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Country" />
<telerik:RadComboBox ID="ddlCountry1" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblPhone1" runat="server" Text="Phone 1" />
<asp:TextBox ID="txtPhone1" runat="server" />
<asp:Label ID="lblPhone2" runat="server" Text="Phone 2" />
<asp:TextBox ID="txtPhone2" runat="server" />
<asp:Label ID="lblCellNo" runat="server" Text="Cell no" />
<asp:TextBox ID="txtCellNo" runat="server" />
<asp:Label ID="lblFaxNo" runat="server" Text="Fax no" />
<asp:TextBox ID="txtFaxNo" runat="server" />
<asp:Label ID="lblEmail" runat="server" Text="Email" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression=".*" />
</asp:Content>
