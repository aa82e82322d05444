<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.InternalPhoneDirectory" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="btnSearch" OnClick="btnSearch_Click" />
<asp:LinkButton ID="btnClear" runat="server" Text="btnClear" OnClick="btnClear_Click" />
<a id="hide" runat="server">hide</a>
<a id="show" runat="server">show</a>
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblEmpcode" runat="server" />
<telerik:RadTextBox ID="txtEmpCode" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblEmpName" runat="server" />
<telerik:RadTextBox ID="txtEmpName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblDepartment" runat="server" />
<telerik:RadComboBox ID="ddlDepartments" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblLocation" runat="server" />
<telerik:RadComboBox ID="ddlLocation" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblDesig" runat="server" />
<telerik:RadComboBox ID="ddlDesignation" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblEmpGrade" runat="server" />
<telerik:RadComboBox ID="ddlEmpGrade" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblExt" runat="server" />
<telerik:RadTextBox ID="txtExt" runat="server"></telerik:RadTextBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<telerik:RadGrid ID="PDGrid" runat="server" OnItemCommand="PDGrid_ItemCommand" OnNeedDataSource="PDGrid_NeedDataSource"></telerik:RadGrid>
</asp:Content>
