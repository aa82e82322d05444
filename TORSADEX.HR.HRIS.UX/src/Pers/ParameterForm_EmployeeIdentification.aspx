<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_EmployeeIdentification" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="SearchEmployee" runat="server" Text="Search" OnClick="SearchEmployee_Click" />
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Code" />
<asp:TextBox ID="txt_EMPCode" runat="server" />
<asp:Label ID="lblEmployee" runat="server" Text="First name" />
<asp:TextBox ID="txt_firstName" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Last name" />
<asp:TextBox ID="txt_LastName" runat="server" />
<asp:Label ID="lblErrorMsg" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource"><MasterTableView DataKeyNames="EMP_ID"><Columns><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="First Name" /><telerik:GridBoundColumn DataField="EMP_LASTNAME" UniqueName="EMP_LASTNAME" HeaderText="Last Name" /><telerik:GridTemplateColumn UniqueName="Preview"><ItemTemplate><asp:Button ID="Button1" runat="server" Text="Preview" OnCommand="Button1_Command" CommandArgument='<%# Container.ItemIndex %>' /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
