<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.DataSyncVerification" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="ACG_ID" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HId" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="SaveChanges" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="lnkbtnSearch" runat="server" Text="lnkbtnSearch" OnClick="lnkbtnSearch_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblcode" runat="server" />
<asp:TextBox ID="txtEmpCode" runat="server" />
<asp:Label ID="lblEmpName" runat="server" />
<telerik:RadComboBox ID="ddl_Employee" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblAction" runat="server" />
<telerik:RadComboBox ID="ddl_Action" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblScreenName" runat="server" />
<telerik:RadComboBox ID="ddl_ScreenName" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblDepartment" runat="server" />
<telerik:RadComboBox ID="ddl_Departments" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblDesignation" runat="server" />
<telerik:RadComboBox ID="ddl_Designation" runat="server"></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img4" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img5" runat="server" />
<asp:UpdatePanel ID="updatepanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="RadGrid1" runat="server" OnSelectedIndexChanged="RadGrid1_SelectedIndexChanged" AutoPostBack="true" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource"></telerik:RadGrid>
<telerik:RadGrid ID="RadGrid2" runat="server"></telerik:RadGrid>
</asp:Content>
