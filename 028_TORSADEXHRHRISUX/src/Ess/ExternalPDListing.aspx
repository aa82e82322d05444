<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ExternalPDListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="btnSearch" OnClick="btnSearch_Click" />
<asp:LinkButton ID="btnClear" runat="server" Text="btnClear" OnClick="btnClear_Click" />
<asp:Label ID="lblSearchCriteria" runat="server" />
<a id="hide" runat="server">hide</a>
<a id="show" runat="server">show</a>
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblContactName" runat="server" />
<telerik:RadTextBox ID="txtContactName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblCompanyName" runat="server" />
<telerik:RadTextBox ID="txtCompanyName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblPhone1" runat="server" />
<telerik:RadTextBox ID="txtPhone1" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtPhone1" ValidationExpression=".*" />
<asp:Label ID="lblPhone2" runat="server" />
<telerik:RadTextBox ID="txtPhone2" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtPhone2" ValidationExpression=".*" />
<asp:Label ID="lblCellNo" runat="server" />
<telerik:RadTextBox ID="txtCellNo" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtCellNo" ValidationExpression=".*" />
<asp:Label ID="lblExt" runat="server" />
<telerik:RadTextBox ID="txtExt" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblDesignation" runat="server" />
<telerik:RadTextBox ID="ddlDesignation" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblCity" runat="server" />
<telerik:RadTextBox ID="ddlCity" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblCountry" runat="server" />
<telerik:RadTextBox ID="ddlCountry" runat="server"></telerik:RadTextBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="PDGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="PDGrid_NeedDataSource"><MasterTableView DataKeyNames="ETD_ID"><Columns><telerik:GridBoundColumn DataField="ETD_CONTACTNAME" UniqueName="ETD_CONTACTNAME" HeaderText="ETD_CONTACTNAME" /><telerik:GridBoundColumn DataField="ETD_COMPANYNAME" UniqueName="ETD_COMPANYNAME" HeaderText="ETD_COMPANYNAME" /><telerik:GridBoundColumn DataField="ETD_PHONE1" UniqueName="ETD_PHONE1" HeaderText="ETD_PHONE1" /><telerik:GridBoundColumn DataField="ETD_PHONE2" UniqueName="ETD_PHONE2" HeaderText="ETD_PHONE2" /><telerik:GridBoundColumn DataField="ETD_CELLNO" UniqueName="ETD_CELLNO" HeaderText="ETD_CELLNO" /><telerik:GridBoundColumn DataField="ETD_EXT" UniqueName="ETD_EXT" HeaderText="ETD_EXT" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
