<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.MyWorkSpace" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Button ID="InboxTab" runat="server" Text="Inbox" OnClick="Inbox_Click" />
<asp:Button ID="OutboxTab" runat="server" Text="Outbox" OnClick="Outbox_Click" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:MultiView ID="MainView" runat="server">
<asp:View ID="View1" runat="server">
<asp:Label ID="Label1" runat="server" Text="Request" />
<asp:Label ID="Label2" runat="server" Text="Action" />
<asp:TextBox ID="txtRequest" runat="server" />
<asp:DropDownList ID="ddlActions" runat="server" />
<asp:Label ID="FilterLabel" runat="server" Text="Period" />
<asp:DropDownList ID="ddlfilter" runat="server"><asp:ListItem Value="1">Last month</asp:ListItem><asp:ListItem Value="3">Last 3 months</asp:ListItem><asp:ListItem Value="6">Last 6 months</asp:ListItem><asp:ListItem Value="12">Last 12 months</asp:ListItem><asp:ListItem Value="7">Last 7 days</asp:ListItem><asp:ListItem Value="15">Last 15 days</asp:ListItem><asp:ListItem Value="21">Last 21 days</asp:ListItem></asp:DropDownList>
<img id="imgSerah" runat="server" />
<asp:LinkButton ID="lnkSearchHistory" runat="server" Text="Search" OnClick="SearchHistry_Click" />
<telerik:RadGrid ID="WSHGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="WSHGrid_NeedDataSource" OnItemDataBound="WSHGrid_ItemDataBound"><MasterTableView><Columns><telerik:GridBoundColumn DataField="SNO" UniqueName="SNO" HeaderText="S.No" /><telerik:GridTemplateColumn UniqueName="REQUEST" HeaderText="Request"><ItemTemplate><asp:Label ID="lblRequest" runat="server" Text='<%# Eval("REQUEST") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="ACTIONBY" UniqueName="ACTIONBY" HeaderText="Action by" /><telerik:GridBoundColumn DataField="SUBMISSIONDATE" UniqueName="SUBMISSIONDATE" HeaderText="Date" /><telerik:GridBoundColumn DataField="STATUS" UniqueName="STATUS" HeaderText="Status" /><telerik:GridBoundColumn DataField="COMMENT" UniqueName="COMMENT" HeaderText="Comment" /><telerik:GridBoundColumn DataField="WF_ID" UniqueName="WF_ID" Display="false" /><telerik:GridBoundColumn DataField="TMP_ID" UniqueName="TMP_ID" Display="false" /><telerik:GridBoundColumn DataField="TMP_TABLENAME" UniqueName="TMP_TABLENAME" Display="false" /><telerik:GridBoundColumn DataField="FLD_SEQUENCENO" UniqueName="FLD_SEQUENCENO" Display="false" /><telerik:GridBoundColumn DataField="FLD_CURRENT_STAGE" UniqueName="FLD_CURRENT_STAGE" Display="false" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="FLD_EMP_CODE" UniqueName="FLD_EMP_CODE" Display="false" /><telerik:GridBoundColumn DataField="FLD_VEHICLE_NO" UniqueName="FLD_VEHICLE_NO" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
</asp:View>
<asp:View ID="View2" runat="server">
<asp:Label ID="Label4" runat="server" Text="Request" />
<asp:Label ID="Label5" runat="server" Text="Action" />
<asp:TextBox ID="txtWSRequest" runat="server" />
<asp:DropDownList ID="ddlWSAction" runat="server" />
<img id="img1" runat="server" />
<asp:LinkButton ID="lnkSeachWS" runat="server" Text="Search" OnClick="SearchWS_Click" />
<telerik:RadGrid ID="WSGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="WSGrid_NeedDataSource" OnItemDataBound="WSGrid_ItemDataBound"><MasterTableView><Columns><telerik:GridBoundColumn DataField="SNO" UniqueName="SNO" HeaderText="S.No" /><telerik:GridTemplateColumn UniqueName="REQUEST" HeaderText="Request"><ItemTemplate><asp:Label ID="lblRequest" runat="server" Text='<%# Eval("REQUEST") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="ACTIONBY" UniqueName="ACTIONBY" HeaderText="Requested by" /><telerik:GridBoundColumn DataField="SUBMISSIONDATE" UniqueName="SUBMISSIONDATE" HeaderText="Date" /><telerik:GridBoundColumn DataField="STATUS" UniqueName="STATUS" HeaderText="Status" /><telerik:GridBoundColumn DataField="COMMENT" UniqueName="COMMENT" HeaderText="Comment" /><telerik:GridBoundColumn DataField="WF_ID" UniqueName="WF_ID" Display="false" /><telerik:GridBoundColumn DataField="TMP_ID" UniqueName="TMP_ID" Display="false" /><telerik:GridBoundColumn DataField="TMP_TABLENAME" UniqueName="TMP_TABLENAME" Display="false" /><telerik:GridBoundColumn DataField="FLD_SEQUENCENO" UniqueName="FLD_SEQUENCENO" Display="false" /><telerik:GridBoundColumn DataField="FLD_CURRENT_STAGE" UniqueName="FLD_CURRENT_STAGE" Display="false" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="FLD_EMP_CODE" UniqueName="FLD_EMP_CODE" Display="false" /><telerik:GridBoundColumn DataField="FLD_VEHICLE_NO" UniqueName="FLD_VEHICLE_NO" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
</asp:View>
</asp:MultiView>
</asp:Content>
