<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.rec.Letter" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="Label6" runat="server" Text="Report groups" />
<telerik:RadComboBox ID="ddlReportGroups" runat="server" OnSelectedIndexChanged="ddlReportGroups_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="grdTemplates" runat="server" AutoGenerateColumns="false"><Columns><telerik:GridBoundColumn DataField="Tmplt_Id" UniqueName="Tmplt_Id" Display="false" /><telerik:GridBoundColumn DataField="Tmplt_Code" UniqueName="Tmplt_Code" HeaderText="Code" /><telerik:GridBoundColumn DataField="Tmplt_Title" UniqueName="Tmplt_Title" HeaderText="Title" /><telerik:GridBoundColumn DataField="Tmplt_LastPrinted" UniqueName="Tmplt_LastPrinted" HeaderText="Last Printed" /><telerik:GridTemplateColumn UniqueName="GenerateDocument"><ItemTemplate><asp:LinkButton ID="lnkGenerateDocument" runat="server" Text="Generate" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="PrintDocument"><ItemTemplate><asp:LinkButton ID="lnkPrintDocument" runat="server" Text="Print" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
</asp:Content>
