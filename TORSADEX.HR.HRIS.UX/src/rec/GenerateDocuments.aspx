<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.rec.GenerateDocuments" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnPreview" runat="server" Text="Preview" OnClick="btnPreview_Click" />
<img id="imgsearch1" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<img id="imgback" runat="server" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lbl_Department" runat="server" Text="Department" />
<telerik:RadComboBox ID="ddl_Department" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Location" runat="server" Text="Location" />
<telerik:RadComboBox ID="ddl_Location" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Section" runat="server" Text="Section" />
<telerik:RadComboBox ID="ddl_Section" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Jobpostion" runat="server" Text="Jobpostion" />
<telerik:RadComboBox ID="ddl_Jobpostion" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Employee" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddl_Employee" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Employee_SelectedIndexChanged"></telerik:RadComboBox>
<asp:Label ID="lbl_Request" runat="server" Text="Request" />
<telerik:RadComboBox ID="ddl_HiringRequest" runat="server"></telerik:RadComboBox>
<telerik:RadGrid ID="grdExternalEntity" runat="server" AutoGenerateColumns="false" OnItemCreated="grdExternalEntity_ItemCreated"><Columns><telerik:GridBoundColumn DataField="Entity" UniqueName="Entity" HeaderText="Entity" /><telerik:GridTemplateColumn UniqueName="EntityDataDisplay" HeaderText="Value" /></Columns></telerik:RadGrid>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<asp:Label ID="lblHeader" runat="server" />
<telerik:RadGrid ID="grdDetails" runat="server" AutoGenerateColumns="true" OnNeedDataSource="grdDetails_NeedDataSource"><Columns><telerik:GridTemplateColumn UniqueName="chkGenerateColumn"><ItemTemplate><asp:CheckBox ID="chkGenerate" runat="server" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
<div id="dvDocument" runat="server"></div>
</asp:Content>
