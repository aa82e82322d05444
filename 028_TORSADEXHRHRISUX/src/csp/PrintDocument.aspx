<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.csp.PrintDocument" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblHeader" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<div id="tbCri" runat="server"></div>
<div id="hide" runat="server"></div>
<div id="show" runat="server"></div>
<telerik:RadComboBox ID="ddl_Departments" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="ddl_Location" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="ddl_Section" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="ddl_Employee" runat="server"></telerik:RadComboBox>
<telerik:RadGrid ID="grdDetail" runat="server" OnNeedDataSource="grdDetail_NeedDataSource"></telerik:RadGrid>
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:LinkButton ID="btnPreview" runat="server" Text="Preview" OnClick="btnPreview_Click" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
</asp:Content>
