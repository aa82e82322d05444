<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.HistoryCandidateActions" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="hCndID" runat="server" />
<input type="hidden" id="hAppStatus" runat="server" />
<input type="hidden" id="hSelectedAppStatus" runat="server" />
<input type="hidden" id="hReqID" runat="server" />
<input type="hidden" id="hSelectedReqId" runat="server" />
<input type="hidden" id="hAction" runat="server" />
<input type="hidden" id="hRating" runat="server" />
<input type="hidden" id="hName" runat="server" />
<input type="hidden" id="hchkhistory" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<table id="Table1" runat="server"><tr><td></td></tr></table>
<asp:CheckBox ID="chkHistory" runat="server" Text="History" />
<asp:Label ID="Label37" runat="server" />
<table id="tbHistoryCandidate" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblRefBy" runat="server" />
<asp:Label ID="Label34" runat="server" Text="Referred by" />
<asp:TextBox ID="txtReferredBy" runat="server" />
<asp:Label ID="Label27" runat="server" />
<asp:Label ID="Label32" runat="server" Text="Test date" />
<telerik:RadDatePicker ID="rdp_TestDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label29" runat="server" />
<asp:Label ID="Label30" runat="server" Text="Score" />
<asp:TextBox ID="txtScore" runat="server" />
<asp:Label ID="Label31" runat="server" />
<asp:Label ID="Label28" runat="server" Text="Interview date" />
<telerik:RadDatePicker ID="rdp_InterviewDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label33" runat="server" />
<asp:Label ID="Label26" runat="server" Text="Tech area exp" />
<asp:TextBox ID="txtTechAreaExp" runat="server" />
<asp:Label ID="Label35" runat="server" />
<asp:Label ID="Label36" runat="server" Text="Summary" />
<asp:TextBox ID="txtSummary" runat="server" />
<table id="tbBulk" runat="server"><tr><td></td></tr></table>
<asp:CheckBox ID="chkChangeJob" runat="server" Text="Change job" />
<asp:Label ID="Label39" runat="server" />
<table><tr id="Jobdescription" runat="server"><td></td></tr></table>
<asp:Label ID="Label15" runat="server" />
<asp:Label ID="Label24" runat="server" Text="Request bulk" />
<asp:ListBox ID="lsbRequestBulk" runat="server" />
<ajaxToolkit:ListSearchExtender ID="ListSearchExtender1" runat="server" TargetControlID="lsbRequestBulk" />
<table><tr id="JobDescRemarks" runat="server"><td></td></tr></table>
<asp:Label ID="Label16" runat="server" />
<asp:Label ID="Label17" runat="server" Text="Change job remarks bulk" />
<asp:TextBox ID="txtChangeJobRemarksBulk" runat="server" />
<asp:CheckBox ID="chkStatus" runat="server" Text="Status" />
<asp:Label ID="Label40" runat="server" />
<table><tr id="updatestatus" runat="server"><td></td></tr></table>
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="Label23" runat="server" Text="Status bulk" />
<asp:DropDownList ID="ddlStatusBulk" runat="server" />
<table><tr id="updatestatusRemarks" runat="server"><td></td></tr></table>
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="Label18" runat="server" Text="Status remarks bulk" />
<asp:TextBox ID="txtStatusRemarksBulk" runat="server" />
<asp:CheckBox ID="chkRating" runat="server" Text="Rating" />
<asp:Label ID="Label41" runat="server" />
<table><tr id="UpdateRating" runat="server"><td></td></tr></table>
<asp:Label ID="Label19" runat="server" />
<asp:Label ID="Label22" runat="server" Text="Rating bulk" />
<asp:DropDownList ID="ddlRatingBulk" runat="server" />
<table><tr id="UpdateRatingRemarks" runat="server"><td></td></tr></table>
<asp:Label ID="Label20" runat="server" />
<asp:Label ID="Label21" runat="server" Text="Rating remarks bulk" />
<asp:TextBox ID="txtRatingRemarksBulk" runat="server" />
</form></body></html>
