<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.EmpBenefitInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblEmp_Id" runat="server" />
<div id="GE" runat="server"></div>
<table id="tbPF" runat="server"><tr><td></td></tr></table>
Provident fund member <asp:Label ID="lblPFMember" runat="server" />
PF employee balance <asp:Label ID="lblEmployee" runat="server" />
PF group <asp:Label ID="lblPFGroup" runat="server" />
PF joining date <asp:Label ID="lblPFJoinDate" runat="server" />
PF interest <asp:Label ID="lblPFInterest" runat="server" />
<table id="tbPension" runat="server"><tr><td></td></tr></table>
Pension member <asp:Label ID="lblPenMember" runat="server" />
Pension group <asp:Label ID="lblPenGroup" runat="server" />
Pension joining date <asp:Label ID="lblPenJoinDate" runat="server" />
<table id="tbMedical" runat="server"><tr><td></td></tr></table>
Medical member <asp:Label ID="lblMedMember" runat="server" />
Medical group <asp:Label ID="lblMedGroup" runat="server" />
Medical joining date <asp:Label ID="lblMedJoinDate" runat="server" />
<table id="tbEOBI" runat="server"><tr><td></td></tr></table>
EOBI member <asp:Label ID="lblEOBIMember" runat="server" />
EOBI number <asp:Label ID="lblEOBINumber" runat="server" />
EOBI joining date <asp:Label ID="lblEOBIJoinDate" runat="server" />
<table id="tbInsuranceMember" runat="server"><tr><td></td></tr></table>
Insurance member <asp:Label ID="lblMemberInsurance" runat="server" />
Health insurance <asp:Label ID="lblHealthInsuranceData" runat="server" />
Life insurance <asp:Label ID="lbllifeInsuranceData" runat="server" />
<table id="tbSESSI" runat="server"><tr><td></td></tr></table>
SESSI member <asp:Label ID="lblSESSIMemeber" runat="server" />
SESSI number <asp:Label ID="lblSESSINumber" runat="server" />
SESSI joining date <asp:Label ID="lblSESSIJoinDate" runat="server" />
<table id="tbGratuity" runat="server"><tr><td></td></tr></table>
Gratuity <asp:Label ID="lblGratuity" runat="server" />
Gratuity date <asp:Label ID="lblGratuityDate" runat="server" />
Gratuity balance <asp:Label ID="lblGratuityBalance" runat="server" />
PF employer balance <asp:Label ID="lblEmployeer" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="Label9" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="Label12" runat="server" />
<telerik:RadGrid ID="GridReimbursement" runat="server" OnNeedDataSource="GridReimbursement_NeedDataSource" AutoGenerateColumns="false"><MasterTableView AutoGenerateColumns="false"><Columns><telerik:GridBoundColumn DataField="RTYP_TITLE" UniqueName="RTYP_TITLE" HeaderText="Type" /><telerik:GridBoundColumn DataField="RGP_DESC" UniqueName="RGP_DESC" HeaderText="Group" /><telerik:GridBoundColumn DataField="ERE_STARTDATE" UniqueName="ERE_STARTDATE" HeaderText="Start date" /><telerik:GridBoundColumn DataField="ERE_ENDDATE" UniqueName="ERE_ENDDATE" HeaderText="End date" /><telerik:GridBoundColumn DataField="OP_BALANCE" UniqueName="OP_BALANCE" HeaderText="Opening balance" /><telerik:GridBoundColumn DataField="OP_MONTHLY_LIMIT" UniqueName="OP_MONTHLY_LIMIT" HeaderText="Monthly limit" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lblMessage" runat="server" />
</asp:Content>
