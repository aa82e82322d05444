<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.rec.ScheduledInterviews" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="manager1" runat="server" />
<asp:Repeater ID="rptPostedJobs" runat="server" />
<asp:LinkButton ID="LnkPrevious" runat="server" Text="LnkPrevious" OnClick="LnkPrevious_Click" />
<asp:Repeater ID="rptPages" runat="server" OnItemCommand="rptPages_ItemCommand" OnItemDataBound="rptPages_ItemDataBound" />
<asp:LinkButton ID="LnkNext" runat="server" Text="LnkNext" OnClick="LnkNext_Click" />
</form></body></html>
