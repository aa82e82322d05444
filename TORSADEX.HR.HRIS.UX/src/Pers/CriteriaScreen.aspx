<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Pers.CriteriaScreen" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:LinkButton ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
<asp:Label ID="Label20" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Employee from" />
<telerik:RadComboBox ID="ddl_Candidatefrom" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" Text="to" />
<telerik:RadComboBox ID="ddl_Candidateto" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label21" runat="server" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Locations <asp:RadioButtonList ID="rbtLocSelect" runat="server" OnSelectedIndexChanged="rbtLocSelect_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Selected="True">All</asp:ListItem><asp:ListItem>Range</asp:ListItem></asp:RadioButtonList>
<asp:Label ID="Label6" runat="server" Text="From" />
<telerik:RadComboBox ID="ddl_Locationfrom" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label7" runat="server" Text="To" />
<telerik:RadComboBox ID="ddl_Locationto" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label22" runat="server" />
<asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Departments <asp:RadioButtonList ID="rbtDepSelect" runat="server" OnSelectedIndexChanged="rbtDepSelect_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Selected="True">All</asp:ListItem><asp:ListItem>Range</asp:ListItem></asp:RadioButtonList>
<asp:Label ID="Label4" runat="server" Text="From" />
<telerik:RadComboBox ID="ddl_Departmentfrom" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label5" runat="server" Text="To" />
<telerik:RadComboBox ID="ddl_Departmentto" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label23" runat="server" />
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Designations <asp:RadioButtonList ID="rbtDesSelect" runat="server" OnSelectedIndexChanged="rbtDesSelect_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Selected="True">All</asp:ListItem><asp:ListItem>Range</asp:ListItem></asp:RadioButtonList>
<asp:Label ID="Label8" runat="server" Text="From" />
<telerik:RadComboBox ID="ddl_Designationfrom" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label9" runat="server" Text="To" />
<telerik:RadComboBox ID="ddl_Designationto" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label24" runat="server" />
<asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Grades <asp:RadioButtonList ID="rbtGradeSelect" runat="server" OnSelectedIndexChanged="rbtGradeSelect_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Selected="True">All</asp:ListItem><asp:ListItem>Range</asp:ListItem></asp:RadioButtonList>
<asp:Label ID="Label10" runat="server" Text="From" />
<telerik:RadComboBox ID="ddl_Gradefrom" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label11" runat="server" Text="To" />
<telerik:RadComboBox ID="ddl_Gradeto" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label25" runat="server" />
<asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Employee types <asp:RadioButtonList ID="rbtEtypeSelect" runat="server" OnSelectedIndexChanged="rbtEtypeSelect_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Selected="True">All</asp:ListItem><asp:ListItem>Range</asp:ListItem></asp:RadioButtonList>
<asp:Label ID="Label16" runat="server" Text="From" />
<telerik:RadComboBox ID="ddl_EmployeeTypefrom" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label17" runat="server" Text="To" />
<telerik:RadComboBox ID="ddl_EmployeeTypeto" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label26" runat="server" />
<asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Shifts <asp:RadioButtonList ID="rbtShiftSelect" runat="server" OnSelectedIndexChanged="rbtShiftSelect_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Selected="True">All</asp:ListItem><asp:ListItem>Range</asp:ListItem></asp:RadioButtonList>
<asp:Label ID="Label12" runat="server" Text="From" />
<telerik:RadComboBox ID="ddl_Shiftfrom" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label13" runat="server" Text="To" />
<telerik:RadComboBox ID="ddl_Shiftto" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label27" runat="server" />
<asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Sections <asp:RadioButtonList ID="rbtDivSelect" runat="server" OnSelectedIndexChanged="rbtDivSelect_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Selected="True">All</asp:ListItem><asp:ListItem>Range</asp:ListItem></asp:RadioButtonList>
<asp:Label ID="Label14" runat="server" Text="From" />
<telerik:RadComboBox ID="ddl_Sectionfrom" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label15" runat="server" Text="To" />
<telerik:RadComboBox ID="ddl_Sectionto" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label19" runat="server" Text="Criteria" />
<telerik:RadComboBox ID="CriteriaSelect" runat="server"><Items><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="Please Select" /></Items></telerik:RadComboBox>
<asp:Label ID="Label18" runat="server" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Applied on <telerik:RadComboBox ID="ddlApplyDate" runat="server" OnSelectedIndexChanged="ddlApplyDate_SelectedIndexChanged" AutoPostBack="true"><Items><telerik:RadComboBoxItem runat="server" Text="Today" Value="Today" /><telerik:RadComboBoxItem runat="server" Text="Yesterday" Value="Yesterday" /><telerik:RadComboBoxItem runat="server" Text="Last Week" Value="Last Week" /><telerik:RadComboBoxItem runat="server" Text="This Week" Value="This Week" /><telerik:RadComboBoxItem runat="server" Text="This Month" Value="This Month" /><telerik:RadComboBoxItem runat="server" Text="Last Month" Value="Last Month" /><telerik:RadComboBoxItem runat="server" Text="Date Range" Value="Date Range" /></Items></telerik:RadComboBox>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
From <telerik:RadDatePicker ID="rdp_FromDate" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdp_ToDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblSeletedRating" runat="server" />
<asp:Button ID="btnSubmitLoc" runat="server" OnClick="btnSubmit_ClickLoc" Text="Submit" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Department" runat="server" />
Department <asp:DropDownList ID="ddl_EmployeeDept" runat="server" />
Department <telerik:RadComboBox ID="ddl_Department" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Location" runat="server" Text="Location" />
<asp:DropDownList ID="ddl_Location" runat="server" />
<telerik:RadComboBox ID="RadComboBox1" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_EmplyeeJD" runat="server" />
<asp:CheckBox ID="chk_EmplyeeJD" runat="server" Text="Employee JD" />
<asp:Label ID="lbl_Grade" runat="server" Text="Grade" />
<asp:DropDownList ID="ddl_Grade" runat="server" />
<asp:Label ID="lbl_EmployeeCode" runat="server" Text="Employee code" />
<telerik:RadTextBox ID="Employe_Code" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_SalaryGroup" runat="server" Text="Salary group" />
<asp:DropDownList ID="ddl_SalaryGroup" runat="server" />
<asp:Label ID="lbl_Section" runat="server" Text="Section" />
<asp:DropDownList ID="ddl_Section" runat="server" />
<asp:Label ID="lbl_Shift" runat="server" Text="Shift" />
<asp:DropDownList ID="ddl_Shift" runat="server" />
<asp:Label ID="lbl_Designation" runat="server" Text="Designation" />
<asp:DropDownList ID="ddl_Designation" runat="server" />
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<asp:Label ID="lbl_Jobpostion" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Job position" />
<asp:DropDownList ID="ddll_Jobpostion" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddll_Jobpostion_ClientSelectedIndexChanging" />
<asp:Label ID="LblFuncTo" runat="server" Text="Reports to (functional)" />
<asp:DropDownList ID="ddl_ReportTo" runat="server" />
<asp:Label ID="LblAdminTo" runat="server" Text="Reports to (admin)" />
<asp:DropDownList ID="ddl_AdminTo" runat="server" />
<asp:Button ID="Btn_ApplyJD" runat="server" OnClick="Btn_ApplyJD_Click" Text="Apply JD" />
<telerik:RadGrid ID="gvJobPosition" runat="server" AutoGenerateColumns="false" MasterTableView-DataKeyNames="EMP_ID" OnNeedDataSource="gvJobPosition_NeedDataSource"><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkStatus" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="emp_firstname" UniqueName="emp_firstname" HeaderText="Employee" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" HeaderText="Job Position" /><telerik:GridBoundColumn DataField="FUNCTIONALTOEMPLOYEE" UniqueName="FUNCTIONALTOEMPLOYEE" HeaderText="Reports To" /><telerik:GridTemplateColumn UniqueName="Update" HeaderText="Update"><ItemTemplate><asp:CheckBox ID="chkStatusUpdate" runat="server" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
</asp:Content>
