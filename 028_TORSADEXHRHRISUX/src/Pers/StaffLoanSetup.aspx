<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Pers.StaffLoanSetup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="SaveChanges" OnClick="SaveChanges_Click" />
<asp:Label ID="lblLoanType" runat="server" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadComboBox ID="ddlLoanType" runat="server" OnSelectedIndexChanged="ddlLoanType_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lblLoanDate" runat="server" />
<asp:Label ID="Label3" runat="server" />
<telerik:RadDatePicker ID="rdp_LoanDate" runat="server"></telerik:RadDatePicker>
<telerik:RadComboBox ID="ddl_Product" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="ddl_Markup" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="ddl_DBR" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblApplicableTo" runat="server" />
<asp:ListBox ID="lsbApplicable" runat="server" />
<asp:Label ID="lblLimit" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridLimit" runat="server" OnItemDataBound="GridLimit_ItemDataBound" OnItemCommand="GridLimit_ItemCommand" OnNeedDataSource="GridLimit_NeedDataSource"></telerik:RadGrid>
</asp:Content>
