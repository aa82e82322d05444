<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.CourseCalendar" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="divtab" runat="server"><asp:Label ID="lblCrsId" runat="server" /><asp:Label ID="lblTccId" runat="server" /><asp:Label ID="lblTccSeqNo" runat="server" /></div>
<input type="hidden" id="hAddTag" runat="server" />
<asp:Label ID="pagetitle" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="SaveChanges" OnClick="SaveChanges_Click" />
<li id="liback" runat="server"><img id="imgback" runat="server" /></li>
<asp:LinkButton ID="lnkBack" runat="server" Text="lnkBack" OnClick="lnkBack_Click" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="Label8" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="lblVenue" runat="server" />
<asp:Label ID="Label9" runat="server" />
<asp:TextBox ID="TCC_VENUE" runat="server" />
<asp:Label ID="lblInstitute" runat="server" />
<asp:DropDownList ID="IST_ID" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:DropDownList ID="FRE_ID" runat="server" />
<asp:Label ID="Label12" runat="server" />
<asp:RadioButton ID="rdbExternal" runat="server" Text="rdbExternal" OnCheckedChanged="rdbExternal_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rdbInternal" runat="server" Text="rdbInternal" OnCheckedChanged="rdbInternal_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="lblTR" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:DropDownList ID="TR_ID" runat="server" />
<asp:Label ID="lblDuration" runat="server" />
<div id="hrDuration" runat="server"><asp:Label ID="lblFromDate" runat="server" /></div>
<telerik:RadDateTimePicker ID="TCC_FROMDATE" runat="server"></telerik:RadDateTimePicker>
<asp:Label ID="lblToDate" runat="server" />
<telerik:RadDateTimePicker ID="TCC_TODATE" runat="server"></telerik:RadDateTimePicker>
<asp:Label ID="lblRegistration" runat="server" />
<div id="hrRegistration" runat="server"><asp:Label ID="lblLastDate" runat="server" /></div>
<telerik:RadDatePicker ID="TCC_ACTIVE_BEFORE_DATE" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblLanguage" runat="server" />
<asp:Label ID="Label13" runat="server" />
<asp:DropDownList ID="LAN_ID" runat="server" />
<asp:Label ID="lblCourseFree" runat="server" />
<telerik:RadNumericTextBox ID="TCC_COURSEFEE" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label2" runat="server" />
<telerik:RadNumericTextBox ID="TCC_OTHERCOST" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label14" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:TextBox ID="TCC_MIN_SEATS" runat="server" />
<asp:Label ID="lblSeat" runat="server" />
<asp:Label ID="Label17" runat="server" />
<asp:TextBox ID="TCC_MAX_SEATS" runat="server" />
<asp:Label ID="Label4" runat="server" />
<div id="hr2" runat="server"><asp:Label ID="Label5" runat="server" /></div>
<asp:DropDownList ID="ddlAsfForEmployee" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:DropDownList ID="ddlAsfForHR" runat="server" />
</asp:Content>
