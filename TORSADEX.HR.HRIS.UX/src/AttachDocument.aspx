<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.AttachDocument" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<table id="tbOpen" runat="server"><tr><td></td></tr></table>
<asp:Button ID="btnOpenAttach" runat="server" Text="Open Attachment" OnClick="btnOpenAttach_Click" />
<asp:Button ID="btnRemoveAttach" runat="server" Text="Remove Attachment" OnClick="btnRemoveAttach_Click" />
<asp:Label ID="lblUploader" runat="server" Text="File" />
<asp:FileUpload ID="fuDoc" runat="server" />
<asp:Button ID="btnUpload" runat="server" OnClick="btnAttach_Click" Text="Upload" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
</form></body></html>
