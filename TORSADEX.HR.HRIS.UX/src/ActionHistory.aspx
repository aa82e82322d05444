<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.ActionHistory" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<telerik:RadGrid ID="rGridActionHistory" AutoGenerateColumns="false" runat="server" OnNeedDataSource="rGridActionHistory_NeedDataSource"><Columns><telerik:GridBoundColumn DataField="REQ_SEQUENCE" UniqueName="REQ_SEQUENCE" Display="false" /><telerik:GridBoundColumn DataField="ACTION" UniqueName="ACTION" HeaderText="Action" /><telerik:GridBoundColumn DataField="REQ_ACTION_BY" UniqueName="REQ_ACTION_BY" HeaderText="Action By" /><telerik:GridBoundColumn DataField="REQ_ACTION_DATETIME" UniqueName="REQ_ACTION_DATETIME" HeaderText="Action Date" /><telerik:GridBoundColumn DataField="REQ_COMMENTS" UniqueName="REQ_COMMENTS" HeaderText="Comments" /></Columns></telerik:RadGrid>
</form></body></html>
