<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.DBConfigValidationMessage" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
</head><body><form id="form1" runat="server">
<div id="contenttitle" runat="server"></div>
<div id="contentcolumnModal" runat="server"><asp:Label ID="lblMessage" runat="server" />contact the administrator.</div>
</form></body></html>
