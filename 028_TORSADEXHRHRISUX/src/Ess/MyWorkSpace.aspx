<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.MyWorkSpace" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Button ID="InboxTab" runat="server" Text="Inbox" OnClick="Inbox_Click" />
<asp:Button ID="OutboxTab" runat="server" Text="Outbox" OnClick="Outbox_Click" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:MultiView ID="MainView" runat="server">
<asp:View ID="View1" runat="server">
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:TextBox ID="txtRequest" runat="server" />
<asp:DropDownList ID="ddlActions" runat="server" />
<asp:Label ID="FilterLabel" runat="server" />
<asp:DropDownList ID="ddlfilter" runat="server" />
<img id="imgSerah" runat="server" />
<asp:LinkButton ID="lnkSearchHistory" runat="server" Text="Search" OnClick="SearchHistry_Click" />
<telerik:RadGrid ID="WSHGrid" runat="server" OnNeedDataSource="WSHGrid_NeedDataSource" OnItemDataBound="WSHGrid_ItemDataBound"></telerik:RadGrid>
</asp:View>
<asp:View ID="View2" runat="server">
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:TextBox ID="txtWSRequest" runat="server" />
<asp:DropDownList ID="ddlWSAction" runat="server" />
<img id="img1" runat="server" />
<asp:LinkButton ID="lnkSeachWS" runat="server" Text="Search" OnClick="SearchWS_Click" />
<telerik:RadGrid ID="WSGrid" runat="server" OnNeedDataSource="WSGrid_NeedDataSource" OnItemDataBound="WSGrid_ItemDataBound"></telerik:RadGrid>
</asp:View>
</asp:MultiView>
</asp:Content>
