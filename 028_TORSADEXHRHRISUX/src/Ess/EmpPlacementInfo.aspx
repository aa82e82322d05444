<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.EmpPlacementInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadComboBox ID="rcb_period" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblEmp_Id" runat="server" />
<asp:Label ID="lblchangeCompany" runat="server" />
<asp:TextBox ID="lblCompany" runat="server" />
<asp:Label ID="lblchangelocation" runat="server" />
<asp:TextBox ID="lblLocation" runat="server" />
<asp:Label ID="lblChangeDept" runat="server" />
<asp:TextBox ID="lblDepartment" runat="server" />
<asp:Label ID="lblChangeDevision" runat="server" />
<asp:TextBox ID="lblSection" runat="server" />
<asp:Label ID="lblChangeDesignation" runat="server" />
<asp:TextBox ID="lblDesignation" runat="server" />
<asp:Label ID="lblChageGrade" runat="server" />
<asp:TextBox ID="lblGrade" runat="server" />
<asp:Label ID="lblchangeEmpType" runat="server" />
<asp:TextBox ID="lblEmpType" runat="server" />
<asp:Label ID="lblChangeShift" runat="server" />
<asp:TextBox ID="lblShift" runat="server" />
<asp:Label ID="lblChangeLeaveGroup" runat="server" />
<asp:TextBox ID="lblLeaveGroup" runat="server" />
</asp:Content>
