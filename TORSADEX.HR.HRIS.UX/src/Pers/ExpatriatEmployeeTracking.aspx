<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ExpatriatEmployeeTracking" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="SearchEmployee" runat="server" Text="Search" OnClick="SearchEmployee_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
Code <asp:TextBox ID="EMP_CODE" runat="server" />
First Name <asp:TextBox ID="EMP_FIRSTNAME" runat="server" />
Last Name <asp:TextBox ID="EMP_LASTNAME" runat="server" />
Gender <telerik:RadComboBox ID="ddl_Gender" runat="server"></telerik:RadComboBox>
Marital Status <telerik:RadComboBox ID="ddl_MaritalStatus" runat="server"></telerik:RadComboBox>
Religion <telerik:RadComboBox ID="ddl_Religion" runat="server"></telerik:RadComboBox>
City <telerik:RadComboBox ID="ddl_City" runat="server"></telerik:RadComboBox>
Country <telerik:RadComboBox ID="ddl_Country" runat="server"></telerik:RadComboBox>
Leave Group <telerik:RadComboBox ID="ddl_LeaveGroup" runat="server"></telerik:RadComboBox>
Access Group <telerik:RadComboBox ID="ddl_AccessGroup" runat="server"></telerik:RadComboBox>
Employees <telerik:RadComboBox ID="ddl_SearchEmployee" runat="server"><telerik:RadComboBoxItem runat="server" Text="All" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Current" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Left" Value="2" /></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" />
<asp:CheckBox ID="chkExpatriatEmp" runat="server" Text="Expatriate Employees" />
Specific Field <telerik:RadComboBox ID="ddl_SpeciField" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SpeciField_SelectedIndexChanged"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Location" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Department" Value="2" /><telerik:RadComboBoxItem runat="server" Text="Section" Value="3" /><telerik:RadComboBoxItem runat="server" Text="Designation" Value="4" /><telerik:RadComboBoxItem runat="server" Text="Grade" Value="5" /><telerik:RadComboBoxItem runat="server" Text="Employee Type" Value="6" /><telerik:RadComboBoxItem runat="server" Text="Shift" Value="7" /></telerik:RadComboBox>
<asp:Label ID="lblActualDataDdl" runat="server" />
Value <telerik:RadComboBox ID="ddl_ActualData" runat="server"></telerik:RadComboBox>
<table><tr id="trExpt1" runat="server"><td></td></tr></table>
Camp <asp:TextBox ID="txtCamp" runat="server" />
Visa Type <asp:TextBox ID="txtType" runat="server" />
<asp:CheckBox ID="chkAirTicket" runat="server" Text="Air Ticket" />
<table><tr id="trExpt2" runat="server"><td></td></tr></table>
<asp:CheckBox ID="chkLaborCard" runat="server" Text="Labor Card" />
<asp:CheckBox ID="chkVisa" runat="server" Text="Visa" />
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<asp:LinkButton ID="NewEmployee" runat="server" Text="New Employee" OnClick="NewEmployee_Click" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="EmployeeItemDataBound"><MasterTableView DataKeyNames="EMP_ID"><Columns><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="First Name" /><telerik:GridBoundColumn DataField="EMP_LASTNAME" UniqueName="EMP_LASTNAME" HeaderText="Last Name" /><telerik:GridBoundColumn DataField="DSG_TITLE" UniqueName="DSG_TITLE" HeaderText="Designation" /><telerik:GridBoundColumn DataField="LOC_TITLE" UniqueName="LOC_TITLE" HeaderText="Location" /><telerik:GridBoundColumn DataField="DPT_TITLE" UniqueName="DPT_TITLE" HeaderText="Department" /><telerik:GridBoundColumn DataField="SEC_TITLE" UniqueName="SEC_TITLE" HeaderText="Section" /><telerik:GridBoundColumn DataField="EMPG_TITLE" UniqueName="EMPG_TITLE" HeaderText="Grade" /><telerik:GridBoundColumn DataField="EMT_TITLE" UniqueName="EMT_TITLE" HeaderText="Employee Type" /><telerik:GridBoundColumn DataField="SHT_TITLE" UniqueName="SHT_TITLE" HeaderText="Shift" /><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" AlternateText="Edit" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
