<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.FeedBackManagement" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="SearchFeedBack" runat="server" Text="Search" OnClick="SearchFeedBack_Click" />
<asp:LinkButton ID="NewRequest" runat="server" Text="New Request" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label4" runat="server" Text="From" />
<telerik:RadDatePicker ID="rdpDateFrom" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label1" runat="server" Text="To" />
<telerik:RadDatePicker ID="rdpDateTo" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label5" runat="server" Text="Status" />
<telerik:RadComboBox ID="ddl_Status" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="-1" /><telerik:RadComboBoxItem runat="server" Text="UnReplied" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Replied" Value="1" /></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" Text="Title" />
<asp:TextBox ID="txtTitle" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Message" />
<asp:TextBox ID="txtMassage" runat="server" />
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RGFBack" AutoGenerateColumns="false" runat="server" OnNeedDataSource="RGFBack_NeedDataSource"><MasterTableView DataKeyNames="FED_ID"><Columns><telerik:GridBoundColumn DataField="FED_TITLE" UniqueName="FED_TITLE" HeaderText="Title" /><telerik:GridBoundColumn DataField="FED_DESC" UniqueName="FED_DESC" HeaderText="Description" /><telerik:GridBoundColumn DataField="FED_DATE" UniqueName="FED_DATE" HeaderText="Date" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="First Name" /><telerik:GridBoundColumn DataField="STATUS" UniqueName="STATUS" HeaderText="Status" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
