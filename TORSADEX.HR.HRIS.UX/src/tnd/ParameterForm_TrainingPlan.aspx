<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_TrainingPlan" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<input type="hidden" id="Hcri" runat="server" />
<asp:Label ID="label1" runat="server" Text="Course" />
<telerik:RadComboBox ID="rdc_Course" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblMonth" runat="server" Text="From / To Date" />
<telerik:RadDatePicker ID="rdp_FromDate" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdp_ToDate" runat="server"></telerik:RadDatePicker>
<asp:Button ID="btnView" runat="server" Text="View" OnClick="btnView_Click" />
<asp:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
