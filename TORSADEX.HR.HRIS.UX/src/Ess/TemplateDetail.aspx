<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.TemplateDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="divTeam" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<input type="hidden" id="Tmp_Id" runat="server" />
Template <telerik:RadComboBox ID="ddltemplates" runat="server" OnSelectedIndexChanged="ddltemplates_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Button ID="btnView" runat="server" Text="View" />
</asp:Content>
