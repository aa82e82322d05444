<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.AssessmentCopyName" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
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
