<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.ParameterForm_BellCurve" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:LinkButton ID="btn_preview" runat="server" Text="Preview"  OnClick="btn_preview_Click" />
<asp:Panel ID="DepartmentPanel" runat="server" />
<asp:Label ID="lbl_Department" runat="server" Text="Department" />
<telerik:RadComboBox ID="ddl_Department" runat="server"></telerik:RadComboBox>
</asp:Content>
