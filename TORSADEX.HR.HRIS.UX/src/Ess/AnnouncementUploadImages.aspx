<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.AnnouncementUploadImages" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
<script type="text/javascript">
// An announcement's picture uploaded calls this (UploadImages): the upload window closes.
function Windowclose() { window.close(); }
</script>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<table id="tbUpload" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lblAncId" runat="server" />
<asp:Label ID="lblUploader" runat="server" />
<asp:Label ID="Label3" runat="server" Text="File" />
<asp:FileUpload ID="fuDoc" runat="server" />
<asp:Button ID="btnUpload" runat="server" OnClick="btnAttach_Click" Text="Upload" />
<table id="tbMsg" runat="server"><tr><td></td></tr></table>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
</form></body></html>
