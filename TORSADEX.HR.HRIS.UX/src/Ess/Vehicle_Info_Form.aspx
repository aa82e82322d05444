<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Vehicle_Info_Form" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// Attach Evidence and View Evidence (aAttachEvi1, aEvi1) call this with the request's evidence page (TemplateAttachReferenceEvidence): it opens it.
function OpenSingleChangeWindow(url) { window.open(url, 'Evidence', 'width=700,height=500,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
</script>
<div id="contentcolumnModal" runat="server"></div>
<table><tr><td id="tbEvi1" runat="server"></td></tr></table>
<img id="img1" runat="server" />
<asp:LinkButton ID="aEvi1" runat="server" Text="View Evidence" />
<table><tr><td id="tdAttachEvi" runat="server"></td></tr></table>
<img id="Img2" runat="server" />
<asp:LinkButton ID="aAttachEvi1" runat="server" Text="Attach Evidence" />
<asp:Label ID="lblTmpName" runat="server" />
<asp:Label ID="lblTmpTableName" runat="server" />
<asp:Label ID="lblHisTableName" runat="server" />
<asp:Label ID="lblTmp_Id" runat="server" />
<asp:Label ID="lblVehicleNo" runat="server" />
<asp:Label ID="lblEmpID" runat="server" />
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
<asp:Label ID="lbl_action" runat="server" />
<telerik:RadComboBox ID="ddl_wfActions" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_saveAction" runat="server" OnClick="SaveAction_Click" Text="Save Action" />
<asp:Label ID="Label7" runat="server" Text="Workflow" />
<telerik:RadComboBox ID="rcb_WF" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_Save" runat="server" OnClick="SaveChanges_Click" Text="Save" />
<asp:Label ID="lbl_CompanyName" runat="server" />
<asp:Label ID="lbl_chicks" runat="server" />
<asp:Label ID="lbl_feed" runat="server" />
<asp:Label ID="lbl_farms" runat="server" />
<asp:Label ID="lbl_admin" runat="server" />
<asp:Label ID="lblName" runat="server" />
<asp:Label ID="lbldes" runat="server" />
<asp:Label ID="lbl_Area" runat="server" />
<asp:Label ID="lbl_vehicleno" runat="server" />
<asp:Label ID="lbl_month" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridVehicleData" runat="server" AutoGenerateColumns="false" OnItemCommand="GridVehicleData_ItemCommand" OnNeedDataSource="GridVehicleData_NeedDataSource" OnItemDataBound="GridVehicleData_ItemDataBound"><MasterTableView><Columns><telerik:GridBoundColumn UniqueName="VD_DATE" DataField="VD_DATE" HeaderText="Date" DataFormatString="{0:dd-MMM-yyyy}" /><telerik:GridTemplateColumn UniqueName="MR_MORNING" HeaderText="Morning"><ItemTemplate><asp:Label ID="lblMorning" runat="server" Text='<%# Eval("MR_MORNING") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="MR_EVENING" HeaderText="Evening"><ItemTemplate><asp:Label ID="lblEvening" runat="server" Text='<%# Eval("MR_EVENING") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TOTAL_KMRUN" HeaderText="Total KM"><ItemTemplate><asp:Label ID="lblTotal_KMRUN" runat="server" Text='<%# Eval("TOTAL_KMRUN") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TIMING_DEPARTURE" HeaderText="Departure"><ItemTemplate><asp:Label ID="lblDeparture" runat="server" Text='<%# Eval("TIMING_DEPARTURE") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TIMING_ARRIVAL" HeaderText="Arrival"><ItemTemplate><asp:Label ID="lblArrival" runat="server" Text='<%# Eval("TIMING_ARRIVAL") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="PLACE_VISITED" HeaderText="Place Visited"><ItemTemplate><asp:Label ID="lblPlace_Visited" runat="server" Text='<%# Eval("PLACE_VISITED") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TA_BUS" HeaderText="Bus"><ItemTemplate><asp:Label ID="lblBus" runat="server" Text='<%# Eval("TA_BUS") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TA_RAIL" HeaderText="Rail"><ItemTemplate><asp:Label ID="lblRail" runat="server" Text='<%# Eval("TA_RAIL") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="N_STAY_HOTEL" HeaderText="Hotel"><ItemTemplate><asp:Label ID="lblNStay_Hotel" runat="server" Text='<%# Eval("N_STAY_HOTEL") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="N_STAY_OWN" HeaderText="Own Stay"><ItemTemplate><asp:Label ID="lblNStay_Own" runat="server" Text='<%# Eval("N_STAY_OWN") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="PETROL" HeaderText="Petrol"><ItemTemplate><asp:Label ID="lblPetrol" runat="server" Text='<%# Eval("PETROL") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TOTAL" HeaderText="Total"><ItemTemplate><asp:Label ID="lblVD_Total" runat="server" Text='<%# Eval("TOTAL") %>' /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lblTotalVD" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel2" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridVehicleMaintainance" runat="server" AutoGenerateColumns="false" OnItemCommand="GridVehicleMaintainance_ItemCommand" OnNeedDataSource="GridVehicleMaintainance_NeedDataSource" OnItemDataBound="GridVehicleMaintainance_ItemDataBound"><MasterTableView><Columns><telerik:GridBoundColumn UniqueName="VM_DATE" DataField="VM_DATE" HeaderText="Date" DataFormatString="{0:dd-MMM-yyyy}" /><telerik:GridBoundColumn UniqueName="DETAILS" DataField="DETAILS" HeaderText="Details" /><telerik:GridBoundColumn UniqueName="AMOUNT" DataField="AMOUNT" HeaderText="Amount" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lblTotalVM" runat="server" />
<asp:Label ID="lblTotal_A" runat="server" />
<asp:Label ID="lblTotal_B" runat="server" />
<asp:Label ID="lblGrand_Total" runat="server" />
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
<table id="tbAction" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Action <asp:DropDownList ID="ddlAction" runat="server" OnSelectedIndexChanged="ddlAction_SelectedIndexChanged" AutoPostBack="true" />
<asp:Label ID="Label3" runat="server" />
<asp:CheckBox ID="chkComment" runat="server" Text="Comment" />
<asp:Button ID="btnSubmitRequest" runat="server" OnClick="SubmitRequest_Click" Text="Submit Request" />
<table><tr id="trClaimAmount" runat="server"><td></td></tr></table>
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label11" runat="server" Text="Claim amount" />
<telerik:RadNumericTextBox ID="txtClaimAmount" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label4" runat="server" Text="Comment" />
<asp:TextBox ID="txtComment" runat="server" />
<table id="tbCancel" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label6" runat="server" />
<asp:Button ID="btnCancel" runat="server" OnClick="CancelRequest_Click" Text="Cancel" />
</asp:Content>
