<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Enrollment" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<input type="hidden" id="HEnrolledTag" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<img id="img3" runat="server" />
<asp:LinkButton ID="btnGenerate" runat="server" Text="Generate" OnClick="btnGenerate_Click" />
<li id="liSave" runat="server"><img id="img4" runat="server" /></li>
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label7" runat="server" Text="Course" />
<telerik:RadComboBox ID="ddlCourse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlcourse_SelectedIndexChanged"></telerik:RadComboBox>
<asp:Label ID="Label8" runat="server" Text="Course Calendar" />
<telerik:RadComboBox ID="ddlCourseCalender" runat="server" OnSelectedIndexChanged="ddlCourseCalender_SelectedIndexChanged" AutoPostBack="true" OnItemDataBound="ddlCourseCalender_ItemDataBound"></telerik:RadComboBox>
<asp:Label ID="Label9" runat="server" Text="Recommendation" />
<telerik:RadComboBox ID="ddlRcomId" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label10" runat="server" Text="Pending" />
<asp:CheckBox ID="chkPending" runat="server" Text="Pending only" />
<asp:Label ID="Label12" runat="server" Text="Specific Field" />
<telerik:RadComboBox ID="ddlSpeciField" runat="server" OnSelectedIndexChanged="ddlSpeciField_SelectedIndexChanged" AutoPostBack="true"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Location" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Department" Value="2" /><telerik:RadComboBoxItem runat="server" Text="Section" Value="3" /><telerik:RadComboBoxItem runat="server" Text="Designation" Value="4" /><telerik:RadComboBoxItem runat="server" Text="Grade" Value="5" /><telerik:RadComboBoxItem runat="server" Text="Employee Type" Value="6" /><telerik:RadComboBoxItem runat="server" Text="Shift" Value="7" /></telerik:RadComboBox>
<asp:Label ID="lblActualDataDdl" runat="server" />
<telerik:RadComboBox ID="ddlActualData" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" Text="Min Seats" />
<asp:TextBox ID="txtMinSeat" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Max Seats" />
<asp:TextBox ID="txtMaxSeat" runat="server" />
<asp:Label ID="Label11" runat="server" Text="Registered" />
<asp:TextBox ID="txtRegistered" runat="server" />
<asp:Label ID="Label3" runat="server" Text="From Date" />
<asp:TextBox ID="txtFromDate" runat="server" />
<asp:Label ID="Label4" runat="server" Text="To Date" />
<asp:TextBox ID="txtToDate" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Institute" />
<asp:TextBox ID="txtInstitute" runat="server" />
<asp:Label ID="Label6" runat="server" Text="Venue" />
<asp:TextBox ID="txtVenue" runat="server" />
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCommand="RadGrid1_ItemCommand" OnItemDataBound="RadGrid1_ItemDataBound"><MasterTableView DataKeyNames="RCOM_ID,SEQ_NO,TCC_ID,EMP_ID"><Columns><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="First Name" /><telerik:GridBoundColumn DataField="EMP_LASTNAME" UniqueName="EMP_LASTNAME" HeaderText="Last Name" /><telerik:GridTemplateColumn UniqueName="TCC_ID" HeaderText="Calendar"><ItemTemplate><asp:Label ID="lblCalenderDesc" runat="server" Text='<%# Eval("TCC_DESCRIPTION") %>' /><telerik:RadComboBox ID="ddlCalendarEdit" runat="server" Visible="false" OnItemDataBound="ddlGenerateEnrollGrid_CourseCalendar_ItemDataBound" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ENR_NO" HeaderText="Enrollment No"><ItemTemplate><asp:Label ID="lblEnrollNo" runat="server" Text='<%# Eval("ENR_NO") %>' /><telerik:RadTextBox ID="txtEnrollNo" runat="server" Visible="false" Text='<%# Eval("ENR_NO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ENR_REMARKS" HeaderText="Remarks"><ItemTemplate><asp:Label ID="lblRemarks" runat="server" Text='<%# Eval("ENR_REMARKS") %>' /><telerik:RadTextBox ID="txtRemarks" runat="server" Visible="false" Text='<%# Eval("ENR_REMARKS") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEditRcom" runat="server" CommandName="EditRcom" AlternateText="EditRcom" /><asp:ImageButton ID="lnkUpdateRcom" runat="server" CommandName="UpdateRcom" AlternateText="UpdateRcom" Visible="false" /><asp:ImageButton ID="lnkCancelRcom" runat="server" CommandName="CancelRcom" AlternateText="CancelRcom" Visible="false" /><asp:ImageButton ID="lnkPendingRcom" runat="server" CommandName="PendingRcom" AlternateText="PendingRcom" /><asp:ImageButton ID="lnkImPendingRcom" runat="server" CommandName="ImPendingRcom" AlternateText="ImPendingRcom" /><asp:ImageButton ID="lnkDeleteRcom" runat="server" CommandName="DeleteRcom" AlternateText="DeleteRcom" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="RCOM_PENDING" UniqueName="RCOM_PENDING" Display="false" /><telerik:GridBoundColumn DataField="RCOM_IMPENDING" UniqueName="RCOM_IMPENDING" Display="false" /><telerik:GridBoundColumn DataField="DuplicateRecord" UniqueName="DuplicateRecord" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="EnrollGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="EnrollGrid_NeedDataSource" OnItemCommand="EnrollGrid_ItemCommand" OnItemDataBound="EnrollGrid_ItemDataBound"><MasterTableView DataKeyNames="ENR_ID,TCC_ID,EMP_ID"><Columns><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="First Name" /><telerik:GridBoundColumn DataField="EMP_LASTNAME" UniqueName="EMP_LASTNAME" HeaderText="Last Name" /><telerik:GridTemplateColumn UniqueName="TCC_ID" HeaderText="Calendar"><ItemTemplate><asp:Label ID="lblCalenderDesc" runat="server" Text='<%# Eval("TCC_DESCRIPTION") %>' /><telerik:RadComboBox ID="ddlEnrollGrid_CourseCalendar" runat="server" Visible="false" OnItemDataBound="ddlEnrollGrid_CourseCalendar_ItemDataBound" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ENR_NO" HeaderText="Enrollment No"><ItemTemplate><asp:Label ID="lblEnrollNo" runat="server" Text='<%# Eval("ENR_NO") %>' /><telerik:RadTextBox ID="txtEnrollNo" runat="server" Visible="false" Text='<%# Eval("ENR_NO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ENR_REMARKS" HeaderText="Remarks"><ItemTemplate><asp:Label ID="lblRemarks" runat="server" Text='<%# Eval("ENR_REMARKS") %>' /><telerik:RadTextBox ID="txtRemarks" runat="server" Visible="false" Text='<%# Eval("ENR_REMARKS") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEditEnroll" runat="server" CommandName="EditEnroll" AlternateText="EditEnroll" /><asp:ImageButton ID="lnkUpdateEnroll" runat="server" CommandName="UpdateEnroll" AlternateText="UpdateEnroll" Visible="false" /><asp:ImageButton ID="lnkCancelEnroll" runat="server" CommandName="CancelEnroll" AlternateText="CancelEnroll" Visible="false" /><asp:ImageButton ID="lnkDeleteEnroll" runat="server" CommandName="DeleteEnroll" AlternateText="DeleteEnroll" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
