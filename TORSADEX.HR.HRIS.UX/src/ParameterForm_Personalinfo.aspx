<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/ReportsArea.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_Personalinfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder_Reports" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
