<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Pers.EmoCodelookup" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<div id="DivId" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource"><Columns><telerik:GridBoundColumn DataField="emp_id" UniqueName="emp_id" Display="false" /><telerik:GridBoundColumn DataField="Emp_code" UniqueName="Emp_code" HeaderText="Code" /><telerik:GridBoundColumn DataField="Name" UniqueName="Name" HeaderText="Name" /><telerik:GridBoundColumn DataField="EMP_DESIGNATION" UniqueName="EMP_DESIGNATION" HeaderText="Designation" /><telerik:GridBoundColumn DataField="EMP_JOINDATE" UniqueName="EMP_JOINDATE" HeaderText="Joined" /></Columns></telerik:RadGrid>
</form></body></html>
