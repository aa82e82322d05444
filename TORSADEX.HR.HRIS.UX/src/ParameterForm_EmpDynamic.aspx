<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_EmpDynamic" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnConfig" runat="server" Text="Configure" OnClick="btnConfig_Click" />
<asp:Label ID="lblEmp" runat="server" />
<asp:RadioButton ID="rbAll" runat="server" Text="All Employees" />
<asp:RadioButton ID="rbRange" runat="server" Text="Range" />
<asp:RadioButton ID="rbDiscrete" runat="server" Text="Selected" />
<table id="tbRange" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblFrom" runat="server" />
From <asp:DropDownList ID="ddlEmpFrom" runat="server" />
<asp:Label ID="Label1" runat="server" />
To <asp:DropDownList ID="ddlEmpTo" runat="server" />
<table id="tbDiscrete" runat="server"><tr><td></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Employees <asp:ListBox ID="lsbEmployee" runat="server" />
<ajaxToolkit:ListSearchExtender ID="lseEmp" runat="server" TargetControlID="lsbEmployee" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Button ID="btnAddEmpAll" runat="server" Text="Add All" OnClick="btnAddEmpAll_Click" />
<asp:Button ID="btnRemoveEmp" runat="server" Text="Remove" OnClick="btnRemoveEmp_Click" />
<asp:Button ID="btnAddEmp" runat="server" Text="Add" OnClick="btnAddEmp_Click" />
<asp:Button ID="btnRemoveAllEmp" runat="server" Text="Remove All" OnClick="btnRemoveAllEmp_Click" />
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Selected employee <asp:ListBox ID="lsbSelectedEmployee" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender1" runat="server" TargetControlID="lsbSelectedEmployee" />
<asp:CheckBox ID="chkLoc" runat="server" Text="Location" />
<asp:Label ID="lblLocation" runat="server" />
<asp:RadioButton ID="rbAllLoc" runat="server" Text="All Locations" />
<asp:RadioButton ID="rbRangeLoc" runat="server" Text="Range" />
<asp:RadioButton ID="rbDiscreteLoc" runat="server" Text="Selected" />
<table id="tbRangeLoc" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblLocFrom" runat="server" />
From <asp:DropDownList ID="ddlLocForm" runat="server" />
<asp:Label ID="lblLocTo" runat="server" />
To <asp:DropDownList ID="ddlLocTo" runat="server" />
<table id="tbDiscreteLoc" runat="server"><tr><td></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Locations <asp:ListBox ID="lsbLoc" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender4" runat="server" TargetControlID="lsbLoc" />
<asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Button ID="btnAddLocAll" runat="server" Text="Add All" OnClick="btnAddLocAll_Click" />
<asp:Button ID="btnRemoveLoc" runat="server" Text="Remove" OnClick="btnRemoveLoc_Click" />
<asp:Button ID="btnAddLoc" runat="server" Text="Add" OnClick="btnAddLoc_Click" />
<asp:Button ID="btnRemoveAllLoc" runat="server" Text="Remove All" OnClick="btnRemoveAllLoc_Click" />
<asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Selected <asp:ListBox ID="lsbSelectedLoc" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender5" runat="server" TargetControlID="lsbSelectedLoc" />
<asp:CheckBox ID="chkdpt" runat="server" Text="Department" />
<asp:Label ID="lblDpt" runat="server" />
<asp:RadioButton ID="rbAllDpt" runat="server" Text="All Departments" />
<asp:RadioButton ID="rbRangeDpt" runat="server" Text="Range" />
<asp:RadioButton ID="rbDiscreteDpt" runat="server" Text="Selected" />
<table id="tbRangeDpt" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label2" runat="server" />
From <asp:DropDownList ID="ddlDptFrom" runat="server" />
<asp:Label ID="Label3" runat="server" />
To <asp:DropDownList ID="ddlDptTo" runat="server" />
<table id="tbDiscreteDpt" runat="server"><tr><td></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Departments <asp:ListBox ID="lsbDpt" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender2" runat="server" TargetControlID="lsbDpt" />
<asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Button ID="Button1" runat="server" Text="Add All" />
<asp:Button ID="Button2" runat="server" Text="Remove" />
<asp:Button ID="Button3" runat="server" Text="Add" />
<asp:Button ID="Button4" runat="server" Text="Remove All" />
<asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Selected <asp:ListBox ID="lsbSelectedDpt" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender3" runat="server" TargetControlID="lsbSelectedDpt" />
<asp:CheckBox ID="chkGrade" runat="server" Text="Grade" />
<asp:Label ID="lblGrade" runat="server" />
<asp:RadioButton ID="rbAllGrade" runat="server" Text="All Grades" />
<asp:RadioButton ID="rbRangeGrade" runat="server" Text="Range" />
<asp:RadioButton ID="rbDiscreteGrade" runat="server" Text="Selected" />
<table id="tbRangeGrade" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblGradeFrom" runat="server" />
From <asp:DropDownList ID="ddlGradeFrom" runat="server" />
<asp:Label ID="lblGradeTo" runat="server" />
To <asp:DropDownList ID="ddlGradeTo" runat="server" />
<table id="tbDiscreteGrade" runat="server"><tr><td></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel14" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Grades <asp:ListBox ID="lsbGrade" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender6" runat="server" TargetControlID="lsbGrade" />
<asp:UpdatePanel ID="UpdatePanel15" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Button ID="btnAddGradeAll" runat="server" Text="Add All" OnClick="btnAddGradeAll_Click" />
<asp:Button ID="btnRemoveGrade" runat="server" Text="Remove" OnClick="btnRemoveGrade_Click" />
<asp:Button ID="btnAddGrade" runat="server" Text="Add" OnClick="btnAddGrade_Click" />
<asp:Button ID="btnRemoveAllGrade" runat="server" Text="Remove All" OnClick="btnRemoveAllGrade_Click" />
<asp:UpdatePanel ID="UpdatePanel16" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Selected <asp:ListBox ID="lsbSelectedGrade" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender7" runat="server" TargetControlID="lsbSelectedGrade" />
<asp:CheckBox ID="chkDsg" runat="server" Text="Designation" />
<asp:Label ID="Label4" runat="server" />
<asp:RadioButton ID="rbAllDsg" runat="server" Text="All Designations" />
<asp:RadioButton ID="rbRangeDsg" runat="server" Text="Range" />
<asp:RadioButton ID="rbDiscreteDsg" runat="server" Text="Selected" />
<table id="tbRangeDsg" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblDsgFrom" runat="server" />
From <asp:DropDownList ID="ddlDsgFrom" runat="server" />
<asp:Label ID="lblDsgTo" runat="server" />
To <asp:DropDownList ID="ddlDsgTo" runat="server" />
<table id="tbDiscreteDsg" runat="server"><tr><td></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel18" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Designations <asp:ListBox ID="lsbDsg" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender8" runat="server" TargetControlID="lsbDsg" />
<asp:UpdatePanel ID="UpdatePanel19" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Button ID="btnAddDsgAll" runat="server" Text="Add All" OnClick="btnAddDsgAll_Click" />
<asp:Button ID="btnRemoveDsg" runat="server" Text="Remove" OnClick="btnRemoveDsg_Click" />
<asp:Button ID="btnAddDsg" runat="server" Text="Add" OnClick="btnAddDsg_Click" />
<asp:Button ID="btnRemoveAllDsg" runat="server" Text="Remove All" OnClick="btnRemoveAllDsg_Click" />
<asp:UpdatePanel ID="UpdatePanel20" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Selected <asp:ListBox ID="lsbSelectedDsg" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender9" runat="server" TargetControlID="lsbSelectedDsg" />
<asp:CheckBox ID="chkShift" runat="server" Text="Shift" />
<asp:Label ID="lblShift" runat="server" />
<asp:RadioButton ID="rbAllShift" runat="server" Text="All Shifts" />
<asp:RadioButton ID="rbRangeShift" runat="server" Text="Range" />
<asp:RadioButton ID="rbDiscreteShift" runat="server" Text="Selected" />
<table id="tbRangeShift" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblShiftFrom" runat="server" />
From <asp:DropDownList ID="ddlShiftFrom" runat="server" />
<asp:Label ID="lblShiftTo" runat="server" />
To <asp:DropDownList ID="ddlShiftTo" runat="server" />
<table id="tbDiscreteShift" runat="server"><tr><td></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel22" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Shifts <asp:ListBox ID="lsbShift" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender10" runat="server" TargetControlID="lsbShift" />
<asp:UpdatePanel ID="UpdatePanel23" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Button ID="btnAddShiftAll" runat="server" Text="Add All" OnClick="btnAddShiftAll_Click" />
<asp:Button ID="btnRemoveShift" runat="server" Text="Remove" OnClick="btnRemoveShift_Click" />
<asp:Button ID="btnAddShift" runat="server" Text="Add" OnClick="btnAddShift_Click" />
<asp:Button ID="btnRemoveAllShift" runat="server" Text="Remove All" OnClick="btnRemoveAllShift_Click" />
<asp:UpdatePanel ID="UpdatePanel24" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Selected <asp:ListBox ID="lsbSelectedShift" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender11" runat="server" TargetControlID="lsbSelectedShift" />
<asp:CheckBox ID="chkEmt" runat="server" Text="Employee Type" />
<asp:Label ID="Label5" runat="server" />
<asp:RadioButton ID="rbAllEmt" runat="server" Text="All Employee Types" />
<asp:RadioButton ID="rbRangeEmt" runat="server" Text="Range" />
<asp:RadioButton ID="rbDiscreteEmt" runat="server" Text="Selected" />
<table id="tbRangeEmt" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblEmtFrom" runat="server" />
From <asp:DropDownList ID="ddlEmtFrom" runat="server" />
<asp:Label ID="lblEmtTo" runat="server" />
To <asp:DropDownList ID="ddlEmtTo" runat="server" />
<table id="tbDiscreteEmt" runat="server"><tr><td></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel26" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Employee types <asp:ListBox ID="lsbEmt" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender12" runat="server" TargetControlID="lsbEmt" />
<asp:UpdatePanel ID="UpdatePanel27" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Button ID="btnAddEmtAll" runat="server" Text="Add All" OnClick="btnAddEmtAll_Click" />
<asp:Button ID="btnRemoveEmt" runat="server" Text="Remove" OnClick="btnRemoveEmt_Click" />
<asp:Button ID="btnAddEmt" runat="server" Text="Add" OnClick="btnAddEmt_Click" />
<asp:Button ID="btnRemoveAllEmt" runat="server" Text="Remove All" OnClick="btnRemoveAllEmt_Click" />
<asp:UpdatePanel ID="UpdatePanel28" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Selected <asp:ListBox ID="lsbSelectedEmt" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender13" runat="server" TargetControlID="lsbSelectedEmt" />
<asp:CheckBox ID="chkSec" runat="server" Text="Section" />
<asp:Label ID="Label6" runat="server" />
<asp:RadioButton ID="rbAllSec" runat="server" Text="All Sections" />
<asp:RadioButton ID="rbRangeSec" runat="server" Text="Range" />
<asp:RadioButton ID="rbDiscreteSec" runat="server" Text="Selected" />
<table id="tbRangeSec" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblSecFrom" runat="server" />
From <asp:DropDownList ID="ddlSecFrom" runat="server" />
<asp:Label ID="lblSecTo" runat="server" />
To <asp:DropDownList ID="ddlSecTo" runat="server" />
<table id="tbDiscreteSec" runat="server"><tr><td></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel30" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Sections <asp:ListBox ID="lsbSec" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender14" runat="server" TargetControlID="lsbSec" />
<asp:UpdatePanel ID="UpdatePanel31" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Button ID="btnAddSecAll" runat="server" Text="Add All" OnClick="btnAddSecAll_Click" />
<asp:Button ID="btnRemoveSec" runat="server" Text="Remove" OnClick="btnRemoveSec_Click" />
<asp:Button ID="btnAddSec" runat="server" Text="Add" OnClick="btnAddSec_Click" />
<asp:Button ID="btnRemoveAllSec" runat="server" Text="Remove All" OnClick="btnRemoveAllSec_Click" />
<asp:UpdatePanel ID="UpdatePanel32" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Selected <asp:ListBox ID="lsbSelectedSec" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender15" runat="server" TargetControlID="lsbSelectedSec" />
<asp:Label ID="lblEmployee" runat="server" />
Columns <asp:ListBox ID="lstEmpColumn" runat="server" />
<asp:Button ID="btnViewReport" runat="server" Text="View Report" OnClick="btnViewReport_Click" />
<asp:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
