<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.CourseCalendarListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="pagetitle" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<li id="liAddNew" runat="server"><img id="imgedit" runat="server" /></li>
<asp:LinkButton ID="AddNew" runat="server" Text="Add New" OnClick="AddNew_Click" />
<asp:Label ID="lblCourse" runat="server" Text="Course" />
<telerik:RadComboBox ID="ddlCourse" runat="server" OnSelectedIndexChanged="ddlCourse_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<input type="hidden" id="rowcount" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCommand="RadGrid1_ItemCommand" OnItemDataBound="RadGrid1ItemDataBound"><MasterTableView DataKeyNames="TCC_ID,CRS_ID,TCC_SEQ_NO"></MasterTableView><Columns><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" AlternateText="Edit" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="CRS_ID" UniqueName="CRS_ID" Display="false" /><telerik:GridBoundColumn DataField="TCC_ID" UniqueName="TCC_ID" Display="false" /><telerik:GridBoundColumn DataField="TCC_SEQ_NO" UniqueName="TCC_SEQ_NO" HeaderText="No." /><telerik:GridBoundColumn DataField="IST_NAME" UniqueName="IST_NAME" HeaderText="Institute" /><telerik:GridBoundColumn DataField="TCC_VENUE" UniqueName="TCC_VENUE" HeaderText="Venue" /><telerik:GridBoundColumn DataField="TCC_FROMDATE" UniqueName="TCC_FROMDATE" HeaderText="From" DataFormatString="{0:dd/MM/yyyy}" /><telerik:GridBoundColumn DataField="TCC_TODATE" UniqueName="TCC_TODATE" HeaderText="To" DataFormatString="{0:dd/MM/yyyy}" /><telerik:GridTemplateColumn UniqueName="Delete"><ItemTemplate><asp:ImageButton ID="lnkDelete" runat="server" CommandName="DeleteCalendar" AlternateText="Delete" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
</asp:Content>
