<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/ReportsArea.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_HiringRequest" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder_Reports" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="lblHiringRequest" runat="server" />
Hiring request <telerik:RadComboBox ID="rdc_Request" runat="server"></telerik:RadComboBox>
<asp:Button ID="btnView" runat="server" Text="View" OnClick="openHiringRequest" />
<asp:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
