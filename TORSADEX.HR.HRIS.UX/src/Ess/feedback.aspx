<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Ess.FeedBack" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
<script type="text/javascript">
// A feedback sent calls this (SaveRecord): the feedback window closes.
function Windowclose() { window.close(); }
</script>
</head><body><form id="form1" runat="server">
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Label ID="lblTitle" runat="server" />
<asp:LinkButton ID="btnSend" runat="server" OnClick="Submit_Click" Text="Send" />
<asp:Label ID="lblEmpTitle" runat="server" />
<asp:Label ID="Label9" runat="server" Text="Title" />
<asp:TextBox ID="txtTitle" runat="server" />
<asp:Label ID="lblFeedBack" runat="server" Text="Comments" />
<asp:TextBox ID="txtComments" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblEmpEmail" runat="server" />
</form></body></html>
