<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.InternalPhoneDirectory" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:LinkButton ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
<a id="hide" runat="server">hide</a>
<a id="show" runat="server">show</a>
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblEmpcode" runat="server" />
Code <telerik:RadTextBox ID="txtEmpCode" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblEmpName" runat="server" />
Name <telerik:RadTextBox ID="txtEmpName" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblDepartment" runat="server" />
Department <telerik:RadComboBox ID="ddlDepartments" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblLocation" runat="server" />
Location <telerik:RadComboBox ID="ddlLocation" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblDesig" runat="server" />
Designation <telerik:RadComboBox ID="ddlDesignation" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblEmpGrade" runat="server" />
Grade <telerik:RadComboBox ID="ddlEmpGrade" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblExt" runat="server" />
Extension <telerik:RadTextBox ID="txtExt" runat="server"></telerik:RadTextBox>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<telerik:RadGrid ID="PDGrid" AutoGenerateColumns="false" runat="server" OnItemCommand="PDGrid_ItemCommand" OnNeedDataSource="PDGrid_NeedDataSource"><MasterTableView DataKeyNames="EMP_ID"><Columns><telerik:GridTemplateColumn UniqueName="EMP_CODE" HeaderText="Code"><ItemTemplate><asp:Label ID="lblCode" runat="server" Text='<%# Eval("EMP_CODE") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="Name" /><telerik:GridTemplateColumn UniqueName="EMP_PHONE" HeaderText="Phone"><ItemTemplate><asp:Label ID="lblPhone1" runat="server" Text='<%# Eval("EMP_PHONE") %>' /><telerik:RadTextBox ID="txtEditPhone1" runat="server" Visible="false" Text='<%# Eval("EMP_PHONE") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EMP_PHONE2" HeaderText="Phone 2"><ItemTemplate><asp:Label ID="lblPhone2" runat="server" Text='<%# Eval("EMP_PHONE2") %>' /><telerik:RadTextBox ID="txtEditPhone2" runat="server" Visible="false" Text='<%# Eval("EMP_PHONE2") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EMP_CELL" HeaderText="Cell No"><ItemTemplate><asp:Label ID="lblCell" runat="server" Text='<%# Eval("EMP_CELL") %>' /><telerik:RadTextBox ID="txtEditCell" runat="server" Visible="false" Text='<%# Eval("EMP_CELL") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EMP_EXT" HeaderText="Extension"><ItemTemplate><asp:Label ID="lblExt" runat="server" Text='<%# Eval("EMP_EXT") %>' /><telerik:RadTextBox ID="txtEditExt" runat="server" Visible="false" Text='<%# Eval("EMP_EXT") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditPD" runat="server" CommandName="EditPD" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdatePD" runat="server" CommandName="UpdatePD" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancelPD" runat="server" CommandName="CancelPD" AlternateText="Cancel" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
