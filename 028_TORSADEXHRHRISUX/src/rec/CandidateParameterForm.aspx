<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.CandidateParameterForm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="lblDepartment" runat="server" />
<telerik:RadComboBox ID="rdc_Department" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblLocation" runat="server" />
<telerik:RadComboBox ID="rdc_City" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblJobPosition" runat="server" />
<telerik:RadComboBox ID="rdc_JobPosition" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblExpectedDate" runat="server" />
<telerik:RadDatePicker ID="rdpExpectedDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblRequestNo" runat="server" />
<telerik:RadTextBox ID="txtRequestNo" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblRequestStatus" runat="server" />
<telerik:RadComboBox ID="rdc_ReqStatus" runat="server"></telerik:RadComboBox>
<asp:Button ID="btnView" runat="server" OnClick="openCandidateListingReport" Text="btnView" />
</asp:Content>
