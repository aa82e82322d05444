<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ListPendingCandidates" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Repeater ID="rptPostedJobs" runat="server" />
<a id="aRecritSeeAll" runat="server">aRecritSeeAll</a>
<asp:Repeater ID="rpt_Candidates" runat="server" />
</asp:Content>
