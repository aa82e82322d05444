<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.HRMS_AUDIT" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:CheckBox ID="chk_All" runat="server" Text="All" />
<asp:Label ID="Label2" runat="server" />
From <telerik:RadDatePicker ID="rdp_Date" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label1" runat="server" />
To <telerik:RadDatePicker ID="toDate" runat="server"></telerik:RadDatePicker>
<telerik:RadButton ID="btnView1" runat="server" Text="View" OnClick="btnView_click"></telerik:RadButton>
<asp:Label ID="lblErrorMsg" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="EmployeeItemDataBound"><ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings><Columns><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="Name" /></Columns></telerik:RadGrid>
</asp:Content>
