<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.ReplyFeedBack" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
<script type="text/javascript">
// A reply sent calls this (SendMail): the reply window closes.
function Windowclose() { window.close(); }
</script>
</head><body><form id="form1" runat="server">
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"><asp:Label ID="lblTitle" runat="server" /></div>
<asp:LinkButton ID="btnSend" runat="server" Text="Send" OnClick="Send_Click" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" Text="To" />
<asp:TextBox ID="txtTo" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label9" runat="server" Text="Subject" />
<asp:TextBox ID="txtSubject" runat="server" />
<asp:Label ID="lblFeedBack" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Body" />
<asp:TextBox ID="txtBody" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
</form></body></html>
