<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.csp.PrintDocument" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblHeader" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<div id="tbCri" runat="server"></div>
<div id="hide" runat="server"></div>
<div id="show" runat="server"></div>
Department <telerik:RadComboBox ID="ddl_Departments" runat="server"></telerik:RadComboBox>
Location <telerik:RadComboBox ID="ddl_Location" runat="server"></telerik:RadComboBox>
Section <telerik:RadComboBox ID="ddl_Section" runat="server"></telerik:RadComboBox>
Employee <telerik:RadComboBox ID="ddl_Employee" runat="server"></telerik:RadComboBox>
<telerik:RadGrid ID="grdDetail" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grdDetail_NeedDataSource"><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="ChkBox" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="Name" /><telerik:GridBoundColumn DataField="DOC_ID" UniqueName="DOC_ID" Display="false" /><telerik:GridBoundColumn DataField="DOC_NUMBER" UniqueName="DOC_NUMBER" HeaderText="Document No" /><telerik:GridBoundColumn DataField="DPT_TITLE" UniqueName="DPT_TITLE" HeaderText="Department" /><telerik:GridBoundColumn DataField="Tmplt_Title" UniqueName="Tmplt_Title" HeaderText="Template" /><telerik:GridBoundColumn DataField="DOC_DATE" UniqueName="DOC_DATE" HeaderText="Date" /><telerik:GridBoundColumn DataField="DOC_PRINTCOUNT" UniqueName="DOC_PRINTCOUNT" HeaderText="Printed" /></Columns></telerik:RadGrid>
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:LinkButton ID="btnPreview" runat="server" Text="Preview" OnClick="btnPreview_Click" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
</asp:Content>
