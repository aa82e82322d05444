<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.EmpBenefitInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblEmp_Id" runat="server" />
<div id="GE" runat="server"></div>
<table id="tbPF" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblPFMember" runat="server" />
<asp:Label ID="lblEmployee" runat="server" />
<asp:Label ID="lblPFGroup" runat="server" />
<asp:Label ID="lblPFJoinDate" runat="server" />
<asp:Label ID="lblPFInterest" runat="server" />
<table id="tbPension" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblPenMember" runat="server" />
<asp:Label ID="lblPenGroup" runat="server" />
<asp:Label ID="lblPenJoinDate" runat="server" />
<table id="tbMedical" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblMedMember" runat="server" />
<asp:Label ID="lblMedGroup" runat="server" />
<asp:Label ID="lblMedJoinDate" runat="server" />
<table id="tbEOBI" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblEOBIMember" runat="server" />
<asp:Label ID="lblEOBINumber" runat="server" />
<asp:Label ID="lblEOBIJoinDate" runat="server" />
<table id="tbInsuranceMember" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblMemberInsurance" runat="server" />
<asp:Label ID="lblHealthInsuranceData" runat="server" />
<asp:Label ID="lbllifeInsuranceData" runat="server" />
<table id="tbSESSI" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblSESSIMemeber" runat="server" />
<asp:Label ID="lblSESSINumber" runat="server" />
<asp:Label ID="lblSESSIJoinDate" runat="server" />
<table id="tbGratuity" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblGratuity" runat="server" />
<asp:Label ID="lblGratuityDate" runat="server" />
<asp:Label ID="lblGratuityBalance" runat="server" />
<asp:Label ID="lblEmployeer" runat="server" />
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
<telerik:RadGrid ID="GridReimbursement" runat="server" OnNeedDataSource="GridReimbursement_NeedDataSource"></telerik:RadGrid>
<asp:Label ID="lblMessage" runat="server" />
</asp:Content>
