<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.MainIndex" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
</head><body><form id="Form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="lblUser" runat="server" />
<asp:Label ID="LnkAnnouncement" runat="server" />
<asp:LinkButton ID="lnkChangePassword" runat="server" Text="lnkChangePassword" PostBackUrl="~/login/ChangePassword.aspx" />
<asp:LinkButton ID="lnkSignOut" runat="server" Text="lnkSignOut" OnClick="lnkSignOut_Click" />
<asp:Label ID="lblActiveMonth" runat="server" />
<a id="homelink" runat="server">homelink</a>
<asp:Image ID="Image1" runat="server" />
<div id="mnuWorkFlow" runat="server"><a id="workflowLink" runat="server">workflowLink</a><asp:Image ID="Image8" runat="server" /></div>
<div id="mnuPersonnel" runat="server"><a id="personnelLink" runat="server">personnelLink</a><asp:Image ID="Image2" runat="server" /></div>
<div id="mnuJobProfile" runat="server"><a id="joblink" runat="server">joblink</a><asp:Image ID="Image3" runat="server" /></div>
<div id="mnuRecruitment" runat="server"><a id="hrlink" runat="server">hrlink</a><asp:Image ID="Image4" runat="server" /></div>
<div id="mnuPerformance" runat="server"><a id="pmlink" runat="server">pmlink</a><asp:Image ID="Image5" runat="server" /></div>
<div id="mnuTraining" runat="server"><a id="tndlink" runat="server">tndlink</a><asp:Image ID="Image6" runat="server" /></div>
<div id="mnuCorrespondance" runat="server"><a id="csplink" runat="server">csplink</a><asp:Image ID="Image7" runat="server" /></div>
<div id="mnuEss" runat="server"><a id="esslink" runat="server">esslink</a><asp:Image ID="Image9" runat="server" /></div>
<div id="mnuAtten" runat="server"><a id="attenlink" runat="server">attenlink</a><asp:Image ID="Image11" runat="server" /></div>
<div id="mnuReim" runat="server"><a id="reimLink" runat="server">reimLink</a><asp:Image ID="Image12" runat="server" /></div>
<div id="mnuFeedback" runat="server"><a id="feedbacklink" runat="server">feedbacklink</a><asp:Image ID="Image10" runat="server" /></div>
<div id="mnuDisciplinary" runat="server"><a id="disciplinarylink" runat="server">disciplinarylink</a><asp:Image ID="Image13" runat="server" /></div>
<div id="divfooter" runat="server"></div>
<div id="popup" style="display:none"><span id="popupMessage"></span></div>
</form></body></html>
