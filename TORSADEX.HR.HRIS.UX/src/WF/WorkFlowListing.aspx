<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.WF.WorkFlowListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="NewWF" runat="server" Text="New Work Flow" OnClick="NewWF_Click" />
<asp:Label ID="lblHidInActiveWF" runat="server" />
<asp:CheckBox ID="chkHidInActiveWF" runat="server" Text="Hide inactive work flows" OnCheckedChanged="chkHidInActiveWF_CheckedChanged" AutoPostBack="true" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvWF" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gvWF_NeedDataSource" OnItemDataBound="gvWF_ItemDataBound"><Columns><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" ImageUrl="~/images/tools-icon-3.png" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="WF_ID" UniqueName="WF_ID" Display="false" /><telerik:GridBoundColumn DataField="WF_TITLE" UniqueName="WF_TITLE" HeaderText="Title" /><telerik:GridBoundColumn DataField="WF_DESCRIPTION" UniqueName="WF_DESCRIPTION" HeaderText="Description" /><telerik:GridBoundColumn DataField="WF_NOOFSTAGES" UniqueName="WF_NOOFSTAGES" HeaderText="Stages" /><telerik:GridBoundColumn DataField="WF_STATUS" UniqueName="WF_STATUS" HeaderText="Status" /></Columns></telerik:RadGrid>
</asp:Content>
