<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.ViewReport" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<li id="li_Save" runat="server"><img id="imgedit" runat="server" /></li>
<asp:LinkButton ID="btn_Save" runat="server" OnClick="btn_Save_Click" Text="Save" />
<li id="li_SendEmail" runat="server"><img id="imgMail" runat="server" /></li>
<asp:LinkButton ID="btn_SendEmail" runat="server" OnClick="btn_SendEmail_Click" Text="Send Email" />
<asp:Label ID="lblId" runat="server" />
<asp:Label ID="lbl_Subject" runat="server" />
<asp:Label ID="lbl_SenderId" runat="server" />
<asp:Label ID="lbl_RecipientId" runat="server" />
<CR:CrystalReportViewer ID="crvReports" runat="server" />
<telerik:RadEditor ID="txtReports" runat="server"></telerik:RadEditor>
</form></body></html>
