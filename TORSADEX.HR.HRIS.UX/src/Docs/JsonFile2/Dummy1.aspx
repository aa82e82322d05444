<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Docs.JsonFile2.Dummy1" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
</form></body></html>
