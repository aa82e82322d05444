<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.csp.DocumentPreView" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<div id="dvDocument" runat="server"></div>
<asp:Button ID="btn_Print" runat="server" Text="Print" OnClick="DocumentPrint" />
</form></body></html>
