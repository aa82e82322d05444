<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.PFWithDrawForm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// Attach Evidence and View Evidence (aAttachEvi1, aEvi1) call this with the request's evidence page (TemplateAttachReferenceEvidence): it opens it.
function OpenSingleChangeWindow(url) { window.open(url, 'Evidence', 'width=700,height=500,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
</script>
<asp:LinkButton ID="aAttachEvi1" runat="server" Text="Attach Evidence" />
<asp:LinkButton ID="aEvi1" runat="server" Text="View Evidence" />
<asp:LinkButton ID="btn_Save" runat="server" OnClick="SaveChanges_Click" Text="Save" />
<asp:LinkButton ID="btn_saveAction" runat="server" OnClick="SaveAction_Click" Text="Save Action" />
<asp:Button ID="btnCancel" runat="server" OnClick="CancelRequest_Click" Text="Cancel" />
<asp:Button ID="btnModelPopup" runat="server" Text="Select Actor" />
<asp:ImageButton ID="btnOk" runat="server" OnClick="btnOk_Click" AlternateText="OK" />
<asp:LinkButton ID="btnSubmitActor" runat="server" Text="Submit" OnClick="btnSubmitActor_Click" />
<asp:Button ID="btnSubmitRequest" runat="server" OnClick="SubmitRequest_Click" Text="Submit Request" />
<asp:CheckBox ID="chkComment" runat="server" Text="Comment" />
<div id="contentcolumnModal" runat="server"></div>
<telerik:RadComboBox ID="ddl_wfActions" runat="server"></telerik:RadComboBox>
Action <asp:DropDownList ID="ddlAction" runat="server" OnSelectedIndexChanged="ddlAction_SelectedIndexChanged" AutoPostBack="true" />
<img id="img1" runat="server" />
<img id="Img2" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgerror2" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Image ID="imgsuccess2" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="label8" runat="server" />
<asp:Label ID="lbl_action" runat="server" />
<asp:Label ID="lblAttributeValue" runat="server" />
<asp:Label ID="lblcpb" runat="server" />
<asp:Label ID="lblCreatorEmpCode" runat="server" />
<asp:Label ID="lblCreatorEmpId" runat="server" />
<asp:Label ID="lblCurrStage_No" runat="server" />
<asp:Label ID="lbldat" runat="server" />
<asp:Label ID="lbldep" runat="server" />
<asp:Label ID="lbldes" runat="server" />
<asp:Label ID="lbldoj" runat="server" />
<asp:Label ID="lblemplocation" runat="server" />
<asp:Label ID="lblempgrosssalary" runat="server" />
<asp:Label ID="lblempcnic" runat="server" />
<asp:Label ID="lblempdob" runat="server" />
<asp:Label ID="lblempfathername" runat="server" />
<asp:Label ID="lblempno" runat="server" />
<asp:Label ID="lblEntityTableId" runat="server" />
<asp:Label ID="lblEvidenceRequrie" runat="server" />
<asp:Label ID="lblEvidenceTag" runat="server" />
<asp:Label ID="lblesig" runat="server" />
<asp:Label ID="lblexad" runat="server" />
<asp:Label ID="lblExpenseDetailShowTag" runat="server" />
<asp:Label ID="lblHisTableName" runat="server" />
<asp:Label ID="lblLastActionByUserId" runat="server" />
<asp:Label ID="lblLeaveExcluded" runat="server" />
<asp:Label ID="lblLeaveFromDate" runat="server" />
<asp:Label ID="lblLeaveTotal" runat="server" />
<asp:Label ID="lblLeaveToDate" runat="server" />
<asp:Label ID="lblLeaveType" runat="server" />
<asp:Label ID="lblmgrhr" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblMessage2" runat="server" />
<asp:Label ID="lblName" runat="server" />
<asp:Label ID="lblNextStage" runat="server" />
<asp:Label ID="lbloffhr" runat="server" />
<asp:Label ID="lblRequestAction" runat="server" />
<asp:Label ID="lblRequestDate" runat="server" />
<asp:Label ID="lblReimGroupID" runat="server" />
<asp:Label ID="lblReimTypeID" runat="server" />
<asp:Label ID="lblScheduleDate" runat="server" />
<asp:Label ID="lblSeqNo" runat="server" />
<asp:Label ID="lblTimeIn" runat="server" />
<asp:Label ID="lblTimeOut" runat="server" />
<asp:Label ID="lblTmp_Id" runat="server" />
<asp:Label ID="lblTmpAttachEvidenceTag" runat="server" />
<asp:Label ID="lblTmpName" runat="server" />
<asp:Label ID="lblTmpTableName" runat="server" />
<asp:Label ID="lblWF_Id" runat="server" />
<asp:Label ID="lblUtilizedAmount" runat="server" />
<asp:Label ID="lblWSGId" runat="server" />
Actors <asp:ListBox ID="lstActorModifiy" runat="server" />
<ajaxToolkit:ListSearchExtender ID="lseActorM" runat="server" TargetControlID="lstActorModifiy" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupActor" runat="server" TargetControlID="lstActorModifiy" />
<asp:Panel ID="PrePopup" runat="server" />
<asp:RadioButton ID="rb_perm" runat="server" Text="Permanent" />
<asp:RadioButton ID="rb_temp" runat="server" Text="Temporary" />
<asp:RadioButton ID="Ra1" runat="server" Text="Recommended" />
<asp:RadioButton ID="Ra2" runat="server" Text="Not Recommended" />
<asp:RadioButton ID="Raapp" runat="server" Text="Approved" />
<asp:RadioButton ID="Ranapp" runat="server" Text="Not Approved" />
<asp:Label ID="lblInstMonths" runat="server" Text="Installment months" />Installment months <telerik:RadComboBox ID="rcb_LoanPeriod" runat="server"><Items><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="6" Value="6" /><telerik:RadComboBoxItem runat="server" Text="12" Value="12" /><telerik:RadComboBoxItem runat="server" Text="24" Value="24" /><telerik:RadComboBoxItem runat="server" Text="36" Value="36" /></Items></telerik:RadComboBox>
<telerik:RadComboBox ID="rcb_WF" runat="server"></telerik:RadComboBox>
<table id="tbAction" runat="server"><tr><td></td></tr></table>
<table id="tbCancel" runat="server"><tr><td></td></tr></table>
<table><tr><td id="tbEvi1" runat="server"></td></tr></table>
<table><tr><td id="tdAttachEvi" runat="server"></td></tr></table>
<table><tr id="trClaimAmount" runat="server"><td></td></tr></table>
Claim amount <telerik:RadNumericTextBox ID="txtClaimAmount" runat="server"></telerik:RadNumericTextBox>
Comment <asp:TextBox ID="txtComment" runat="server" />
Approval remarks <asp:TextBox ID="txt_app_reason" runat="server" />
Withdrawal amount <asp:TextBox ID="txt_pwa" runat="server" />
Reason for withdrawal <asp:TextBox ID="txt_rfw" runat="server" />
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel13" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
</asp:Content>
