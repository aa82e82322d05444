<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.ActionHistory" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<telerik:RadGrid ID="rGridActionHistory" runat="server" OnNeedDataSource="rGridActionHistory_NeedDataSource"></telerik:RadGrid>
</form></body></html>
