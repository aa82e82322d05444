<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Ess.AddEmail" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<div id="contenttitle" runat="server"></div>
<asp:LinkButton ID="btnSend0" runat="server" OnClick="Submit_Click" Text="Send" />
Email <asp:TextBox ID="TextBox1" runat="server" />
<asp:Button ID="btnCreate" runat="server" Text="Create" OnClick="btnCreate_Click" />
<asp:Panel ID="Panel1" runat="server" />
</form></body></html>
