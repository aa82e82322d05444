<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.CourseCalendar" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="divtab" runat="server"><asp:Label ID="lblCrsId" runat="server" /><asp:Label ID="lblTccId" runat="server" /><asp:Label ID="lblTccSeqNo" runat="server" /></div>
<input type="hidden" id="hAddTag" runat="server" />
<asp:Label ID="pagetitle" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Add" OnClick="SaveChanges_Click" />
<li id="liback" runat="server"><img id="imgback" runat="server" /></li>
<asp:LinkButton ID="lnkBack" runat="server" Text="Back" OnClick="lnkBack_Click" />
<asp:Label ID="Label6" runat="server" Text="Description" />
<asp:Label ID="Label8" runat="server" Text="Description" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="lblVenue" runat="server" Text="Venue" />
<asp:Label ID="Label9" runat="server" Text="Venue" />
<asp:TextBox ID="TCC_VENUE" runat="server" />
<asp:Label ID="lblInstitute" runat="server" Text="Institute" />
<asp:DropDownList ID="IST_ID" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Frequency" />
<asp:Label ID="Label11" runat="server" Text="Frequency" />
<asp:DropDownList ID="FRE_ID" runat="server" />
<asp:Label ID="Label12" runat="server" Text="Trainer" />
<asp:RadioButton ID="rdbExternal" runat="server" GroupName="Trainer" Text="External" OnCheckedChanged="rdbExternal_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rdbInternal" runat="server" GroupName="Trainer" Text="Internal" OnCheckedChanged="rdbInternal_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="lblTR" runat="server" Text="Training Resource" />
<asp:Label ID="Label10" runat="server" Text="Trainer" />
<asp:DropDownList ID="TR_ID" runat="server" />
<asp:Label ID="lblDuration" runat="server" />
<div id="hrDuration" runat="server"><asp:Label ID="lblFromDate" runat="server" Text="From" /></div>
<telerik:RadDateTimePicker ID="TCC_FROMDATE" runat="server"></telerik:RadDateTimePicker>
<asp:Label ID="lblToDate" runat="server" Text="To" />
<telerik:RadDateTimePicker ID="TCC_TODATE" runat="server"></telerik:RadDateTimePicker>
<asp:Label ID="lblRegistration" runat="server" />
<div id="hrRegistration" runat="server"><asp:Label ID="lblLastDate" runat="server" Text="Registration Last Date" /></div>
<telerik:RadDatePicker ID="TCC_ACTIVE_BEFORE_DATE" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblLanguage" runat="server" Text="Language" />
<asp:Label ID="Label13" runat="server" Text="Language" />
<asp:DropDownList ID="LAN_ID" runat="server" />
<asp:Label ID="lblCourseFree" runat="server" Text="Course Fee" />
<telerik:RadNumericTextBox ID="TCC_COURSEFEE" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label2" runat="server" Text="Other Cost" />
<telerik:RadNumericTextBox ID="TCC_OTHERCOST" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label14" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Min Seats" />
<asp:TextBox ID="TCC_MIN_SEATS" runat="server" />
<asp:Label ID="lblSeat" runat="server" Text="Max Seats" />
<asp:Label ID="Label17" runat="server" Text="Maximum seats" />
<asp:TextBox ID="TCC_MAX_SEATS" runat="server" />
<asp:Label ID="Label4" runat="server" />
<div id="hr2" runat="server"><asp:Label ID="Label5" runat="server" Text="Evaluation Form for Employee" /></div>
<asp:DropDownList ID="ddlAsfForEmployee" runat="server" />
<asp:Label ID="Label7" runat="server" Text="Evaluation Form for HR" />
<asp:DropDownList ID="ddlAsfForHR" runat="server" />
</asp:Content>
