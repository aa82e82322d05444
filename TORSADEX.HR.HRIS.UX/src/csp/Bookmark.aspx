<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.csp.Bookmark" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// The criteria columns button (btnCriteriaColumn) calls this with the template and the entity chosen, as its click handler opens them.
function NewWindow(id, entity) { window.open('Attributes.aspx?id=' + encodeURIComponent(id) + '&EntityID=' + encodeURIComponent(entity), 'welcome', 'width=800,height=600,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
// A node of the entity tree or an external reference clicked puts its bookmark in hdBookMark (trEntities_SelectedNodeChanged,
// lbExternalRefrences_SelectedIndexChanged): the document takes it at its end.
window.addEventListener('load', function () { var b = document.getElementById('ctl00_ContentPlaceHolder1_hdBookMark'), d = document.getElementById('ctl00_ContentPlaceHolder1_txt_document'); if (b && d && b.value) { d.value += b.value; b.value = ''; } });
</script>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="img1" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<img id="imgCriteriaColumn" runat="server" />
<asp:LinkButton ID="btnCriteriaColumn" runat="server" Text="Criteria Columns" OnClick="btnCriteriaColumn_Click" />
<img id="imgback" runat="server" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Label ID="lbl_Title" runat="server" Text="Title" />
<asp:TextBox ID="txtTitle" runat="server" />
<asp:Label ID="lbl_Document" runat="server" Text="Entity" />
<telerik:RadComboBox ID="ddlEntities" runat="server" OnSelectedIndexChanged="ddlEntities_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
Document <telerik:RadEditor ID="txt_document" runat="server"></telerik:RadEditor>
<input type="hidden" id="hdSelectedNodeValue" runat="server" />
<input type="hidden" id="hdParentNodeValue" runat="server" />
<input type="hidden" id="hdBookMark" runat="server" />
<asp:TreeView ID="trEntities" runat="server" OnSelectedNodeChanged="trEntities_SelectedNodeChanged" />
External references <asp:ListBox ID="lbExternalRefrences" runat="server" OnSelectedIndexChanged="lbExternalRefrences_SelectedIndexChanged" AutoPostBack="true" />
</asp:Content>
