<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.AdminFiles.Admin.Reports.ChartGraph.AdminFiles_Admin_Reports_ChartGraph_ChartColorEmployee_Spec" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
</form></body></html>
