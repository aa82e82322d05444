<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.HomeIndex" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
<meta id="viewport" runat="server" />
</head><body><form id="Form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="lblProjectName" runat="server" />
<asp:Label ID="lblUser" runat="server" />
<asp:Label ID="LnkAnnouncement" runat="server" />
<asp:LinkButton ID="lnkChangePassword" runat="server" Text="Change password" PostBackUrl="~/login/ChangePassword.aspx" />
<asp:LinkButton ID="lnkSignOut" runat="server" Text="Sign out" OnClick="lnkSignOut_Click" />
<asp:Image ID="Image1" runat="server" Visible="false" />
<a id="homelink" runat="server">Home</a>
<div id="mnuWorkFlow" runat="server"><asp:Image ID="Image8" runat="server" Visible="false" /><a id="workflowLink" runat="server">Workflow</a></div>
<div id="mnuPersonnel" runat="server"><asp:Image ID="Image2" runat="server" Visible="false" /><a id="personnelLink" runat="server">Personnel</a></div>
<div id="mnuJobProfile" runat="server"><asp:Image ID="Image3" runat="server" Visible="false" /><a id="joblink" runat="server">Job Profile</a></div>
<div id="mnuRecruitment" runat="server"><asp:Image ID="Image4" runat="server" Visible="false" /><a id="hrlink" runat="server">Recruitment</a></div>
<div id="mnuPerformance" runat="server"><asp:Image ID="Image5" runat="server" Visible="false" /><a id="pmlink" runat="server">Performance</a></div>
<div id="mnuTraining" runat="server"><asp:Image ID="Image6" runat="server" Visible="false" /><a id="tndlink" runat="server">Training</a></div>
<div id="mnuCorrespondance" runat="server"><asp:Image ID="Image7" runat="server" Visible="false" /><a id="csplink" runat="server">Correspondence</a></div>
<div id="mnuReim" runat="server"><asp:Image ID="Image9" runat="server" Visible="false" /><a id="Reimlink" runat="server">Reimbursement</a></div>
<div id="divmainArea" runat="server"></div>
<div id="divfooter" runat="server"></div>
</form></body></html>
