<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.FinalizedCandidate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Button ID="btnFecthAll" runat="server" Text="btnFecthAll" OnClick="CheckAllCandidates_Click" />
<asp:CheckBox ID="chkAll" runat="server" Text="All" AutoPostBack="true" OnCheckedChanged="ToggleSelectedState" />
<telerik:RadGrid ID="rdg_Candidate" runat="server" AutoGenerateColumns="false"><MasterTableView DataKeyNames="CND_ID"><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkStatus" runat="server" AutoPostBack="true" OnCheckedChanged="ToggleRowSelection" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="CND_NAME" UniqueName="CND_NAME" HeaderText="CND_NAME" /><telerik:GridBoundColumn DataField="CND_EMAIL" UniqueName="CND_EMAIL" HeaderText="CND_EMAIL" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" HeaderText="JD_TITLE" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
