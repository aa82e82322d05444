<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.AttendanceFlashbox" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label26" runat="server" Text="Year" />
<telerik:RadComboBox ID="ddlYear" runat="server" OnSelectedIndexChanged="ddlYear_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label16" runat="server" Text="Month" />
<telerik:RadComboBox ID="ddlMonth" runat="server" OnSelectedIndexChanged="ddlMonth_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Repeater ID="rptTeamAverage" runat="server"><ItemTemplate><div><%# Eval("FullEmpName") %> | <%# Eval("days_worked") %> | <%# Eval("total_absents") %> | <%# Eval("days_marked") %> | <%# Eval("Avg_Time") %> | <%# Eval("less_than_9") %> | <%# Eval("between_9and1030") %> | <%# Eval("More_Than1030") %></div></ItemTemplate></asp:Repeater>
<asp:Repeater ID="rptAttendanceSummary" runat="server"><ItemTemplate><div><%# Eval("clp_description") %> | <%# Eval("late") %> | <%# Eval("Avg_Time") %> | <%# Eval("less_than_9") %> | <%# Eval("between_9and1030") %> | <%# Eval("more_than1030") %></div></ItemTemplate></asp:Repeater>
<div id="div_1" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_1" runat="server"><ItemTemplate><div><%# Eval("schdate", "{0:dd-MMM-yyyy}") %> | <%# Eval("clockIn", "{0:HH:mm}") %> | <%# Eval("clockOut", "{0:HH:mm}") %> | <%# Eval("workhour") %> | <%# Eval("lateTime") %> | <%# Eval("status") %> | <%# Eval("comments") %></div></ItemTemplate></asp:Repeater>
<div id="div_2" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_2" runat="server"><ItemTemplate><div><%# Eval("schdate", "{0:dd-MMM-yyyy}") %> | <%# Eval("clockIn", "{0:HH:mm}") %> | <%# Eval("clockOut", "{0:HH:mm}") %> | <%# Eval("workhour") %> | <%# Eval("lateTime") %> | <%# Eval("status") %> | <%# Eval("comments") %></div></ItemTemplate></asp:Repeater>
<div id="div_3" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_3" runat="server"><ItemTemplate><div><%# Eval("schdate", "{0:dd-MMM-yyyy}") %> | <%# Eval("clockIn", "{0:HH:mm}") %> | <%# Eval("clockOut", "{0:HH:mm}") %> | <%# Eval("workhour") %> | <%# Eval("lateTime") %> | <%# Eval("status") %> | <%# Eval("comments") %></div></ItemTemplate></asp:Repeater>
<div id="div_4" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_4" runat="server"><ItemTemplate><div><%# Eval("schdate", "{0:dd-MMM-yyyy}") %> | <%# Eval("clockIn", "{0:HH:mm}") %> | <%# Eval("clockOut", "{0:HH:mm}") %> | <%# Eval("workhour") %> | <%# Eval("lateTime") %> | <%# Eval("status") %> | <%# Eval("comments") %></div></ItemTemplate></asp:Repeater>
<div id="div_5" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_5" runat="server"><ItemTemplate><div><%# Eval("schdate", "{0:dd-MMM-yyyy}") %> | <%# Eval("clockIn", "{0:HH:mm}") %> | <%# Eval("clockOut", "{0:HH:mm}") %> | <%# Eval("workhour") %> | <%# Eval("lateTime") %> | <%# Eval("status") %> | <%# Eval("comments") %></div></ItemTemplate></asp:Repeater>
<div id="div_6" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_6" runat="server"><ItemTemplate><div><%# Eval("schdate", "{0:dd-MMM-yyyy}") %> | <%# Eval("clockIn", "{0:HH:mm}") %> | <%# Eval("clockOut", "{0:HH:mm}") %> | <%# Eval("workhour") %> | <%# Eval("lateTime") %> | <%# Eval("status") %> | <%# Eval("comments") %></div></ItemTemplate></asp:Repeater>
<div id="div_7" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_7" runat="server"><ItemTemplate><div><%# Eval("schdate", "{0:dd-MMM-yyyy}") %> | <%# Eval("clockIn", "{0:HH:mm}") %> | <%# Eval("clockOut", "{0:HH:mm}") %> | <%# Eval("workhour") %> | <%# Eval("lateTime") %> | <%# Eval("status") %> | <%# Eval("comments") %></div></ItemTemplate></asp:Repeater>
<div id="div_8" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_8" runat="server"><ItemTemplate><div><%# Eval("schdate", "{0:dd-MMM-yyyy}") %> | <%# Eval("clockIn", "{0:HH:mm}") %> | <%# Eval("clockOut", "{0:HH:mm}") %> | <%# Eval("workhour") %> | <%# Eval("lateTime") %> | <%# Eval("status") %> | <%# Eval("comments") %></div></ItemTemplate></asp:Repeater>
<div id="div_9" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_9" runat="server"><ItemTemplate><div><%# Eval("schdate", "{0:dd-MMM-yyyy}") %> | <%# Eval("clockIn", "{0:HH:mm}") %> | <%# Eval("clockOut", "{0:HH:mm}") %> | <%# Eval("workhour") %> | <%# Eval("lateTime") %> | <%# Eval("status") %> | <%# Eval("comments") %></div></ItemTemplate></asp:Repeater>
<div id="div_10" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_10" runat="server"><ItemTemplate><div><%# Eval("schdate", "{0:dd-MMM-yyyy}") %> | <%# Eval("clockIn", "{0:HH:mm}") %> | <%# Eval("clockOut", "{0:HH:mm}") %> | <%# Eval("workhour") %> | <%# Eval("lateTime") %> | <%# Eval("status") %> | <%# Eval("comments") %></div></ItemTemplate></asp:Repeater>
<div id="div_11" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_11" runat="server"><ItemTemplate><div><%# Eval("schdate", "{0:dd-MMM-yyyy}") %> | <%# Eval("clockIn", "{0:HH:mm}") %> | <%# Eval("clockOut", "{0:HH:mm}") %> | <%# Eval("workhour") %> | <%# Eval("lateTime") %> | <%# Eval("status") %> | <%# Eval("comments") %></div></ItemTemplate></asp:Repeater>
<div id="div_12" runat="server"></div>
<asp:Repeater ID="rptAttenDetail_12" runat="server"><ItemTemplate><div><%# Eval("schdate", "{0:dd-MMM-yyyy}") %> | <%# Eval("clockIn", "{0:HH:mm}") %> | <%# Eval("clockOut", "{0:HH:mm}") %> | <%# Eval("workhour") %> | <%# Eval("lateTime") %> | <%# Eval("status") %> | <%# Eval("comments") %></div></ItemTemplate></asp:Repeater>
</asp:Content>
