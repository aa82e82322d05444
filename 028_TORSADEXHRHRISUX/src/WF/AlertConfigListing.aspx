<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.AlertConfigListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="btnSearch" OnClick="btnSearch_Click" />
<img id="img3" runat="server" />
<asp:LinkButton ID="btnNew" runat="server" Text="btnNew" OnClick="btnNew_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label1" runat="server" />
<asp:TextBox ID="txtTitle" runat="server" />
<asp:Label ID="Label9" runat="server" />
<telerik:RadDatePicker ID="rdtStartDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label11" runat="server" />
<telerik:RadDatePicker ID="rdtExpiryDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblNoOfStages" runat="server" />
<telerik:RadComboBox ID="ddlAlertOn" runat="server" OnSelectedIndexChanged="ddlAlertOn_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label15" runat="server" />
<telerik:RadComboBox ID="ddlDeliveryType" runat="server"></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" OnNeedDataSource="RadGrid1_NeedDataSource" OnDataBound="RadGrid1_DataBound" OnItemCommand="RadGrid1_ItemCommand"></telerik:RadGrid>
</asp:Content>
