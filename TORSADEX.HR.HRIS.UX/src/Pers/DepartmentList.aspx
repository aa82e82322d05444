<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Pers.DepartmentList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HId" runat="server" />
<input type="hidden" id="HAutoCode" runat="server" />
<input type="hidden" id="HEnabledCodeTextBox" runat="server" />
<input type="hidden" id="HPrefixLength" runat="server" />
<input type="hidden" id="HCodePrefix" runat="server" />
<asp:Label ID="lbl_Department" runat="server" />
<asp:Label ID="Lbl" runat="server" Text="Department" />
<telerik:RadComboBox ID="ddlDepartment" runat="server"></telerik:RadComboBox>
<telerik:RadButton ID="rdbtnSubmitt" runat="server" Text="Submit" OnClick="rdbtnSubmitt_Click"></telerik:RadButton>
</asp:Content>
