<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.DashBoardPersonal" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
Employees this year <asp:Label ID="lblTotalEmpCurrent" runat="server" />
Employees last year <asp:Label ID="lblTotalEmpLastYear" runat="server" />
<img id="imgHeadCount" runat="server" />
Turnover this year (%) <asp:Label ID="lblTurnOverCurrent" runat="server" />
Turnover last year (%) <asp:Label ID="lblTurnOverLastYear" runat="server" />
<img id="imgTurnOver" runat="server" />
Target achievement <asp:Label ID="lblTargetAch" runat="server" />
Top performing department <asp:Label ID="lblTopPerformers" runat="server" />
<asp:Chart ID="Chart1" runat="server" />
</asp:Content>
