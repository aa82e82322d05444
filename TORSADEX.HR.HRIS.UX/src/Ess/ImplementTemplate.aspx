<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ImplementTemplate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<script type="text/javascript">
// The field scripts the request form's builders name: processText hands a field's value to the page's callback
// (callserver, "index`value"; a date picker's, the text of its box), which keeps it for the save; isNumberKey lets only digits be typed.
function processText(id, n) {
    var c = document.getElementById(id), t = c.value === undefined && c.querySelector('input[type=text]'), v = t ? t.value : c.value, a = [], i;
    if (v === undefined) { var k = c.querySelectorAll('input:checked'); for (i = 0; i < k.length; i++) a.push(k[i].value); v = a.join(','); }
    else if (c.multiple) { for (i = 0; i < c.options.length; i++) if (c.options[i].selected) a.push(c.options[i].value); v = a.join(','); }
    callserver(n + '`' + v, id);
}
function ReceiveServerData(result, context) { }
function isNumberKey(e) { var k = e.which || e.keyCode; return k < 32 || (k >= 48 && k <= 57); }
// A time field's picker (sqlProcessTime, oraProcessTime on Oracle) hands the time typed in its box as processText does.
function sqlProcessTime(id, n) { processText(id, n); }
function oraProcessTime(id, n) { processText(id, n); }
// A required box's onblur (ValidateControl) shows its asterisk while the box is empty.
function ValidateControl(id, mark) { document.getElementById(mark).style.display = document.getElementById(id).value.trim() ? 'none' : ''; }
// Attach evidence (aEvi) calls this with the request's evidence page (TemplateAttachReferenceEvidence): it opens it.
function OpenSingleChangeWindow(url) { window.open(url, 'Evidence', 'width=700,height=500,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
</script>
<asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblTmpId" runat="server" />
<asp:Label ID="lblTmpName" runat="server" />
<asp:Label ID="lblSeqNo" runat="server" />
<asp:Label ID="lblWFId" runat="server" />
<asp:Label ID="lblWSGId" runat="server" />
<asp:Label ID="lblHisTableName" runat="server" />
<asp:Label ID="lblTmpTableName" runat="server" />
<asp:Label ID="lblTemplateName" runat="server" />
<asp:Label ID="lblEvidenceRequrieTag" runat="server" />
<asp:Label ID="lblPrintTag" runat="server" />
<asp:Label ID="lblReimTypeID" runat="server" />
<asp:Label ID="lblReimGroupID" runat="server" />
<asp:Label ID="lblExpenseDetailShowTag" runat="server" />
<asp:Label ID="lblTmpEviTag" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Submit" OnClick="SaveChanges_Click" />
<img id="aEvi1" runat="server" />
<asp:LinkButton ID="aEvi" runat="server" Text="Attach evidence" />
<li id="liGenAtt" runat="server"></li>
<asp:LinkButton ID="btnGenerateAtten" runat="server" OnClick="Generate_Click" Text="Generate attendance" />
<li id="liPrint" runat="server"></li>
<asp:LinkButton ID="print" runat="server" Text="Print" />
<img id="Img1" runat="server" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="Refresh" />
<table id="tblImage" runat="server"><tr><td></td></tr></table>
<asp:Image ID="Empimg" runat="server" />
<input type="hidden" id="chkvalue" runat="server" />
<input type="hidden" id="dateFromId" runat="server" />
<input type="hidden" id="dateToId" runat="server" />
<input type="hidden" id="totalLeaveId" runat="server" />
<input type="hidden" id="excludedLeaveId" runat="server" />
<input type="hidden" id="exludedLeaves" runat="server" />
<asp:Table ID="ctrlTable" runat="server" />
<table id="tbLoan" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblLoanGridName" runat="server" />
<telerik:RadGrid ID="GridLoan" runat="server"></telerik:RadGrid>
<table id="tbLeave" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblLeaveGridName" runat="server" />
<telerik:RadGrid ID="GridLeave" runat="server"></telerik:RadGrid>
<table id="tbAttendance" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label3" runat="server" />
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridAttendance" runat="server" OnItemCommand="GridAttendance_ItemCommand" OnItemDataBound="GridAttendance_ItemDataBound" OnNeedDataSource="GridAttendance_NeedDataSource" AutoGenerateColumns="false"><MasterTableView DataKeyNames="DATE,PERIOD,EMP_ID" AutoGenerateColumns="false"><Columns><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" CommandName="EditAtten" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdate" runat="server" CommandName="UpdateAtten" AlternateText="Save" Visible="false" /><asp:ImageButton ID="lnkCancel" runat="server" CommandName="CancelAtten" AlternateText="Cancel" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EMPFULLNAME" UniqueName="EMPFULLNAME" HeaderText="Employee" /><telerik:GridBoundColumn DataField="DATE" UniqueName="DATE" HeaderText="Date" /><telerik:GridBoundColumn DataField="DAY" UniqueName="DAY" HeaderText="Day" /><telerik:GridBoundColumn DataField="M_TIME_IN" UniqueName="M_TIME_IN" HeaderText="Roster in" /><telerik:GridBoundColumn DataField="M_TIME_OUT" UniqueName="M_TIME_OUT" HeaderText="Roster out" /><telerik:GridTemplateColumn UniqueName="TIME_IN" HeaderText="Time in"><ItemTemplate><asp:Label ID="lblTimeIn" runat="server" Text='<%# Eval("TIME_IN") %>' /><telerik:RadTimePicker ID="tpEditTimeIn" runat="server" DbSelectedDate='<%# Eval("TIME_IN") %>' Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TIME_OUT" HeaderText="Time out"><ItemTemplate><asp:Label ID="lblTimeOut" runat="server" Text='<%# Eval("TIME_OUT") %>' /><telerik:RadTimePicker ID="tpEditTimeOut" runat="server" DbSelectedDate='<%# Eval("TIME_OUT") %>' Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="WORK_HOURS" UniqueName="WORK_HOURS" HeaderText="Work hours" /><telerik:GridTemplateColumn UniqueName="REMARKS" HeaderText="Remarks"><ItemTemplate><asp:Label ID="lblRemarks" runat="server" Text='<%# Eval("REMARKS") %>' /><asp:TextBox ID="txtRemarksEdit" runat="server" Text='<%# Eval("REMARKS") %>' Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="TMP_ID" UniqueName="TMP_ID" Display="false" /><telerik:GridBoundColumn DataField="PERIOD" UniqueName="PERIOD" Display="false" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
<table id="tbExpenseDetail" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label2" runat="server" />
<asp:UpdatePanel ID="UpdateDetail" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="RadGridExpenseDetail" runat="server" OnItemCommand="RadGridExpenseDetail_ItemCommand" OnItemDataBound="RadGridExpenseDetail_ItemDataBound" OnNeedDataSource="RadGridExpenseDetail_NeedDataSource" AutoGenerateColumns="false" ShowFooter="true"><MasterTableView DataKeyNames="EX_ID,CUR_ID,LOC_ID,DPT_ID,SEC_ID,SHT_ID,EMT_ID,EMPG_ID,DSG_ID" AutoGenerateColumns="false" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEditRecord" runat="server" CommandName="EditRecord" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateRecord" runat="server" CommandName="UpdateRecord" AlternateText="Save" Visible="false" /><asp:ImageButton ID="lnkCancelRecord" runat="server" CommandName="CancelRecord" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteRecord" runat="server" CommandName="DeleteRecord" AlternateText="Delete" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddRecord" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EX_TITLE" HeaderText="Expense"><ItemTemplate><asp:Label ID="lblExpense" runat="server" Text='<%# Eval("EX_TITLE") %>' /><telerik:RadComboBox ID="ddlEditExpense" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddExpense" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="CUR_TITLE" HeaderText="Currency"><ItemTemplate><asp:Label ID="lblCurrency" runat="server" Text='<%# Eval("CUR_TITLE") %>' /><telerik:RadComboBox ID="ddlEditCurrency" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddCurrency" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EXP_AMOUNT" HeaderText="Amount"><ItemTemplate><asp:Label ID="lblAmount" runat="server" Text='<%# Eval("EXP_AMOUNT") %>' /><telerik:RadNumericTextBox ID="txtEditAmount" runat="server" Text='<%# Eval("EXP_AMOUNT") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadNumericTextBox ID="txtAddAmount" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EXP_DT_LOC_FORM" HeaderText="From"><ItemTemplate><asp:Label ID="lblLocFrom" runat="server" Text='<%# Eval("EXP_DT_LOC_FORM") %>' /><telerik:RadTextBox ID="txtEditLocFrom" runat="server" Text='<%# Eval("EXP_DT_LOC_FORM") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddLocFrom" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EXP_DT_LOC_TO" HeaderText="To"><ItemTemplate><asp:Label ID="lblLocTo" runat="server" Text='<%# Eval("EXP_DT_LOC_TO") %>' /><telerik:RadTextBox ID="txtEditLocTo" runat="server" Text='<%# Eval("EXP_DT_LOC_TO") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadTextBox ID="txtAddLocTo" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EXP_START_DATETIME" HeaderText="Start"><ItemTemplate><asp:Label ID="lblFromDateTime" runat="server" Text='<%# Eval("EXP_START_DATETIME", "{0:dd-MMM-yyyy HH:mm}") %>' /><telerik:RadDateTimePicker ID="txtFromDateTimeEdit" runat="server" DbSelectedDate='<%# Eval("EXP_START_DATETIME") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtFromDateTimeAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EXP_END_DATETIME" HeaderText="End"><ItemTemplate><asp:Label ID="lblToDateTime" runat="server" Text='<%# Eval("EXP_END_DATETIME", "{0:dd-MMM-yyyy HH:mm}") %>' /><telerik:RadDateTimePicker ID="txtToDateTimeEdit" runat="server" DbSelectedDate='<%# Eval("EXP_END_DATETIME") %>' Visible="false" /></ItemTemplate><FooterTemplate><telerik:RadDatePicker ID="txtToDateTimeAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="LOC_TITLE" HeaderText="Location"><ItemTemplate><asp:Label ID="lblLocation" runat="server" Text='<%# Eval("LOC_TITLE") %>' /><telerik:RadComboBox ID="ddlEditLocation" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddLocation" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="DPT_TITLE" HeaderText="Department"><ItemTemplate><asp:Label ID="lblDepartment" runat="server" Text='<%# Eval("DPT_TITLE") %>' /><telerik:RadComboBox ID="ddlEditDepartment" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddDepartment" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="SEC_TITLE" HeaderText="Section"><ItemTemplate><asp:Label ID="lblSection" runat="server" Text='<%# Eval("SEC_TITLE") %>' /><telerik:RadComboBox ID="ddlEditSection" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddSection" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="SHT_TITLE" HeaderText="Shift"><ItemTemplate><asp:Label ID="lblShift" runat="server" Text='<%# Eval("SHT_TITLE") %>' /><telerik:RadComboBox ID="ddlEditShift" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddShift" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="DSG_TITLE" HeaderText="Designation"><ItemTemplate><asp:Label ID="lblDesignation" runat="server" Text='<%# Eval("DSG_TITLE") %>' /><telerik:RadComboBox ID="ddlEditDesignation" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddDesignation" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EMT_TITLE" HeaderText="Employee type"><ItemTemplate><asp:Label ID="lblEmpType" runat="server" Text='<%# Eval("EMT_TITLE") %>' /><telerik:RadComboBox ID="ddlEditEmpType" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddEmpType" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EMPG_TITLE" HeaderText="Grade"><ItemTemplate><asp:Label ID="lblEmpGrade" runat="server" Text='<%# Eval("EMPG_TITLE") %>' /><telerik:RadComboBox ID="ddlEditEmpGrade" runat="server" Visible="false"></telerik:RadComboBox></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlAddEmpGrade" runat="server"></telerik:RadComboBox></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<asp:Panel ID="PrePopup" runat="server" />
<asp:Label ID="label1" runat="server" />
<asp:ImageButton ID="btnOk" runat="server" OnClick="btnOk_Click" AlternateText="OK" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror2" runat="server" />
<asp:Image ID="imgsuccess2" runat="server" />
<asp:Label ID="lblMessage2" runat="server" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:LinkButton ID="btnSubmitActor" runat="server" Text="Submit" OnClick="btnSubmitActor_Click" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Approvers <asp:ListBox ID="lstActorModifiy" runat="server" />
<ajaxToolkit:ListSearchExtender ID="lseActorM" runat="server" TargetControlID="lstActorModifiy" />
<asp:Button ID="btnModelPopup" runat="server" Text="OK" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupActor" runat="server" TargetControlID="lstActorModifiy" />
</asp:Content>
