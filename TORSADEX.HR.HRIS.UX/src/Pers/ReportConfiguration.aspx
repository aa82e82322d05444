<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Pers.ReportConfiguration" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="Label1" runat="server" />
<input type="hidden" id="hRptName" runat="server" />
Report name <asp:TextBox ID="txtReportName" runat="server" />
<asp:Label ID="Label2" runat="server" />
Module <asp:DropDownList ID="DropDownList1" runat="server" />
<asp:Label ID="Label3" runat="server" />
Description <asp:TextBox ID="txtDesc" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Employees <asp:ListBox ID="lsbEmployees" runat="server" />
<ajaxToolkit:ListSearchExtender ID="lseEmp" runat="server" TargetControlID="lsbEmployees" />
</form></body></html>
