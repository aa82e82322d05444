<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_PaySlip" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="divTeam" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<input type="hidden" id="Tmp_tblName" runat="server" />
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="lblyear" runat="server" />
<input type="hidden" id="HClp_id" runat="server" />
<input type="hidden" id="HStart_p" runat="server" />
<input type="hidden" id="HEnd_p" runat="server" />
<input type="hidden" id="SelPeriod_p" runat="server" />
Year <telerik:RadComboBox ID="rdc_Year" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdc_Year_SelectedIndexChanged"></telerik:RadComboBox>
<asp:Label ID="lblMonth" runat="server" Text="Month" />
<telerik:RadComboBox ID="rdc_Month" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdc_Month_SelectedIndexChanged"></telerik:RadComboBox>
<asp:Button ID="btnView" runat="server" Text="View" OnClick="btnView_Click" />
<asp:RadioButton ID="rbFuncTeam1" runat="server" Text="Functional Team" />
<asp:RadioButton ID="rbAdminTeam1" runat="server" Text="Admin Team" />
<asp:RadioButton ID="rbAllEmp1" runat="server" Text="All Employees" />
Employee <telerik:RadComboBox ID="ddlb_Employee1" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
