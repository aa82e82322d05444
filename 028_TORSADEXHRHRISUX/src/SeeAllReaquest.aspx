<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.SeeAllReaquest" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadComboBox ID="cmbSearchDepartment" runat="server"></telerik:RadComboBox>
<asp:Button ID="btnSearch" runat="server" Text="btnSearch" />
<asp:Repeater ID="rptPostedJobs" runat="server" />
<asp:LinkButton ID="LnkPrevious" runat="server" Text="LnkPrevious" OnClick="LnkPrevious_Click" />
<asp:Repeater ID="rptPages" runat="server" OnItemCommand="rptPages_ItemCommand" OnItemDataBound="rptPages_ItemDataBound" />
<asp:LinkButton ID="LnkNext" runat="server" Text="LnkNext" OnClick="LnkNext_Click" />
</asp:Content>
