<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.BaseClass" %>
<%-- The correspondence landing page (the main menu's csp/index.aspx): its left menu, as the other module index pages show theirs. --%>
<%@ Import Namespace="TORSADEX.HR.HRIS.UX" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Master.FindControl("contentcolumn").Visible = false;
        UXUtilities.ShowMenus(Master, Global.Module.CSP, int.Parse(Request.QueryString["S"]));
        UXUtilities.ShowGroups(Master, Global.Module.CSP);
    }
</script>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
</asp:Content>
