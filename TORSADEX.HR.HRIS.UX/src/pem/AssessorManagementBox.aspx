<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.pem.AssessorManagementBox" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="manager1" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblDescription" runat="server" />
<asp:HiddenField ID="hfLoginUserId" runat="server" />
<asp:Label ID="lblAssessors" runat="server" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Assessors <asp:ListBox ID="lsbEmployees" runat="server" />
<ajaxToolkit:ListSearchExtender ID="lseEmp" runat="server" TargetControlID="lsbEmployees" />
<asp:Label ID="lblRemarks" runat="server" Text="Remarks" />
<asp:TextBox ID="txtRemarks" runat="server" />
<asp:LinkButton ID="btnNo" runat="server" Text="No" />
<asp:LinkButton ID="btnYes" runat="server" Text="Yes" />
<asp:LinkButton ID="btnUpdateAssessor" runat="server" Text="Update Assessor" OnClick="btnUpdateAssessor_Click" />
</form></body></html>
