<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.jp.JdListingDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="lblJD" runat="server" Text="Job description" />
<telerik:RadComboBox ID="rdc_JD" runat="server"></telerik:RadComboBox>
<asp:Button ID="btnView" runat="server" Text="View" OnClientClick="window.open('../Home/ViewReport.aspx?ReportName=rptJdHierarchy&amp;jdid=' + document.getElementById('ctl00_ContentPlaceHolder1_rdc_JD').value); return false;" />
<asp:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
