<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.Vehicle_Info_Frm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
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
<asp:ImageButton ID="btnOk" runat="server" OnClick="btnOk_Click" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror2" runat="server" />
<asp:Image ID="imgsuccess2" runat="server" />
<asp:Label ID="lblMessage2" runat="server" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:LinkButton ID="btnSubmitActor" runat="server" Text="Submit" OnClick="btnSubmitActor_Click" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:ListBox ID="lstActorModifiy" runat="server" />
<ajaxToolkit:ListSearchExtender ID="lseActorM" runat="server" TargetControlID="lstActorModifiy" />
<asp:Button ID="btnModelPopup" runat="server" Text="btnModelPopup" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupActor" runat="server" TargetControlID="lstActorModifiy" />
<asp:Label ID="lbl_action" runat="server" />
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
<telerik:RadGrid ID="GridVehicleData" runat="server" OnItemCommand="GridVehicleData_ItemCommand" OnNeedDataSource="GridVehicleData_NeedDataSource" OnItemDataBound="GridVehicleData_ItemDataBound"></telerik:RadGrid>
<asp:Label ID="lblTotalVD" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel2" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridVehicleMaintainance" runat="server" OnItemCommand="GridVehicleMaintainance_ItemCommand" OnNeedDataSource="GridVehicleMaintainance_NeedDataSource" OnItemDataBound="GridVehicleMaintainance_ItemDataBound"></telerik:RadGrid>
<asp:Label ID="lblTotalVM" runat="server" />
<asp:Label ID="lblTotal_A" runat="server" />
<asp:Label ID="lblTotal_B" runat="server" />
<asp:LinkButton ID="btn_GetTotals" runat="server" OnClick="GetTotals_Click" Text="Get totals" />
<asp:Label ID="lblGrand_Total" runat="server" />
</asp:Content>
