<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Login" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
User name <asp:TextBox ID="txtLogin" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLogin" />
Password <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" />
<asp:Label ID="lblMessage" runat="server" />
<div id="dvSession" runat="server"><asp:Label ID="lblSessionMsg" runat="server" /></div>
<div id="ResignedEmpdiv" runat="server"><asp:Label ID="lblResignedEmp" runat="server" /></div>
<asp:LinkButton ID="btnSignIn" runat="server" Text="Sign In" OnClick="btnSignIn_Click" />
<asp:LinkButton ID="btnUpgrade" runat="server" Text="Upgrade" OnClick="btnUpgrade_Click1" />
<asp:HyperLink ID="btnParameter" runat="server" Text="Parameters" />
</form></body></html>
