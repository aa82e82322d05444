<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.EmployeeGroupListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:LinkButton ID="btnNew" runat="server" Text="New" OnClick="btnNew_Click" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<a id="hide" runat="server">hide</a>
<a id="show" runat="server">show</a>
<img id="Img1" runat="server" />
<img id="Img2" runat="server" />
<img id="img3" runat="server" />
<img id="imgsearch" runat="server" />

<asp:ImageButton ID="lnkSend" runat="server" AlternateText="Send" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
Code <telerik:RadComboBox ID="ddlCode" runat="server"></telerik:RadComboBox>
Employee <telerik:RadComboBox ID="ddlEmployee" runat="server"></telerik:RadComboBox>
<telerik:RadFormDecorator ID="QsfFromDecorator" runat="server"></telerik:RadFormDecorator>
<telerik:RadGrid ID="RadGrid1" AutoGenerateColumns="false" runat="server" OnItemDataBound="RadGrid1_DataBound" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource"><MasterTableView DataKeyNames="EMPGRP_ID"><Columns><telerik:GridBoundColumn DataField="EMPGRP_ID" UniqueName="EMPGRP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMPGRP_CODE" UniqueName="EMPGRP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMPGRP_TITLE" UniqueName="EMPGRP_TITLE" HeaderText="Title" /><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" AlternateText="Edit" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Delete"><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" Text="Delete" CommandName="DeleteEmp" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
Title <asp:TextBox ID="txtTitle" runat="server" />
</asp:Content>
