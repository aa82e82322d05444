<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.AlertConfigListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<img id="img3" runat="server" />
<asp:LinkButton ID="btnNew" runat="server" Text="Add New" OnClick="btnNew_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label1" runat="server" Text="Title" />
<asp:TextBox ID="txtTitle" runat="server" />
<asp:Label ID="Label9" runat="server" Text="Start Date" />
<telerik:RadDatePicker ID="rdtStartDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label11" runat="server" Text="Expiry Date" />
<telerik:RadDatePicker ID="rdtExpiryDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblNoOfStages" runat="server" Text="Alert On" />
<telerik:RadComboBox ID="ddlAlertOn" runat="server" OnSelectedIndexChanged="ddlAlertOn_SelectedIndexChanged" AutoPostBack="true"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Employee" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Employer" Value="2" /><telerik:RadComboBoxItem runat="server" Text="WorkFlow" Value="3" /></telerik:RadComboBox>
<asp:Label ID="Label15" runat="server" Text="Delivery Type" />
<telerik:RadComboBox ID="ddlDeliveryType" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Email" Value="E" /><telerik:RadComboBoxItem runat="server" Text="PopUp" Value="P" /><telerik:RadComboBoxItem runat="server" Text="Both" Value="B" /></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_DataBound" OnItemCommand="RadGrid1_ItemCommand"><MasterTableView DataKeyNames="ALC_ID"></MasterTableView><Columns><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" AlternateText="Edit" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="ALC_ID" UniqueName="ALC_ID" Display="false" /><telerik:GridBoundColumn DataField="ALC_TITLE" UniqueName="ALC_TITLE" HeaderText="Title" /><telerik:GridBoundColumn DataField="DELIVERY" UniqueName="DELIVERY" HeaderText="Delivery" /><telerik:GridBoundColumn DataField="ALERTON" UniqueName="ALERTON" HeaderText="Alert On" /><telerik:GridBoundColumn DataField="ALC_START_DATE" UniqueName="ALC_START_DATE" HeaderText="Start Date" /><telerik:GridBoundColumn DataField="ALC_EXPIRY_DATE" UniqueName="ALC_EXPIRY_DATE" HeaderText="Expiry Date" /><telerik:GridTemplateColumn UniqueName="Delete"><ItemTemplate><asp:ImageButton ID="lnkDelete" runat="server" CommandName="DeleteAlert" AlternateText="Delete" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
</asp:Content>
