<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.Empstatusfrm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="lbl_action" runat="server" Text="Action" />
<telerik:RadComboBox ID="ddl_wfActions" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_saveAction" runat="server" OnClick="SaveAction_Click" Text="Save action" />
<asp:Label ID="Label1" runat="server" Text="Workflow" />
<telerik:RadComboBox ID="rcb_WF" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_Save" runat="server" OnClick="SaveChanges_Click" Text="Save" />
<asp:Label ID="Label5" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddl_emp_sel" runat="server" OnSelectedIndexChanged="Emp_selction_populate_frm" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lblName" runat="server" />
<asp:Label ID="lblempno" runat="server" />
<asp:Label ID="lbldep" runat="server" />
<asp:Label ID="lblloc" runat="server" />
<asp:Label ID="lbldes" runat="server" />
<asp:Label ID="lbldoj" runat="server" />
Effective date <telerik:RadDatePicker ID="rdp_efdate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblcurrentdes" runat="server" />
New designation <telerik:RadComboBox ID="ddl_Designation" runat="server"></telerik:RadComboBox>
Reason <asp:TextBox ID="txt_reas1" runat="server" />
<asp:Label ID="lblcdep" runat="server" />
New department <telerik:RadComboBox ID="ddlDepartments" runat="server"></telerik:RadComboBox>
Reason <asp:TextBox ID="txt_reas2" runat="server" />
<asp:Label ID="lblcg" runat="server" />
New grade <telerik:RadComboBox ID="ddlEmployeeGrade" runat="server"></telerik:RadComboBox>
Reason <asp:TextBox ID="txt_reas3" runat="server" />
<asp:Label ID="lblcrlm" runat="server" />
New line manager <telerik:RadComboBox ID="ddl_getlinemanager" runat="server"></telerik:RadComboBox>
Reason <asp:TextBox ID="txt_reas4" runat="server" />
<asp:Label ID="lblcloc" runat="server" />
New location <telerik:RadComboBox ID="ddlLocation" runat="server"></telerik:RadComboBox>
Reason <asp:TextBox ID="txt_reas5" runat="server" />
<asp:Label ID="lblcgs" runat="server" />
New gross salary <asp:TextBox ID="txtngs" runat="server" />
Reason <asp:TextBox ID="txt_reas6" runat="server" />
<asp:Label ID="lblces" runat="server" />
New employment status <asp:TextBox ID="txt_nes" runat="server" />
Reason <asp:TextBox ID="txt_reas7" runat="server" />
Any other change <asp:TextBox ID="txt_aoc" runat="server" />
Reason <asp:TextBox ID="txt_reas8" runat="server" />
<asp:Label ID="lbllmsig" runat="server" />
<asp:Label ID="lblamsig" runat="server" />
<asp:Label ID="lblrhsig" runat="server" />
<asp:Label ID="lblchd" runat="server" />
<asp:Label ID="lblnhd" runat="server" />
<asp:Label ID="lblhohr" runat="server" />
<asp:Label ID="lblpc" runat="server" />
</asp:Content>
