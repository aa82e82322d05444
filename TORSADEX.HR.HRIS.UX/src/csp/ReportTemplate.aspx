<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.csp.ReportTemplate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// The file box calls this when a file is chosen (Page_Load): the page posts back with the file, which it keeps for the save and names.
function UploadFile(box) { __doPostBack(box.name, ''); }
</script>
<asp:Label ID="Label4" runat="server" Text="Report Group" />
<telerik:RadComboBox ID="ddlReportGroup" runat="server" OnSelectedIndexChanged="ddlReportGroup_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<telerik:RadGrid ID="grdTemplate" runat="server" AutoGenerateColumns="false" OnItemCommand="grdTemplate_ItemCommand" OnItemDataBound="grdTemplate_ItemDataBound" OnNeedDataSource="grdTemplate_NeedDataSource"><Columns><telerik:GridBoundColumn DataField="Tmplt_Id" UniqueName="Tmplt_Id" Display="false" /><telerik:GridBoundColumn DataField="Tmplt_Code" UniqueName="Tmplt_Code" HeaderText="Code" /><telerik:GridBoundColumn DataField="Tmplt_Title" UniqueName="Tmplt_Title" HeaderText="Title" /><telerik:GridBoundColumn DataField="MODULE_TITLE" UniqueName="MODULE_TITLE" HeaderText="Module" /><telerik:GridBoundColumn DataField="isActive" UniqueName="isActive" HeaderText="Active" /><telerik:GridTemplateColumn UniqueName="bookmark" HeaderText="Bookmarks"><ItemTemplate><asp:LinkButton ID="link" runat="server" Text="Bookmarks" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<telerik:RadTabStrip ID="tabTemplate" runat="server" AutoPostBack="true" OnTabClick="tabTemplate_TabClick"><Tabs><telerik:RadTab Text="List" /><telerik:RadTab Text="Detail" /></Tabs></telerik:RadTabStrip>
<asp:Label ID="lblTemplateID" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSaveTemplate" runat="server" Text="Save" OnClick="btnSaveTemplate_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="btnDeleteTemplate" runat="server" Text="Delete" OnClick="btnDeleteTemplate_Click" />
<asp:Label ID="lbl_Code" runat="server" Text="Code" />
<asp:Label ID="Label3" runat="server" Text="Code" />
<telerik:RadTextBox ID="txtCode" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_Module" runat="server" Text="Module" />
<asp:Label ID="Label8" runat="server" Text="Module" />
<telerik:RadComboBox ID="ddlModule" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_FileName" runat="server" Text="File" />
<asp:Label ID="Label2" runat="server" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
File <asp:FileUpload ID="txtFileUpload" runat="server" />
<asp:Label ID="lblfilename" runat="server" />
<asp:Button ID="btnUpload" runat="server" Text="Upload" />
<asp:Label ID="lbl_Active" runat="server" Text="Active" />
<asp:CheckBox ID="chkActive" runat="server" Text="Active" />
<asp:Label ID="lbl_Title" runat="server" Text="Title" />
<asp:Label ID="Label5" runat="server" Text="Title" />
<telerik:RadTextBox ID="txtTitle" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_Notes" runat="server" Text="Notes" />
<asp:TextBox ID="txtRemarks" runat="server" />
<asp:Label ID="lbl_DGO" runat="server" />
<asp:Label ID="lbl_TEAC" runat="server" />
<asp:Label ID="Label20" runat="server" />
<asp:Label ID="Label9" runat="server" Text="Document Prefix" />
<telerik:RadTextBox ID="txtPrefix" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label10" runat="server" Text="Document No. Length" />
<telerik:RadTextBox ID="txtDocNoLength" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label19" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:CheckBox ID="chkAllowPadding" runat="server" Text="Allow padding" />
<asp:RadioButton ID="rbtnIndividual" runat="server" GroupName="DocGeneration" Text="Individual" />
<asp:RadioButton ID="rbtnBatch" runat="server" GroupName="DocGeneration" Text="Batch" />
<asp:RadioButton ID="rbtnGeneralCorrespondence" runat="server" GroupName="LetterType" Text="General Correspondence" />
<asp:Label ID="Label6" runat="server" />
<asp:RadioButton ID="rbtnApplicationLetter" runat="server" GroupName="LetterType" Text="Application Letter" />
<asp:Label ID="Label7" runat="server" />
<asp:RadioButton ID="rbtnExplanationLetter" runat="server" GroupName="LetterType" Text="Explanation Letter" />
<asp:Label ID="Label12" runat="server" />
<asp:RadioButton ID="rbtnWarningLetter" runat="server" GroupName="LetterType" Text="Warning Letter" />
<asp:Label ID="Label13" runat="server" />
<asp:CheckBox ID="chkManualEntry" runat="server" Text="Manual entry" />
</asp:Content>
