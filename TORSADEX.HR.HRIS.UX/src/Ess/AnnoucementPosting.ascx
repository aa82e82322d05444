<%@ Control Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Ess.AnnoucementPosting" %>
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:LinkButton ID="lnkUnRead" runat="server" Text="Unread" OnClick="lnkUnRead_Click" />
<asp:LinkButton ID="lnkRead" runat="server" Text="Read" />
<asp:Repeater ID="rptEmployee" runat="server" OnItemCommand="rptAnnoucement_OnItemCommand" />
<asp:LinkButton ID="LnkPrevious" runat="server" Text="Previous" OnClick="LnkPrevious_Click" />
<asp:Repeater ID="rptPages" runat="server" OnItemCommand="rptPages_ItemCommand" OnItemDataBound="rptPages_ItemDataBound"><ItemTemplate><asp:LinkButton ID="btnPage" runat="server" Text='<%# Container.DataItem %>' CommandArgument='<%# Container.DataItem %>' /></ItemTemplate></asp:Repeater>
<asp:LinkButton ID="LnkNext" runat="server" Text="Next" OnClick="LnkNext_Click" />
