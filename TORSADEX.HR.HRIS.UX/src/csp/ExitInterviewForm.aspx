<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.csp.ExitInterviewForm" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
</head><body><form id="Form1" runat="server">
<asp:Button ID="btnPrint" runat="server" Text="Print" OnClick="btnPrint_Click" />
<asp:Image ID="CompLogo" runat="server" />
<asp:Label ID="Label47" runat="server" Text="Employee name" />
<asp:TextBox ID="ED_EmpName" runat="server" />
<asp:Label ID="Label48" runat="server" Text="Department" />
<asp:TextBox ID="ED_Department" runat="server" />
<asp:Label ID="Label49" runat="server" Text="Joining date" />
<asp:TextBox ID="ED_JoinDate" runat="server" />
<asp:Label ID="Label50" runat="server" Text="Resignation date" />
<asp:TextBox ID="ED_Resignation" runat="server" />
<asp:Label ID="Label51" runat="server" Text="Employee code" />
<asp:TextBox ID="ED_EmpCode" runat="server" />
<asp:Label ID="Label52" runat="server" Text="Designation" />
<asp:TextBox ID="ED_Designation" runat="server" />
<asp:Label ID="Label53" runat="server" Text="Head of department" />
<asp:TextBox ID="ED_Hod" runat="server" />
<asp:Label ID="Label54" runat="server" Text="Last working day" />
<asp:TextBox ID="ED_LastWorkingDay" runat="server" />
<asp:Label ID="Label5" runat="server" />
<textarea id="PO_LeavingReason" runat="server"></textarea>
<asp:Label ID="Label6" runat="server" />
<textarea id="PO_LikeAboutJob" runat="server"></textarea>
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="Label8" runat="server" Text="Was consistently fair" />
<asp:RadioButtonList ID="PO_ConsistentlyFair" runat="server" />
<asp:Label ID="Label9" runat="server" Text="Provided recognition" />
<asp:RadioButtonList ID="PO_ProRecognition" runat="server" />
<asp:Label ID="Label10" runat="server" Text="Resolved complaints" />
<asp:RadioButtonList ID="PO_ResComplaints" runat="server" />
<asp:Label ID="Label11" runat="server" Text="Was sensitive to employees' needs" />
<asp:RadioButtonList ID="PO_EmpNeeds" runat="server" />
<asp:Label ID="Label12" runat="server" Text="Gave feedback on performance" />
<asp:RadioButtonList ID="PO_FeedbackPer" runat="server" />
<asp:Label ID="Label13" runat="server" Text="Was receptive to communication" />
<asp:RadioButtonList ID="PO_RecCommunication" runat="server" />
<asp:Label ID="Label14" runat="server" Text="Workload" />
<asp:RadioButtonList ID="PO_Workload" runat="server" />
<asp:Label ID="Label15" runat="server" />
<asp:Label ID="Label16" runat="server" Text="Paid days off" />
<asp:RadioButtonList ID="PO_PaidDays" runat="server" />
<asp:Label ID="Label17" runat="server" Text="Medical plan" />
<asp:RadioButtonList ID="PO_MedPlan" runat="server" />
<asp:Label ID="Label18" runat="server" Text="Sick leave" />
<asp:RadioButtonList ID="PO_SickLev" runat="server" />
<asp:Label ID="Label19" runat="server" Text="Gratuity plan" />
<asp:RadioButtonList ID="PO_GraPlan" runat="server" />
<asp:Label ID="Label20" runat="server" Text="Education assistance" />
<asp:RadioButtonList ID="PO_EduAss" runat="server" />
<asp:Label ID="Label21" runat="server" Text="Recreation and hospitality" />
<asp:RadioButtonList ID="PO_RecHospitality" runat="server" />
<asp:Label ID="Label22" runat="server" />
<textarea id="PO_Sugg_WrkPlc" runat="server"></textarea>
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label24" runat="server" Text="HR name" />
<asp:TextBox ID="PO_SuggHr_Name" runat="server" />
<asp:Label ID="Label25" runat="server" Text="HR designation" />
<asp:TextBox ID="PO_SuggHr_Designation" runat="server" />
<asp:Label ID="Label27" runat="server" Text="Date" />
<asp:TextBox ID="PO_SuggHr_Date" runat="server" />
<asp:Label ID="Label26" runat="server" />
<asp:Label ID="Label55" runat="server" />
<asp:Label ID="Label28" runat="server" Text="Employee name" />
<asp:TextBox ID="PO_SuggEmp_Name" runat="server" />
<asp:Label ID="Label29" runat="server" Text="Department" />
<asp:TextBox ID="PO_SuggEmp_Dep" runat="server" />
<asp:Label ID="Label30" runat="server" Text="Designation" />
<asp:TextBox ID="PO_SuggEmp_Designation" runat="server" />
<asp:Label ID="Label32" runat="server" Text="Date" />
<asp:TextBox ID="PO_SuggEmp_Date" runat="server" />
<asp:Label ID="Label31" runat="server" />
<asp:Label ID="Label44" runat="server" />
<asp:Label ID="Label33" runat="server" />
<asp:Label ID="Label34" runat="server" />
<asp:Label ID="Label35" runat="server" />
<asp:Label ID="Label36" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label37" runat="server" Text="HR name" />
<asp:TextBox ID="PO_FPSHr_Name" runat="server" />
<asp:Label ID="Label38" runat="server" Text="HR designation" />
<asp:TextBox ID="PO_FPSHr_Designation" runat="server" />
<asp:Label ID="Label40" runat="server" Text="Date" />
<asp:TextBox ID="PO_FPSHr_Date" runat="server" />
<asp:Label ID="Label39" runat="server" />
<asp:Label ID="Label23" runat="server" />
<asp:Label ID="Label46" runat="server" Text="Department" />
<asp:TextBox ID="PO_FPSEmp_Department" runat="server" />
<asp:Label ID="Label41" runat="server" Text="Employee name" />
<asp:TextBox ID="PO_FPSEmp_Name" runat="server" />
<asp:Label ID="Label43" runat="server" Text="Designation" />
<asp:TextBox ID="PO_FPSEmp_Designation" runat="server" />
<asp:Label ID="Label45" runat="server" Text="Date" />
<asp:TextBox ID="PO_FPSEmp_Date" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="Label42" runat="server" />
</form></body></html>
