<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_LeaveInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_FormName" runat="server" Text="Leave Information" />
<input type="hidden" id="HClp_id" runat="server" />
<input type="hidden" id="HStart_p" runat="server" />
<input type="hidden" id="HEnd_p" runat="server" />
<input type="hidden" id="SelPeriod_p" runat="server" />
<asp:Label ID="lblyear" runat="server" Text="Year" />
<telerik:RadComboBox ID="rdc_Year" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdc_Year_SelectedIndexChanged" />
<asp:Label ID="lblMonth" runat="server" Text="Month" />
<telerik:RadComboBox ID="rdc_Month" runat="server" OnSelectedIndexChanged="rdc_Month_SelectedIndexChanged1" />
<asp:Label ID="lblEmp" runat="server" Text="Employee" Visible="false" />
<telerik:RadComboBox ID="rcb_emp" runat="server" Visible="false" />
<asp:Button ID="btnView" runat="server" Text="View" OnClick="btnView_Click" />
<asp:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
