<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.Prorecfrm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="lbl_action" runat="server" Text="Action" />
<telerik:RadComboBox ID="ddl_wfActions" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_saveAction" runat="server" OnClick="SaveAction_Click" Text="Save action" />
<asp:Label ID="Label1" runat="server" Text="Workflow" />
<telerik:RadComboBox ID="rcb_WF" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_Save" runat="server" OnClick="SaveChanges_Click" Text="Save" />
<asp:Label ID="Label5" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddl_emp_sel" runat="server" OnSelectedIndexChanged="Emp_selction_populate_frm" AutoPostBack="true"></telerik:RadComboBox>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblName" runat="server" />
<asp:Label ID="lblempno" runat="server" />
<asp:Label ID="lbldep" runat="server" />
<asp:Label ID="lblloc" runat="server" />
<asp:Label ID="lbldes" runat="server" />
<asp:Label ID="lbldoj" runat="server" />
<asp:Label ID="lblgrade" runat="server" />
<asp:Label ID="lblapas" runat="server" />
Line manager recommendation <asp:TextBox ID="txt_lmanager" runat="server" />
New recommended designation <telerik:RadComboBox ID="ddl_newrecom" runat="server"></telerik:RadComboBox>
New grade <telerik:RadComboBox ID="ddl_newgrade" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblmgrname" runat="server" />
<asp:Label ID="lbldsig" runat="server" />
HOD recommendation <asp:TextBox ID="txthodrec" runat="server" />
<asp:Label ID="lblhodname" runat="server" />
<asp:Label ID="lblhdasig" runat="server" />
HR recommendation <asp:TextBox ID="txthrrec" runat="server" />
<asp:Label ID="lblhohr" runat="server" />
<asp:Label ID="lbldas" runat="server" />
</asp:Content>
