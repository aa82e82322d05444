<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.ChangePassword" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Label ID="Label7" runat="server" /><asp:Label ID="lblUserId" runat="server" /><asp:Label ID="Label1" runat="server" /><asp:Label ID="Label2" runat="server" />
Current password <telerik:RadTextBox ID="txtCrurrentPsw" runat="server"></telerik:RadTextBox>
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCrurrentPsw" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label4" runat="server" Text="New password" />
<telerik:RadTextBox ID="txtNewPsw" runat="server"></telerik:RadTextBox>
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtNewPsw" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="Label6" runat="server" Text="Retype password" />
<telerik:RadTextBox ID="txtRetypePsw" runat="server"></telerik:RadTextBox>
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtRetypePsw" />
<asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="Submit_Click" />
<asp:Button ID="Back" runat="server" Text="Back" OnClick="Back_Click" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<div id="LblAlfaNum" runat="server"></div>
<div id="LblPwdUID" runat="server"></div>
<div id="LblPwdLngtMin" runat="server"></div>
<div id="LblPwdLenghtMin" runat="server"></div>
<div id="LblPwdLngtMax" runat="server"></div>
<div id="LblPwdLenghtMax" runat="server"></div>
</form></body></html>
