<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.LoanDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
To <telerik:RadDatePicker ID="rdpToDateSearch" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label2" runat="server" Text="From" />
<telerik:RadDatePicker ID="rdpFromDateSearch" runat="server"></telerik:RadDatePicker>
<asp:RadioButton ID="rbOwn" runat="server" GroupName="who" Checked="true" Text="Own" OnCheckedChanged="rbOwn_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbTeam" runat="server" GroupName="who" Text="Team" OnCheckedChanged="rbTeam_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label44" runat="server" />
<asp:CheckBox ID="chk_All" runat="server" OnCheckedChanged="chk_All_CheckedChanged" AutoPostBack="true" Text="All" />
<asp:Label ID="Label1" runat="server" />
<div id="DivId" runat="server"></div>
<div id="divTeam" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<input type="hidden" id="empid" runat="server" />
<asp:RadioButton ID="rbFuncTeam" runat="server" GroupName="team" Text="Functional team" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" GroupName="team" Text="Administrative team" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
Employee <telerik:RadComboBox ID="ddlEmployees" runat="server" OnSelectedIndexChanged="ddlEmployees_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
</asp:Content>
