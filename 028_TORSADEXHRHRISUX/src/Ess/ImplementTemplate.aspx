<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ImplementTemplate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<script type="text/javascript">
// The field scripts the request form's builders name: processText hands a field's value to the page's callback
// (callserver, "index`value"), which keeps it for the save; isNumberKey lets only digits be typed.
function processText(id, n) {
    var c = document.getElementById(id), v = c.value, a = [], i;
    if (v === undefined) { var k = c.querySelectorAll('input:checked'); for (i = 0; i < k.length; i++) a.push(k[i].value); v = a.join(','); }
    else if (c.multiple) { for (i = 0; i < c.options.length; i++) if (c.options[i].selected) a.push(c.options[i].value); v = a.join(','); }
    callserver(n + '`' + v, id);
}
function ReceiveServerData(result, context) { }
function isNumberKey(e) { var k = e.which || e.keyCode; return k < 32 || (k >= 48 && k <= 57); }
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
<asp:LinkButton ID="LinkButton1" runat="server" Text="LinkButton1" />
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
<telerik:RadGrid ID="GridAttendance" runat="server" OnItemCommand="GridAttendance_ItemCommand" OnItemDataBound="GridAttendance_ItemDataBound" OnNeedDataSource="GridAttendance_NeedDataSource"></telerik:RadGrid>
<table id="tbExpenseDetail" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label2" runat="server" />
<asp:UpdatePanel ID="UpdateDetail" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="RadGridExpenseDetail" runat="server" OnItemCommand="RadGridExpenseDetail_ItemCommand" OnItemDataBound="RadGridExpenseDetail_ItemDataBound" OnNeedDataSource="RadGridExpenseDetail_NeedDataSource"></telerik:RadGrid>
<asp:Panel ID="PrePopup" runat="server" />
<asp:Label ID="label1" runat="server" />
<asp:ImageButton ID="btnOk" runat="server" OnClick="btnOk_Click" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror2" runat="server" />
<asp:Image ID="imgsuccess2" runat="server" />
<asp:Label ID="lblMessage2" runat="server" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:LinkButton ID="btnSubmitActor" runat="server" Text="Submit" OnClick="btnSubmitActor_Click" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:ListBox ID="lstActorModifiy" runat="server" />
<ajaxToolkit:ListSearchExtender ID="lseActorM" runat="server" TargetControlID="lstActorModifiy" />
<asp:Button ID="btnModelPopup" runat="server" Text="btnModelPopup" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupActor" runat="server" TargetControlID="lstActorModifiy" />
</asp:Content>
