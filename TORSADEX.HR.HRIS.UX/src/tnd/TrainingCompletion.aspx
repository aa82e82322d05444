<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.TrainingCompletion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<div id="rightContainer" runat="server"></div>
<input type="hidden" id="rowcount" runat="server" />
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HCLPID" runat="server" />
<input type="hidden" id="HCLYID" runat="server" />
<input type="hidden" id="HtotalUtilized" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnUpdateEnrollment" runat="server" Text="Update Enrollment" OnClick="btnUpdateEnrollment_Click" />
Course <telerik:RadComboBox ID="ddlCourse" runat="server" OnSelectedIndexChanged="ddlcourse_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
Course Calendar <telerik:RadComboBox ID="ddlCourseCalender" runat="server" OnSelectedIndexChanged="ddlCourseCalender_SelectedIndexChanged" AutoPostBack="true" OnItemDataBound="ddlCourseCalender_ItemDataBound"></telerik:RadComboBox>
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
<asp:UpdatePanel ID="Uppopup" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="RadGrid1" AutoGenerateColumns="false" runat="server" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource"><MasterTableView><Columns><telerik:GridBoundColumn UniqueName="ExpandColumn" Display="false" /><telerik:GridBoundColumn UniqueName="RowIndicator" Display="false" /><telerik:GridBoundColumn UniqueName="ENR_ID" DataField="ENR_ID" Display="false" /><telerik:GridBoundColumn UniqueName="TCC_ID" DataField="TCC_ID" Display="false" /><telerik:GridBoundColumn UniqueName="EMP_ID" DataField="EMP_ID" Display="false" /><telerik:GridBoundColumn UniqueName="ENR_NO" DataField="ENR_NO" HeaderText="Enrollment No" /><telerik:GridBoundColumn UniqueName="EMP_CODE" DataField="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn UniqueName="EMP_FIRSTNAME" DataField="EMP_FIRSTNAME" HeaderText="Employee" /><telerik:GridBoundColumn UniqueName="DPT_TITLE" DataField="DPT_TITLE" HeaderText="Department" /><telerik:GridTemplateColumn UniqueName="Absent" HeaderText="Absent"><ItemTemplate><asp:CheckBox ID="chkStatus" runat="server" Checked='<%# Convert.ToString(Eval("ENR_ISPRESENT")) == "0" %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Reason" HeaderText="Reason"><ItemTemplate><telerik:RadTextBox ID="txtReason" runat="server" Text='<%# Eval("ENR_ABSENT_REASON") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn UniqueName="TotalCost" DataField="TotalCost" HeaderText="Total Cost" /><telerik:GridButtonColumn UniqueName="AddCost" CommandName="AddCost" Text="Add Cost" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Panel ID="PrePopup" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="LblCostDetail" runat="server" />
<asp:Label ID="lblEmpName" runat="server" />
<asp:ImageButton ID="btnOk" runat="server" AlternateText="OK" />
<asp:UpdatePanel ID="up1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerrorCost" runat="server" />
<asp:Image ID="imgsuccessCost" runat="server" />
<asp:Label ID="lblMessageCost" runat="server" />
<input type="hidden" id="hEnrId" runat="server" />
<input type="hidden" id="hTccId" runat="server" />
<input type="hidden" id="hEmpId" runat="server" />
<asp:LinkButton ID="btnAddCost" runat="server" Text="Add Cost" OnClick="btnAddCost_Click" />
<telerik:RadGrid ID="gvCostDetail" AutoGenerateColumns="false" runat="server" OnNeedDataSource="gvCostDetail_NeedDataSource" ShowFooter="true"><MasterTableView><Columns><telerik:GridBoundColumn UniqueName="ExpandColumn" Display="false" /><telerik:GridBoundColumn UniqueName="RowIndicator" Display="false" /><telerik:GridBoundColumn UniqueName="TCH_ID" DataField="TCH_ID" Display="false" /><telerik:GridBoundColumn UniqueName="TCH_TITLE" DataField="TCH_TITLE" HeaderText="Cost Head" /><telerik:GridTemplateColumn UniqueName="COT_COST" HeaderText="Cost"><ItemTemplate><telerik:RadNumericTextBox ID="txtCost" runat="server" Text='<%# Eval("COT_COST") %>' /></ItemTemplate><FooterTemplate><asp:Label ID="lblTotalCost" runat="server" Text="0.00" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn UniqueName="COT_ID" DataField="COT_ID" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Button ID="btnModelPopup" runat="server" Text="Select Actor" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupEnrollment" runat="server" TargetControlID="txtVenue" />
</asp:Content>
