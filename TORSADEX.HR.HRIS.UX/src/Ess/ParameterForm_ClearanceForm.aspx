<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_ClearanceForm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="lblyear" runat="server" Text="Employee" />
<input type="hidden" id="HClp_id" runat="server" />
<telerik:RadComboBox ID="rdc_employee" runat="server"></telerik:RadComboBox>
<asp:Button ID="btnView" runat="server" Text="View" OnClick="btnView_Click" OnClientClick="var e = document.getElementById('ctl00_ContentPlaceHolder1_rdc_employee'); if (e.selectedIndex > 0) { window.open('../Home/ViewReport.aspx?ReportName=rptclearance&amp;empid=' + e.value, '', 'left=30,width=950px,height=630px'); return false; }" />
<asp:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
