<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Pers.Report.RptForm_EmpDataCollection" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="Scriptmanager1" runat="server" />
<div id="contentcolumnModalReportMaster" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Label ID="lblReportName" runat="server" />
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="lblEmployee" runat="server" />
Employee <asp:DropDownList ID="rdc_Employee" runat="server" />
<asp:Button ID="btnView" runat="server" OnClick="openEmployeeData" Text="View" />
<asp:Label ID="lblErrorMsg" runat="server" />
</form></body></html>
