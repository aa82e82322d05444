<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.csp.ExitInterview" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="SaveInProgress" runat="server" />
<telerik:RadGrid ID="gvWF" runat="server" OnNeedDataSource="gvWF_NeedDataSource"></telerik:RadGrid>
<telerik:RadComboBox ID="txt_CardNo" runat="server"></telerik:RadComboBox>
<asp:TextBox ID="txt_EmpId" runat="server" />
<asp:TextBox ID="txt_EmpName" runat="server" />
<asp:TextBox ID="txt_Designation" runat="server" />
<asp:TextBox ID="txt_Department" runat="server" />
<asp:TextBox ID="txt_EmailAddress" runat="server" />
<telerik:RadDatePicker ID="rdpEmpJoiningDate" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="Rdp_ResignationDate" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="Rdp_LastWorkingDay" runat="server"></telerik:RadDatePicker>
</asp:Content>
