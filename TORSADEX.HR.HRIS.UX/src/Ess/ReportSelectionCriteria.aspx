<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.ReportSelectionCriteria" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btn_preview" runat="server" OnClick="btn_preview_Click" Text="Preview" />
<asp:Panel ID="TemplatesPanel" runat="server" />
<asp:Label ID="lbl_Templates" runat="server" />
Template <telerik:RadComboBox ID="ddl_Templates" runat="server"></telerik:RadComboBox>
<asp:Panel ID="EmployeeFromPanel" runat="server" />
<asp:Label ID="lbl_EmployeeFrom" runat="server" />
Employee from <telerik:RadComboBox ID="ddl_EmployeeFrom" runat="server"></telerik:RadComboBox>
<asp:Panel ID="EmployeeToPanel" runat="server" />
<asp:Label ID="lbl_EmployeeTo" runat="server" />
to <telerik:RadComboBox ID="ddl_EmployeeTo" runat="server"></telerik:RadComboBox>
<asp:Panel ID="UCPanel" runat="server" />
<asp:Label ID="lbl_UC" runat="server" />
<telerik:RadComboBox ID="ddl_UC" runat="server"></telerik:RadComboBox>
<asp:Panel ID="DepartmentPanel" runat="server" />
<asp:Label ID="lbl_Department" runat="server" />
<telerik:RadComboBox ID="ddl_Department" runat="server"></telerik:RadComboBox>
<asp:Panel ID="ContractPanel" runat="server" />
<asp:Label ID="lbl_Contract" runat="server" />
Contract <telerik:RadComboBox ID="ddl_Contract" runat="server"></telerik:RadComboBox>
<asp:Panel ID="DesignationPanel" runat="server" />
<asp:Label ID="lbl_Designation" runat="server" />
Designation <telerik:RadComboBox ID="ddl_Designation" runat="server"></telerik:RadComboBox>
<asp:Panel ID="ApproverPanel" runat="server" />
<asp:Label ID="lbl_Approver" runat="server" />
Approver <telerik:RadComboBox ID="ddl_Approver" runat="server"></telerik:RadComboBox>
<asp:Panel ID="LeaveApplicateDateFromPanel" runat="server" />
<asp:Label ID="lbl_LeaveApplicateDateFrom" runat="server" />
Applied from <telerik:RadDatePicker ID="Leave_ApplicateDateFrom" runat="server"></telerik:RadDatePicker>
<asp:Panel ID="LeaveApplicateDateToPanel" runat="server" />
<asp:Label ID="lbl_LeaveApplicateDateTo" runat="server" />
to <telerik:RadDatePicker ID="Leave_ApplicateDateTo" runat="server"></telerik:RadDatePicker>
<asp:Panel ID="LeaveDateFromPanel" runat="server" />
<asp:Label ID="lbl_LeaveDateFrom" runat="server" />
Leave from <telerik:RadDatePicker ID="Leave_DateFrom" runat="server"></telerik:RadDatePicker>
<asp:Panel ID="LeaveDateToPanel" runat="server" />
<asp:Label ID="lbl_LeaveDateTo" runat="server" />
to <telerik:RadDatePicker ID="Leave_DateTo" runat="server"></telerik:RadDatePicker>
<asp:Panel ID="LeaveReasonPanel" runat="server" />
<asp:Label ID="lbl_LeaveReason" runat="server" />
Leave reason <telerik:RadComboBox ID="ddl_LeaveReason" runat="server"></telerik:RadComboBox>
<asp:Panel ID="ActiveCheck" runat="server" />
<asp:Label ID="lbl_ActiveEmployee" runat="server" />
<asp:CheckBox ID="ActiveEmployee" runat="server" Text="Active Employees" OnCheckedChanged="ActiveEmployee_CheckedChanged" AutoPostBack="true" />
<asp:Panel ID="LastStageCheck" runat="server" />
<asp:Label ID="lbl_LastStage" runat="server" />
<asp:CheckBox ID="LastStage" runat="server" Text="Last Stage" />
</asp:Content>
