<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Pers.Report.ReportViewer" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
</form></body></html>
