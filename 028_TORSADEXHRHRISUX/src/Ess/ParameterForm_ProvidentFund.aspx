<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_ProvidentFund" %>
<%@ Register Src="~/Button.ascx" TagPrefix="uc" TagName="Button" %>
<%@ Register Src="~/HtmlInputHidden.ascx" TagPrefix="uc" TagName="HtmlInputHidden" %>
<%@ Register Src="~/Label.ascx" TagPrefix="uc" TagName="Label" %>
<%@ Register Src="~/RadComboBox.ascx" TagPrefix="uc" TagName="RadComboBox" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:Label ID="lbl_FormName" runat="server" />
<uc:Label ID="lblyear" runat="server" />
<uc:HtmlInputHidden ID="HClp_id" runat="server" />
<uc:HtmlInputHidden ID="HYear" runat="server" />
<uc:HtmlInputHidden ID="HStart_p" runat="server" />
<uc:HtmlInputHidden ID="HEnd_p" runat="server" />
<uc:HtmlInputHidden ID="SelPeriod_p" runat="server" />
<uc:RadComboBox ID="rdc_Year" runat="server" />
<uc:Label ID="lblMonth" runat="server" />
<uc:RadComboBox ID="rdc_Month" runat="server" />
<uc:Button ID="btnView" runat="server" />
<uc:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
