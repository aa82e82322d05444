<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.Pending_Emails" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="SearchEmail" runat="server" Text="Search" OnClick="SearchEmail_Click" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
Status <telerik:RadComboBox ID="rcb_status" runat="server"><Items><telerik:RadComboBoxItem runat="server" Text="All" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Pending" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Sent" Value="2" /></Items></telerik:RadComboBox>
<telerik:RadGrid ID="RadGrid1" AutoGenerateColumns="false" runat="server" OnNeedDataSource="RadGrid1_NeedDataSource"><Columns><telerik:GridBoundColumn DataField="MQ_Recipient" UniqueName="MQ_Recipient" HeaderText="Recipient" /><telerik:GridBoundColumn DataField="mq_status" UniqueName="mq_status" HeaderText="Status" /><telerik:GridBoundColumn DataField="mq_subject" UniqueName="mq_subject" HeaderText="Subject" /><telerik:GridBoundColumn DataField="mq_from" UniqueName="mq_from" HeaderText="From" /></Columns></telerik:RadGrid>
</asp:Content>
