<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Pers.EmployeeCard" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="lblCandidate" runat="server" Text="Employee" />
<telerik:RadComboBox ID="rdc_employee" runat="server"></telerik:RadComboBox>
<asp:Button ID="btnView" runat="server" Text="View" />
<asp:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
