<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_DptWiseTrainingProgram" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<input type="hidden" id="Hcri" runat="server" />
<asp:Label ID="label6" runat="server" Text="Department from" />
<telerik:RadComboBox ID="rdc_DptFrom" runat="server"></telerik:RadComboBox>
<asp:Label ID="label7" runat="server" Text="to" />
<telerik:RadComboBox ID="rdc_DptTo" runat="server"></telerik:RadComboBox>
<asp:Label ID="label4" runat="server" Text="Location from" />
<telerik:RadComboBox ID="rdc_LocationFrom" runat="server"></telerik:RadComboBox>
<asp:Label ID="label5" runat="server" Text="to" />
<telerik:RadComboBox ID="rdc_LocationTo" runat="server"></telerik:RadComboBox>
<asp:Label ID="label1" runat="server" Text="Course" />
<telerik:RadComboBox ID="rdc_Course" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdc_Course_SelectedIndexChanged"></telerik:RadComboBox>
<asp:Label ID="label2" runat="server" Text="Course calendar" />
<telerik:RadComboBox ID="rdc_CourseCalender" runat="server" OnItemDataBound="rdc_CourseCalender_ItemDataBound"></telerik:RadComboBox>
<asp:Label ID="label3" runat="server" Text="Year" />
<telerik:RadComboBox ID="rdc_Year" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdc_Year_SelectedIndexChanged"><Items><telerik:RadComboBoxItem Text="All" Value="0" /><telerik:RadComboBoxItem Text="2020" Value="2020" /><telerik:RadComboBoxItem Text="2021" Value="2021" /><telerik:RadComboBoxItem Text="2022" Value="2022" /><telerik:RadComboBoxItem Text="2023" Value="2023" /><telerik:RadComboBoxItem Text="2024" Value="2024" /><telerik:RadComboBoxItem Text="2025" Value="2025" /><telerik:RadComboBoxItem Text="2026" Value="2026" /><telerik:RadComboBoxItem Text="2027" Value="2027" /><telerik:RadComboBoxItem Text="2028" Value="2028" /><telerik:RadComboBoxItem Text="2029" Value="2029" /><telerik:RadComboBoxItem Text="2030" Value="2030" /></Items></telerik:RadComboBox>
<asp:Label ID="lbldate" runat="server" />
From <telerik:RadDatePicker ID="rdp_FromDate" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdp_ToDate" runat="server"></telerik:RadDatePicker>
<asp:Button ID="btnView" runat="server" Text="View" OnClick="btnView_Click" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
