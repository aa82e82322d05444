<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ExternalPDListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:LinkButton ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
<asp:Label ID="lblSearchCriteria" runat="server" />
<a id="hide" runat="server">hide</a>
<a id="show" runat="server">show</a>
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblContactName" runat="server" Text="Contact name" />
<telerik:RadTextBox ID="txtContactName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblCompanyName" runat="server" Text="Company" />
<telerik:RadTextBox ID="txtCompanyName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblPhone1" runat="server" Text="Phone 1" />
<telerik:RadTextBox ID="txtPhone1" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtPhone1" ValidationExpression=".*" />
<asp:Label ID="lblPhone2" runat="server" Text="Phone 2" />
<telerik:RadTextBox ID="txtPhone2" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtPhone2" ValidationExpression=".*" />
<asp:Label ID="lblCellNo" runat="server" Text="Cell no" />
<telerik:RadTextBox ID="txtCellNo" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtCellNo" ValidationExpression=".*" />
<asp:Label ID="lblExt" runat="server" Text="Extension" />
<telerik:RadTextBox ID="txtExt" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblDesignation" runat="server" Text="Designation" />
<telerik:RadTextBox ID="ddlDesignation" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblCity" runat="server" Text="City" />
<telerik:RadTextBox ID="ddlCity" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblCountry" runat="server" Text="Country" />
<telerik:RadTextBox ID="ddlCountry" runat="server"></telerik:RadTextBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="PDGrid" AutoGenerateColumns="false" runat="server" OnNeedDataSource="PDGrid_NeedDataSource"><MasterTableView DataKeyNames="ETD_ID"><Columns><telerik:GridBoundColumn DataField="ETD_CONTACTNAME" UniqueName="ETD_CONTACTNAME" HeaderText="Contact Name" /><telerik:GridBoundColumn DataField="ETD_COMPANYNAME" UniqueName="ETD_COMPANYNAME" HeaderText="Company" /><telerik:GridBoundColumn DataField="ETD_PHONE1" UniqueName="ETD_PHONE1" HeaderText="Phone 1" /><telerik:GridBoundColumn DataField="ETD_PHONE2" UniqueName="ETD_PHONE2" HeaderText="Phone 2" /><telerik:GridBoundColumn DataField="ETD_CELLNO" UniqueName="ETD_CELLNO" HeaderText="Cell No" /><telerik:GridBoundColumn DataField="ETD_EXT" UniqueName="ETD_EXT" HeaderText="Extension" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
