<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Pers.SynchingStatus" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<asp:Label ID="lblErrorMsg" runat="server" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
Employees <telerik:RadComboBox ID="ddl_SearchEmployee" runat="server"></telerik:RadComboBox>
<telerik:RadButton ID="btnView1" runat="server" Text="View" OnClick="btnView_click"></telerik:RadButton>
</asp:Content>
