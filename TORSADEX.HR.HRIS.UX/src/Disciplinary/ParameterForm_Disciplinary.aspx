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
<asp:LinkButton ID="ViewDisciplinary" runat="server" OnClick="btnView_click" Text="View" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
Type <telerik:RadComboBox ID="rc_DisciplinaryType" runat="server"><telerik:RadComboBoxItem runat="server" Text="Harassment" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Disciplinary Counseling" Value="2" /></telerik:RadComboBox>
<asp:CheckBox ID="chk_SearchByDate" runat="server" Text="Search by date" />
From <telerik:RadDatePicker ID="rdpDate_From" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdpDate_To" runat="server"></telerik:RadDatePicker>
Status <telerik:RadComboBox ID="rc_Status" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Ongoing" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Closed" Value="2" /></telerik:RadComboBox>
Severity <telerik:RadComboBox ID="rc_Severity" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Low" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Moderate" Value="2" /><telerik:RadComboBoxItem runat="server" Text="Severe" Value="3" /></telerik:RadComboBox>
<asp:CheckBox ID="chk_SearchByClosedDate" runat="server" Text="Search by closed date" />
Closed from <telerik:RadDatePicker ID="rdpClosedDate_From" runat="server"></telerik:RadDatePicker>
Closed to <telerik:RadDatePicker ID="rdpClosedDate_To" runat="server"></telerik:RadDatePicker>
Source <telerik:RadComboBox ID="rc_Source" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Email" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Telecom" Value="2" /><telerik:RadComboBoxItem runat="server" Text="Walking" Value="3" /><telerik:RadComboBoxItem runat="server" Text="M&amp;E" Value="4" /><telerik:RadComboBoxItem runat="server" Text="Others" Value="5" /></telerik:RadComboBox>
</asp:Content>
