<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.MainIndex" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
</head><body><form id="Form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="lblUser" runat="server" />
<asp:Label ID="LnkAnnouncement" runat="server" />
<asp:LinkButton ID="lnkChangePassword" runat="server" Text="Change password" PostBackUrl="~/login/ChangePassword.aspx" />
<asp:LinkButton ID="lnkSignOut" runat="server" Text="Sign out" OnClick="lnkSignOut_Click" />
Active period: <asp:Label ID="lblActiveMonth" runat="server" />
<a id="homelink" runat="server">Home</a>
<asp:Image ID="Image1" runat="server" Visible="false" />
<div id="mnuWorkFlow" runat="server"><a id="workflowLink" runat="server">Workflow</a><asp:Image ID="Image8" runat="server" Visible="false" /></div>
<div id="mnuPersonnel" runat="server"><a id="personnelLink" runat="server">Personnel</a><asp:Image ID="Image2" runat="server" Visible="false" /></div>
<div id="mnuJobProfile" runat="server"><a id="joblink" runat="server">Job Profile</a><asp:Image ID="Image3" runat="server" Visible="false" /></div>
<div id="mnuRecruitment" runat="server"><a id="hrlink" runat="server">Recruitment</a><asp:Image ID="Image4" runat="server" Visible="false" /></div>
<div id="mnuPerformance" runat="server"><a id="pmlink" runat="server">Performance</a><asp:Image ID="Image5" runat="server" Visible="false" /></div>
<div id="mnuTraining" runat="server"><a id="tndlink" runat="server">Training</a><asp:Image ID="Image6" runat="server" Visible="false" /></div>
<div id="mnuCorrespondance" runat="server"><a id="csplink" runat="server">Correspondence</a><asp:Image ID="Image7" runat="server" Visible="false" /></div>
<div id="mnuEss" runat="server"><a id="esslink" runat="server">Self Service</a><asp:Image ID="Image9" runat="server" Visible="false" /></div>
<div id="mnuAtten" runat="server"><a id="attenlink" runat="server">Attendance</a><asp:Image ID="Image11" runat="server" Visible="false" /></div>
<div id="mnuReim" runat="server"><a id="reimLink" runat="server">Reimbursement</a><asp:Image ID="Image12" runat="server" Visible="false" /></div>
<div id="mnuFeedback" runat="server"><a id="feedbacklink" runat="server">Feedback</a><asp:Image ID="Image10" runat="server" Visible="false" /></div>
<div id="mnuDisciplinary" runat="server"><a id="disciplinarylink" runat="server">Disciplinary</a><asp:Image ID="Image13" runat="server" Visible="false" /></div>
<div id="divfooter" runat="server"></div>
<div id="popup" style="display:none"><span id="popupMessage"></span></div>
</form></body></html>
