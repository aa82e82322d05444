<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.JobOffer" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="SaveChanges" runat="server" Text="Add" OnClick="SaveChanges_Click" />
<asp:Button ID="btn_Delete" runat="server" OnClick="Delete_Click" Text="Delete" />
<asp:Button ID="btn_GenerateLetters" runat="server" OnClick="GenerateLetters_Click" Text="Generate letters" />
Template <telerik:RadComboBox ID="ddlb_Template" runat="server"></telerik:RadComboBox>
Job position <telerik:RadComboBox ID="ddlJobPosition" runat="server" OnSelectedIndexChanged="ddlJobPosition_SelectedIndexChanged" AutoPostBack="true" OnItemDataBound="ddlJobPosition_ItemDataBound"></telerik:RadComboBox>
Applicant <telerik:RadComboBox ID="ddlApplicant" runat="server" OnSelectedIndexChanged="ddlApplicant_SelectedIndexChanged" AutoPostBack="true" OnItemDataBound="ddlApplicant_ItemDataBound"></telerik:RadComboBox>
<telerik:RadTextBox ID="txt_JobOfferID" runat="server"></telerik:RadTextBox>
Offer date <telerik:RadDatePicker ID="RDP_OFFERDATE" runat="server"></telerik:RadDatePicker>
Department <telerik:RadComboBox ID="RDC_DEPARTMENTS" runat="server"></telerik:RadComboBox>
Location <telerik:RadComboBox ID="RDC_LOCATION" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" Text="Salarygroup" />
<telerik:RadComboBox ID="RDC_SALARYGROUP" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" Text="Vacations" />
<telerik:RadNumericTextBox ID="TXT_VACATIONS" runat="server"></telerik:RadNumericTextBox>
Joining date <telerik:RadDatePicker ID="RDP_JOININGDATE" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label3" runat="server" Text="Grosssalary" />
<telerik:RadNumericTextBox ID="TXT_GROSSSALARY" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label4" runat="server" Text="Leavegroup" />
<telerik:RadComboBox ID="RDC_LEAVEGROUP" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label5" runat="server" Text="Accessgroup" />
<telerik:RadComboBox ID="RDC_ACCESSGROUP" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label6" runat="server" Text="Shift" />
<telerik:RadComboBox ID="RDC_SHIFT" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label7" runat="server" Text="Section" />
<telerik:RadComboBox ID="RDC_SECTION" runat="server"></telerik:RadComboBox>
Expiry date <telerik:RadDatePicker ID="RDP_ExpiryDate" runat="server"></telerik:RadDatePicker>
Grade <telerik:RadComboBox ID="RDC_GRADE" runat="server"></telerik:RadComboBox>
Compensation <asp:TextBox ID="txtCompensationDetail" runat="server" />
<asp:Label ID="lblApproverStatus" runat="server" />
<asp:Button ID="btnApproverYes" runat="server" OnClick="UpdateApproverAction" Text="Approver yes" />
<asp:Button ID="btnApproverNo" runat="server" OnClick="UpdateApproverAction" Text="Approver no" />
<asp:Label ID="lblCandidateStatus" runat="server" />
<asp:Button ID="btnCandidateYes" runat="server" OnClick="UpdateCandidateAction" Text="Candidate yes" />
<asp:Button ID="btnCandidateNo" runat="server" OnClick="UpdateCandidateAction" Text="Candidate no" />
</asp:Content>
