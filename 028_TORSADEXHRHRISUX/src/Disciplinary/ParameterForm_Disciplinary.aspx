<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_Disciplinary" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="ViewDisciplinary" runat="server" OnClick="btnView_click" Text="ViewDisciplinary" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<telerik:RadComboBox ID="rc_DisciplinaryType" runat="server"><telerik:RadComboBoxItem runat="server" Text="Harassment" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Disciplinary Counseling" Value="2" /></telerik:RadComboBox>
<asp:CheckBox ID="chk_SearchByDate" runat="server" Text="chk_SearchByDate" />
<telerik:RadDatePicker ID="rdpDate_From" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdpDate_To" runat="server"></telerik:RadDatePicker>
<telerik:RadComboBox ID="rc_Status" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="rc_Severity" runat="server"></telerik:RadComboBox>
<asp:CheckBox ID="chk_SearchByClosedDate" runat="server" Text="chk_SearchByClosedDate" />
<telerik:RadDatePicker ID="rdpClosedDate_From" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdpClosedDate_To" runat="server"></telerik:RadDatePicker>
<telerik:RadComboBox ID="rc_Source" runat="server"></telerik:RadComboBox>
</asp:Content>
