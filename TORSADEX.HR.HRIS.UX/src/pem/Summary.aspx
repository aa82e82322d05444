<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.pem.Summary" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblTrainingCourses" runat="server" Text="Training needs" />
<telerik:RadComboBox ID="ddlTrainingNeeds" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" Text="Trainings last year" />
<telerik:RadComboBox ID="ddlTrainingLastYear" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_TrainingNeeds" runat="server" />
<asp:Label ID="lbl_LastYearTrainings" runat="server" />
Strengths <asp:TextBox ID="txtSummaryPosative" runat="server" />
Areas of improvement <asp:TextBox ID="txtSummaryNegative" runat="server" />
<asp:Label ID="lbl_TrainingNeeds2" runat="server" />
<asp:Label ID="lbl_LastYearTrainings2" runat="server" />
<asp:TextBox ID="txtSummaryPosative2" runat="server" />
<asp:TextBox ID="txtSummaryNegative2" runat="server" />
<asp:LinkButton ID="btnSaveSummary" runat="server" Text="Save" OnClick="btnSaveSummary_Click" />
<asp:Label ID="lbl_TrngNeeds" runat="server" />
<telerik:RadGrid ID="grdSummary" runat="server"></telerik:RadGrid>
<asp:Label ID="Label1" runat="server" />
<telerik:RadGrid ID="grdPrevYearTrainings" runat="server"></telerik:RadGrid>
<asp:Label ID="lbl_TrngNeeds2" runat="server" />
<telerik:RadGrid ID="grdSummary2" runat="server"></telerik:RadGrid>
<asp:Label ID="Label12" runat="server" />
<telerik:RadGrid ID="grdPrevYearTrainings2" runat="server"></telerik:RadGrid>
</form></body></html>
