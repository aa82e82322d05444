<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ExternalPhoneDirectory" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadGrid ID="PDGrid" AutoGenerateColumns="false" runat="server" OnDataBound="PDGrid_DataBound" OnNeedDataSource="PDGrid_NeedDataSource"><MasterTableView DataKeyNames="ETD_ID"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="ETD_ID" UniqueName="ETD_ID" Display="false" /><telerik:GridBoundColumn DataField="ETD_CONTACTNAME" UniqueName="ETD_CONTACTNAME" HeaderText="Contact Name" /><telerik:GridBoundColumn DataField="ETD_PHONE1" UniqueName="ETD_PHONE1" HeaderText="Phone 1" /><telerik:GridBoundColumn DataField="ETD_PHONE2" UniqueName="ETD_PHONE2" HeaderText="Phone 2" /><telerik:GridBoundColumn DataField="ETD_CELLNO" UniqueName="ETD_CELLNO" HeaderText="Cell No" /><telerik:GridBoundColumn DataField="ETD_EXT" UniqueName="ETD_EXT" HeaderText="Extension" /><telerik:GridBoundColumn DataField="DSG_TITLE" UniqueName="DSG_TITLE" HeaderText="Designation" /><telerik:GridBoundColumn DataField="ETD_COMPANYNAME" UniqueName="ETD_COMPANYNAME" HeaderText="Company" /><telerik:GridBoundColumn DataField="CTY_TITLE" UniqueName="CTY_TITLE" HeaderText="City" /><telerik:GridBoundColumn DataField="CON_TITLE" UniqueName="CON_TITLE" HeaderText="Country" /><telerik:GridBoundColumn DataField="ETD_CONTACTTYPE" UniqueName="ETD_CONTACTTYPE" Display="false" /><telerik:GridBoundColumn DataField="DSG_ID" UniqueName="DSG_ID" Display="false" /><telerik:GridBoundColumn DataField="CTY_ID" UniqueName="CTY_ID" Display="false" /><telerik:GridBoundColumn DataField="CON_ID" UniqueName="CON_ID" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HName" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<asp:TextBox ID="ETD_ID" runat="server" />
Contact name <asp:TextBox ID="ETD_CONTACTNAME" runat="server" />
Company <asp:TextBox ID="ETD_COMPANYNAME" runat="server" />
Phone 1 <asp:TextBox ID="ETD_PHONE1" runat="server" />
Phone 2 <asp:TextBox ID="ETD_PHONE2" runat="server" />
Cell no <asp:TextBox ID="ETD_CELLNO" runat="server" />
Extension <asp:TextBox ID="ETD_EXT" runat="server" />
Designation <asp:TextBox ID="ETD_DSG" runat="server" />
City <asp:TextBox ID="ETD_CITY" runat="server" />
Country <asp:TextBox ID="ETD_COUNTRY" runat="server" />
<asp:RadioButton ID="rdbPublic" runat="server" Text="Public" />
<asp:RadioButton ID="rdbPrivate" runat="server" Text="Private" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
</asp:Content>
