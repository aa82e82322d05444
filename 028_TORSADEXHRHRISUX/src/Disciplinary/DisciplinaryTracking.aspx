<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.DisciplinaryTracking" %>
<%@ Register Src="~/CheckBox.ascx" TagPrefix="uc" TagName="CheckBox" %>
<%@ Register Src="~/HtmlAnchor.ascx" TagPrefix="uc" TagName="HtmlAnchor" %>
<%@ Register Src="~/HtmlImage.ascx" TagPrefix="uc" TagName="HtmlImage" %>
<%@ Register Src="~/HtmlInputHidden.ascx" TagPrefix="uc" TagName="HtmlInputHidden" %>
<%@ Register Src="~/HtmlTable.ascx" TagPrefix="uc" TagName="HtmlTable" %>
<%@ Register Src="~/Label.ascx" TagPrefix="uc" TagName="Label" %>
<%@ Register Src="~/LinkButton.ascx" TagPrefix="uc" TagName="LinkButton" %>
<%@ Register Src="~/RadComboBox.ascx" TagPrefix="uc" TagName="RadComboBox" %>
<%@ Register Src="~/RadDatePicker.ascx" TagPrefix="uc" TagName="RadDatePicker" %>
<%@ Register Src="~/RadGrid.ascx" TagPrefix="uc" TagName="RadGrid" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<uc:Label ID="lblMessage" runat="server" />
<uc:HtmlInputHidden ID="HBrowserTag" runat="server" />
<uc:HtmlInputHidden ID="Hhide" runat="server" />
<uc:HtmlInputHidden ID="HScreenName" runat="server" />
<uc:HtmlImage ID="imgsearch" runat="server" />
<uc:LinkButton ID="SearchDisciplinary" runat="server" />
<uc:HtmlImage ID="imgAdd" runat="server" />
<uc:LinkButton ID="AddDisciplinary" runat="server" />
<uc:HtmlTable ID="tbCri" runat="server" />
<uc:RadComboBox ID="rb_DisciplinaryType" runat="server" />
<uc:CheckBox ID="chk_SearchByDate" runat="server" />
<uc:RadDatePicker ID="rdpDate_From" runat="server" />
<uc:RadDatePicker ID="rdpDate_To" runat="server" />
<uc:RadComboBox ID="rc_Status" runat="server" />
<uc:RadComboBox ID="rc_Severity" runat="server" />
<uc:CheckBox ID="chk_SearchByClosedDate" runat="server" />
<uc:RadDatePicker ID="rdpClosedDate_From" runat="server" />
<uc:RadDatePicker ID="rdpClosedDate_To" runat="server" />
<uc:RadComboBox ID="rc_Source" runat="server" />
<uc:HtmlAnchor ID="hide" runat="server" />
<uc:HtmlImage ID="Img3" runat="server" />
<uc:HtmlAnchor ID="show" runat="server" />
<uc:HtmlImage ID="Img4" runat="server" />
<uc:RadGrid ID="RadGrid1" runat="server" />
</asp:Content>
