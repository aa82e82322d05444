<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.CostOfTraining" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// An enrolment's Add Cost button (RadGrid1_ItemDataBound) calls this: the page's tool tip (rdtpRemove) is shown.
function ShowRemoveToolTip(id) { document.getElementById('ctl00_ContentPlaceHolder1_rdtpRemove').style.display = 'block'; }
</script>
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<div id="rightContainer" runat="server"></div>
<input type="hidden" id="rowcount" runat="server" />
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="CostoftrainingID" runat="server" />
<asp:Label ID="EnrollNo" runat="server" />
<asp:Label ID="TCCSeq" runat="server" />
<asp:Label ID="EmpId" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveCostOfTraining" runat="server" Text="Save" OnClick="UpdateEnrollment_Click" />
Course <asp:DropDownList ID="ddlCourses" runat="server" OnSelectedIndexChanged="ddlCourses_SelectedIndexChanged" AutoPostBack="true" />
Institute <asp:DropDownList ID="ddlInstitute" runat="server" OnSelectedIndexChanged="ddlInstitute_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Text="Please Select" Value="0" /></asp:DropDownList>
Available seats <asp:TextBox ID="txtAvailSeats" runat="server" />
Registered <asp:TextBox ID="txtRegistered" runat="server" />
<asp:Label ID="lblExpected" runat="server" Text="Expected cost" />
<asp:TextBox ID="lblExpectedCost" runat="server" />
From <telerik:RadDateTimePicker ID="rdp_CourseOfferingDate" runat="server"></telerik:RadDateTimePicker>
To <telerik:RadDateTimePicker ID="rdp_CourseOfferingDateTo" runat="server"></telerik:RadDateTimePicker>
<asp:UpdatePanel ID="Uppopup" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<%-- RadGrid1: the code reads the enrollment id (cell 2), employee id (cell 3) and calendar sequence (cell 11) by position. --%>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnDataBound="RadGrid1_DataBound" OnItemDataBound="RadGrid1_ItemDataBound" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource"><Columns><telerik:GridTemplateColumn UniqueName="Absent" HeaderText="Absent"><ItemTemplate><asp:CheckBox ID="chkStatus" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Reason" HeaderText="Reason"><ItemTemplate><telerik:RadTextBox ID="txtReason" runat="server" Text='<%# Eval("EENR_ABSENTREASON") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EENR_ID" UniqueName="EENR_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="EENR_NO" UniqueName="EENR_NO" HeaderText="Enrollment No." /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="Employee" /><telerik:GridBoundColumn DataField="DPT_TITLE" UniqueName="DPT_TITLE" HeaderText="Department" /><telerik:GridBoundColumn DataField="CRS_TITLE" UniqueName="CRS_TITLE" HeaderText="Course" /><telerik:GridBoundColumn DataField="EENR_ISPRESENT" UniqueName="EENR_ISPRESENT" HeaderText="Present" /><telerik:GridBoundColumn DataField="TotalCost" UniqueName="TotalCost" HeaderText="Total Cost" /><telerik:GridTemplateColumn UniqueName="AddCost"><ItemTemplate><asp:ImageButton ID="lnkAddCost" runat="server" CommandName="AddCost" AlternateText="Add Cost" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="TCC_SEQ_NO" UniqueName="TCC_SEQ_NO" Display="false" /></Columns></telerik:RadGrid>
<telerik:RadToolTip ID="rdtpRemove" runat="server"></telerik:RadToolTip>
<asp:Label ID="LblCostDetail" runat="server" Text="Cost detail" />
<telerik:RadComboBox ID="rdcId" runat="server"></telerik:RadComboBox>
<asp:UpdatePanel ID="up1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="gvCostDetail" runat="server" OnDeleteCommand="gvCostDetail_DeleteCommand" OnUpdateCommand="gvCostDetail_UpdateCommand" OnNeedDataSource="gvCostDetail_NeedDataSource" OnItemDataBound="gvCostDetail_ItemDataBound" OnItemCommand="gvCostDetail_ItemCommand" AutoGenerateColumns="false" ShowFooter="true"><MasterTableView DataKeyNames="COT_ID,CRS_ID,TCC_SEQ_NO,TCH_ID" AutoGenerateColumns="false" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="TCH_TITLE" HeaderText="Cost head"><ItemTemplate><asp:Label ID="lblCostHead" runat="server" Text='<%# Eval("TCH_TITLE") %>' /></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlCostHeadEdit" runat="server"></asp:DropDownList></EditItemTemplate><FooterTemplate><asp:DropDownList ID="ddlCostHeadAdd" runat="server"></asp:DropDownList></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TCH_COST" HeaderText="Cost"><ItemTemplate><asp:Label ID="lblCost" runat="server" Text='<%# Eval("TCH_COST") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtCostEdit" runat="server" Text='<%# Eval("TCH_COST") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtCostAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Command" HeaderText="Action"><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate><EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Save" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAdd" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
