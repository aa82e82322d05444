<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.rec.ScheduledInterviews" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="manager1" runat="server" />
<asp:Repeater ID="rptPostedJobs" runat="server"><ItemTemplate><div><%# Eval("SCH_TITLE") %> | <%# Eval("CND_NAME") %> | <%# Eval("SCH_ON") %> | <%# Eval("EMP_FIRSTNAME") %></div></ItemTemplate></asp:Repeater>
<asp:LinkButton ID="LnkPrevious" runat="server" Text="Previous" OnClick="LnkPrevious_Click" />
<asp:Repeater ID="rptPages" runat="server" OnItemCommand="rptPages_ItemCommand" OnItemDataBound="rptPages_ItemDataBound"><ItemTemplate><asp:LinkButton ID="btnPage" runat="server" Text='<%# Container.DataItem %>' CommandArgument='<%# Container.DataItem %>' /></ItemTemplate></asp:Repeater>
<asp:LinkButton ID="LnkNext" runat="server" Text="Next" OnClick="LnkNext_Click" />
</form></body></html>
