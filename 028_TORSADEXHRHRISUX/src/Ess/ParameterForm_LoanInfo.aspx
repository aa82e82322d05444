<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_LoanInfo" %>
<%@ Register Src="~/Button.ascx" TagPrefix="uc" TagName="Button" %>
<%@ Register Src="~/HtmlInputHidden.ascx" TagPrefix="uc" TagName="HtmlInputHidden" %>
<%@ Register Src="~/Label.ascx" TagPrefix="uc" TagName="Label" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:Label ID="lbl_FormName" runat="server" />
<uc:Label ID="lblyear" runat="server" />
<uc:HtmlInputHidden ID="HClp_id" runat="server" />
<uc:HtmlInputHidden ID="HStart_p" runat="server" />
<uc:HtmlInputHidden ID="HEnd_p" runat="server" />
<uc:HtmlInputHidden ID="SelPeriod_p" runat="server" />
<telerik:RadComboBox ID="rdc_Year" runat="server"></telerik:RadComboBox>
<uc:Label ID="lblMonth" runat="server" />
<telerik:RadComboBox ID="rdc_Month" runat="server"></telerik:RadComboBox>
<uc:Button ID="btnView" runat="server" />
<uc:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
