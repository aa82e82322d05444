<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.WF.TemplateGroupListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<div id="show" runat="server"></div>
<div id="hide" runat="server"></div>
<table id="tbCri" runat="server"><tr><td></td></tr></table>
Title <telerik:RadTextBox ID="txtTitle" runat="server"></telerik:RadTextBox>
Code <telerik:RadComboBox ID="ddlCode" runat="server"></telerik:RadComboBox>
Employee <telerik:RadComboBox ID="ddlEmployee" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_DataBound" OnItemCommand="RadGrid1_ItemCommand"><MasterTableView DataKeyNames="EMPGRP_ID"></MasterTableView><Columns><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" ImageUrl="~/images/tools-icon-3.png" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EMPGRP_ID" UniqueName="EMPGRP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMPGRP_CODE" UniqueName="EMPGRP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMPGRP_TITLE" UniqueName="EMPGRP_TITLE" HeaderText="Title" /><telerik:GridButtonColumn CommandName="DeleteEmp" Text="Delete" UniqueName="Delete" /></Columns></telerik:RadGrid>
<asp:LinkButton ID="btnNew" runat="server" Text="Add New" OnClick="btnNew_Click" />
</asp:Content>
