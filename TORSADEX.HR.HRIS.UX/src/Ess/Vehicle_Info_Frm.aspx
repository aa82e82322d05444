<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.Vehicle_Info_Frm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// Attach evidence (aEvi, LinkButton4_Click) calls this with the request's evidence page (TemplateAttachReferenceEvidence): it opens it.
function OpenSingleChangeWindow(url) { window.open(url, 'Evidence', 'width=700,height=500,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
</script>
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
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
Approvers <asp:ListBox ID="lstActorModifiy" runat="server" />
<ajaxToolkit:ListSearchExtender ID="lseActorM" runat="server" TargetControlID="lstActorModifiy" />
<asp:Button ID="btnModelPopup" runat="server" Text="OK" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupActor" runat="server" TargetControlID="lstActorModifiy" />
<asp:Label ID="lbl_action" runat="server" Text="Action" />
<telerik:RadComboBox ID="ddl_wfActions" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_saveAction" runat="server" OnClick="SaveAction_Click" Text="Save action" />
<img id="aEvi1" runat="server" />
<asp:LinkButton ID="aEvi" runat="server" OnClick="LinkButton4_Click" Text="Attach evidence" />
<asp:Label ID="Label1" runat="server" />
Workflow <telerik:RadComboBox ID="rcb_WF" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_Save" runat="server" OnClick="SaveChanges_Click" Text="Save" />
<asp:Image ID="Comp_img" runat="server" />
<asp:Label ID="lbl_CompanyName" runat="server" />
Chicks <asp:TextBox ID="txt_chicks" runat="server" />
Feed <asp:TextBox ID="txt_feed" runat="server" />
Farms <asp:TextBox ID="txt_farms" runat="server" />
Admin <asp:TextBox ID="txt_admin" runat="server" />
<asp:Label ID="lblName" runat="server" />
<asp:Label ID="lbldes" runat="server" />
<asp:Label ID="lblLoc" runat="server" />
Area <asp:TextBox ID="txt_Area" runat="server" />
Vehicle no <asp:TextBox ID="txt_vehicleno" runat="server" />
<asp:LinkButton ID="btn_SearchVehicleData" runat="server" OnClick="VehicleDataSearch_Click" Text="Search" />
Month <asp:TextBox ID="txt_month" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridVehicleData" runat="server" OnItemCommand="GridVehicleData_ItemCommand" OnNeedDataSource="GridVehicleData_NeedDataSource" OnItemDataBound="GridVehicleData_ItemDataBound" AutoGenerateColumns="false" ShowFooter="true"><MasterTableView DataKeyNames="EMP_ID,VD_MONTH,FLD_VEHICLE_NO,TOTAL" AutoGenerateColumns="false" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEditVD" runat="server" CommandName="EditVD" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateVD" runat="server" CommandName="UpdateVD" AlternateText="Save" Visible="false" /><asp:ImageButton ID="lnkCancelVD" runat="server" CommandName="CancelVD" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteVD" runat="server" CommandName="DeleteVD" AlternateText="Delete" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddVD" runat="server" CommandName="AddVD" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="VD_DATE" HeaderText="Date"><ItemTemplate><asp:Label ID="lblVD_Date" runat="server" Text='<%# Eval("VD_DATE", "{0:dd-MMM-yyyy}") %>' /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="Rdp_VD_Date_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="MR_MORNING" HeaderText="Meter reading morning"><ItemTemplate><asp:Label ID="lblMorning" runat="server" Text='<%# Eval("MR_MORNING") %>' /><telerik:RadNumericTextBox ID="txtMorning_Edit" runat="server" Text='<%# Eval("MR_MORNING") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadNumericTextBox ID="txtMorning_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="MR_EVENING" HeaderText="Meter reading evening"><ItemTemplate><asp:Label ID="lblEvening" runat="server" Text='<%# Eval("MR_EVENING") %>' /><telerik:RadNumericTextBox ID="txtEvening_Edit" runat="server" Text='<%# Eval("MR_EVENING") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadNumericTextBox ID="txtEvening_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TOTAL_KMRUN" HeaderText="Km run"><ItemTemplate><asp:Label ID="lblTotal_KMRUN" runat="server" Text='<%# Eval("TOTAL_KMRUN") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TIMING_DEPARTURE" HeaderText="Departure"><ItemTemplate><asp:Label ID="lblDeparture" runat="server" Text='<%# Eval("TIMING_DEPARTURE", "{0:HH:mm}") %>' /><telerik:RadTimePicker ID="txtDeparture_Edit" runat="server" DbSelectedDate='<%# Eval("TIMING_DEPARTURE") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTimePicker ID="txtDeparture_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TIMING_ARRIVAL" HeaderText="Arrival"><ItemTemplate><asp:Label ID="lblArrival" runat="server" Text='<%# Eval("TIMING_ARRIVAL", "{0:HH:mm}") %>' /><telerik:RadTimePicker ID="txtArrival_Edit" runat="server" DbSelectedDate='<%# Eval("TIMING_ARRIVAL") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTimePicker ID="txtArrival_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="PLACE_VISITED" HeaderText="Place visited"><ItemTemplate><asp:Label ID="lblPlace_Visited" runat="server" Text='<%# Eval("PLACE_VISITED") %>' /><asp:TextBox ID="txtPlace_Visited_Edit" runat="server" Text='<%# Eval("PLACE_VISITED") %>' Visible="false" /></ItemTemplate><FooterTemplate><asp:TextBox ID="txtPlace_Visited_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TA_BUS" HeaderText="Bus"><ItemTemplate><asp:Label ID="lblBus" runat="server" Text='<%# Eval("TA_BUS") %>' /><telerik:RadNumericTextBox ID="txtBus_Edit" runat="server" Text='<%# Eval("TA_BUS") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadNumericTextBox ID="txtBus_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TA_RAIL" HeaderText="Rail"><ItemTemplate><asp:Label ID="lblRail" runat="server" Text='<%# Eval("TA_RAIL") %>' /><telerik:RadNumericTextBox ID="txtRail_Edit" runat="server" Text='<%# Eval("TA_RAIL") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadNumericTextBox ID="txtRail_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="N_STAY_HOTEL" HeaderText="Night stay hotel"><ItemTemplate><asp:Label ID="lblNStay_Hotel" runat="server" Text='<%# Eval("N_STAY_HOTEL") %>' /><telerik:RadNumericTextBox ID="txtNStay_Hotel_Edit" runat="server" Text='<%# Eval("N_STAY_HOTEL") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadNumericTextBox ID="txtNStay_Hotel_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="N_STAY_OWN" HeaderText="Night stay own"><ItemTemplate><asp:Label ID="lblNStay_Own" runat="server" Text='<%# Eval("N_STAY_OWN") %>' /><telerik:RadNumericTextBox ID="txtNStay_Own_Edit" runat="server" Text='<%# Eval("N_STAY_OWN") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadNumericTextBox ID="txtNStay_Own_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="PETROL" HeaderText="Petrol"><ItemTemplate><asp:Label ID="lblPetrol" runat="server" Text='<%# Eval("PETROL") %>' /><telerik:RadNumericTextBox ID="txtPetrol_Edit" runat="server" Text='<%# Eval("PETROL") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadNumericTextBox ID="txtPetrol_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TOTAL" HeaderText="Total"><ItemTemplate><asp:Label ID="lblVD_Total" runat="server" Text='<%# Eval("TOTAL") %>' /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lblTotalVD" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel2" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridVehicleMaintainance" runat="server" OnItemCommand="GridVehicleMaintainance_ItemCommand" OnNeedDataSource="GridVehicleMaintainance_NeedDataSource" OnItemDataBound="GridVehicleMaintainance_ItemDataBound" AutoGenerateColumns="false" ShowFooter="true"><MasterTableView DataKeyNames="WF_ID,FLD_SEQUENCENO,EMP_ID,VM_MONTH,FLD_VEHICLE_NO,VM_DATE,DETAILS,AMOUNT" AutoGenerateColumns="false" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEditVM" runat="server" CommandName="EditVM" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateVM" runat="server" CommandName="UpdateVM" AlternateText="Save" Visible="false" /><asp:ImageButton ID="lnkCancelVM" runat="server" CommandName="CancelVM" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteVM" runat="server" CommandName="DeleteVM" AlternateText="Delete" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddVM" runat="server" CommandName="AddVM" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="VM_DATE" HeaderText="Date"><ItemTemplate><asp:Label ID="lblVM_Date" runat="server" Text='<%# Eval("VM_DATE", "{0:dd-MMM-yyyy}") %>' /><telerik:RadDatePicker ID="rdp_VM_Date_Edit" runat="server" Visible="false" DbSelectedDate='<%# Eval("VM_DATE") %>' /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="rdp_VM_Date_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="DETAILS" HeaderText="Details"><ItemTemplate><asp:Label ID="lblVM_Details" runat="server" Text='<%# Eval("DETAILS") %>' /><asp:TextBox ID="txtVM_Details_Edit" runat="server" Text='<%# Eval("DETAILS") %>' Visible="false" /></ItemTemplate><FooterTemplate><asp:TextBox ID="txtVM_Details_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="AMOUNT" HeaderText="Amount"><ItemTemplate><asp:Label ID="lblVM_Amount" runat="server" Text='<%# Eval("AMOUNT") %>' /><telerik:RadNumericTextBox ID="txtVM_Amount_Edit" runat="server" Text='<%# Eval("AMOUNT") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadNumericTextBox ID="txtVM_Amount_Add" runat="server" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lblTotalVM" runat="server" />
<asp:Label ID="lblTotal_A" runat="server" />
<asp:Label ID="lblTotal_B" runat="server" />
<asp:LinkButton ID="btn_GetTotals" runat="server" OnClick="GetTotals_Click" Text="Get totals" />
<asp:Label ID="lblGrand_Total" runat="server" />
</asp:Content>
