<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Pers.empdetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnConfig" runat="server" Text="Configure" />
<table id="Table1" runat="server"><tr><td></td></tr></table>
<asp:Label ID="label1" runat="server" />
Gender <telerik:RadComboBox ID="ddl_Gender" runat="server"></telerik:RadComboBox>
<asp:Label ID="label3" runat="server" />
Marital Status <telerik:RadComboBox ID="ddl_MaritalStatus" runat="server"></telerik:RadComboBox>
Religion <telerik:RadComboBox ID="ddl_Religion" runat="server"></telerik:RadComboBox>
City <telerik:RadComboBox ID="ddl_City" runat="server"></telerik:RadComboBox>
Country <telerik:RadComboBox ID="ddl_Country" runat="server"></telerik:RadComboBox>
Employees <telerik:RadComboBox ID="ddl_SearchEmployee" runat="server"><Items><telerik:RadComboBoxItem runat="server" Text="Current Employees" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Left Employees" Value="1" /><telerik:RadComboBoxItem runat="server" Text="All Employees" Value="2" /></Items></telerik:RadComboBox>
Leave Group <telerik:RadComboBox ID="ddl_LeaveGroup" runat="server"></telerik:RadComboBox>
Access Group <telerik:RadComboBox ID="ddl_AccessGroup" runat="server"></telerik:RadComboBox>
Specific Field <telerik:RadComboBox ID="ddl_SpeciField" runat="server" OnSelectedIndexChanged="ddl_SpeciField_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<table><tr><td id="lblspecified" runat="server"></td></tr></table>
<asp:Label ID="lblActualDataDdl" runat="server" />
<table><tr><td id="ddlspecified" runat="server"></td></tr></table>
Value <telerik:RadComboBox ID="ddl_ActualData" runat="server"></telerik:RadComboBox>
<asp:Label ID="dtfrom" runat="server" />
From <telerik:RadDatePicker ID="rdpFromDateSearch" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblActualDataDd2" runat="server" />
To <telerik:RadDatePicker ID="rdpToDateSearch" runat="server"></telerik:RadDatePicker>
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<asp:Label ID="lblEmp" runat="server" />
<asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Fields <asp:ListBox ID="lsbEmployee" runat="server" />
<asp:LinkButton ID="btnView1" runat="server" OnClick="btnView_click" Text="View" />
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Fields in the report <asp:ListBox ID="ListBox1" runat="server" />
<asp:Label ID="lblErrorMsg" runat="server" />
<input type="hidden" id="assignedIDHiddenInput" runat="server" />
<input type="hidden" id="UnassignedIDHiddenInput" runat="server" />
<input type="hidden" id="EmployeeId" runat="server" />
<input type="hidden" id="TagId" runat="server" />
</asp:Content>
