<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ReimOpeningBalance" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<img id="img2" runat="server" />
<asp:LinkButton ID="NewReimOpeningBal" runat="server" OnClick="NewReimOpeningBal_click" Text="New" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" OnClick="SearchAttendance_Click" Text="Search" />
<div id="divbackbutton" runat="server"></div>
<asp:RadioButton ID="rbBoth" runat="server" GroupName="Whose" Text="Both" />
<asp:RadioButton ID="rbOwn" runat="server" GroupName="Whose" Text="Own" />
<asp:RadioButton ID="rbTeam" runat="server" GroupName="Whose" Text="Team" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<div id="divTeam" runat="server"></div>
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<div id="divAllCri" runat="server"></div>
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label19" runat="server" Text="Employees of" />
<asp:RadioButton ID="rbFuncTeam" runat="server" GroupName="Team" Text="Functional Team" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" GroupName="Team" Text="Admin Team" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAllEmployee" runat="server" GroupName="Team" Text="All Employees" OnCheckedChanged="rbAllEmployee_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label2" runat="server" Text="Employee" />
<asp:ListBox ID="lsbEmployee" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Reimbursement Type" />
<telerik:RadComboBox ID="ddlReimType" runat="server" OnSelectedIndexChanged="ddlReimType_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" Text="Group" />
<telerik:RadComboBox ID="ddlGroup" runat="server"></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<div id="divExport" runat="server"></div>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridOpeningBal" runat="server" AutoGenerateColumns="false" OnItemCommand="GridOpeningBal_ItemCommand" OnNeedDataSource="GridOpeningBal_NeedDataSource" OnItemDataBound="GridOpeningBal_ItemDataBound"><MasterTableView DataKeyNames="OP_ID"><Columns><telerik:GridBoundColumn DataField="EMPFULLNAME" UniqueName="EMPFULLNAME" HeaderText="Employee" /><telerik:GridBoundColumn DataField="RTYP_TITLE" UniqueName="RTYP_TITLE" HeaderText="Type" /><telerik:GridBoundColumn DataField="RGP_DESC" UniqueName="RGP_DESC" HeaderText="Group" /><telerik:GridTemplateColumn UniqueName="OP_BALANCE" HeaderText="Yearly"><ItemTemplate><asp:Label ID="lblYear" runat="server" Text='<%# Eval("OP_BALANCE") %>' /><telerik:RadNumericTextBox ID="txtEditYear" runat="server" Text='<%# Eval("OP_BALANCE") %>' Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="OP_MONTHLY_LIMIT" HeaderText="Monthly"><ItemTemplate><asp:Label ID="lblMonth" runat="server" Text='<%# Eval("OP_MONTHLY_LIMIT") %>' /><telerik:RadNumericTextBox ID="txtEditMonth" runat="server" Text='<%# Eval("OP_MONTHLY_LIMIT") %>' Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" CommandName="EditOepnBal" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdate" runat="server" CommandName="UpdateOepnBal" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancel" runat="server" CommandName="CancelOepnBal" AlternateText="Cancel" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
