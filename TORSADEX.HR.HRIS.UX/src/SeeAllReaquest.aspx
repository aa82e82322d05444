<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.SeeAllReaquest" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
Department <telerik:RadComboBox ID="cmbSearchDepartment" runat="server"></telerik:RadComboBox>
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="GetJobs" />
<asp:Repeater ID="rptPostedJobs" runat="server"><HeaderTemplate><table></HeaderTemplate><ItemTemplate><tr><td><%# Eval("ACTIONREQURIED") %></td><td><%# Eval("REQ_ID") %></td><td><%# Eval("JD_TITLE") %></td><td><%# Eval("DPT_TITLE") %></td><td><%# Eval("REQ_JOBS") %></td><td><%# Eval("REQ_STATUS") %></td><td><%# Eval("LASTACTIONBY") %></td><td><%# Eval("REQ_EXP_SALARY_FROM") %> - <%# Eval("REQ_EXP_SALARY_TO") %></td><td><%# Eval("REQ_CLOSURE") %></td></tr></ItemTemplate><FooterTemplate></table></FooterTemplate></asp:Repeater>
<asp:LinkButton ID="LnkPrevious" runat="server" Text="Previous" OnClick="LnkPrevious_Click" />
<asp:Repeater ID="rptPages" runat="server" OnItemCommand="rptPages_ItemCommand" OnItemDataBound="rptPages_ItemDataBound"><ItemTemplate><asp:LinkButton ID="btnPage" runat="server" CommandName="Page" CommandArgument='<%# Container.DataItem %>' Text='<%# Container.DataItem %>' /></ItemTemplate></asp:Repeater>
<asp:LinkButton ID="LnkNext" runat="server" Text="Next" OnClick="LnkNext_Click" />
</asp:Content>
