<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ManualTimeSheet" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="btnSearch" />
<telerik:RadDatePicker ID="rdpToDateSearch" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label2" runat="server" />
<telerik:RadDatePicker ID="rdpFromDateSearch" runat="server"></telerik:RadDatePicker>
<telerik:RadioButton ID="rbOwn" runat="server" OnCheckedChanged="rbOwn_CheckedChanged" AutoPostBack="true"></telerik:RadioButton>
<telerik:RadioButton ID="rbTeam" runat="server"></telerik:RadioButton>
<asp:Label ID="Label1" runat="server" />
<div id="DivId" runat="server"></div>
<div id="divTeam" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<telerik:RadioButton ID="rbFuncTeam" runat="server" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true"></telerik:RadioButton>
<telerik:RadioButton ID="rbAdminTeam" runat="server" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true"></telerik:RadioButton>
<table><tr><td id="tdEmployee" runat="server"></td></tr></table>
<telerik:RadioButton ID="rbAllEmployee" runat="server" OnCheckedChanged="rbAllEmployee_CheckedChanged" AutoPostBack="true"></telerik:RadioButton>
<telerik:RadComboBox ID="ddlEmployees" runat="server"></telerik:RadComboBox>
<telerik:RadButton ID="SubmitAtten" runat="server"></telerik:RadButton>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridTeamAttendance" runat="server" OnItemCommand="GridTeamAttendance_ItemCommand" OnNeedDataSource="GridTeamAttendance_NeedDataSource" OnItemDataBound="GridTeamAttendance_ItemDataBound"></telerik:RadGrid>
</asp:Content>
