<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_EmpDynamic" %>
<%@ Register Src="~/Button.ascx" TagPrefix="uc" TagName="Button" %>
<%@ Register Src="~/CheckBox.ascx" TagPrefix="uc" TagName="CheckBox" %>
<%@ Register Src="~/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Src="~/HtmlImage.ascx" TagPrefix="uc" TagName="HtmlImage" %>
<%@ Register Src="~/HtmlTable.ascx" TagPrefix="uc" TagName="HtmlTable" %>
<%@ Register Src="~/Image.ascx" TagPrefix="uc" TagName="Image" %>
<%@ Register Src="~/Label.ascx" TagPrefix="uc" TagName="Label" %>
<%@ Register Src="~/LinkButton.ascx" TagPrefix="uc" TagName="LinkButton" %>
<%@ Register Src="~/ListBox.ascx" TagPrefix="uc" TagName="ListBox" %>
<%@ Register Src="~/RadioButton.ascx" TagPrefix="uc" TagName="RadioButton" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:Image ID="imgerror" runat="server" />
<uc:Image ID="imgsuccess" runat="server" />
<uc:Label ID="lblMessage" runat="server" />
<uc:HtmlImage ID="imgedit" runat="server" />
<uc:LinkButton ID="btnConfig" runat="server" />
<uc:Label ID="lblEmp" runat="server" />
<uc:RadioButton ID="rbAll" runat="server" />
<uc:RadioButton ID="rbRange" runat="server" />
<uc:RadioButton ID="rbDiscrete" runat="server" />
<uc:HtmlTable ID="tbRange" runat="server" />
<uc:Label ID="lblFrom" runat="server" />
<uc:DropDownList ID="ddlEmpFrom" runat="server" />
<uc:Label ID="Label1" runat="server" />
<uc:DropDownList ID="ddlEmpTo" runat="server" />
<uc:HtmlTable ID="tbDiscrete" runat="server" />
<asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbEmployee" runat="server" />
<ajaxToolkit:ListSearchExtender ID="lseEmp" runat="server" TargetControlID="lsbEmployee" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:Button ID="btnAddEmpAll" runat="server" />
<uc:Button ID="btnRemoveEmp" runat="server" />
<uc:Button ID="btnAddEmp" runat="server" />
<uc:Button ID="btnRemoveAllEmp" runat="server" />
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbSelectedEmployee" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender1" runat="server" TargetControlID="lsbSelectedEmployee" />
<uc:CheckBox ID="chkLoc" runat="server" />
<uc:Label ID="lblLocation" runat="server" />
<uc:RadioButton ID="rbAllLoc" runat="server" />
<uc:RadioButton ID="rbRangeLoc" runat="server" />
<uc:RadioButton ID="rbDiscreteLoc" runat="server" />
<uc:HtmlTable ID="tbRangeLoc" runat="server" />
<uc:Label ID="lblLocFrom" runat="server" />
<uc:DropDownList ID="ddlLocForm" runat="server" />
<uc:Label ID="lblLocTo" runat="server" />
<uc:DropDownList ID="ddlLocTo" runat="server" />
<uc:HtmlTable ID="tbDiscreteLoc" runat="server" />
<asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbLoc" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender4" runat="server" TargetControlID="lsbLoc" />
<asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:Button ID="btnAddLocAll" runat="server" />
<uc:Button ID="btnRemoveLoc" runat="server" />
<uc:Button ID="btnAddLoc" runat="server" />
<uc:Button ID="btnRemoveAllLoc" runat="server" />
<asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbSelectedLoc" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender5" runat="server" TargetControlID="lsbSelectedLoc" />
<uc:CheckBox ID="chkdpt" runat="server" />
<uc:Label ID="lblDpt" runat="server" />
<uc:RadioButton ID="rbAllDpt" runat="server" />
<uc:RadioButton ID="rbRangeDpt" runat="server" />
<uc:RadioButton ID="rbDiscreteDpt" runat="server" />
<uc:HtmlTable ID="tbRangeDpt" runat="server" />
<uc:Label ID="Label2" runat="server" />
<uc:DropDownList ID="ddlDptFrom" runat="server" />
<uc:Label ID="Label3" runat="server" />
<uc:DropDownList ID="ddlDptTo" runat="server" />
<uc:HtmlTable ID="tbDiscreteDpt" runat="server" />
<asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbDpt" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender2" runat="server" TargetControlID="lsbDpt" />
<asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:Button ID="Button1" runat="server" />
<uc:Button ID="Button2" runat="server" />
<uc:Button ID="Button3" runat="server" />
<uc:Button ID="Button4" runat="server" />
<asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbSelectedDpt" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender3" runat="server" TargetControlID="lsbSelectedDpt" />
<uc:CheckBox ID="chkGrade" runat="server" />
<uc:Label ID="lblGrade" runat="server" />
<uc:RadioButton ID="rbAllGrade" runat="server" />
<uc:RadioButton ID="rbRangeGrade" runat="server" />
<uc:RadioButton ID="rbDiscreteGrade" runat="server" />
<uc:HtmlTable ID="tbRangeGrade" runat="server" />
<uc:Label ID="lblGradeFrom" runat="server" />
<uc:DropDownList ID="ddlGradeFrom" runat="server" />
<uc:Label ID="lblGradeTo" runat="server" />
<uc:DropDownList ID="ddlGradeTo" runat="server" />
<uc:HtmlTable ID="tbDiscreteGrade" runat="server" />
<asp:UpdatePanel ID="UpdatePanel14" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbGrade" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender6" runat="server" TargetControlID="lsbGrade" />
<asp:UpdatePanel ID="UpdatePanel15" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:Button ID="btnAddGradeAll" runat="server" />
<uc:Button ID="btnRemoveGrade" runat="server" />
<uc:Button ID="btnAddGrade" runat="server" />
<uc:Button ID="btnRemoveAllGrade" runat="server" />
<asp:UpdatePanel ID="UpdatePanel16" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbSelectedGrade" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender7" runat="server" TargetControlID="lsbSelectedGrade" />
<uc:CheckBox ID="chkDsg" runat="server" />
<uc:Label ID="Label4" runat="server" />
<uc:RadioButton ID="rbAllDsg" runat="server" />
<uc:RadioButton ID="rbRangeDsg" runat="server" />
<uc:RadioButton ID="rbDiscreteDsg" runat="server" />
<uc:HtmlTable ID="tbRangeDsg" runat="server" />
<uc:Label ID="lblDsgFrom" runat="server" />
<uc:DropDownList ID="ddlDsgFrom" runat="server" />
<uc:Label ID="lblDsgTo" runat="server" />
<uc:DropDownList ID="ddlDsgTo" runat="server" />
<uc:HtmlTable ID="tbDiscreteDsg" runat="server" />
<asp:UpdatePanel ID="UpdatePanel18" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbDsg" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender8" runat="server" TargetControlID="lsbDsg" />
<asp:UpdatePanel ID="UpdatePanel19" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:Button ID="btnAddDsgAll" runat="server" />
<uc:Button ID="btnRemoveDsg" runat="server" />
<uc:Button ID="btnAddDsg" runat="server" />
<uc:Button ID="btnRemoveAllDsg" runat="server" />
<asp:UpdatePanel ID="UpdatePanel20" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbSelectedDsg" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender9" runat="server" TargetControlID="lsbSelectedDsg" />
<uc:CheckBox ID="chkShift" runat="server" />
<uc:Label ID="lblShift" runat="server" />
<uc:RadioButton ID="rbAllShift" runat="server" />
<uc:RadioButton ID="rbRangeShift" runat="server" />
<uc:RadioButton ID="rbDiscreteShift" runat="server" />
<uc:HtmlTable ID="tbRangeShift" runat="server" />
<uc:Label ID="lblShiftFrom" runat="server" />
<uc:DropDownList ID="ddlShiftFrom" runat="server" />
<uc:Label ID="lblShiftTo" runat="server" />
<uc:DropDownList ID="ddlShiftTo" runat="server" />
<uc:HtmlTable ID="tbDiscreteShift" runat="server" />
<asp:UpdatePanel ID="UpdatePanel22" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbShift" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender10" runat="server" TargetControlID="lsbShift" />
<asp:UpdatePanel ID="UpdatePanel23" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:Button ID="btnAddShiftAll" runat="server" />
<uc:Button ID="btnRemoveShift" runat="server" />
<uc:Button ID="btnAddShift" runat="server" />
<uc:Button ID="btnRemoveAllShift" runat="server" />
<asp:UpdatePanel ID="UpdatePanel24" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbSelectedShift" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender11" runat="server" TargetControlID="lsbSelectedShift" />
<uc:CheckBox ID="chkEmt" runat="server" />
<uc:Label ID="Label5" runat="server" />
<uc:RadioButton ID="rbAllEmt" runat="server" />
<uc:RadioButton ID="rbRangeEmt" runat="server" />
<uc:RadioButton ID="rbDiscreteEmt" runat="server" />
<uc:HtmlTable ID="tbRangeEmt" runat="server" />
<uc:Label ID="lblEmtFrom" runat="server" />
<uc:DropDownList ID="ddlEmtFrom" runat="server" />
<uc:Label ID="lblEmtTo" runat="server" />
<uc:DropDownList ID="ddlEmtTo" runat="server" />
<uc:HtmlTable ID="tbDiscreteEmt" runat="server" />
<asp:UpdatePanel ID="UpdatePanel26" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbEmt" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender12" runat="server" TargetControlID="lsbEmt" />
<asp:UpdatePanel ID="UpdatePanel27" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:Button ID="btnAddEmtAll" runat="server" />
<uc:Button ID="btnRemoveEmt" runat="server" />
<uc:Button ID="btnAddEmt" runat="server" />
<uc:Button ID="btnRemoveAllEmt" runat="server" />
<asp:UpdatePanel ID="UpdatePanel28" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbSelectedEmt" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender13" runat="server" TargetControlID="lsbSelectedEmt" />
<uc:CheckBox ID="chkSec" runat="server" />
<uc:Label ID="Label6" runat="server" />
<uc:RadioButton ID="rbAllSec" runat="server" />
<uc:RadioButton ID="rbRangeSec" runat="server" />
<uc:RadioButton ID="rbDiscreteSec" runat="server" />
<uc:HtmlTable ID="tbRangeSec" runat="server" />
<uc:Label ID="lblSecFrom" runat="server" />
<uc:DropDownList ID="ddlSecFrom" runat="server" />
<uc:Label ID="lblSecTo" runat="server" />
<uc:DropDownList ID="ddlSecTo" runat="server" />
<uc:HtmlTable ID="tbDiscreteSec" runat="server" />
<asp:UpdatePanel ID="UpdatePanel30" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbSec" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender14" runat="server" TargetControlID="lsbSec" />
<asp:UpdatePanel ID="UpdatePanel31" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:Button ID="btnAddSecAll" runat="server" />
<uc:Button ID="btnRemoveSec" runat="server" />
<uc:Button ID="btnAddSec" runat="server" />
<uc:Button ID="btnRemoveAllSec" runat="server" />
<asp:UpdatePanel ID="UpdatePanel32" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<uc:ListBox ID="lsbSelectedSec" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender15" runat="server" TargetControlID="lsbSelectedSec" />
<uc:Label ID="lblEmployee" runat="server" />
<uc:ListBox ID="lstEmpColumn" runat="server" />
<uc:Button ID="btnViewReport" runat="server" />
<uc:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
