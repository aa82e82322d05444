<%@ Page Language="C#" AutoEventWireup="true" Inherits="Default" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<telerik:RadStyleSheetManager ID="RadStyleSheetManager1" runat="server"></telerik:RadStyleSheetManager>
<telerik:RadScriptManager ID="RadScriptManager1" runat="server"></telerik:RadScriptManager>
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource"><Columns><telerik:GridBoundColumn DataField="Name" UniqueName="Name" HeaderText="Name" /><telerik:GridBoundColumn DataField="DateTimeValue" UniqueName="DateTimeValue" HeaderText="Date" /><telerik:GridBoundColumn DataField="TimeSpanValue" UniqueName="TimeSpanValue" HeaderText="Time span" /><telerik:GridBoundColumn DataField="StringDateValue" UniqueName="StringDateValue" HeaderText="Date text" /></Columns></telerik:RadGrid>
</form></body></html>
