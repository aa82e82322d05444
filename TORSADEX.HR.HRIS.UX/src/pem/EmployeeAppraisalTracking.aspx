<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.EmployeeAppraisalTracking" %>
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
<asp:Label ID="lbl_Form" runat="server" Text="Assessment Form" />
<asp:Label ID="Label1" runat="server" Text="Assessment form" />
<telerik:RadComboBox ID="ddl_Form" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlForm_SelectedIndexChanged"></telerik:RadComboBox>
<asp:Label ID="lbl_Year" runat="server" Text="Year" />
<asp:Label ID="Label2" runat="server" Text="Year" />
<telerik:RadComboBox ID="ddl_Year" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlyear_SelectedIndexChanged"></telerik:RadComboBox>
<table id="tbCri1" runat="server"><tr><td></td></tr></table>
Code <asp:TextBox ID="EMP_CODE" runat="server" />
First Name <asp:TextBox ID="EMP_FIRSTNAME" runat="server" />
Last Name <asp:TextBox ID="EMP_LASTNAME" runat="server" />
Gender <telerik:RadComboBox ID="ddl_Gender" runat="server"></telerik:RadComboBox>
Marital Status <telerik:RadComboBox ID="ddl_MaritalStatus" runat="server"></telerik:RadComboBox>
Religion <telerik:RadComboBox ID="ddl_Religion" runat="server"></telerik:RadComboBox>
NIC <telerik:RadMaskedTextBox ID="txtEmpNic" runat="server"></telerik:RadMaskedTextBox>
City <telerik:RadComboBox ID="ddl_City" runat="server"></telerik:RadComboBox>
Country <telerik:RadComboBox ID="ddl_Country" runat="server"></telerik:RadComboBox>
Leave Group <telerik:RadComboBox ID="ddl_LeaveGroup" runat="server"></telerik:RadComboBox>
Access Group <telerik:RadComboBox ID="ddl_AccessGroup" runat="server"></telerik:RadComboBox>
Employees <telerik:RadComboBox ID="ddl_SearchEmployee" runat="server"><telerik:RadComboBoxItem runat="server" Text="Current" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Left" Value="1" /><telerik:RadComboBoxItem runat="server" Text="All" Value="2" /></telerik:RadComboBox>
Search By <telerik:RadComboBox ID="ddl_SpeciField" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SpeciField_SelectedIndexChanged"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Location" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Department" Value="2" /><telerik:RadComboBoxItem runat="server" Text="Section" Value="3" /><telerik:RadComboBoxItem runat="server" Text="Designation" Value="4" /><telerik:RadComboBoxItem runat="server" Text="Grade" Value="5" /><telerik:RadComboBoxItem runat="server" Text="Employee Type" Value="6" /><telerik:RadComboBoxItem runat="server" Text="Shift" Value="7" /><telerik:RadComboBoxItem runat="server" Text="Joining Date" Value="8" /><telerik:RadComboBoxItem runat="server" Text="Leaving Date" Value="9" /></telerik:RadComboBox>
<table><tr><td id="lblspecified" runat="server"></td></tr></table>
<asp:Label ID="lblActualDataDdl" runat="server" />
<table><tr><td id="ddlspecified" runat="server"></td></tr></table>
<telerik:RadComboBox ID="ddl_ActualData" runat="server"></telerik:RadComboBox>
<asp:Label ID="dtfrom" runat="server" Text="From" />
<telerik:RadDatePicker ID="rdpFromDateSearch" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblActualDataDd2" runat="server" />
<telerik:RadDatePicker ID="rdpToDateSearch" runat="server"></telerik:RadDatePicker>
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<div id="divExport" runat="server"></div>
<asp:LinkButton ID="btnWordExport" runat="server" Text="Word" OnClick="btnWordExport_Click" />
<asp:LinkButton ID="btnExcelExport" runat="server" Text="Excel" OnClick="btnExcelExport_Click" />
<asp:LinkButton ID="btnCsvExport" runat="server" Text="CSV" OnClick="btnCsvExport_Click" />
<asp:LinkButton ID="btnPdfExport" runat="server" Text="PDF" OnClick="btnPdfExport_Click" />
<asp:LinkButton ID="NewEmployee" runat="server" Text="HR Action" OnClick="NewEmployee_Click" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="EmployeeItemDataBound"><MasterTableView DataKeyNames="EMP_ID"><Columns><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="First Name" /><telerik:GridBoundColumn DataField="EMP_LASTNAME" UniqueName="EMP_LASTNAME" HeaderText="Last Name" /><telerik:GridBoundColumn DataField="DSG_TITLE" UniqueName="DSG_TITLE" HeaderText="Designation" /><telerik:GridBoundColumn DataField="LOC_TITLE" UniqueName="LOC_TITLE" HeaderText="Location" /><telerik:GridBoundColumn DataField="DPT_TITLE" UniqueName="DPT_TITLE" HeaderText="Department" /><telerik:GridBoundColumn DataField="SEC_TITLE" UniqueName="SEC_TITLE" HeaderText="Section" /><telerik:GridBoundColumn DataField="EMPG_TITLE" UniqueName="EMPG_TITLE" HeaderText="Grade" /><telerik:GridBoundColumn DataField="EMT_TITLE" UniqueName="EMT_TITLE" HeaderText="Employee Type" /><telerik:GridBoundColumn DataField="SHT_TITLE" UniqueName="SHT_TITLE" HeaderText="Shift" /><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" AlternateText="Edit" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
