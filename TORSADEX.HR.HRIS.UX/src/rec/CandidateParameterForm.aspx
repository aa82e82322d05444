<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.CandidateParameterForm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="lblDepartment" runat="server" Text="Department" />
<telerik:RadComboBox ID="rdc_Department" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblLocation" runat="server" Text="Location" />
<telerik:RadComboBox ID="rdc_City" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblJobPosition" runat="server" Text="Job position" />
<telerik:RadComboBox ID="rdc_JobPosition" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblExpectedDate" runat="server" Text="Expected date" />
<telerik:RadDatePicker ID="rdpExpectedDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblRequestNo" runat="server" Text="Request no" />
<telerik:RadTextBox ID="txtRequestNo" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblRequestStatus" runat="server" Text="Request status" />
<telerik:RadComboBox ID="rdc_ReqStatus" runat="server"></telerik:RadComboBox>
<asp:Button ID="btnView" runat="server" OnClick="openCandidateListingReport" Text="View" />
</asp:Content>
