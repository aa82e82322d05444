<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.HomeIndex" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
<meta id="viewport" runat="server" />
</head><body><form id="Form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="lblProjectName" runat="server" />
<asp:Label ID="lblUser" runat="server" />
<asp:Label ID="LnkAnnouncement" runat="server" />
<asp:LinkButton ID="lnkChangePassword" runat="server" Text="lnkChangePassword" />
<asp:LinkButton ID="lnkSignOut" runat="server" Text="lnkSignOut" OnClick="lnkSignOut_Click" />
<asp:Image ID="Image1" runat="server" />
<a id="homelink" runat="server">homelink</a>
<div id="mnuWorkFlow" runat="server"><asp:Image ID="Image8" runat="server" /><a id="workflowLink" runat="server">workflowLink</a></div>
<div id="mnuPersonnel" runat="server"><asp:Image ID="Image2" runat="server" /><a id="personnelLink" runat="server">personnelLink</a></div>
<div id="mnuJobProfile" runat="server"><asp:Image ID="Image3" runat="server" /><a id="joblink" runat="server">joblink</a></div>
<div id="mnuRecruitment" runat="server"><asp:Image ID="Image4" runat="server" /><a id="hrlink" runat="server">hrlink</a></div>
<div id="mnuPerformance" runat="server"><asp:Image ID="Image5" runat="server" /><a id="pmlink" runat="server">pmlink</a></div>
<div id="mnuTraining" runat="server"><asp:Image ID="Image6" runat="server" /><a id="tndlink" runat="server">tndlink</a></div>
<div id="mnuCorrespondance" runat="server"><asp:Image ID="Image7" runat="server" /><a id="csplink" runat="server">csplink</a></div>
<div id="mnuReim" runat="server"><asp:Image ID="Image9" runat="server" /><a id="Reimlink" runat="server">Reimlink</a></div>
<div id="divmainArea" runat="server"></div>
<div id="divfooter" runat="server"></div>
</form></body></html>
