<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.UploadPicture" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
<script type="text/javascript">
// A picture uploaded calls these (btnUpload_Click): the window that opened this one is shown again with the new picture, and this one closes.
function RefershParentWindow() { if (window.opener) window.opener.location.href = window.opener.location.href; }
function Windowclose() { window.close(); }
</script>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"><asp:Label ID="Label1" runat="server" /></div>
<input type="hidden" id="HScreenName" runat="server" />
<input type="hidden" id="EmpId" runat="server" />
<asp:Label ID="lblUploader" runat="server" />
File <asp:FileUpload ID="fuDoc" runat="server" />
<asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
</form></body></html>
