<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.WF.NewWorkFlow" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<asp:Label ID="lblWFID" runat="server" />
<asp:Label ID="lblTitle" runat="server" Text="Title" />
<asp:Label ID="Label1" runat="server" Text="Title" />
<asp:TextBox ID="txtWFTitle" runat="server" />
<asp:Label ID="lblDesc" runat="server" Text="Description" />
<asp:Label ID="Label4" runat="server" Text="Description" />
<asp:TextBox ID="txtWFDesc" runat="server" />
<asp:Label ID="lblNoOfStages" runat="server" Text="No. of Stages" />
<asp:Label ID="Label3" runat="server" Text="No. of stages" />
<telerik:RadComboBox ID="ddlNoOfStages" runat="server"><telerik:RadComboBoxItem runat="server" Text="1" Value="1" /><telerik:RadComboBoxItem runat="server" Text="2" Value="2" /><telerik:RadComboBoxItem runat="server" Text="3" Value="3" /><telerik:RadComboBoxItem runat="server" Text="4" Value="4" /><telerik:RadComboBoxItem runat="server" Text="5" Value="5" /></telerik:RadComboBox>
<asp:Label ID="label13" runat="server" Text="Status" />
<asp:Label ID="Label14" runat="server" Text="Status" />
<telerik:RadComboBox ID="ddlStatus" runat="server"><telerik:RadComboBoxItem runat="server" Text="Active" Value="A" /><telerik:RadComboBoxItem runat="server" Text="In-Active" Value="I" /></telerik:RadComboBox>
<asp:Label ID="Label5" runat="server" Text="Admin Email" />
<asp:Label ID="Label6" runat="server" Text="Admin email" />
<asp:TextBox ID="txtAdminEmail" runat="server" />
<asp:Label ID="Label7" runat="server" Text="Email Intimation" />
<asp:Label ID="Label8" runat="server" />
<asp:CheckBox ID="chkEmailIntimation" runat="server" Text="Email intimation" />
<asp:Label ID="lblWFEntity" runat="server" Text="Work Flow Entity" />
<asp:Label ID="Label2" runat="server" Text="Entity" />
<telerik:RadComboBox ID="ddlWFEntity" runat="server"></telerik:RadComboBox>
<asp:RegularExpressionValidator ID="revtxtAdminEmail" runat="server" ControlToValidate="txtAdminEmail" ValidationExpression=".*" />
</asp:Content>
