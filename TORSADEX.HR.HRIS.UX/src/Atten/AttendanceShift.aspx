<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.AttendanceShift" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="hShiftID" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" OnClick="SaveChanges_Click" Text="Add" />
<img id="img1" runat="server" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label46" runat="server" />
Description <asp:TextBox ID="txt_description" runat="server" />
<asp:Label ID="Label21" runat="server" />
<asp:CheckBox ID="chk_WorkingDay" runat="server" Text="Working Day" />
<telerik:RadTabStrip ID="rdTab_Arrival" runat="server"></telerik:RadTabStrip>
<telerik:RadMultiPage ID="RadMultiPage1" runat="server"></telerik:RadMultiPage>
<telerik:RadPageView ID="rdpv_Properties" runat="server"></telerik:RadPageView>
<asp:Label ID="Label56" runat="server" />
<asp:Label ID="Label57" runat="server" />
Off days <asp:TextBox ID="txt_offdays" runat="server" />
<asp:Label ID="Label58" runat="server" />
<asp:CheckBox ID="chk_saterday" runat="server" Text="Saturday" />
<asp:Label ID="Label59" runat="server" />
<asp:CheckBox ID="chk_sunday" runat="server" Text="Sunday" />
<asp:Label ID="Label60" runat="server" />
<asp:CheckBox ID="chk_monday" runat="server" Text="Monday" />
<asp:Label ID="Label61" runat="server" />
<asp:CheckBox ID="chk_Tuesday" runat="server" Text="Tuesday" />
<asp:Label ID="Label62" runat="server" />
<asp:CheckBox ID="chk_Wednesday" runat="server" Text="Wednesday" />
<asp:Label ID="Label63" runat="server" />
<asp:CheckBox ID="chk_Thursday" runat="server" Text="Thursday" />
<asp:Label ID="Label64" runat="server" />
<asp:CheckBox ID="chk_Friday" runat="server" Text="Friday" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label13" runat="server" />
Start time <telerik:RadTimePicker ID="rtp_TimeStart" runat="server"></telerik:RadTimePicker>
<asp:Label ID="Label3" runat="server" />
Early in <telerik:RadTimePicker ID="rtp_TimeEarlyIn" runat="server"></telerik:RadTimePicker>
<asp:Label ID="Label4" runat="server" />
Late in <telerik:RadTimePicker ID="rtp_TimeLateIn" runat="server"></telerik:RadTimePicker>
<asp:Label ID="Label5" runat="server" />
Working hours <telerik:RadNumericTextBox ID="txt_WorkingHours" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label6" runat="server" />
End time <telerik:RadTimePicker ID="rtp_TimeEnd" runat="server"></telerik:RadTimePicker>
<asp:Label ID="Label7" runat="server" />
Early out <telerik:RadTimePicker ID="rtp_TimeEarlyOut" runat="server"></telerik:RadTimePicker>
<asp:Label ID="Label8" runat="server" />
Late out <telerik:RadTimePicker ID="rtp_TimeLateOut" runat="server"></telerik:RadTimePicker>
<asp:CheckBox ID="chk_HalfDayTiming" runat="server" Text="Half Day Timing" />
<asp:Label ID="Label9" runat="server" />
<asp:Label ID="Label47" runat="server" />
Half day in <telerik:RadTimePicker ID="rtp_TimeHalfDayIn" runat="server"></telerik:RadTimePicker>
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label48" runat="server" />
Half day out <telerik:RadTimePicker ID="rtp_TimeHalfDayOut" runat="server"></telerik:RadTimePicker>
<asp:Label ID="Label11" runat="server" />
Minimum half day <telerik:RadNumericTextBox ID="txt_MinHalfDay" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label12" runat="server" />
Maximum half day <telerik:RadNumericTextBox ID="txt_MaxHalfDay" runat="server"></telerik:RadNumericTextBox>
<asp:CheckBox ID="chk_BreakTime" runat="server" Text="Break Time" />
<asp:Label ID="Label14" runat="server" />
<asp:Label ID="Label49" runat="server" />
Break start <telerik:RadTimePicker ID="rtp_TimeBreakStart" runat="server"></telerik:RadTimePicker>
<asp:Label ID="Label15" runat="server" />
<asp:Label ID="Label50" runat="server" />
Break end <telerik:RadTimePicker ID="rtp_TimeBreakEnd" runat="server"></telerik:RadTimePicker>
<asp:Label ID="Label16" runat="server" />
Maximum break <telerik:RadNumericTextBox ID="txt_MaxBreakLimit" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label17" runat="server" />
<asp:CheckBox ID="chk_Deductable" runat="server" Text="Deductible" />
<asp:CheckBox ID="chk_OverTime" runat="server" Text="Overtime" />
<asp:Label ID="Label18" runat="server" />
<asp:Label ID="Label51" runat="server" />
Overtime start <telerik:RadTimePicker ID="rtp_TimeOverTimeStart" runat="server"></telerik:RadTimePicker>
<asp:Label ID="Label19" runat="server" />
<asp:Label ID="Label52" runat="server" />
Overtime end <telerik:RadTimePicker ID="rtp_TimeOverTimeEnd" runat="server"></telerik:RadTimePicker>
<asp:Label ID="Label20" runat="server" />
<asp:Label ID="Label53" runat="server" />
General overtime type <asp:DropDownList ID="ddl_GeneralOTType" runat="server" />
<asp:Label ID="Label22" runat="server" />
<asp:Label ID="Label54" runat="server" />
Gazetted holiday overtime type <asp:DropDownList ID="ddl_GazettedOTType" runat="server" />
<asp:Label ID="Label23" runat="server" />
<asp:Label ID="Label55" runat="server" />
Off days overtime type <asp:DropDownList ID="ddl_OffDaysOTType" runat="server" />
<asp:Label ID="Label24" runat="server" />
<asp:CheckBox ID="chk_ChangeDate" runat="server" Text="Change Date" />
<asp:Label ID="Label25" runat="server" />
<asp:CheckBox ID="chk_Rotation" runat="server" Text="Rotation" />
<asp:Label ID="Label26" runat="server" />
Rotation sequence <telerik:RadNumericTextBox ID="txt_RotationSequence" runat="server"></telerik:RadNumericTextBox>
<telerik:RadPageView ID="rdpv_Policy" runat="server"></telerik:RadPageView>
<asp:Label ID="Label27" runat="server" />
Late grace (minutes) <telerik:RadNumericTextBox ID="txt_LateGace" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label29" runat="server" />
No. of lates <telerik:RadNumericTextBox ID="txt_No_Of_Lates" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label30" runat="server" />
Leaves for lates <telerik:RadNumericTextBox ID="txt_LateLeaves" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label31" runat="server" />
Late leave type <asp:DropDownList ID="ddl_LateLeaveType" runat="server" />
<asp:Label ID="Label32" runat="server" />
Default late leave type <asp:DropDownList ID="ddl_DefaultLateType" runat="server" />
<asp:Label ID="Label33" runat="server" />
Consecutive months <asp:DropDownList ID="ddl_ConsecativeMonth_Late" runat="server" />
<asp:Label ID="Label28" runat="server" />
Early grace (minutes) <telerik:RadNumericTextBox ID="txt_EarlyGrace" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label34" runat="server" />
No. of early outs <telerik:RadNumericTextBox ID="txt_No_Of_Early" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label35" runat="server" />
Leaves for early outs <telerik:RadNumericTextBox ID="txt_EarlyLeaves" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label36" runat="server" />
Early leave type <asp:DropDownList ID="ddl_EarlyLeave" runat="server" />
<asp:Label ID="Label37" runat="server" />
Default early leave type <asp:DropDownList ID="ddl_DefaultEarlyType" runat="server" />
<asp:Label ID="Label38" runat="server" />
Consecutive months <asp:DropDownList ID="ddl_ConsecativeMonth_Early" runat="server" />
<asp:Label ID="Label39" runat="server" />
Half day grace (minutes) <telerik:RadNumericTextBox ID="txt_Half_Grace" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label40" runat="server" />
No. of half days <telerik:RadNumericTextBox ID="txt_No_Of_Half" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label41" runat="server" />
Leaves for half days <telerik:RadNumericTextBox ID="txt_HalfLeave" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label42" runat="server" />
Half day leave type <asp:DropDownList ID="ddl_HalfLeaveType" runat="server" />
<asp:Label ID="Label43" runat="server" />
Default half day leave type <asp:DropDownList ID="ddl_DefaultHalfLeave" runat="server" />
<asp:Label ID="Label44" runat="server" />
Consecutive months <asp:DropDownList ID="ddl_ConsecativeMonth_Half" runat="server" />
<asp:Label ID="Label45" runat="server" />
Minimum overtime (minutes) <telerik:RadNumericTextBox ID="txt_MinOTMinutes" runat="server"></telerik:RadNumericTextBox>
</asp:Content>
