<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.AlertDetailPopup" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" />
<asp:LinkButton ID="btnDismiss" runat="server" Text="Dismiss" OnClick="btnDismiss_Click" />
<asp:LinkButton ID="btnSnooze" runat="server" Text="Snooze" OnClick="btnSnooze_Click" />
Snooze until <asp:DropDownList ID="ddlSnooze" runat="server" />
<telerik:RadGrid ID="GridAlertDetail" runat="server" OnNeedDataSource="GridAlertDetail_NeedDataSource" AutoGenerateColumns="false"><MasterTableView AutoGenerateColumns="false"><Columns><telerik:GridBoundColumn UniqueName="ExpandColumn" Display="false" /><telerik:GridBoundColumn UniqueName="RowIndicator" Display="false" /><telerik:GridTemplateColumn UniqueName="Snooze" HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkSnooze" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="AlcID" UniqueName="AlcID" HeaderText="Alert" Display="false" /><telerik:GridBoundColumn DataField="SeqNo" UniqueName="SeqNo" HeaderText="No." Display="false" /><telerik:GridBoundColumn DataField="ALC_TITLE" UniqueName="ALC_TITLE" HeaderText="Alert" /><telerik:GridBoundColumn DataField="ALC_MESSAGE" UniqueName="ALC_MESSAGE" HeaderText="Message" /><telerik:GridBoundColumn DataField="ALC_MAKING_DATE" UniqueName="ALC_MAKING_DATE" HeaderText="Made on" /></Columns></MasterTableView></telerik:RadGrid>
</form></body></html>
