<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.JobOfferWithOutMenu" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /><img id="imgsearch" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Add" OnClick="SaveChanges_Click" />
<asp:LinkButton ID="btn_Delete" runat="server" OnClick="Delete_Click" Text="Delete" />
Letter template <telerik:RadComboBox ID="ddlb_Template" runat="server"></telerik:RadComboBox>
Job position <telerik:RadComboBox ID="ddlJobPosition" runat="server" OnSelectedIndexChanged="ddlJobPosition_SelectedIndexChanged" AutoPostBack="true" OnItemDataBound="ddlJobPosition_ItemDataBound"></telerik:RadComboBox>
Candidate <telerik:RadComboBox ID="ddlApplicant" runat="server" OnSelectedIndexChanged="ddlApplicant_SelectedIndexChanged" AutoPostBack="true" OnItemDataBound="ddlApplicant_ItemDataBound"></telerik:RadComboBox>
Offer no <telerik:RadTextBox ID="txt_JobOfferID" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label1" runat="server" />
Offer date <telerik:RadDatePicker ID="RDP_OFFERDATE" runat="server"></telerik:RadDatePicker>
Department <telerik:RadComboBox ID="RDC_DEPARTMENTS" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" />
Location <telerik:RadComboBox ID="RDC_LOCATION" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" />
Salary group <telerik:RadComboBox ID="RDC_SALARYGROUP" runat="server"></telerik:RadComboBox>
Vacations <telerik:RadNumericTextBox ID="TXT_VACATIONS" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label4" runat="server" />
Joining date <telerik:RadDatePicker ID="RDP_JOININGDATE" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label5" runat="server" />
Gross salary <telerik:RadNumericTextBox ID="TXT_GROSSSALARY" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label6" runat="server" />
Leave group <telerik:RadComboBox ID="RDC_LEAVEGROUP" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label7" runat="server" />
Access group <telerik:RadComboBox ID="RDC_ACCESSGROUP" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label8" runat="server" />
Shift <telerik:RadComboBox ID="RDC_SHIFT" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label9" runat="server" />
Section <telerik:RadComboBox ID="RDC_SECTION" runat="server"></telerik:RadComboBox>
Expiry date <telerik:RadDatePicker ID="RDP_ExpiryDate" runat="server"></telerik:RadDatePicker>
Grade <telerik:RadComboBox ID="RDC_GRADE" runat="server"></telerik:RadComboBox>
Compensation detail <asp:TextBox ID="txtCompensationDetail" runat="server" />
<asp:Label ID="lblApproverStatus" runat="server" />
<asp:Button ID="btnApproverYes" runat="server" OnClick="UpdateApproverAction" Text="Approve" />
<asp:Button ID="btnApproverNo" runat="server" OnClick="UpdateApproverAction" Text="Disapprove" />
<asp:Label ID="lblCandidateStatus" runat="server" />
<asp:Button ID="btnCandidateYes" runat="server" OnClick="UpdateCandidateAction" Text="Accept" />
<asp:Button ID="btnCandidateNo" runat="server" OnClick="UpdateCandidateAction" Text="Decline" />
</form></body></html>
