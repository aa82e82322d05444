<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.HiringRequest" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<input type="hidden" id="HActionBy" runat="server" />
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblWF_Id" runat="server" />
<asp:Label ID="lblReq_id" runat="server" />
<asp:Label ID="lblJd_id" runat="server" />
<asp:Label ID="lblEmailIntimation" runat="server" />
<asp:Label ID="lblCurrStage" runat="server" />
<input type="hidden" id="hStatus" runat="server" />
<asp:Button ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<asp:Button ID="btn_ActionHistory" runat="server" Text="Action History" />
<asp:Label ID="LBL_REQSTATUS" runat="server" />
<asp:TextBox ID="TXT_REQUESTID" runat="server" />
<asp:TextBox ID="txtReqID" runat="server" />
<asp:Label ID="lblReqDate" runat="server" Text="Request date" />
<telerik:RadDatePicker ID="RDP_REQDATE" runat="server"></telerik:RadDatePicker>
<asp:CheckBox ID="chkActive" runat="server" Text="Active" />
<asp:Label ID="lbl_JobDescription" runat="server" Text="Job description" />
<telerik:RadComboBox ID="ddlJobPostions" runat="server" OnSelectedIndexChanged="ddlJobPostions_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_Department" runat="server" Text="Department" />
<telerik:RadComboBox ID="RDC_DEPARTMENTS" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Location" runat="server" Text="Location" />
<telerik:RadComboBox ID="RDC_LOCATION" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label6" runat="server" Text="Country" />
<telerik:RadComboBox ID="ddlCountry" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label4" runat="server" Text="City" />
<telerik:RadComboBox ID="ddlCity" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Section" runat="server" Text="Section" />
<telerik:RadComboBox ID="RDC_SECTION" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_EmployeeType" runat="server" Text="Employee type" />
<telerik:RadComboBox ID="RDC_EMPLOYEETYPE" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_ExpJoining" runat="server" Text="Expected joining" />
<telerik:RadDatePicker ID="RDP_EXPJOINING" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_Closure" runat="server" Text="Closure" />
<telerik:RadDateTimePicker ID="RDP_CLOSURE" runat="server"></telerik:RadDateTimePicker>
<asp:Label ID="lbl_NoJobs" runat="server" Text="No. of jobs" />
<telerik:RadNumericTextBox ID="TXT_REQJOBS" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lblWorkFlow" runat="server" Text="Workflow" />
<asp:Label ID="Label2" runat="server" />
Workflow <telerik:RadComboBox ID="ddlWorkFlow" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lbl_ExpSalaryRange" runat="server" Text="Expected salary from" />
<telerik:RadNumericTextBox ID="TXT_EXPSALARYFROM" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_SalaryRangeTo" runat="server" Text="to" />
<telerik:RadNumericTextBox ID="TXT_EXPSALARYTO" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_Remarks" runat="server" Text="Remarks" />
<telerik:RadEditor ID="TXT_REMARKS" runat="server"></telerik:RadEditor>
<asp:Label ID="Label3" runat="server" Text="Previous comments" />
<asp:TextBox ID="txt_PreRequestComments" runat="server" />
<asp:Label ID="lbl_SubmitTo" runat="server" Text="Submit to" />
<telerik:RadComboBox ID="RDC_SUBMITEDTO" runat="server"></telerik:RadComboBox>
<asp:Button ID="BTN_SUBMIT" runat="server" OnClick="UpdateStatus_Click" Text="Submit" />
<asp:Label ID="lbl_Comments" runat="server" Text="Comments" />
<asp:TextBox ID="TXT_REQCOMMENTS" runat="server" />
<asp:Button ID="BTN_APPROVE" runat="server" OnClick="UpdateStatus_Click" Text="Approve" />
<asp:Button ID="BTN_REJECT" runat="server" OnClick="UpdateStatus_Click" Text="Reject" />
<asp:Button ID="BTN_HOLD" runat="server" OnClick="UpdateStatus_Click" Text="Hold" />
<asp:Button ID="BTN_RETURN" runat="server" OnClick="UpdateStatus_Click" Text="Return" />
<asp:Button ID="btnPublishToWJ" runat="server" Text="Publish" OnClick="btnPublishToWJ_Click" />
<asp:Button ID="BTN_CLOSE" runat="server" OnClick="UpdateStatus_Click" Text="Close" />
</asp:Content>
