<%@ Control Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Ess.AnnoucementPosting" %>
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:LinkButton ID="lnkUnRead" runat="server" Text="lnkUnRead" OnClick="lnkUnRead_Click" />
<asp:LinkButton ID="lnkRead" runat="server" Text="lnkRead" />
<asp:Repeater ID="rptEmployee" runat="server" OnItemCommand="rptAnnoucement_OnItemCommand" />
<asp:LinkButton ID="LnkPrevious" runat="server" Text="LnkPrevious" OnClick="LnkPrevious_Click" />
<asp:Repeater ID="rptPages" runat="server" OnItemCommand="rptPages_ItemCommand" OnItemDataBound="rptPages_ItemDataBound" />
<asp:LinkButton ID="LnkNext" runat="server" Text="LnkNext" OnClick="LnkNext_Click" />
