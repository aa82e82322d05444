<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.FinalizedCandidate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Button ID="btnFecthAll" runat="server" Text="Fetch All" OnClick="CheckAllCandidates_Click" />
<asp:CheckBox ID="chkAll" runat="server" Text="All" AutoPostBack="true" OnCheckedChanged="ToggleSelectedState" />
<telerik:RadGrid ID="rdg_Candidate" AutoGenerateColumns="false" runat="server"><MasterTableView DataKeyNames="CND_ID"><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkStatus" runat="server" AutoPostBack="true" OnCheckedChanged="ToggleRowSelection" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="CND_NAME" UniqueName="CND_NAME" HeaderText="Name" /><telerik:GridBoundColumn DataField="CND_EMAIL" UniqueName="CND_EMAIL" HeaderText="Email" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" HeaderText="Job" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
