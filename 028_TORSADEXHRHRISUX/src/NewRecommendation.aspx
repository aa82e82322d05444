<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.NewRecommendation" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lbl_Department" runat="server" />
<telerik:RadComboBox ID="RDC_DEPARTMENTS" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RDC_DEPARTMENTS_SelectedIndexChanged"></telerik:RadComboBox>
<telerik:RadGrid ID="gvTR" runat="server" OnDeleteCommand="gvTR_DeleteCommand" OnUpdateCommand="gvTR_UpdateCommand" OnNeedDataSource="gvTR_NeedDataSource" OnItemDataBound="gvTR_ItemDataBound" OnItemCommand="gvTR_ItemCommand"></telerik:RadGrid>
</asp:Content>
