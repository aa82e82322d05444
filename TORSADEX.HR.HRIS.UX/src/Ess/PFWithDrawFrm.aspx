<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.PFWithDrawFrm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// Attach evidence (aEvi, LinkButton4_Click) calls this with the request's evidence page (TemplateAttachReferenceEvidence): it opens it.
function OpenSingleChangeWindow(url) { window.open(url, 'Evidence', 'width=700,height=500,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
</script>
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
<asp:Label ID="lblTmpAttachEvidenceTag" runat="server" />
<asp:Label ID="lblExpenseDetailShowTag" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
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
Actors <asp:ListBox ID="lstActorModifiy" runat="server" />
<ajaxToolkit:ListSearchExtender ID="lseActorM" runat="server" TargetControlID="lstActorModifiy" />
<asp:Button ID="btnModelPopup" runat="server" Text="Select Actor" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupActor" runat="server" TargetControlID="lstActorModifiy" />
<asp:Label ID="lbl_action" runat="server" />
<telerik:RadComboBox ID="ddl_wfActions" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_saveAction" runat="server" OnClick="SaveAction_Click" Text="Save action" />
<img id="aEvi1" runat="server" />
<asp:LinkButton ID="aEvi" runat="server" OnClick="LinkButton4_Click" Text="Attach evidence" />
<asp:Label ID="Label1" runat="server" Text="Workflow" />
<asp:Label ID="lblWF" runat="server" Text="Workflow" /><telerik:RadComboBox ID="rcb_WF" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_Save" runat="server" OnClick="SaveChanges_Click" Text="Save" />
<asp:UpdatePanel ID="UpdatePanel14" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="Image1" runat="server" />
<asp:Image ID="Image2" runat="server" />
<asp:Label ID="lblMessage3" runat="server" />
<asp:Label ID="lbldat" runat="server" />
<asp:Label ID="lblName" runat="server" />
<asp:Label ID="lblempno" runat="server" />
<asp:Label ID="lblempfathername" runat="server" />
<asp:Label ID="lblempcnic" runat="server" />
<asp:Label ID="lblemplocation" runat="server" />
<asp:Label ID="lblempgrosssalary" runat="server" />
<asp:Label ID="lblempdob" runat="server" />
<asp:Label ID="lbldes" runat="server" />
<asp:Label ID="lbldep" runat="server" />
<asp:Label ID="lbldoj" runat="server" />
<asp:Label ID="lblcpb" runat="server" />
<asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="lblPwa" runat="server" Text="Withdrawal amount" />Withdrawal amount <asp:TextBox ID="txt_pwa" runat="server" />
<asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="lblInstMonths" runat="server" Text="Installment months" />Installment months <telerik:RadComboBox ID="rcb_LoanPeriod" runat="server"><Items><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="6" Value="6" /><telerik:RadComboBoxItem runat="server" Text="12" Value="12" /><telerik:RadComboBoxItem runat="server" Text="24" Value="24" /><telerik:RadComboBoxItem runat="server" Text="36" Value="36" /></Items></telerik:RadComboBox>
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:RadioButton ID="rb_perm" runat="server" GroupName="nature" OnCheckedChanged="rbPerm_OnCheckedChanged" AutoPostBack="true" Text="Permanent" />
<asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:RadioButton ID="rb_temp" runat="server" GroupName="nature" OnCheckedChanged="rbTemp_OnCheckedChanged" AutoPostBack="true" Text="Temporary" />
<asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="lblRfw" runat="server" Text="Reason for withdrawal" />Reason for withdrawal <asp:TextBox ID="txt_rfw" runat="server" />
<asp:Label ID="lblesig" runat="server" />
<asp:Label ID="lblexad" runat="server" />
<asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:RadioButton ID="Ra1" runat="server" GroupName="ra" Text="Recommended" />
<asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:RadioButton ID="Ra2" runat="server" GroupName="ra" Text="Not Recommended" />
<asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:RadioButton ID="Raapp" runat="server" GroupName="app" Text="Approved" />
<asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:RadioButton ID="Ranapp" runat="server" GroupName="app" Text="Not Approved" />
<asp:UpdatePanel ID="UpdatePanel13" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Approval remarks <asp:TextBox ID="txt_app_reason" runat="server" />
<asp:Label ID="lbloffhr" runat="server" />
<asp:Label ID="lblmgrhr" runat="server" />
</asp:Content>
