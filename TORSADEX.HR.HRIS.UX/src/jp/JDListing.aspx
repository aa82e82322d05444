<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.jp.JDListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// The grid's filter boxes call this as a key goes into them (RadGrid1_ItemCreated): once the key is in the box, the grid's
// Filter command for the column is posted back, and the grid shows the rows whose column holds what the box holds.
function fireFilterCommand(column, filterFunction, box, e) { setTimeout(function () { if (box.value != box.defaultValue) __doPostBack('ctl00$ContentPlaceHolder1$RadGrid1', 'Filter:' + column + ':' + filterFunction); }, 0); }
</script>
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="NewJD" runat="server" Text="New" OnClick="NewJPClick" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Label ID="lblSearchCriteria" runat="server" />
<asp:Label ID="lblDepartment" runat="server" Text="Department" />
<telerik:RadComboBox ID="ddlDepartments" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblSection" runat="server" Text="Section" />
<telerik:RadComboBox ID="ddlSection" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblFuncArea" runat="server" Text="Functional area" />
<telerik:RadComboBox ID="ddlFunctionalArea" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblJobTitle" runat="server" Text="Job title" />
<telerik:RadComboBox ID="ddlJobTitle" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblJDStatus" runat="server" Text="Status" />
<telerik:RadComboBox ID="ddlJDStatus" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblLocation" runat="server" Text="Location" />
<telerik:RadComboBox ID="ddlLocation" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblJobCode" runat="server" Text="Code" />
<telerik:RadTextBox ID="txtJDCode" runat="server"></telerik:RadTextBox>
<div id="divExport" runat="server"></div>
<asp:LinkButton ID="btnWordExport" runat="server" Text="Word" OnClick="btnWordExport_Click" />
<asp:LinkButton ID="btnPdfExport" runat="server" Text="PDF" OnClick="btnPdfExport_Click" />
<asp:LinkButton ID="btnExcelExport" runat="server" Text="Excel" OnClick="btnExcelExport_Click" />
<asp:LinkButton ID="btnCsvExport" runat="server" Text="CSV" OnClick="btnCsvExport_Click" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCreated="RadGrid1_ItemCreated" OnItemDataBound="JDListingItemDataBound" OnDeleteCommand="RadGrid_DeleteRecord"><MasterTableView DataKeyNames="JD_ID"></MasterTableView><Columns><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" AlternateText="Edit" /><asp:ImageButton ID="lnkCopy" runat="server" AlternateText="Copy" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="JD_ID" UniqueName="JD_ID" Display="false" /><telerik:GridBoundColumn DataField="JD_CODE" UniqueName="JD_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" HeaderText="Job Position" /><telerik:GridBoundColumn DataField="JBT_TITLE" UniqueName="JBT_TITLE" HeaderText="Job Title" /><telerik:GridBoundColumn DataField="DPT_TITLE" UniqueName="DPT_TITLE" HeaderText="Department" /><telerik:GridBoundColumn DataField="LOC_TITLE" UniqueName="LOC_TITLE" HeaderText="Location" /><telerik:GridBoundColumn DataField="FNA_TITLE" UniqueName="FNA_TITLE" HeaderText="Functional Area" /><telerik:GridBoundColumn DataField="JD_Admin" UniqueName="Adm_rep" HeaderText="Administrative" /><telerik:GridBoundColumn DataField="JD_Func" UniqueName="Fun_rep" HeaderText="Functional" /><telerik:GridBoundColumn DataField="Status" UniqueName="Status" HeaderText="Status" /><telerik:GridButtonColumn CommandName="Delete" UniqueName="Delete" Text="Delete" /></Columns></telerik:RadGrid>
</asp:Content>
