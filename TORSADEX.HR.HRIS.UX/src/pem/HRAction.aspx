<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.HRAction" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
Employee <telerik:RadTextBox ID="txt_EmployeeId" runat="server"></telerik:RadTextBox>
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="DetailGrid" runat="server" AutoGenerateColumns="false" OnDataBound="DetailGrid_DataBound" OnNeedDataSource="DetailGrid_NeedDataSource"><MasterTableView DataKeyNames="ACT_ID"><Columns>
<telerik:GridBoundColumn DataField="ACT_ID" UniqueName="ACT_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" />
<telerik:GridBoundColumn DataField="ACT_CODE" UniqueName="ACT_CODE" HeaderText="Action" /><telerik:GridBoundColumn DataField="ACT_Period" UniqueName="ACT_Period" HeaderText="Period" />
<telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Employee" /><telerik:GridBoundColumn DataField="ACT_INCRRATE" UniqueName="ACT_INCRRATE" HeaderText="Increment %" />
<telerik:GridBoundColumn DataField="ACT_FINALGROSSSAL" UniqueName="ACT_FINALGROSSSAL" HeaderText="Final Gross Salary" /><telerik:GridBoundColumn DataField="NewJD_Title" UniqueName="NewJD_Title" HeaderText="New Job Position" />
</Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lbl_Form" runat="server" Text="Assessment Form" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadComboBox ID="ddl_Form" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Department" runat="server" Text="Department" />
<telerik:RadComboBox ID="ddl_Department" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Location" runat="server" Text="Location" />
<telerik:RadComboBox ID="ddl_Location" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Grade" runat="server" Text="Grade" />
<telerik:RadComboBox ID="ddl_Grade" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Section" runat="server" Text="Section" />
<telerik:RadComboBox ID="ddl_Section" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Year" runat="server" Text="Year" />
<telerik:RadComboBox ID="ddl_Year" runat="server"></telerik:RadComboBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="Employee_Grid" runat="server" OnNeedDataSource="Employee_Grid_NeedDataSource"></telerik:RadGrid>
<asp:Label ID="lbl_AssessmentDate" runat="server" Text="Assessment Date" />
<telerik:RadDatePicker ID="dt_AssessmentDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_Rating" runat="server" Text="Rating" />
<telerik:RadTextBox ID="txt_Score" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_Status" runat="server" Text="Status" />
<asp:Label ID="lbl_HRActStatus" runat="server" />
<asp:Label ID="lbl_EffectiveDate" runat="server" Text="Effective From" />
<telerik:RadComboBox ID="ddlb_CalendarPeriod" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Reason" runat="server" Text="Action" />
<telerik:RadComboBox ID="ddlb_ActionType" runat="server" OnSelectedIndexChanged="ddlb_ActionType_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_Increment" runat="server" Text="Increment" />
<asp:Panel ID="lbl_Increment1" runat="server" />
<asp:Label ID="lbl_CurrentSalary" runat="server" Text="Current Gross Salary" />
<telerik:RadNumericTextBox ID="txt_CurrGorssSal" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_IncrementPercent" runat="server" Text="Increment %" />
<telerik:RadNumericTextBox ID="txt_IncrPrcnt" runat="server" OnTextChanged="txt_IncrPrcnt_TextChanged" AutoPostBack="true"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_mrktadjst" runat="server" Text="Market Adjustment" />
<telerik:RadNumericTextBox ID="txt_marketadjust" runat="server" OnTextChanged="txt_marketadjust_TextChanged" AutoPostBack="true"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_IncrementMonth" runat="server" Text="Increment Amount" />
<telerik:RadNumericTextBox ID="txt_IncrAbs" runat="server" OnTextChanged="txt_IncrAbs_TextChanged" AutoPostBack="true"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_GrossSalary" runat="server" Text="Final Gross Salary" />
<telerik:RadNumericTextBox ID="txt_FinalGrossSal" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_CurrentJobPosition" runat="server" Text="Current Job Position" />
<telerik:RadTextBox ID="txt_CurrJobPosn" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_PromotTo" runat="server" Text="Promote To" />
<telerik:RadComboBox ID="ddlb_NewJobPosn" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_CurrentGrade" runat="server" Text="Current Grade" />
<telerik:RadTextBox ID="txt_CurrGarde" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_EmpGrade" runat="server" Text="New Grade" />
<telerik:RadComboBox ID="ddlb_NewJobGrade" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Transerdetail" runat="server" Text="Transfer" />
<asp:Panel ID="TranserDetail_Panel" runat="server" />
<asp:Label ID="lbl_CurrentCompany" runat="server" Text="Current Company" />
<telerik:RadTextBox ID="txt_CurrCmp" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_MoveToCmp" runat="server" Text="Move To Company" />
<telerik:RadComboBox ID="ddlb_NewCmp" runat="server" OnSelectedIndexChanged="ddlb_NewCmp_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_CurrentDepartment" runat="server" Text="Current Department" />
<telerik:RadTextBox ID="txt_CurrDept" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_MoveToDept" runat="server" Text="Move To Department" />
<telerik:RadComboBox ID="ddlb_NewDept" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_CurrentLocation" runat="server" Text="Current Location" />
<telerik:RadTextBox ID="txt_Location" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_MoveToLocation" runat="server" Text="Move To Location" />
<telerik:RadComboBox ID="ddlb_Location" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_CurrentLoc" runat="server" Text="Current Section" />
<telerik:RadTextBox ID="txt_Section" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_MoveToLoc" runat="server" Text="Move To Section" />
<telerik:RadComboBox ID="ddlb_Section" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" />
<asp:Panel ID="ProbationDetail_Panel" runat="server" />
<asp:Panel ID="ProbConfirmation" runat="server" />
<asp:Label ID="lbl_ConfirmJob" runat="server" Text="Confirm Job" />
<asp:Label ID="lbl_ConfirmDate" runat="server" Text="Confirmation Date" />
<telerik:RadDatePicker ID="dt_ConfirmationDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_NoticePeriod" runat="server" Text="Notice Period" />
<telerik:RadNumericTextBox ID="txt_NoticePeriod" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_ExtendProb" runat="server" Text="Extend Probation" />
<asp:Label ID="lbl_ExtConfirmJob" runat="server" Text="Confirmation Date" />
<telerik:RadDatePicker ID="dt_ConfirmationDate2" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_ProbationPeriod" runat="server" Text="Probation Period" />
<telerik:RadNumericTextBox ID="txt_ProbationPeriod" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_DeclineJob" runat="server" Text="Decline Job" />
<asp:Label ID="lbl_DateLeave" runat="server" Text="Leaving Date" />
<telerik:RadDatePicker ID="dt_DateLeave" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_LeaveType" runat="server" Text="Leaving Reason" />
<telerik:RadComboBox ID="ddl_LeaveType" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_PaymentPeriod" runat="server" Text="Payment Period" />
<telerik:RadComboBox ID="ddl_PaymentPeriod" runat="server"></telerik:RadComboBox>
<telerik:RadGrid ID="grd_Rules" runat="server" AutoGenerateColumns="false"><MasterTableView DataKeyNames="BRClc_Id" AutoGenerateColumns="false"><Columns><telerik:GridBoundColumn DataField="BRClc_Id" UniqueName="BRClc_Id" HeaderText="Rule" Display="false" /><telerik:GridBoundColumn DataField="BRClc_ScoreMin" UniqueName="BRClc_ScoreMin" HeaderText="Score from" /><telerik:GridBoundColumn DataField="BRClc_ScoreMax" UniqueName="BRClc_ScoreMax" HeaderText="Score to" /><telerik:GridBoundColumn DataField="BRClc_IncrPercentage" UniqueName="BRClc_IncrPercentage" HeaderText="Increment %" /><telerik:GridBoundColumn DataField="BRClc_IncrAbsolute" UniqueName="BRClc_IncrAbsolute" HeaderText="Increment amount" /><telerik:GridCheckBoxColumn DataField="IsIncrement" UniqueName="IsIncrement" HeaderText="Increment" /><telerik:GridCheckBoxColumn DataField="IsTraining" UniqueName="IsTraining" HeaderText="Training" /><telerik:GridCheckBoxColumn DataField="IsPromotion" UniqueName="IsPromotion" HeaderText="Promotion" /><telerik:GridCheckBoxColumn DataField="IsConfirmJob" UniqueName="IsConfirmJob" HeaderText="Confirm job" /><telerik:GridCheckBoxColumn DataField="IsExtndProbation" UniqueName="IsExtndProbation" HeaderText="Extend probation" /><telerik:GridCheckBoxColumn DataField="IsDeclineJob" UniqueName="IsDeclineJob" HeaderText="Decline job" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lbl_SubmitTo" runat="server" Text="Submit To" />
<telerik:RadComboBox ID="RDC_SUBMITEDTO" runat="server"></telerik:RadComboBox>
<asp:Button ID="BTN_SUBMIT" runat="server" Text="Submit" OnClick="UpdateStatus_Click" />
<asp:Label ID="lbl_Comments" runat="server" Text="Comments" />
<asp:TextBox ID="TXT_REQCOMMENTS" runat="server" />
<asp:Button ID="BTN_APPROVE" runat="server" Text="Approve" OnClick="UpdateStatus_Click" />
<asp:Button ID="BTN_REJECT" runat="server" Text="Reject" OnClick="UpdateStatus_Click" />
<asp:Button ID="BTN_HOLD" runat="server" Text="Hold" OnClick="UpdateStatus_Click" />
<asp:Button ID="BTN_RETURN" runat="server" Text="Return" OnClick="UpdateStatus_Click" />
<asp:LinkButton ID="btn_Expand" runat="server" Text="Increment / Promotion / Transfer" OnClick="btn_Expand_Click" />
<asp:LinkButton ID="btn_Expand_Probation" runat="server" Text="Probation" OnClick="btn_Expand_Probation_Click" />
</asp:Content>
