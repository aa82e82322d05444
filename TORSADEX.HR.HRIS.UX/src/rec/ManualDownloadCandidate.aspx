<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ManualDownloadCandidate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="lblhidden" runat="server" />
<input type="hidden" id="hQualTag" runat="server" />
<input type="hidden" id="hExpTag" runat="server" />
<input type="hidden" id="hOtherTag" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnDownload" runat="server" Text="Download" OnClick="btnDownload_Click" />
<div id="divAllCri" runat="server"></div>
<asp:CheckBox ID="chkClosed" runat="server" Text="Closed requests too" OnCheckedChanged="chkClosedJob_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rdbAll" runat="server" GroupName="Range" Text="All" OnCheckedChanged="rdbAll_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rdbRecent" runat="server" GroupName="Range" Text="Recent" />
<asp:RadioButton ID="rdbInitial" runat="server" GroupName="Range" Text="Initial" />
Requests <telerik:RadComboBox ID="ddl_RequestRange" runat="server" OnSelectedIndexChanged="ddlRequestRange_SelectedIndexChanged" AutoPostBack="true"><Items><telerik:RadComboBoxItem Text="5" Value="5" /><telerik:RadComboBoxItem Text="10" Value="10" /><telerik:RadComboBoxItem Text="20" Value="20" /></Items></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" Text="Job requests" />
<asp:ListBox ID="lsbRequest" runat="server" SelectionMode="Multiple" />
<asp:Label ID="Label1" runat="server" Text="Applied" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Applied on <telerik:RadComboBox ID="ddl_ApplyDate" runat="server" OnSelectedIndexChanged="ddlApplyDate_SelectedIndexChanged" AutoPostBack="true"><Items><telerik:RadComboBoxItem Text="Today" Value="Today" /><telerik:RadComboBoxItem Text="Yesterday" Value="Yesterday" /><telerik:RadComboBoxItem Text="This Week" Value="This Week" /><telerik:RadComboBoxItem Text="Last Week" Value="Last Week" /><telerik:RadComboBoxItem Text="This Month" Value="This Month" /><telerik:RadComboBoxItem Text="Last Month" Value="Last Month" /><telerik:RadComboBoxItem Text="Date Range" Value="Date Range" /></Items></telerik:RadComboBox>
<table><tr><td id="tdDateRange" runat="server"></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
From <telerik:RadDatePicker ID="rdp_FromDate" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdp_ToDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label6" runat="server" Text="No. of records" />
<telerik:RadComboBox ID="ddlNoOfRecords" runat="server"><Items><telerik:RadComboBoxItem Text="10" Value="10" /><telerik:RadComboBoxItem Text="50" Value="50" /><telerik:RadComboBoxItem Text="100" Value="100" /></Items></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="Label3" runat="server" Text="Applications" />
<asp:Label ID="lblTotalApp" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Downloaded" />
<asp:Label ID="lblDownloaded" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Remaining" />
<asp:Label ID="lblRemaining" runat="server" />
</asp:Content>
