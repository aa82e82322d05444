<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.ActionOnRequest" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
<script type="text/javascript">
// Attach evidence and View evidence (aAttachEvi1, aEvi1) call this with the request's evidence page (TemplateAttachReferenceEvidence): it opens it.
function OpenSingleChangeWindow(url) { window.open(url, 'Evidence', 'width=700,height=500,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
</script>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<table><tr><td id="tbEvi1" runat="server"></td></tr></table>
<img id="img1" runat="server" />
<asp:LinkButton ID="aEvi1" runat="server" Text="View evidence" />
<table><tr><td id="tdAttachEvi" runat="server"></td></tr></table>
<img id="Img2" runat="server" />
<asp:LinkButton ID="aAttachEvi1" runat="server" Text="Attach evidence" />
<li id="liPrint" runat="server"></li>
<asp:LinkButton ID="print" runat="server" Text="Print" />
<asp:Label ID="lblTmpName" runat="server" />
<asp:Label ID="lblTmpTableName" runat="server" />
<asp:Label ID="lblHisTableName" runat="server" />
<asp:Label ID="lblTmp_Id" runat="server" />
<asp:Label ID="lblSeqNo" runat="server" />
<asp:Label ID="lblWF_Id" runat="server" />
<asp:Label ID="lblCurrStage_No" runat="server" />
<asp:Label ID="lblWSGId" runat="server" />
<asp:Label ID="lblNextStage" runat="server" />
<asp:Label ID="lblLastActionByUserId" runat="server" />
<asp:Label ID="lblLeaveFromDate" runat="server" />
<asp:Label ID="lblLeaveToDate" runat="server" />
<asp:Label ID="lblLeaveType" runat="server" />
<asp:Label ID="lblLeaveTotal" runat="server" />
<asp:Label ID="lblLeaveExcluded" runat="server" />
<asp:Label ID="lblCreatorEmpId" runat="server" />
<asp:Label ID="lblCreatorEmpCode" runat="server" />
<asp:Label ID="lblAttributeValue" runat="server" />
<asp:Label ID="lblScheduleDate" runat="server" />
<asp:Label ID="lblEntityTableId" runat="server" />
<asp:Label ID="lblTimeIn" runat="server" />
<asp:Label ID="lblTimeOut" runat="server" />
<asp:Label ID="lblReimTypeID" runat="server" />
<asp:Label ID="lblReimGroupID" runat="server" />
<asp:Label ID="lblEvidenceRequrie" runat="server" />
<asp:Label ID="lblRequestDate" runat="server" />
<asp:Label ID="lblUtilizedAmount" runat="server" />
<asp:Label ID="lblRequestAction" runat="server" />
<asp:Label ID="lblEvidenceTag" runat="server" />
<asp:Label ID="lblPrintTag" runat="server" />
<asp:Label ID="lblTmpAttachEvidenceTag" runat="server" />
<asp:Label ID="lblExpenseDetailShowTag" runat="server" />
<table id="tblImage" runat="server"><tr><td></td></tr></table>
<asp:Image ID="Empimg" runat="server" />
<asp:Table ID="ctrlTable" runat="server" />
<table id="tbLoan" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblLoanGridName" runat="server" />
<telerik:RadGrid ID="GridLoan" runat="server"></telerik:RadGrid>
<table id="tbLeave" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblLeaveGridName" runat="server" />
<telerik:RadGrid ID="GridLeave" runat="server"></telerik:RadGrid>
<table id="tbAttendance" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label12" runat="server" />
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridAttendance" runat="server" OnNeedDataSource="GridAttendance_NeedDataSource" OnItemDataBound="GridAttendance_ItemDataBound" AutoGenerateColumns="false"><MasterTableView DataKeyNames="TWF_DATE,EMP_ID,TWF_TIME_IN,TWF_TIME_OUT,TWF_REMARKS" AutoGenerateColumns="false"><Columns><telerik:GridBoundColumn DataField="EMPFULLNAME" UniqueName="EMPFULLNAME" HeaderText="Employee" /><telerik:GridBoundColumn DataField="TWF_DATE" UniqueName="TWF_DATE" HeaderText="Date" DataFormatString="{0:dd-MMM-yyyy}" /><telerik:GridBoundColumn DataField="TWF_DAY" UniqueName="TWF_DAY" HeaderText="Day" /><telerik:GridBoundColumn DataField="M_TIME_IN" UniqueName="M_TIME_IN" HeaderText="Roster in" /><telerik:GridBoundColumn DataField="M_TIME_OUT" UniqueName="M_TIME_OUT" HeaderText="Roster out" /><telerik:GridBoundColumn DataField="TWF_TIME_IN" UniqueName="TWF_TIME_IN" HeaderText="Time in" DataFormatString="{0:HH:mm}" /><telerik:GridBoundColumn DataField="TWF_TIME_OUT" UniqueName="TWF_TIME_OUT" HeaderText="Time out" DataFormatString="{0:HH:mm}" /><telerik:GridBoundColumn DataField="TWF_WORK_HOURS" UniqueName="TWF_WORK_HOURS" HeaderText="Work hours" /><telerik:GridBoundColumn DataField="TWF_REMARKS" UniqueName="TWF_REMARKS" HeaderText="Remarks" /><telerik:GridBoundColumn DataField="TMP_ID" UniqueName="TMP_ID" Display="false" /><telerik:GridBoundColumn DataField="PERIOD" UniqueName="PERIOD" Display="false" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
<table id="tbExpenseDetail" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label9" runat="server" />
<telerik:RadGrid ID="RadGridExpense" runat="server"></telerik:RadGrid>
<asp:Panel ID="PrePopup" runat="server" />
<asp:Label ID="label8" runat="server" />
<asp:ImageButton ID="btnOk" runat="server" OnClick="btnOk_Click" AlternateText="OK" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror2" runat="server" />
<asp:Image ID="imgsuccess2" runat="server" />
<asp:Label ID="lblMessage2" runat="server" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:LinkButton ID="btnSubmitActor" runat="server" Text="Submit" OnClick="btnSubmitActor_Click" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Approvers <asp:ListBox ID="lstActorModifiy" runat="server" />
<ajaxToolkit:ListSearchExtender ID="lseActorM" runat="server" TargetControlID="lstActorModifiy" />
<asp:Button ID="btnModelPopup" runat="server" Text="OK" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupActor" runat="server" TargetControlID="lstActorModifiy" />
<table id="tbAction" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Action <asp:DropDownList ID="ddlAction" runat="server" OnSelectedIndexChanged="ddlAction_SelectedIndexChanged" AutoPostBack="true" />
<asp:Label ID="Label3" runat="server" />
<asp:CheckBox ID="chkComment" runat="server" Text="Show comment" />
<asp:Button ID="btnSubmitRequest" runat="server" OnClick="SubmitRequest_Click" Text="Submit" />
<table><tr id="trClaimAmount" runat="server"><td></td></tr></table>
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label11" runat="server" />
Claim amount <telerik:RadNumericTextBox ID="txtClaimAmount" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label4" runat="server" />
Comments <asp:TextBox ID="txtComment" runat="server" />
<table id="tbCancel" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label6" runat="server" />
<asp:Button ID="btnCancel" runat="server" OnClick="CancelRequest_Click" Text="Cancel request" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label7" runat="server" />
<telerik:RadGrid ID="WSGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="WSGrid_NeedDataSource"><Columns><telerik:GridBoundColumn DataField="HIS_STATUS" UniqueName="HIS_STATUS" HeaderText="Action" /><telerik:GridBoundColumn DataField="ACTIONBY" UniqueName="ACTIONBY" HeaderText="Action By" /><telerik:GridBoundColumn DataField="HIS_SUBMIT_DATE" UniqueName="HIS_SUBMIT_DATE" HeaderText="Date" /><telerik:GridBoundColumn DataField="COMMENT" UniqueName="COMMENT" HeaderText="Comments" /></Columns></telerik:RadGrid>
</form></body></html>
