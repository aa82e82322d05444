<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.AttendanceShifListing" %>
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
<asp:LinkButton ID="btnNew" runat="server" Text="New" OnClick="btnNew_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
Description <asp:TextBox ID="txt_Description" runat="server" />
<asp:RadioButton ID="rdb_Both" runat="server" Text="Both" />
<asp:RadioButton ID="rdb_Working" runat="server" Text="Working" />
<asp:RadioButton ID="rdb_Nonworking" runat="server" Text="Non-working" />
Start time <telerik:RadTimePicker ID="rtp_TimeStart" runat="server"></telerik:RadTimePicker>
End time <telerik:RadTimePicker ID="rtp_TimeEnd" runat="server"></telerik:RadTimePicker>
Working hours <asp:TextBox ID="txt_WorkingHours" runat="server" />
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" AutoGenerateColumns="false" runat="server" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound"><MasterTableView DataKeyNames="ATS_ID"></MasterTableView><Columns><telerik:GridBoundColumn DataField="ATS_ID" UniqueName="ATS_ID" Display="false" /><telerik:GridBoundColumn DataField="ATS_SHORT_DESC" UniqueName="ATS_SHORT_DESC" HeaderText="Description" /><telerik:GridBoundColumn DataField="ATS_START_TIME" UniqueName="ATS_START_TIME" HeaderText="Start Time" /><telerik:GridBoundColumn DataField="ATS_TIME_END" UniqueName="ATS_TIME_END" HeaderText="End Time" /><telerik:GridBoundColumn DataField="ATS_WORKING_HOURS" UniqueName="ATS_WORKING_HOURS" HeaderText="Working Hours" /><telerik:GridBoundColumn DataField="_WorkingDay" UniqueName="_WorkingDay" HeaderText="Working Day" /></Columns></telerik:RadGrid>
</asp:Content>
