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
<script type="text/javascript">
// The move buttons: the fields chosen in one list go to the other, and the hidden lists View reads are kept
// (assigned: the report's fields in their order; unassigned: the fields left out).
function moveFields(from, to) {
    var p = 'ctl00_ContentPlaceHolder1_', f = document.getElementById(p + from), t = document.getElementById(p + to), m = [], i;
    for (i = 0; i < f.options.length; i++) if (f.options[i].selected) m.push(f.options[i]);
    for (i = 0; i < m.length; i++) { m[i].selected = false; t.appendChild(m[i]); }
    var v = function (l) { var a = []; for (i = 0; i < l.options.length; i++) a.push(l.options[i].value); return a.join(','); };
    document.getElementById(p + 'assignedIDHiddenInput').value = v(document.getElementById(p + 'ListBox1'));
    document.getElementById(p + 'UnassignedIDHiddenInput').value = v(document.getElementById(p + 'lsbEmployee'));
}
</script>
Fields <asp:ListBox ID="lsbEmployee" runat="server" SelectionMode="Multiple" />
<input type="button" value="Add to report" onclick="moveFields('lsbEmployee', 'ListBox1')" />
<input type="button" value="Remove from report" onclick="moveFields('ListBox1', 'lsbEmployee')" />
<asp:LinkButton ID="btnView1" runat="server" OnClick="btnView_click" Text="View" />
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Fields in the report <asp:ListBox ID="ListBox1" runat="server" SelectionMode="Multiple" />
<asp:Label ID="lblErrorMsg" runat="server" />
<input type="hidden" id="assignedIDHiddenInput" runat="server" />
<input type="hidden" id="UnassignedIDHiddenInput" runat="server" />
<input type="hidden" id="EmployeeId" runat="server" />
<input type="hidden" id="TagId" runat="server" />
</asp:Content>
