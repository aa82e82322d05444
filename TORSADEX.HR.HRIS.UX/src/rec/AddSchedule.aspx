<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.AddSchedule" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Label ID="LblCandidateName" runat="server" /><img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveSchedule" runat="server" Text="Save schedule" OnClick="SaveSchedule_Click" />
<img id="img1" runat="server" />
<asp:LinkButton ID="AddNewSchedule" runat="server" Text="Add new schedule" OnClick="AddNewSchedule_Click" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="Label6" runat="server" Text="Title" />
<telerik:RadTextBox ID="txtSchTitle" runat="server"></telerik:RadTextBox>
<asp:Label ID="LblSchOn" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Schedule on" />
<telerik:RadDateTimePicker ID="ScheduleOn" runat="server"></telerik:RadDateTimePicker>
<asp:Label ID="LblAssessor" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Assessor" />
<telerik:RadComboBox ID="Assessor" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblAssesmentForm" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Assesment form" />
<asp:DropDownList ID="ddl_AssesmentForm" runat="server" />
<asp:Image ID="imgerrorAddSchedule" runat="server" />
<asp:Image ID="imgsuccessAddSchedule" runat="server" />
<asp:Label ID="lblMassageAddSchedle" runat="server" />
<asp:Label ID="ScheduleFlag" runat="server" />
<asp:Label ID="CANID" runat="server" />
<asp:Label ID="SCHID" runat="server" />
<asp:GridView ID="GridView1" runat="server" />
</form></body></html>
