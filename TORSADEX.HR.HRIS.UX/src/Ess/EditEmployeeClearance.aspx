<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Ess.EditEmployeeClearance" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
Employee code <asp:TextBox ID="txt_EmpCode" runat="server" />
Employee name <asp:TextBox ID="txt_EmpName" runat="server" />
<asp:CheckBox ID="chk_Status" runat="server" Text="Cleared" />
Remarks <asp:TextBox ID="txt_Remarks" runat="server" />
</form></body></html>
