<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.ParameterForm_PerformanceTargets" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:LinkButton ID="btn_preview" runat="server" Text="Preview"  OnClick="btn_preview_Click" />
<asp:Panel ID="TargetsPanel" runat="server" />
<asp:Label ID="Label19" runat="server" />
<asp:RadioButton ID="rbFuncTeam1" runat="server" GroupName="Team" Text="Functional Team" OnCheckedChanged="rdbFunc_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam1" runat="server" GroupName="Team" Text="Admin Team" OnCheckedChanged="rdbAdmin_OnCheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAllEmp1" runat="server" GroupName="Team" Text="All Employees" OnCheckedChanged="rdbAll_OnCheckedChanged" AutoPostBack="true" />
<asp:Label ID="lbl_Status" runat="server" Text="Status" />
<asp:Label ID="Label8" runat="server" Text="Status" />
<telerik:RadComboBox ID="ddlb_status" runat="server"><telerik:RadComboBoxItem runat="server" Text="All" Value="-1" /></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddlb_Employee" runat="server" OnSelectedIndexChanged="ddlb_Employee_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
Employee <telerik:RadComboBox ID="ddlb_Employee1" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label7" runat="server" Text="Year" />
<telerik:RadComboBox ID="ddlb_Year" runat="server"></telerik:RadComboBox>
</asp:Content>
