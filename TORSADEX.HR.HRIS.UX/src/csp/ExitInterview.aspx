<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.csp.ExitInterview" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="SaveInProgress" runat="server" />
<telerik:RadGrid ID="gvWF" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gvWF_NeedDataSource" OnItemDataBound="gvWF_ItemDataBound"><MasterTableView DataKeyNames="Emp_ID"></MasterTableView><Columns><telerik:GridBoundColumn DataField="Emp_Code" UniqueName="Emp_Code" HeaderText="Code" /><telerik:GridBoundColumn DataField="Emp_Name" UniqueName="Emp_Name" HeaderText="Name" /><telerik:GridBoundColumn DataField="Emp_Designation" UniqueName="Emp_Designation" HeaderText="Designation" /><telerik:GridBoundColumn DataField="Emp_Department" UniqueName="Emp_Department" HeaderText="Department" /><telerik:GridBoundColumn DataField="Emp_PersonalEmail" UniqueName="Emp_PersonalEmail" HeaderText="E-mail" /><telerik:GridBoundColumn DataField="ExtCreatedwhen" UniqueName="ExtCreatedwhen" HeaderText="Sent On" /><telerik:GridTemplateColumn UniqueName="Actions"><ItemTemplate><asp:Button ID="ActionButton" runat="server" CommandArgument='<%# Eval("Emp_Code") %>' OnClick="ActionButton_Click" /><asp:Button ID="ViewButton" runat="server" Text="View" CommandArgument='<%# Eval("Emp_ID") %>' OnClick="ViewButton_Click" /><asp:Button ID="DeleteButton" runat="server" Text="Delete" CommandArgument='<%# Eval("Emp_ID") %>' OnClick="DeleteButton_Click" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
Employee <telerik:RadComboBox ID="txt_CardNo" runat="server" AllowCustomText="true" AutoPostBack="true" OnSelectedIndexChanged="txt_CardNo_SelectedIndexChanged"></telerik:RadComboBox>
Employee Id <asp:TextBox ID="txt_EmpId" runat="server" />
Employee Name <asp:TextBox ID="txt_EmpName" runat="server" />
Designation <asp:TextBox ID="txt_Designation" runat="server" />
Department <asp:TextBox ID="txt_Department" runat="server" />
Email Address <asp:TextBox ID="txt_EmailAddress" runat="server" />
Joining Date <telerik:RadDatePicker ID="rdpEmpJoiningDate" runat="server"></telerik:RadDatePicker>
Resignation Date <telerik:RadDatePicker ID="Rdp_ResignationDate" runat="server"></telerik:RadDatePicker>
Last Working Day <telerik:RadDatePicker ID="Rdp_LastWorkingDay" runat="server"></telerik:RadDatePicker>
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
</asp:Content>
