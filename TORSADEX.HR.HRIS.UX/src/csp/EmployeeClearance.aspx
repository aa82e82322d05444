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
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
Employee Name <asp:TextBox ID="txt_EmpName" runat="server" />
Employee <telerik:RadComboBox ID="txt_CardNo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="txt_CardNo_SelectedIndexChanged"></telerik:RadComboBox>
Designation <asp:TextBox ID="txt_Designation" runat="server" />
Department <asp:TextBox ID="txt_Department" runat="server" />
City <asp:TextBox ID="txt_City" runat="server" />
Country <asp:TextBox ID="txt_Country" runat="server" />
NIC <telerik:RadMaskedTextBox ID="txtEmpNic" runat="server"></telerik:RadMaskedTextBox>
Joining Date <telerik:RadDatePicker ID="rdpEmpJoiningDate" runat="server"></telerik:RadDatePicker>
Resignation Date <telerik:RadDatePicker ID="Rdp_ResignationDate" runat="server"></telerik:RadDatePicker>
Last Working Day <telerik:RadDatePicker ID="Rdp_LastWorkingDay" runat="server"></telerik:RadDatePicker>
Reason for Leaving <asp:DropDownList ID="ddl_ReasonForLeaving" runat="server" />
<asp:CheckBox ID="chk_WithoutNoticePeriod" runat="server" Text="Without notice period" />
<asp:Label ID="Label2" runat="server" Text="Employees" />
<asp:ListBox ID="lsbEmployee" runat="server" />
</asp:Content>
