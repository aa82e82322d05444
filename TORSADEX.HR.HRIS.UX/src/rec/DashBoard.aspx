<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.DashBoard" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
Department <telerik:RadComboBox ID="cmbSearchDepartment" runat="server"></telerik:RadComboBox>
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="GetJobs" />
<asp:Repeater ID="rptSchedule" runat="server" />
<asp:Label ID="lblNoSchInterview" runat="server" />
<asp:Repeater ID="rptPostedJobs" runat="server"><ItemTemplate><p><%# Eval("ACTIONREQURIED") %> <%# Eval("REQ_ID") %>: <%# Eval("JD_TITLE") %>, <%# Eval("DPT_TITLE") %> (<%# Eval("REQ_JOBS") %>)</p></ItemTemplate></asp:Repeater>
<a id="aRecritSeeAll" runat="server">See All</a>
<asp:Repeater ID="rpt_Candidates" runat="server" />
</asp:Content>
