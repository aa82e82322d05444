<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.DataSyncVerification" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="ACG_ID" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HId" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="lnkbtnSearch" runat="server" Text="Search" OnClick="lnkbtnSearch_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblcode" runat="server" Text="Code" />
<asp:TextBox ID="txtEmpCode" runat="server" />
<asp:Label ID="lblEmpName" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddl_Employee" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblAction" runat="server" Text="Action" />
<telerik:RadComboBox ID="ddl_Action" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Add" Value="A" /><telerik:RadComboBoxItem runat="server" Text="Edit" Value="E" /><telerik:RadComboBoxItem runat="server" Text="Delete" Value="D" /></telerik:RadComboBox>
<asp:Label ID="lblScreenName" runat="server" Text="Screen" />
<telerik:RadComboBox ID="ddl_ScreenName" runat="server"><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Personal information" Value="SETUP_EMPLOYEE_PENDING" /><telerik:RadComboBoxItem runat="server" Text="Family" Value="SETUP_EMP_FAMILYINFO_PENDING" /><telerik:RadComboBoxItem runat="server" Text="Contact person" Value="SETUP_EMP_CONTPERSON_PENDING" /><telerik:RadComboBoxItem runat="server" Text="Qualification" Value="SETUP_EMP_QUAL_PENDING" /></telerik:RadComboBox>
<asp:Label ID="lblDepartment" runat="server" />
<telerik:RadComboBox ID="ddl_Departments" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblDesignation" runat="server" />
<telerik:RadComboBox ID="ddl_Designation" runat="server"></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img4" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img5" runat="server" />
<asp:UpdatePanel ID="updatepanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<%-- RadGrid1: the verify boxes in cell 0; the code reads the description (4), sync id (5), table id (6), action (9), employee id (14), reference number (15) and pending table (16) by position. --%>
<telerik:RadGrid ID="RadGrid1" AutoGenerateColumns="false" runat="server" OnSelectedIndexChanged="RadGrid1_SelectedIndexChanged" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource"><ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings><MasterTableView DataKeyNames="EMP_ID,Ref_No"><Columns><telerik:GridTemplateColumn UniqueName="Verify"><ItemTemplate><asp:CheckBox ID="ChkAccept" runat="server" Text="Approve" /><asp:CheckBox ID="ChkReject" runat="server" Text="Reject" /><asp:TextBox ID="txtRemarks" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="HSL_spkname1" UniqueName="HSL_spkname1" HeaderText="Code" /><telerik:GridBoundColumn DataField="HSL_sEmployee" UniqueName="HSL_sEmployee" HeaderText="Employee" /><telerik:GridBoundColumn DataField="HSL_ScreenName" UniqueName="HSL_ScreenName" HeaderText="Screen" /><telerik:GridBoundColumn DataField="HSL_CHANGEDATA" UniqueName="HSL_CHANGEDATA" HeaderText="Changed Data" Display="false" /><telerik:GridBoundColumn DataField="HSL_Isyncid" UniqueName="HSL_Isyncid" HeaderText="Sync Id" Display="false" /><telerik:GridBoundColumn DataField="HSL_Itable_id" UniqueName="HSL_Itable_id" HeaderText="Record Id" Display="false" /><telerik:GridBoundColumn DataField="HSL_Verify" UniqueName="HSL_Verify" HeaderText="Verified" Display="false" /><telerik:GridBoundColumn DataField="HSL_HRMSsyncMessage" UniqueName="HSL_HRMSsyncMessage" HeaderText="Message" Display="false" /><telerik:GridBoundColumn DataField="HSL_saction" UniqueName="HSL_saction" HeaderText="Action" /><telerik:GridBoundColumn DataField="HSL_syncTag" UniqueName="HSL_syncTag" HeaderText="Sync Status" Display="false" /><telerik:GridBoundColumn DataField="HSL_Approve" UniqueName="HSL_Approve" HeaderText="Approved" Display="false" /><telerik:GridBoundColumn DataField="HSL_Reject" UniqueName="HSL_Reject" HeaderText="Rejected" Display="false" /><telerik:GridButtonColumn UniqueName="Evidence" CommandName="ViewEvidences" Text="View" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="Ref_No" UniqueName="Ref_No" Display="false" /><telerik:GridBoundColumn DataField="HSL_PendingTableName" UniqueName="HSL_PendingTableName" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadGrid ID="RadGrid2" AutoGenerateColumns="false" runat="server"><MasterTableView><Columns><telerik:GridBoundColumn DataField="Field Name" UniqueName="FieldName" HeaderText="Field Name" /><telerik:GridBoundColumn DataField="Old Value" UniqueName="OldValue" HeaderText="Old Value" /><telerik:GridBoundColumn DataField="New Value" UniqueName="NewValue" HeaderText="New Value" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
