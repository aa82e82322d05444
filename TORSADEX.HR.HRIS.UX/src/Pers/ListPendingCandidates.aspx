<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ListPendingCandidates" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Repeater ID="rptPostedJobs" runat="server" />
<a id="aRecritSeeAll" runat="server">See All</a>
<asp:Repeater ID="rpt_Candidates" runat="server"><ItemTemplate><div><%# Eval("EMP_CODE") %> <%# Eval("CND_NAME") %> <%# Eval("Department") %> <%# Eval("last_action") %></div></ItemTemplate></asp:Repeater>
</asp:Content>
