<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.MyAssessmentSearch" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="btnSearch" OnClick="btnSearch_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label4" runat="server" />
<telerik:RadComboBox ID="ddlAssessmentForm" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAssessmentForm_OnSelectedIndexChanged"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" />
<telerik:RadComboBox ID="ddlYear" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" />
<telerik:RadComboBox ID="ddlSatge" runat="server"></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource"></telerik:RadGrid>
</asp:Content>
