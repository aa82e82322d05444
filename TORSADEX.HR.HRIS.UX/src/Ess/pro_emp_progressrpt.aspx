<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.pro_emp_progressrpt" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="lbl_action" runat="server" />
<telerik:RadComboBox ID="ddl_wfActions" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_saveAction" runat="server" OnClick="SaveAction_Click" Text="Save Action" />
<asp:Label ID="Label1" runat="server" Text="Workflow" />
<telerik:RadComboBox ID="rcb_WF" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_Save" runat="server" OnClick="SaveChanges_Click" Text="Save" />
<asp:Label ID="Label5" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddl_emp_sel" runat="server" OnSelectedIndexChanged="Emp_selction_populate_frm" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lblName" runat="server" />
<asp:Label ID="lblloc" runat="server" />
<asp:Label ID="lbldep" runat="server" />
<asp:Label ID="lbldoj" runat="server" />
<asp:Label ID="lbldes" runat="server" />
<asp:Label ID="lblCompletion_date_probation" runat="server" />
<asp:Label ID="lbl_jobres1Q" runat="server" />
<asp:Label ID="lbl_jobres1" runat="server" />
<asp:Label ID="lbl_jobres2Q" runat="server" />
<asp:Label ID="lbl_jobres2" runat="server" />
<asp:Label ID="lbl_jobres3Q" runat="server" />
<asp:Label ID="lbl_jobres3" runat="server" />
<asp:Label ID="lbl_jobres4Q" runat="server" />
<asp:Label ID="lbl_jobres4" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label16" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="Label17" runat="server" Text="Appraiser's comments" />
<asp:TextBox ID="txt_appraiser_comment" runat="server" />
Salary after confirmation <asp:TextBox ID="txt_salary_after" runat="server" />
<asp:Label ID="lblpdsa" runat="server" />
<asp:Label ID="lblpdsb" runat="server" Text="Comments" />
<asp:TextBox ID="TextBox1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label3" runat="server" />
</asp:Content>
