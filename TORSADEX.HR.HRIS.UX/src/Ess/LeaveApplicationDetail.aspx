<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.LeaveApplicationDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="divTeam" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<input type="hidden" id="Tmp_tblName" runat="server" />
Template <telerik:RadComboBox ID="ddltemplates" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" />
<asp:CheckBox ID="chk_FilterDates" runat="server" Text="Filter by Dates" />
<asp:Label ID="Label2" runat="server" />
From <telerik:RadDatePicker ID="rdp_Date" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label1" runat="server" />
To <telerik:RadDatePicker ID="toDate" runat="server"></telerik:RadDatePicker>
<asp:Button ID="btnView" runat="server" OnClick="btnView_click" Text="View" />
<asp:RadioButton ID="rbFuncTeam1" runat="server" GroupName="team" OnCheckedChanged="rdbFunc_CheckedChanged" AutoPostBack="true" Text="Functional Team" />
<asp:RadioButton ID="rbAdminTeam1" runat="server" GroupName="team" OnCheckedChanged="rdbAdmin_OnCheckedChanged" AutoPostBack="true" Text="Admin Team" />
<asp:RadioButton ID="rbAllEmp1" runat="server" GroupName="team" OnCheckedChanged="rdbAll_OnCheckedChanged" AutoPostBack="true" Text="All Employees" />
Employee <telerik:RadComboBox ID="ddlb_Employee1" runat="server"></telerik:RadComboBox>
</asp:Content>
