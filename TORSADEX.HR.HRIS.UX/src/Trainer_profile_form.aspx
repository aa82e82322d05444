<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Trainer_profile_form" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="lbl_action" runat="server" />
<telerik:RadComboBox ID="ddl_wfActions" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_saveAction" runat="server" Text="Save Action" OnClick="SaveAction_Click" />
<asp:Label ID="Label1" runat="server" Text="Workflow" />
<telerik:RadComboBox ID="rcb_WF" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_Save" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<asp:Label ID="Label5" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddl_emp_sel" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Emp_selction_populate_frm"></telerik:RadComboBox>
<asp:Label ID="lblName" runat="server" />
<asp:Label ID="lblDesig" runat="server" />
<asp:Label ID="lblCNIC" runat="server" />
<asp:Label ID="lblOrganization" runat="server" />
<asp:Label ID="lblExp" runat="server" />
<asp:Label ID="lblContc" runat="server" />
<asp:Label ID="lblAddres" runat="server" />
<asp:Label ID="lblEmail" runat="server" />
<asp:Image ID="Empimg" runat="server" />
<asp:Label ID="Label9" runat="server" />
<asp:Label ID="lbl_edu_level_1" runat="server" />
<asp:Label ID="lbl_deg_level_1" runat="server" />
<asp:Label ID="lbl_ins_level_1" runat="server" />
<asp:Label ID="lbl_year_level_1" runat="server" />
<asp:Label ID="lbl_grade_level_1" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="lbl_edu_level_2" runat="server" />
<asp:Label ID="lbl_deg_level_2" runat="server" />
<asp:Label ID="lbl_ins_level_2" runat="server" />
<asp:Label ID="lbl_year_level_2" runat="server" />
<asp:Label ID="lbl_grade_level_2" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="lbl_edu_level_3" runat="server" />
<asp:Label ID="lbl_deg_level_3" runat="server" />
<asp:Label ID="lbl_ins_level_3" runat="server" />
<asp:Label ID="lbl_year_level_3" runat="server" />
<asp:Label ID="lbl_grade_level_3" runat="server" />
</asp:Content>
