<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.RequestTracking" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblWF" runat="server" />
<asp:Label ID="lblCurrentStage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="NewRequest" runat="server" Text="New request" OnClick="NewRequest_Click" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" OnClick="Search_Click" Text="Search" />
<asp:Label ID="lbl_RequestID" runat="server" Text="Request ID" />
<telerik:RadNumericTextBox ID="TXT_REQID" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_Location" runat="server" Text="Location" />
<telerik:RadComboBox ID="ddlLocation" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Section" runat="server" Text="Section" />
<telerik:RadComboBox ID="ddlSection" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_EmployeeType" runat="server" Text="Employee type" />
<telerik:RadComboBox ID="ddlEmployeeType" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Department" runat="server" Text="Department" />
<telerik:RadComboBox ID="ddlDepartment" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_JobDescription" runat="server" Text="Job description" />
<telerik:RadComboBox ID="ddlJobPosition" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_RequestStatus" runat="server" Text="Request status" />
<telerik:RadComboBox ID="ddlRequestStatus" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="-1" /><telerik:RadComboBoxItem runat="server" Text="Drafted" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Submitted" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Hold" Value="2" /><telerik:RadComboBoxItem runat="server" Text="Approved" Value="3" /><telerik:RadComboBoxItem runat="server" Text="Rejected" Value="4" /><telerik:RadComboBoxItem runat="server" Text="Return" Value="5" /><telerik:RadComboBoxItem runat="server" Text="Published" Value="7" /><telerik:RadComboBoxItem runat="server" Text="Closed (hired)" Value="8" /><telerik:RadComboBoxItem runat="server" Text="Closed (not hired)" Value="9" /></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" />
<asp:CheckBox ID="chkMyActions" runat="server" Text="My actions" />
<table><tr id="trMyActions" runat="server"><td></td></tr></table>
<asp:Label ID="Label3" runat="server" />
<asp:RadioButton ID="rdbMyCurrent" runat="server" Text="My current" />
<asp:RadioButton ID="rdbMyHistory" runat="server" Text="My history" />
<asp:Label ID="Label4" runat="server" Text="Action date form" />
<telerik:RadDatePicker ID="rdpActionDateForm" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdpActionDateTo" runat="server"></telerik:RadDatePicker>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" AutoGenerateColumns="false" runat="server" OnNeedDataSource="RadGrid1_NeedDataSource" OnDeleteCommand="RadGrid_DeleteRecord" OnItemDataBound="HiringRequestOnItemDataBound"><MasterTableView DataKeyNames="REQ_ID"><Columns><telerik:GridBoundColumn UniqueName="REQ_ID" DataField="REQ_ID" HeaderText="Request No" /><telerik:GridBoundColumn UniqueName="JD_TITLE" DataField="JD_TITLE" HeaderText="Job" /><telerik:GridBoundColumn UniqueName="DPT_TITLE" DataField="DPT_TITLE" HeaderText="Department" /><telerik:GridBoundColumn UniqueName="SEC_TITLE" DataField="SEC_TITLE" HeaderText="Section" /><telerik:GridBoundColumn UniqueName="EMT_TITLE" DataField="EMT_TITLE" HeaderText="Employee Type" /><telerik:GridBoundColumn UniqueName="REQ_JOBS" DataField="REQ_JOBS" HeaderText="Positions" /><telerik:GridBoundColumn UniqueName="ACTION" DataField="ACTION" HeaderText="Status" /><telerik:GridBoundColumn UniqueName="REQ_STATUS" DataField="REQ_STATUS" HeaderText="Status" Display="false" /><telerik:GridBoundColumn UniqueName="TotalApp" DataField="TotalApp" HeaderText="Applicants" /><telerik:GridBoundColumn UniqueName="TotalHired" DataField="TotalHired" HeaderText="Hired" /><telerik:GridBoundColumn UniqueName="DUEDAYS" DataField="DUEDAYS" HeaderText="Due Days" /><telerik:GridBoundColumn UniqueName="OVERDAYS" DataField="OVERDAYS" HeaderText="Over Days" /><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" AlternateText="Edit" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridButtonColumn UniqueName="Delete" CommandName="Delete" Text="Delete" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
