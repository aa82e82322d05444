<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.EmployeeEnrollment" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// Select Employees (Page_Load) calls this: the page's tool tip (rdtpRemove) is shown.
function ShowRemoveToolTip(id) { document.getElementById('ctl00_ContentPlaceHolder1_rdtpRemove').style.display = 'block'; }
</script>
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="pagetitle" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:LinkButton ID="btnSelectEmployee" runat="server" Text="Select Employees" OnClick="btnSelectEmployee_Click" />
Course <telerik:RadComboBox ID="ddlCourses" runat="server" OnSelectedIndexChanged="ddlCourses_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" Text="Institute" />
<telerik:RadComboBox ID="ddlInstitute" runat="server" OnSelectedIndexChanged="ddlInstitute_SelectedIndexChanged" AutoPostBack="true"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /></telerik:RadComboBox>
Available seats <asp:TextBox ID="txtAvailSeats" runat="server" />
Registered <asp:TextBox ID="txtRegistered" runat="server" />
Offered from <telerik:RadDateTimePicker ID="rdp_CourseOfferingDate" runat="server"></telerik:RadDateTimePicker>
to <telerik:RadDateTimePicker ID="rdp_CourseOfferingDateTo" runat="server"></telerik:RadDateTimePicker>
<asp:UpdatePanel ID="panelEnroll" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="RadGrid1" AutoGenerateColumns="false" runat="server" OnNeedDataSource="RadGrid1_NeedDataSource" OnDeleteCommand="RadGrid_DeleteRecord"><MasterTableView DataKeyNames="EENR_ID"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn UniqueName="Delete" /><telerik:GridBoundColumn DataField="EENR_ID" UniqueName="EENR_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="First Name" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="DPT_ID" UniqueName="DPT_ID" Display="false" /><telerik:GridBoundColumn DataField="DPT_TITLE" UniqueName="DPT_TITLE" HeaderText="Department" /><telerik:GridBoundColumn DataField="EENR_NO" UniqueName="EENR_NO" HeaderText="Enrollment No" /><telerik:GridBoundColumn DataField="CRS_ID" UniqueName="CRS_ID" Display="false" /><telerik:GridBoundColumn DataField="CRS_TITLE" UniqueName="CRS_TITLE" HeaderText="Course" /><telerik:GridBoundColumn DataField="EENR_EXPDATE" UniqueName="EENR_EXPDATE" HeaderText="Expiry Date" /><telerik:GridBoundColumn DataField="TCC_SEQ_NO" UniqueName="TCC_SEQ_NO" Display="false" /><telerik:GridBoundColumn DataField="EENR_ISPRESENT" UniqueName="EENR_ISPRESENT" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadToolTip ID="rdtpRemove" runat="server"></telerik:RadToolTip>
<asp:UpdatePanel ID="EnrollPanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveEmployeeEnrollment_Click" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="SearchPending" runat="server" Text="Search Pending" OnClick="SearchPending_Click" />
<asp:Label ID="lblRecomEmp" runat="server" Text="Course" />
<asp:DropDownList ID="ddlRecomCourse" runat="server" />
Functional area <asp:DropDownList ID="ddlRecomFunctional" runat="server" />
<telerik:RadGrid ID="EnrollGrid" AutoGenerateColumns="false" runat="server" OnNeedDataSource="EnrollGrid_NeedDataSource" OnDataBound="EnrollGrid_DataBound"><MasterTableView DataKeyNames="TR_ID"><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkStatus" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EnrollNo"><ItemTemplate><telerik:RadTextBox ID="txtEnrollNo" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="TR_CODE" UniqueName="TR_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="First Name" /><telerik:GridBoundColumn DataField="CRS_ID" UniqueName="CRS_ID" Display="false" /><telerik:GridBoundColumn DataField="CRS_TITLE" UniqueName="CRS_TITLE" HeaderText="Course" /><telerik:GridBoundColumn DataField="FNA_ID" UniqueName="FNA_ID" Display="false" /><telerik:GridBoundColumn DataField="DPT_ID" UniqueName="DPT_ID" Display="false" /><telerik:GridBoundColumn DataField="FNA_TITLE" UniqueName="FNA_TITLE" HeaderText="Functional Area" /><telerik:GridBoundColumn DataField="DPT_TITLE" UniqueName="DPT_TITLE" HeaderText="Department" /><telerik:GridBoundColumn UniqueName="Filler1" Display="false" /><telerik:GridBoundColumn UniqueName="Filler2" Display="false" /><telerik:GridBoundColumn DataField="TR_ID" UniqueName="TR_ID" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
