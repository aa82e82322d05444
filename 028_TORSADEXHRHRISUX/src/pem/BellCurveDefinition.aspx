<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.BellCurveDefinition" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblAssessmentForm" runat="server" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadComboBox ID="ddlDepartments" runat="server" OnSelectedIndexChanged="ddlDepartments_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel12" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel12" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridBellCurve" runat="server" OnItemDataBound="GridBellCurve_ItemDataBound" OnItemCommand="GridBellCurve_ItemCommand" OnNeedDataSource="GridBellCurve_NeedDataSource"></telerik:RadGrid>
<asp:TextBox ID="txt_RuleId" runat="server" />
</asp:Content>
