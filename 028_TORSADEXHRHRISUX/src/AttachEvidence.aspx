<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.AttachEvidence" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Label ID="lblUploader" runat="server" />
<asp:FileUpload ID="fuDoc" runat="server" />
<asp:Button ID="btnUpload" runat="server" OnClick="btnAttach_Click" Text="btnUpload" />
<asp:Label ID="Label1" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Repeater ID="rptEvidence" runat="server" OnItemCommand="rptEvidence_ItemCommand" />
</form></body></html>
