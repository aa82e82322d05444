<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.csp.EmployeeClearance" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="SaveChanges" OnClick="SaveChanges_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:TextBox ID="txt_EmpName" runat="server" />
<telerik:RadComboBox ID="txt_CardNo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="txt_CardNo_SelectedIndexChanged"></telerik:RadComboBox>
<asp:TextBox ID="txt_Designation" runat="server" />
<asp:TextBox ID="txt_Department" runat="server" />
<asp:TextBox ID="txt_City" runat="server" />
<asp:TextBox ID="txt_Country" runat="server" />
<telerik:RadMaskedTextBox ID="txtEmpNic" runat="server"></telerik:RadMaskedTextBox>
<telerik:RadDatePicker ID="rdpEmpJoiningDate" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="Rdp_ResignationDate" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="Rdp_LastWorkingDay" runat="server"></telerik:RadDatePicker>
<asp:DropDownList ID="ddl_ReasonForLeaving" runat="server" />
<asp:CheckBox ID="chk_WithoutNoticePeriod" runat="server" Text="chk_WithoutNoticePeriod" />
<asp:Label ID="Label2" runat="server" />
<asp:ListBox ID="lsbEmployee" runat="server" />
</asp:Content>
