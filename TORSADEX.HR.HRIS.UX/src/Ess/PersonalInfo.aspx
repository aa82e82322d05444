<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.PersonalInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HEmpId" runat="server" />
<asp:Label ID="lblEmpCode" runat="server" />
<asp:Label ID="lbldriSeqNo" runat="server" />
<asp:Label ID="lblpassSeqNo" runat="server" />
<input type="hidden" id="HEvi" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<a id="aShowEvidence" runat="server">Show Evidence</a>
<img id="imgsave" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Image ID="Empimg" runat="server" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="Change Picture" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="lblEmployeeName" runat="server" />
<asp:Label ID="Label11" runat="server" Text="Father's name" />
<asp:TextBox ID="txtFatherName" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Religion" />
<asp:DropDownList ID="ddlReligion" runat="server" />
<telerik:RadComboBox ID="ddlReligion1" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label39" runat="server" />
<asp:Label ID="lblOutSource" runat="server" />
<asp:Label ID="Label46" runat="server" />
<asp:Label ID="lblContract" runat="server" />
<div id="rowContractStart" runat="server"><asp:Label ID="Label7" runat="server" /><asp:Label ID="lblContractStart" runat="server" /><asp:Label ID="Label13" runat="server" /><asp:Label ID="lblBirthPlace" runat="server" /><asp:Label ID="Label6" runat="server" /><asp:Label ID="lblCNIC" runat="server" /><asp:Label ID="Label15" runat="server" /><asp:Label ID="lblCnicIssue" runat="server" /><asp:Label ID="Label16" runat="server" /><asp:Label ID="lblCnicExpiry" runat="server" /><asp:Label ID="Label20" runat="server" /><asp:Label ID="lblPresentAddress" runat="server" /><asp:Label ID="Label21" runat="server" /><asp:Label ID="lblPresentMailingAddress" runat="server" /><asp:Label ID="Label17" runat="server" /><asp:Label ID="lblMedicalNumber" runat="server" /><asp:Label ID="Label23" runat="server" /><asp:Label ID="lblAdminReporting" runat="server" /><asp:Label ID="Label25" runat="server" /><asp:Label ID="lblAdminReportingDesignation" runat="server" /><asp:Label ID="Label27" runat="server" /><asp:Label ID="lblGrossSalary" runat="server" /><asp:Label ID="Label3" runat="server" /><asp:Label ID="lblDOB" runat="server" /><asp:Label ID="Label5" runat="server" /></div>
Nationality <asp:DropDownList ID="ddlNationality" runat="server" />
<telerik:RadComboBox ID="ddlNationality1" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label8" runat="server" Text="Marital status" />
<asp:DropDownList ID="ddlMaritalSt" runat="server" />
<telerik:RadComboBox ID="ddlMaritalSt1" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label22" runat="server" />
<asp:Label ID="lblnational1" runat="server" />
<div id="rowContractEnd" runat="server"><asp:Label ID="Label9" runat="server" /><asp:Label ID="lblContractEnd" runat="server" /><asp:Label ID="Label14" runat="server" /><asp:Label ID="lblGender" runat="server" /><asp:Label ID="Label1" runat="server" /><asp:Label ID="lblBankBName" runat="server" /><asp:Label ID="Label10" runat="server" /><asp:Label ID="lblBankAcNo" runat="server" /><asp:Label ID="Label18" runat="server" /><asp:Label ID="lblPermanentAddress" runat="server" /></div>
Permanent address <asp:TextBox ID="lblPermanentAddress1" runat="server" />
<asp:Label ID="Label19" runat="server" />
<asp:Label ID="lblPermanentMailingAddress" runat="server" />
Mailing address <asp:TextBox ID="lblPermanentMailingAddress1" runat="server" />
<asp:Label ID="Label12" runat="server" />
<asp:Label ID="lblNTN" runat="server" />
<asp:Label ID="Label24" runat="server" />
<asp:Label ID="lblFunctionalReporting" runat="server" />
<asp:Label ID="Label26" runat="server" />
<asp:Label ID="lblFunctionalReportingDesignation" runat="server" />
<table id="tbimage" runat="server"><tr><td></td></tr></table>
<asp:LinkButton ID="lnkRemove" runat="server" OnClick="ClicklnkRemove" Text="Remove" />
</asp:Content>
