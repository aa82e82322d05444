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
<asp:LinkButton ID="btnSearch" runat="server" Text="btnSearch" OnClick="btnSearch_Click" />
<img id="img2" runat="server" />
<asp:LinkButton ID="btnSubmit" runat="server" Text="btnSubmit" OnClick="btnSubmit_Click" />
<asp:Label ID="Label11" runat="server" />
<asp:TextBox ID="txtRecomId" runat="server" />
<asp:Label ID="Label12" runat="server" />
<asp:Label ID="Label20" runat="server" />
<telerik:RadComboBox ID="ddlPriority" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="High" Value="High" /><telerik:RadComboBoxItem runat="server" Text="Medium" Value="Medium" /><telerik:RadComboBoxItem runat="server" Text="Low" Value="Low" /></telerik:RadComboBox>
<asp:Label ID="Label16" runat="server" />
<asp:Label ID="Label21" runat="server" />
<telerik:RadDatePicker ID="rdpRequestDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label15" runat="server" />
<asp:Label ID="Label22" runat="server" />
<telerik:RadComboBox ID="ddlWorkflow" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label17" runat="server" />
<asp:Label ID="Label23" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="Label19" runat="server" />
<asp:RadioButton ID="rbFuncTeam" runat="server" Text="rbFuncTeam" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" Text="rbAdminTeam" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAllEmp" runat="server" Text="rbAllEmp" OnCheckedChanged="rbAllEmp_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label14" runat="server" />
<telerik:RadComboBox ID="ddlEmpCodes" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label13" runat="server" />
<telerik:RadComboBox ID="ddlDepartment" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label18" runat="server" />
<telerik:RadComboBox ID="ddlDesignation" runat="server"></telerik:RadComboBox>
<telerik:RadListBox ID="lstEmployee" runat="server"></telerik:RadListBox>
<asp:Button ID="btnAddEmpAll" runat="server" Text="btnAddEmpAll" OnClick="btnAddEmpAll_Click" />
<asp:Button ID="btnRemoveEmp" runat="server" Text="btnRemoveEmp" OnClick="btnRemoveEmp_Click" />
<asp:Button ID="btnAddEmp" runat="server" Text="btnAddEmp" OnClick="btnAddEmp_Click" />
<asp:Button ID="btnRemoveAllEmp" runat="server" Text="btnRemoveAllEmp" OnClick="btnRemoveAllEmp_Click" />
<telerik:RadListBox ID="lstSelectedEmp" runat="server"></telerik:RadListBox>
<telerik:RadListBox ID="lstCourses" runat="server"></telerik:RadListBox>
<asp:Button ID="btnAddAllCourse" runat="server" Text="btnAddAllCourse" OnClick="btnAddAllCourse_Click" />
<asp:Button ID="btnRemoveCourse" runat="server" Text="btnRemoveCourse" OnClick="btnRemoveCourse_Click" />
<asp:Button ID="btnAddCourse" runat="server" Text="btnAddCourse" OnClick="btnAddCourse_Click" />
<asp:Button ID="btnRemoveAllCourse" runat="server" Text="btnRemoveAllCourse" OnClick="btnRemoveAllCourse_Click" />
<telerik:RadListBox ID="lstSelectedCourses" runat="server"></telerik:RadListBox>
<asp:Panel ID="PrePopup" runat="server" />
<asp:Label ID="lblDupRcom" runat="server" />
<asp:ImageButton ID="btnOk" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="gvPreRcom" runat="server" OnItemCommand="gvPreRcom_ItemCommand" OnNeedDataSource="gvPreRcom_NeedDataSource"></telerik:RadGrid>
<asp:Button ID="btnModelPopup" runat="server" Text="btnModelPopup" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupPreRcom" runat="server" TargetControlID="ddlDesignation" />
</asp:Content>
