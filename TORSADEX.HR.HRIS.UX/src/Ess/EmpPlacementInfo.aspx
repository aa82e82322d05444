<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.EmpPlacementInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
Period <telerik:RadComboBox ID="rcb_period" runat="server" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lblEmp_Id" runat="server" />
<asp:Label ID="lblchangeCompany" runat="server" Text="Company" />
<asp:TextBox ID="lblCompany" runat="server" />
<asp:Label ID="lblchangelocation" runat="server" Text="Location" />
<asp:TextBox ID="lblLocation" runat="server" />
<asp:Label ID="lblChangeDept" runat="server" Text="Department" />
<asp:TextBox ID="lblDepartment" runat="server" />
<asp:Label ID="lblChangeDevision" runat="server" Text="Section" />
<asp:TextBox ID="lblSection" runat="server" />
<asp:Label ID="lblChangeDesignation" runat="server" Text="Designation" />
<asp:TextBox ID="lblDesignation" runat="server" />
<asp:Label ID="lblChageGrade" runat="server" Text="Grade" />
<asp:TextBox ID="lblGrade" runat="server" />
<asp:Label ID="lblchangeEmpType" runat="server" Text="Employee type" />
<asp:TextBox ID="lblEmpType" runat="server" />
<asp:Label ID="lblChangeShift" runat="server" Text="Shift" />
<asp:TextBox ID="lblShift" runat="server" />
<asp:Label ID="lblChangeLeaveGroup" runat="server" Text="Leave group" />
<asp:TextBox ID="lblLeaveGroup" runat="server" />
</asp:Content>
