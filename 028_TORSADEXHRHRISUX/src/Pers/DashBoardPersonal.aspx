<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.DashBoardPersonal" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblTotalEmpCurrent" runat="server" />
<asp:Label ID="lblTotalEmpLastYear" runat="server" />
<img id="imgHeadCount" runat="server" />
<asp:Label ID="lblTurnOverCurrent" runat="server" />
<asp:Label ID="lblTurnOverLastYear" runat="server" />
<img id="imgTurnOver" runat="server" />
<asp:Label ID="lblTargetAch" runat="server" />
<asp:Label ID="lblTopPerformers" runat="server" />
<asp:Chart ID="Chart1" runat="server" />
</asp:Content>
