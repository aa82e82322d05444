<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Scheduling" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// A candidate's Make Offer / View Offer link (the search's rows) calls this with the candidate and the session's token: it opens the candidate's job offer.
function openNewWindow(id, token) { window.open('JobOfferWithOutMenu.aspx?CNDID=' + encodeURIComponent(id) + '&sys=' + token, 'JobOffer', 'width=900,height=700,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
// A candidate's Add Schedule link (schedule 0) and a schedule's Edit link call this with the candidate, the schedule, his name, cell
// and email (and the token): it opens the schedule in AddSchedule.aspx.
function OpenAddScheduleWindow(cndId, schId, name, cell, email, token) { window.open('AddSchedule.aspx?CNDID=' + encodeURIComponent(cndId) + '&SCHID=' + encodeURIComponent(schId) + '&CNDNAME=' + encodeURIComponent(name) + '&CNDCELLNO=' + encodeURIComponent(cell) + '&CNDEMAIL=' + encodeURIComponent(email) + (token ? '&sys=' + token : ''), 'AddSchedule', 'width=700,height=500,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
// A schedule's Delete link: the delete posts only when the user confirms it. An assessed schedule is neither edited nor deleted.
function ConfirmDelete() { if (!confirm('Delete this schedule?')) event.preventDefault(); }
function ShowMsgForEditAssessed() { alert('This schedule is assessed; it cannot be edited.'); return false; }
function ShowMsgForDeleteAssessed() { alert('This schedule is assessed; it cannot be deleted.'); return false; }
// A candidate's Assessment form link: opens his form.
function showAlert(url) { window.open(url, 'AssessmentForm', 'width=950,height=630,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
// A final state chosen shows the tooltip asking to confirm it (with the reject reason); Yes closes it as it posts, No closes it.
function ShowRemoveToolTip(id) { document.getElementById('ctl00_ContentPlaceHolder1_rdtpRemove').style.display = ''; }
function CloseRemoveToolTip() { document.getElementById('ctl00_ContentPlaceHolder1_rdtpRemove').style.display = 'none'; }
function RefreshRemoveToolTip(id) { CloseRemoveToolTip(); }
</script>
<div id="Style1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="SearchEvaluation" runat="server" OnClick="SearchForScheduling_Click" Text="Search evaluation" />
<asp:LinkButton ID="btn_GenerateLetters" runat="server" OnClick="GenerateLetters_Click" Text="Generate letters" />
<asp:UpdatePanel ID="UpdtPnel_Template" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Template <telerik:RadComboBox ID="ddlb_Template" runat="server"></telerik:RadComboBox>
<asp:CheckBox ID="chkClosed" runat="server" Text="Closed" OnCheckedChanged="chkClosed_CheckedChanged" AutoPostBack="true" />
Job request <telerik:RadComboBox ID="ddlJobRequest" runat="server"></telerik:RadComboBox>
Evaluation form <telerik:RadComboBox ID="ddlEvaluationForm" runat="server"></telerik:RadComboBox>
From <telerik:RadDateTimePicker ID="From_Date_Time" runat="server"></telerik:RadDateTimePicker>
To <telerik:RadDateTimePicker ID="To_Date_Time" runat="server"></telerik:RadDateTimePicker>
Assessor <telerik:RadComboBox ID="ddlAssessor" runat="server"></telerik:RadComboBox>
Candidate <telerik:RadTextBox ID="txtCandidate" runat="server"></telerik:RadTextBox>
Final status <telerik:RadComboBox ID="ddlFinalStatus" runat="server" OnSelectedIndexChanged="DDFinalState_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
Offer status <telerik:RadComboBox ID="ddlOfferStatus" runat="server"></telerik:RadComboBox>
Join status <telerik:RadComboBox ID="ddlJoinStatus" runat="server"></telerik:RadComboBox>
Assessment status <telerik:RadComboBox ID="ddlAssessmentStatus" runat="server"></telerik:RadComboBox>
<asp:CheckBox ID="BlkCheckBox" runat="server" Text="Blk check box" />
<asp:Label ID="lblblkSchtitle" runat="server" />
<asp:Label ID="Label8" runat="server" Text="Blk sch title" />
<telerik:RadTextBox ID="txtblkSchTitle" runat="server"></telerik:RadTextBox>
<asp:Label ID="BlkSchedule" runat="server" Text="Blk schedule" />
<telerik:RadDateTimePicker ID="rdpBlkScheduleOn" runat="server"></telerik:RadDateTimePicker>
<asp:Label ID="BlkAssessor" runat="server" Text="Blk assessor" />
<telerik:RadComboBox ID="ddl_BlkAssessor" runat="server"></telerik:RadComboBox>
<asp:Label ID="BlkEvaluation" runat="server" Text="Blk evaluation" />
<telerik:RadComboBox ID="ddl_BlkAssesmentForm" runat="server"></telerik:RadComboBox>
<asp:Button ID="btnBlkSaveSchedule" runat="server" OnClick="BlkSaveSchedule_Click" Text="Blk save schedule" />
<asp:GridView ID="grdParent" runat="server" OnRowCommand="grdParent_RowCommand" OnPageIndexChanging="grdParent_PageIndexChanging1" OnRowDataBound="grdParent_OnRowDataBound" AutoGenerateColumns="false" DataKeyNames="CND_ID"><Columns><asp:TemplateField HeaderText="Candidate"><ItemTemplate>
<asp:Label ID="LblCandidateID" runat="server" Text='<%# Eval("CND_ID") %>' Visible="false" />
<asp:Label ID="lblCandidate" runat="server" Text='<%# Eval("CND_NAME") %>' stat='<%# Eval("CND_APPLICATIONSTATE") %>' />
<asp:Label ID="lblCandName" runat="server" Text='<%# Eval("CND_NAME") %>' Visible="false" />
<asp:Label ID="lblCandCellNo" runat="server" Text='<%# Eval("CND_CELL") %>' />
<asp:Label ID="lblCandEmail" runat="server" Text='<%# Eval("CND_EMAIL") %>' />
<asp:Label ID="LblOverAllScore" runat="server" Text='<%# Eval("OverAllScore") %>' />
Final state <telerik:RadComboBox ID="DDFinalState" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="DDFinalState_SelectedIndexChanged"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="-1" /><telerik:RadComboBoxItem runat="server" Text="Selected" Value="2" /><telerik:RadComboBoxItem runat="server" Text="Rejected" Value="4" /><telerik:RadComboBoxItem runat="server" Text="Future Interest" Value="7" /></telerik:RadComboBox>
<asp:LinkButton ID="Add_Schedul" runat="server" Text="Add Schedule" OnClick="AddSchedule_Click" />
<asp:LinkButton ID="lnkAssesmentForm" runat="server" Text="Assessment form" OnClick="DownloadAssesmentForm_Click" />
<asp:Label ID="LblMakeOffer" runat="server" Text='<%# Eval("MakeOffer") %>' />
<asp:Label ID="LblStatus" runat="server" Text='<%# Eval("JoinState") %>' />
<asp:GridView ID="grdInner" runat="server" AutoGenerateColumns="false" DataKeyNames="SCH_ID" OnRowDeleting="grdInner_RowDeleting" OnPageIndexChanging="grdInner_PageIndexChanging"><Columns><asp:TemplateField><ItemTemplate><asp:Label ID="lblIndex" runat="server" Text='<%# Container.DataItemIndex + 1 %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="SCH_TITLE" HeaderText="Title" /><asp:BoundField DataField="SCH_ID" HeaderText="No" /><asp:BoundField DataField="SCH_ON" HeaderText="Scheduled On"/><asp:BoundField DataField="EMP_FIRSTNAME" HeaderText="Assessor" /><asp:BoundField DataField="ASF_TITLE" HeaderText="Evaluation Form" /><asp:BoundField DataField="ASS_STATUS" HeaderText="Status" HtmlEncode="false" /><asp:BoundField DataField="RAT_TITLE" HeaderText="Rating" /><asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkEditInner" runat="server" Text="Edit" OnClientClick='<%# Eval("EDITSCHEDULE") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkDeleteInner" runat="server" CommandName="Delete" Text="Delete" OnClientClick='<%# Eval("DELETESCHEDULE") %>' /></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
</ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:UpdatePanel ID="Up1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadToolTip ID="rdtpRemove" runat="server">
<asp:Label ID="lblRejReas" runat="server" Text="Rej reas" />
<telerik:RadComboBox ID="ddlRejectReason" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btnStatusYes" runat="server" Text="Status yes" OnClick="btnStatusYes_Click" />
<asp:LinkButton ID="btnStatusNo" runat="server" Text="Status no" OnClick="btnStatusNo_Click" />
</telerik:RadToolTip>
</asp:Content>
