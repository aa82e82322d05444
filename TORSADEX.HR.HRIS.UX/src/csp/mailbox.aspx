<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.csp.MailBox" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="img3" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:RadioButton ID="rdo_Inbox" runat="server" Text="Inbox" GroupName="box" Checked="true" AutoPostBack="true" OnCheckedChanged="rdo_Inbox_CheckedChanged" />
<asp:RadioButton ID="rdo_Outbox" runat="server" Text="Outbox" GroupName="box" AutoPostBack="true" OnCheckedChanged="rdo_Outbox_CheckedChanged" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label1" runat="server" Text="Category" />
<telerik:RadComboBox ID="ddl_Category" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" Text="Template" />
<telerik:RadComboBox ID="ddl_Template" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddl_Employee" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Jobpostion" runat="server" Text="Job Position" />
<telerik:RadComboBox ID="ddl_Jobpostion" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label4" runat="server" Text="From" />
<telerik:RadDatePicker ID="dt_From" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label5" runat="server" Text="To" />
<telerik:RadDatePicker ID="dt_To" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_SpecifiedField" runat="server" Text="Specified Field" />
<telerik:RadComboBox ID="ddl_SpecifiedField" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SpecifiedField_SelectedIndexChanged"></telerik:RadComboBox>
<asp:Label ID="lbl_ActualData" runat="server" />
<telerik:RadComboBox ID="ddl_ActualData" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_CurrentEmpId" runat="server" />
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCommand="RadGrid1_ItemCommand"><MasterTableView DataKeyNames="DOC_ID"></MasterTableView><Columns><telerik:GridBoundColumn DataField="DOC_NUMBER" UniqueName="DOC_NUMBER" HeaderText="Document No" /><telerik:GridBoundColumn DataField="DOC_DATE" UniqueName="DOC_DATE" HeaderText="Date" /><telerik:GridBoundColumn DataField="RptGrp_Title" UniqueName="RptGrp_Title" HeaderText="Group" /><telerik:GridBoundColumn DataField="Tmplt_Title" UniqueName="Tmplt_Title" HeaderText="Template" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="Employee" /><telerik:GridTemplateColumn UniqueName="Actions"><ItemTemplate><asp:ImageButton ID="btn_Preview" runat="server" CommandName="Preview" AlternateText="Preview" /><asp:ImageButton ID="btn_SendEmail" runat="server" CommandName="SendEmail" AlternateText="Send" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
</asp:Content>
