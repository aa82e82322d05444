<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.ProposeCompensation" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="btnSearch" />
<asp:Button ID="BTN_MyAction" runat="server" Text="BTN_MyAction" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadComboBox ID="ddlb_Year" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label7" runat="server" />
<telerik:RadComboBox ID="ddlb_AssessmentForm" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label4" runat="server" />
<telerik:RadComboBox ID="ddlb_Department" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label5" runat="server" />
<telerik:RadComboBox ID="ddlb_Location" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label6" runat="server" />
<telerik:RadComboBox ID="ddlb_Section" runat="server"></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="grd_Employees" runat="server"></telerik:RadGrid>
<asp:Label ID="lbl_SubmitTo" runat="server" />
<telerik:RadComboBox ID="RDC_SUBMITEDTO" runat="server"></telerik:RadComboBox>
<asp:Button ID="BTN_SUBMIT" runat="server" Text="BTN_SUBMIT" />
<div id="tb1" runat="server"><asp:Label ID="lbl_Comments" runat="server" /></div>
<asp:TextBox ID="TXT_REQCOMMENTS" runat="server" />
<asp:Button ID="BTN_APPROVE" runat="server" Text="BTN_APPROVE" />
<asp:Button ID="BTN_REJECT" runat="server" Text="BTN_REJECT" />
<asp:Button ID="BTN_HOLD" runat="server" Text="BTN_HOLD" />
<asp:Button ID="BTN_RETURN" runat="server" Text="BTN_RETURN" />
</asp:Content>
