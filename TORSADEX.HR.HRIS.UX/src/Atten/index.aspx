<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.index" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="hClpid" runat="server" />
<input type="hidden" id="hYearId" runat="server" />
<input type="hidden" id="hEmpId" runat="server" />
<input type="hidden" id="hDpt" runat="server" />
<input type="hidden" id="hSecId" runat="server" />
<asp:Label ID="Label26" runat="server" Text="Year" />
<telerik:RadComboBox ID="ddlYear" runat="server" OnSelectedIndexChanged="ddlYear_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label16" runat="server" Text="Month" />
<telerik:RadComboBox ID="ddlMonth" runat="server" OnSelectedIndexChanged="ddlMonth_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label17" runat="server" Text="Department" />
<telerik:RadComboBox ID="ddldepartment" runat="server" OnSelectedIndexChanged="ddldepartment_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label27" runat="server" Text="Section" />
<telerik:RadComboBox ID="ddlSection" runat="server" OnSelectedIndexChanged="ddlSection_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Repeater ID="rptTeamAverage" runat="server" OnItemCommand="rptTeamAverage_ItemCommand" />
<asp:Label ID="Label19" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddlemp" runat="server" OnSelectedIndexChanged="ddlemp_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Repeater ID="rptAttendanceSummary" runat="server" />
<div id="div_1" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_1" runat="server" />
<div id="div_2" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_2" runat="server" />
<div id="div_3" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_3" runat="server" />
<div id="div_4" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_4" runat="server" />
<div id="div_5" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_5" runat="server" />
<div id="div_6" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_6" runat="server" />
<div id="div_7" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_7" runat="server" />
<div id="div_8" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_8" runat="server" />
<div id="div_9" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_9" runat="server" />
<div id="div_10" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_10" runat="server" />
<div id="div_11" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_11" runat="server" />
<div id="div_12" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_12" runat="server" />
</asp:Content>
