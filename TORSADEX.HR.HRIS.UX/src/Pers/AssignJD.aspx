<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Pers.AssignJD" %>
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
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lbl_EmplyeeJD" runat="server" />
<asp:CheckBox ID="chk_EmplyeeJD" runat="server" Text="Employee JD" />
<asp:Label ID="lbl_Grade" runat="server" />
<telerik:RadComboBox ID="ddl_Grade" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_EmployeeCode" runat="server" Text="Employee code" />
<telerik:RadTextBox ID="Employe_Code" runat="server"></telerik:RadTextBox>
<asp:Label ID="lbl_SalaryGroup" runat="server" Text="Salary group" />
<telerik:RadComboBox ID="ddl_SalaryGroup" runat="server"></telerik:RadComboBox>
<asp:Label ID="Department" runat="server" />
<telerik:RadComboBox ID="ddl_EmployeeDept" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Location" runat="server" />
<telerik:RadComboBox ID="ddl_Location" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Section" runat="server" />
<telerik:RadComboBox ID="ddl_Section" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Shift" runat="server" />
<telerik:RadComboBox ID="ddl_Shift" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Designation" runat="server" />
<telerik:RadComboBox ID="ddl_Designation" runat="server"></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<asp:Label ID="lbl_Jobpostion" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Job position" />
<telerik:RadComboBox ID="ddll_Jobpostion" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddll_Jobpostion_ClientSelectedIndexChanging"></telerik:RadComboBox>
<asp:Label ID="LblFuncTo" runat="server" Text="Reports to (functional)" />
<telerik:RadComboBox ID="ddl_ReportTo" runat="server"></telerik:RadComboBox>
<asp:Label ID="LblAdminTo" runat="server" Text="Reports to (admin)" />
<telerik:RadComboBox ID="ddl_AdminTo" runat="server"></telerik:RadComboBox>
<asp:Button ID="Btn_ApplyJD" runat="server" OnClick="Btn_ApplyJD_Click" Text="Apply JD" />
<asp:Label ID="Label2" runat="server" Text="Reporting type" />
<telerik:RadComboBox ID="ddlreportingtype" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" Text="Reporting level" />
<telerik:RadComboBox ID="ddlreportinglevel" runat="server"></telerik:RadComboBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvJobPosition" runat="server" AutoGenerateColumns="false" MasterTableView-DataKeyNames="EMP_ID" OnNeedDataSource="gvJobPosition_NeedDataSource" OnItemDataBound="gvJobPosition_ItemDataBound"><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkStatus" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_CODE" Display="false" /><telerik:GridBoundColumn DataField="emp_firstname" UniqueName="emp_firstname" HeaderText="Employee" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" HeaderText="Job Position" /><telerik:GridBoundColumn DataField="FUNCTIONALTOEMPLOYEE" UniqueName="FUNCTIONALTOEMPLOYEE" HeaderText="Reports To" /><telerik:GridBoundColumn DataField="DSG_TITLE" UniqueName="DSG_TITLE" /><telerik:GridBoundColumn DataField="LOC_TITLE" UniqueName="LOC_TITLE" /><telerik:GridBoundColumn DataField="DPT_TITLE" UniqueName="DPT_TITLE" /><telerik:GridBoundColumn DataField="SEC_TITLE" UniqueName="SEC_TITLE" /><telerik:GridBoundColumn DataField="SHT_TITLE" UniqueName="SHT_TITLE" /><telerik:GridTemplateColumn UniqueName="Update" HeaderText="Update"><ItemTemplate><asp:CheckBox ID="chkStatusUpdate" runat="server" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
</asp:Content>
