<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Ess.ProvidentFund" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:Label ID="Label12" runat="server" Text="Action" />
<telerik:RadComboBox ID="ddl_wfActions" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="LinkButton1" runat="server" Text="Submit" />
Workflow <telerik:RadComboBox ID="rcb_WF" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblName" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lblDesignation" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="lblEmpCode" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="lblDepartment" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="lblDateJoin" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="lblDateConfirm" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="lblLocation" runat="server" />
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="lblSalary" runat="server" Text="Reason" />
<asp:TextBox ID="txt_rsforLeave" runat="server" />
<asp:Label ID="lblCurPFBlnc" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="lblTkHmSal" runat="server" />
<asp:Label ID="Label9" runat="server" />
<asp:Label ID="lblLoanReq" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="lblLoanPeriod" runat="server" />
<asp:Label ID="Label13" runat="server" />
<asp:Label ID="lblLoanInstallment" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="lbl_sgApplicant" runat="server" />
<asp:Label ID="Label14" runat="server" />
<asp:Label ID="lbl_date" runat="server" />
<asp:Label ID="Label16" runat="server" Text="Remarks" />
<asp:TextBox ID="txt_LMRmks" runat="server" />
<asp:Label ID="Label22" runat="server" />
<asp:Label ID="lbl_LMName" runat="server" />
<asp:Label ID="Label24" runat="server" />
<asp:Label ID="lbl_SGnDate" runat="server" />
<asp:Label ID="lbl_appHeadHR" runat="server" />
<asp:Label ID="lbl_appCFO" runat="server" />
<asp:Label ID="lbl_appPresndCFO" runat="server" />
<asp:Label ID="Label19" runat="server" />
<asp:Label ID="Label17" runat="server" />
</form></body></html>
