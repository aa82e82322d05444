<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_Qualification" %>
<%@ Register Src="~/HtmlAnchor.ascx" TagPrefix="uc" TagName="HtmlAnchor" %>
<%@ Register Src="~/HtmlGenericControl.ascx" TagPrefix="uc" TagName="HtmlGenericControl" %>
<%@ Register Src="~/HtmlImage.ascx" TagPrefix="uc" TagName="HtmlImage" %>
<%@ Register Src="~/HtmlInputHidden.ascx" TagPrefix="uc" TagName="HtmlInputHidden" %>
<%@ Register Src="~/HtmlTable.ascx" TagPrefix="uc" TagName="HtmlTable" %>
<%@ Register Src="~/Label.ascx" TagPrefix="uc" TagName="Label" %>
<%@ Register Src="~/LinkButton.ascx" TagPrefix="uc" TagName="LinkButton" %>
<%@ Register Src="~/ListBox.ascx" TagPrefix="uc" TagName="ListBox" %>
<%@ Register Src="~/RadDatePicker.ascx" TagPrefix="uc" TagName="RadDatePicker" %>
<%@ Register Src="~/RadioButton.ascx" TagPrefix="uc" TagName="RadioButton" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:HtmlImage ID="imgedit" runat="server" />
<uc:LinkButton ID="btnSearch" runat="server" />
<uc:HtmlGenericControl ID="divbackbutton" runat="server" />
<uc:LinkButton ID="btnBack" runat="server" />
<uc:RadioButton ID="rbBoth" runat="server" />
<uc:RadioButton ID="rbOwn" runat="server" />
<uc:RadioButton ID="rbTeam" runat="server" />
<uc:RadDatePicker ID="rdpFromDateSearch" runat="server" />
<uc:RadDatePicker ID="rdpToDateSearch" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<uc:Label ID="lblMessage" runat="server" />
<uc:HtmlGenericControl ID="divTeam" runat="server" />
<uc:HtmlInputHidden ID="HBrowserTag" runat="server" />
<uc:HtmlInputHidden ID="Hhide" runat="server" />
<uc:HtmlInputHidden ID="HScreenName" runat="server" />
<uc:HtmlGenericControl ID="divAllCri" runat="server" />
<uc:HtmlTable ID="tbCri" runat="server" />
<uc:Label ID="Label19" runat="server" />
<uc:RadioButton ID="rbFuncTeam" runat="server" />
<uc:RadioButton ID="rbAdminTeam" runat="server" />
<uc:RadioButton ID="rbAllEmployee" runat="server" />
<uc:Label ID="Label2" runat="server" />
<uc:ListBox ID="lsbEmployee" runat="server" />
<uc:HtmlAnchor ID="hide" runat="server" />
<uc:HtmlImage ID="Img3" runat="server" />
<uc:HtmlAnchor ID="show" runat="server" />
<uc:HtmlImage ID="Img4" runat="server" />
<uc:HtmlGenericControl ID="divExport" runat="server" />
<uc:LinkButton ID="btnWordExport" runat="server" />
<uc:LinkButton ID="btnExcelExport" runat="server" />
<uc:LinkButton ID="btnCsvExport" runat="server" />
<uc:LinkButton ID="btnPdfExport" runat="server" />
</asp:Content>
