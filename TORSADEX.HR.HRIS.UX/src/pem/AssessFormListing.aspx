<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.AssessFormListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// A form's copy button calls this with the form's plan (FormListingItemDataBound): it opens the copy window, which copies the form under a new title.
function OpenCopyWindow(planId) { window.open('../assessmentcopyname.aspx?id=' + planId + '&' + (location.search.match(/sys=\w+/) || [''])[0], 'CopyForm', 'width=500,height=300,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
</script>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="NewAssessForm" runat="server" Text="New Assessment Form" OnClick="NewFormClick" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblFormTitle" runat="server" />
Form title <telerik:RadTextBox ID="txtFormTitle" runat="server" OnTextChanged="txtFormTitle_TextChanged" AutoPostBack="true"></telerik:RadTextBox>
<asp:Label ID="lblFormType" runat="server" />
Plan type <telerik:RadComboBox ID="ddl_PlanType" runat="server" OnSelectedIndexChanged="ddl_PlanType_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnDeleteCommand="RadGrid_DeleteRecord" OnItemDataBound="FormListingItemDataBound"><Columns><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" ImageUrl="~/images/tools-icon-3.png" /><asp:ImageButton ID="lnkCopy" runat="server" AlternateText="Copy" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="PLN_ID" UniqueName="PLN_ID" Display="false" /><telerik:GridBoundColumn DataField="PLN_TITLE" UniqueName="PLN_TITLE" HeaderText="Form" /><telerik:GridBoundColumn DataField="PLN_ISPROBATIONARY" UniqueName="PLN_ISPROBATIONARY" HeaderText="Type" /><telerik:GridBoundColumn DataField="PLN_STATUS" UniqueName="PLN_STATUS" HeaderText="Status" /><telerik:GridButtonColumn CommandName="Delete" Text="Delete" UniqueName="Delete" /></Columns></telerik:RadGrid>
</asp:Content>
