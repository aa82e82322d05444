<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Pers.EmpTraining" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btn_preview" runat="server" OnClick="btn_preview_Click" Text="Preview" />
<asp:Panel ID="CandidatePanels" runat="server" />
<asp:Label ID="lbl_Candidates" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddl_Candidates" runat="server"></telerik:RadComboBox>
<asp:Panel ID="DepartmentPanels" runat="server" />
<asp:Label ID="lbl_Departments" runat="server" Text="Department" />
<telerik:RadComboBox ID="ddl_Departments" runat="server" OnSelectedIndexChanged="ddlDepartments_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Panel ID="LocationPanel" runat="server" />
<asp:Label ID="lbl_Locations" runat="server" Text="Location" />
<telerik:RadComboBox ID="ddl_Location" runat="server"></telerik:RadComboBox>
<asp:Panel ID="DesignationPanel" runat="server" />
<asp:Label ID="lbl_Designation" runat="server" Text="Designation" />
<telerik:RadComboBox ID="ddl_Designation" runat="server"></telerik:RadComboBox>
<asp:Panel ID="GradePanel" runat="server" />
<asp:Label ID="lbl_Grade" runat="server" Text="Grade" />
<telerik:RadComboBox ID="ddl_Grade" runat="server"></telerik:RadComboBox>
<asp:Panel ID="ShiftPanel" runat="server" />
<asp:Label ID="lbl_Shift" runat="server" Text="Shift" />
<telerik:RadComboBox ID="ddl_Shift" runat="server"></telerik:RadComboBox>
<asp:Panel ID="YearPanel" runat="server" />
<asp:Label ID="lbl_Year" runat="server" Text="Year" />
<telerik:RadComboBox ID="ddl_year" runat="server"></telerik:RadComboBox>
<asp:Panel ID="PeriodPanel" runat="server" />
<asp:Label ID="lbl_Period" runat="server" Text="Period" />
<telerik:RadComboBox ID="ddl_Period" runat="server"></telerik:RadComboBox>
<asp:Panel ID="SectionPanel" runat="server" />
<asp:Label ID="lbl_Section" runat="server" Text="Section" />
<telerik:RadComboBox ID="ddl_Section" runat="server"></telerik:RadComboBox>
<asp:Panel ID="TrainingStatusPanel" runat="server" />
<asp:Label ID="lbl_TrainingStatus" runat="server" Text="Training status" />
<asp:DropDownList ID="ddl_TrainingStatus" runat="server" OnSelectedIndexChanged="TrainingStatus_SelectedIndexChanged" AutoPostBack="true" />
<asp:Panel ID="TrainingTypePanel" runat="server" />
<asp:Label ID="lbl_TrainingType" runat="server" Text="Training type" />
<asp:DropDownList ID="ddl_TrainingType" runat="server" OnSelectedIndexChanged="TrainingType_SelectedIndexChanged" AutoPostBack="true" />
<asp:Panel ID="ActiveCheck" runat="server" />
<asp:Label ID="lbl_ActiveEmployee" runat="server" />
<asp:CheckBox ID="ActiveEmployee" runat="server" Text="Active Employee" />
</asp:Content>
