<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Recommendation" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="pagetitle" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="hRecommdationId" runat="server" />
<input type="hidden" id="hDeleteAnyOne" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Add" OnClick="btnSave_Click" />
<img id="img1" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<img id="img2" runat="server" />
<asp:LinkButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
<asp:Label ID="Label11" runat="server" Text="Recommendation ID" />
<asp:TextBox ID="txtRecomId" runat="server" />
<asp:Label ID="Label12" runat="server" Text="Priority" />
<asp:Label ID="Label20" runat="server" />
<telerik:RadComboBox ID="ddlPriority" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="High" Value="High" /><telerik:RadComboBoxItem runat="server" Text="Medium" Value="Medium" /><telerik:RadComboBoxItem runat="server" Text="Low" Value="Low" /></telerik:RadComboBox>
<asp:Label ID="Label16" runat="server" Text="Request Date" />
<asp:Label ID="Label21" runat="server" />
<telerik:RadDatePicker ID="rdpRequestDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label15" runat="server" Text="Workflow" />
<asp:Label ID="Label22" runat="server" />
<telerik:RadComboBox ID="ddlWorkflow" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label17" runat="server" Text="Description" />
<asp:Label ID="Label23" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="Label19" runat="server" Text="Employees of" />
<asp:RadioButton ID="rbFuncTeam" runat="server" GroupName="Team" Checked="true" Text="Functional Team" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" GroupName="Team" Text="Admin Team" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAllEmp" runat="server" GroupName="Team" Text="All Employees" OnCheckedChanged="rbAllEmp_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label14" runat="server" Text="Employee Code" />
<telerik:RadComboBox ID="ddlEmpCodes" runat="server" AppendDataBoundItems="true"><Items><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /></Items></telerik:RadComboBox>
<asp:Label ID="Label13" runat="server" Text="Department" />
<telerik:RadComboBox ID="ddlDepartment" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label18" runat="server" Text="Designation" />
<telerik:RadComboBox ID="ddlDesignation" runat="server"></telerik:RadComboBox>
<telerik:RadListBox ID="lstEmployee" runat="server"></telerik:RadListBox>
<asp:Button ID="btnAddEmpAll" runat="server" Text="&gt;&gt;" OnClick="btnAddEmpAll_Click" />
<asp:Button ID="btnRemoveEmp" runat="server" Text="&lt;" OnClick="btnRemoveEmp_Click" />
<asp:Button ID="btnAddEmp" runat="server" Text="&gt;" OnClick="btnAddEmp_Click" />
<asp:Button ID="btnRemoveAllEmp" runat="server" Text="&lt;&lt;" OnClick="btnRemoveAllEmp_Click" />
<telerik:RadListBox ID="lstSelectedEmp" runat="server"></telerik:RadListBox>
<telerik:RadListBox ID="lstCourses" runat="server" DataTextField="CRS_TITLE"></telerik:RadListBox>
<asp:Button ID="btnAddAllCourse" runat="server" Text="&gt;&gt;" OnClick="btnAddAllCourse_Click" />
<asp:Button ID="btnRemoveCourse" runat="server" Text="&lt;" OnClick="btnRemoveCourse_Click" />
<asp:Button ID="btnAddCourse" runat="server" Text="&gt;" OnClick="btnAddCourse_Click" />
<asp:Button ID="btnRemoveAllCourse" runat="server" Text="&lt;&lt;" OnClick="btnRemoveAllCourse_Click" />
<telerik:RadListBox ID="lstSelectedCourses" runat="server" DataTextField="CRS_TITLE"></telerik:RadListBox>
<asp:Panel ID="PrePopup" runat="server" />
<asp:Label ID="lblDupRcom" runat="server" />
<asp:ImageButton ID="btnOk" runat="server" AlternateText="OK" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="gvPreRcom" runat="server" OnItemCommand="gvPreRcom_ItemCommand" OnNeedDataSource="gvPreRcom_NeedDataSource" AutoGenerateColumns="false"><MasterTableView DataKeyNames="RCOM_ID,EMP_ID,TCC_ID" AutoGenerateColumns="false"><Columns><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="First name" /><telerik:GridBoundColumn DataField="EMP_LASTNAME" UniqueName="EMP_LASTNAME" HeaderText="Last name" /><telerik:GridBoundColumn DataField="CRS_TITLE" UniqueName="CRS_TITLE" HeaderText="Course" /><telerik:GridBoundColumn DataField="TCC_DESCRIPTION" UniqueName="TCC_DESCRIPTION" HeaderText="Calendar" /><telerik:GridBoundColumn DataField="RCOM_REQUEST_DATE" UniqueName="RCOM_REQUEST_DATE" HeaderText="Requested on" /><telerik:GridBoundColumn DataField="RCOM_DESCRIPTION" UniqueName="RCOM_DESCRIPTION" HeaderText="Description" /><telerik:GridButtonColumn UniqueName="RemoveRcom" CommandName="RemoveRcom" Text="Remove" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Button ID="btnModelPopup" runat="server" Text="OK" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupPreRcom" runat="server" TargetControlID="ddlDesignation" />
</asp:Content>
