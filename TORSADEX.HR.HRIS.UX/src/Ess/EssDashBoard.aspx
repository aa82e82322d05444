<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.EssDashBoard" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="divRecruit" runat="server"></div>
<table id="tbRecruit" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblMessage" runat="server" />
<a id="aRecritSeeAll" runat="server">See All</a>
<asp:Repeater ID="Rpt_JobRequest" runat="server" />
<asp:Label ID="lblNoJobRequest" runat="server" />
<a id="a1" runat="server">See All</a>
<asp:Repeater ID="Rpt_Schedule" runat="server" />
<asp:Label ID="lblNoSchedule" runat="server" />
<div id="divAttendence" runat="server"></div>
<table id="tbAttendance" runat="server"><tr><td></td></tr></table>
<asp:Repeater ID="rptEmpAttendance" runat="server" />
<div id="divTraining" runat="server"></div>
<input type="hidden" id="hStartClpId" runat="server" />
<input type="hidden" id="hEndClpId" runat="server" />
<input type="hidden" id="hCurId" runat="server" />
<input type="hidden" id="HCurYear" runat="server" />
Training budget allocated <asp:Label ID="lblAllocated" runat="server" />
Utilized <asp:Label ID="lblUtilized" runat="server" />
Balance <asp:Label ID="lblBalance" runat="server" />
<div id="divEnrollment" runat="server"></div>
<asp:Repeater ID="rpt_EmpEnrollments" runat="server" />
<asp:Label ID="lblNoEmpEnroll" runat="server" />
<div id="divUpcommingCourse" runat="server"></div>
<asp:Repeater ID="Rpt_UpComing" runat="server" />
<asp:Label ID="lblNoUpComingCrs" runat="server" />
<div id="divWorkspace" runat="server">Requests to approve <asp:Label ID="lblInbox" runat="server" /><asp:Label ID="lblOutbox" runat="server" /></div>
<div id="divCorresponding" runat="server">Clearances <asp:Label ID="lblInbox1" runat="server" /><asp:Label ID="lblOutbox1" runat="server" /></div>
<div id="divAdvanceLoan" runat="server">Advance loan requests <asp:Label ID="lblAloan" runat="server" /><asp:Label ID="Label5" runat="server" /></div>
<div id="div1" runat="server">Target achievement <asp:Label ID="lblTargetAchi" runat="server" /><asp:Label ID="lblTargetAchi2" runat="server" /></div>
<div id="divCorrespondence" runat="server">Appreciation letters <asp:Label ID="lblAppreciation" runat="server" /> Explanation letters<asp:Label ID="lblExplanation" runat="server" /> Warning letters<asp:Label ID="lblWarning" runat="server" /><asp:Label ID="lblGCorrespondence" runat="server" /></div>
<div id="divAppraisal" runat="server"><asp:Label ID="lblDueToday" runat="server" /><asp:Label ID="lblScheduled" runat="server" /><asp:Label ID="lblOverdue" runat="server" /></div>
<div id="divGeneral" runat="server"></div>
<table><tr id="trAttendance" runat="server"><td></td></tr></table>
<asp:HiddenField ID="hfIsAdminUser" runat="server" />
<div id="divManualTimeSheet" runat="server">Manual time sheet <a id="lnkManualInbox" href="View_Manualtimesheet_Req.aspx?M=7&amp;S=0">Requests to approve <asp:Label ID="lblmanualInbox" runat="server" /></a> <a id="lnkManualOutbox" href="../ManualTimeSheet.aspx">My time sheet <asp:Label ID="lblmanualOutbox" runat="server" /></a></div>
<div id="divBirthday" runat="server"></div>
<asp:Repeater ID="rptBirthDay" runat="server" OnItemDataBound="rptBirthDay_OnItemDataBound"><ItemTemplate><asp:Label ID="lblBirhtDay" runat="server" Text='<%# Eval("EMP_FIRSTNAME") + " " + Eval("EMP_LASTNAME") %>' /></ItemTemplate></asp:Repeater>
<asp:Label ID="lblNoBirthDay" runat="server" />
<div id="divCompensationAndBenefitOption" runat="server"></div>
<table><tr id="tr1" runat="server"><td></td></tr></table>
<div id="divAnnouncements" runat="server"></div>
<asp:Repeater ID="rptAnnouncement" runat="server" />
<asp:Label ID="lblNoAnnouncement" runat="server" />
<div id="divEmpStatusChange" runat="server"><asp:Label ID="EmpStatusChange" runat="server" /><asp:Label ID="Label12" runat="server" /></div>
<div id="divProbationProgress" runat="server"><asp:Label ID="EmpProbProgress" runat="server" /><asp:Label ID="Label11" runat="server" /></div>
<div id="divPromotionRec" runat="server"><asp:Label ID="EmpProRec" runat="server" /><asp:Label ID="Label6" runat="server" /></div>
<div id="divTrainerProfile" runat="server"><asp:Label ID="lblTrainerProfile" runat="server" /><asp:Label ID="Label13" runat="server" /></div>
<div id="divPFWithdrawal" runat="server"></div>
<table id="Table1" runat="server"><tr><td></td></tr></table>
PF withdrawal requests <asp:Label ID="PF_WITHDRAWL_FORM" runat="server" />
<asp:Label ID="Label14" runat="server" />
</asp:Content>
