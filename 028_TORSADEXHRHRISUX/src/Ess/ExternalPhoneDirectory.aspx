<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ExternalPhoneDirectory" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadGrid ID="PDGrid" runat="server" AutoGenerateColumns="false" OnDataBound="PDGrid_DataBound" OnNeedDataSource="PDGrid_NeedDataSource"><MasterTableView DataKeyNames="ETD_ID"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="ETD_ID" UniqueName="ETD_ID" Display="false" /><telerik:GridBoundColumn DataField="ETD_CONTACTNAME" UniqueName="ETD_CONTACTNAME" HeaderText="ETD_CONTACTNAME" /><telerik:GridBoundColumn DataField="ETD_PHONE1" UniqueName="ETD_PHONE1" HeaderText="ETD_PHONE1" /><telerik:GridBoundColumn DataField="ETD_PHONE2" UniqueName="ETD_PHONE2" HeaderText="ETD_PHONE2" /><telerik:GridBoundColumn DataField="ETD_CELLNO" UniqueName="ETD_CELLNO" HeaderText="ETD_CELLNO" /><telerik:GridBoundColumn DataField="ETD_EXT" UniqueName="ETD_EXT" HeaderText="ETD_EXT" /><telerik:GridBoundColumn DataField="DSG_TITLE" UniqueName="DSG_TITLE" HeaderText="DSG_TITLE" /><telerik:GridBoundColumn DataField="ETD_COMPANYNAME" UniqueName="ETD_COMPANYNAME" HeaderText="ETD_COMPANYNAME" /><telerik:GridBoundColumn DataField="CTY_TITLE" UniqueName="CTY_TITLE" HeaderText="CTY_TITLE" /><telerik:GridBoundColumn DataField="CON_TITLE" UniqueName="CON_TITLE" HeaderText="CON_TITLE" /><telerik:GridBoundColumn DataField="ETD_CONTACTTYPE" UniqueName="ETD_CONTACTTYPE" Display="false" /><telerik:GridBoundColumn DataField="DSG_ID" UniqueName="DSG_ID" Display="false" /><telerik:GridBoundColumn DataField="CTY_ID" UniqueName="CTY_ID" Display="false" /><telerik:GridBoundColumn DataField="CON_ID" UniqueName="CON_ID" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HName" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<asp:TextBox ID="ETD_ID" runat="server" />
<asp:TextBox ID="ETD_CONTACTNAME" runat="server" />
<asp:TextBox ID="ETD_COMPANYNAME" runat="server" />
<asp:TextBox ID="ETD_PHONE1" runat="server" />
<asp:TextBox ID="ETD_PHONE2" runat="server" />
<asp:TextBox ID="ETD_CELLNO" runat="server" />
<asp:TextBox ID="ETD_EXT" runat="server" />
<asp:TextBox ID="ETD_DSG" runat="server" />
<asp:TextBox ID="ETD_CITY" runat="server" />
<asp:TextBox ID="ETD_COUNTRY" runat="server" />
<asp:RadioButton ID="rdbPublic" runat="server" Text="rdbPublic" />
<asp:RadioButton ID="rdbPrivate" runat="server" Text="rdbPrivate" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="SaveChanges" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
</asp:Content>
