<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.AssessmentCopyName" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
<script type="text/javascript">
// A copy made calls this with the new form's plan (CopyForm): the window that opened this one shows the new assessment form, and this one closes.
function redirectAssessment(planId) { (window.opener || window).location = 'pem/AssessmentForm.aspx?id=' + planId + '&M=2&S=0&' + (location.search.match(/sys=\w+/) || [''])[0]; if (window.opener) window.close(); }
</script>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /><img id="imgedit" runat="server" />
<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="btnCopy" runat="server" Text="Copy" OnClick="btnCopy_Click" />
<asp:Label ID="Label1" runat="server" />
<input type="hidden" id="hPLNID" runat="server" />
New form title <asp:TextBox ID="txtAssessmentForm" runat="server" />
</form></body></html>
