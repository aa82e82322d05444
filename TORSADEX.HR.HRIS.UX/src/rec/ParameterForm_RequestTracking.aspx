<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_RequestTracking" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="lblDepartment" runat="server" Text="Department" />
<telerik:RadComboBox ID="rdc_Department" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblLocation" runat="server" Text="Location" />
<telerik:RadComboBox ID="rdc_Location" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblJobPosition" runat="server" Text="Job position" />
<telerik:RadComboBox ID="rdc_JobPosition" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblDateRange" runat="server" Text="Date range" />
<asp:RadioButtonList ID="rbDate" runat="server" AutoPostBack="true" OnSelectedIndexChanged="onRadiochange"><asp:ListItem Value="0" Text="None" Selected="True" /><asp:ListItem Value="1" Text="Require by date" /><asp:ListItem Value="2" Text="Initiation Date" /></asp:RadioButtonList>
<asp:Panel ID="pnlFrom1" runat="server" />
<asp:Panel ID="pnlFrom2" runat="server" />
From <telerik:RadDatePicker ID="rdpFromDate" runat="server"></telerik:RadDatePicker>
<asp:Panel ID="pnlToDate1" runat="server" />
<asp:Panel ID="pnlToDate2" runat="server" />
To <telerik:RadDatePicker ID="rdpToDate" runat="server"></telerik:RadDatePicker>
<div id="lblMsg" runat="server"></div>
<asp:Button ID="btnView" runat="server" Text="View" OnClick="openJobRequestStatus" />
</asp:Content>
