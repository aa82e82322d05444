<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.WebForm1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lbl_action" runat="server" />
<telerik:RadComboBox ID="ddl_wfActions" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_saveAction" runat="server" OnClick="SaveAction_Click" Text="Save Action" />
<asp:Label ID="Label12" runat="server" />
Workflow <telerik:RadComboBox ID="rcb_WF" runat="server"></telerik:RadComboBox>
<asp:LinkButton ID="btn_Save" runat="server" OnClick="SaveChanges_Click" Text="Save" />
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
<asp:Label ID="lblSalary" runat="server" />
<asp:TextBox ID="txt_rsforLoan" runat="server" />
<asp:Label ID="lblCurPFBlnc" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="lblTkHmSal" runat="server" />
<asp:Label ID="Label9" runat="server" />
Loan amount <asp:TextBox ID="txt_AmountLoan" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="lblLoanPeriod" runat="server" />
Installment months <telerik:RadComboBox ID="rcb_LoanPeriod" runat="server" OnSelectedIndexChanged="rcb_LoanPeriod_OnSelectedIndexChanged" AutoPostBack="true"><Items><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="6" Value="6" /><telerik:RadComboBoxItem runat="server" Text="12" Value="12" /><telerik:RadComboBoxItem runat="server" Text="24" Value="24" /><telerik:RadComboBoxItem runat="server" Text="36" Value="36" /></Items></telerik:RadComboBox>
<asp:Label ID="Label13" runat="server" />
<asp:Label ID="lblLoanInstallment" runat="server" />
Installment per month <asp:TextBox ID="txt_LoanInstPerMonth" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="lbl_sgApplicant" runat="server" />
<asp:Label ID="Label14" runat="server" />
<asp:Label ID="lbl_date" runat="server" />
<asp:Label ID="Label16" runat="server" />
<asp:Label ID="lbl_LMName" runat="server" />
<asp:Label ID="Label22" runat="server" />
<asp:Label ID="lbl_SGnDate" runat="server" />
<asp:Label ID="Label24" runat="server" />
<asp:Label ID="lbl_appStageHead" runat="server" />
Remarks <asp:TextBox ID="txt_LMRmks" runat="server" />
<asp:Label ID="lbl_appHeadHR" runat="server" />
<asp:Label ID="lbl_appCFO" runat="server" />
<asp:Label ID="lbl_appPresndCFO" runat="server" />
<asp:Label ID="Label19" runat="server" />
<asp:Label ID="Label17" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
</asp:Content>
