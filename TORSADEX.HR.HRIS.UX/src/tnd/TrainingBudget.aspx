<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.TrainingBudget" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager_RadGrid1" runat="server"></telerik:RadAjaxManager>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<input type="hidden" id="HCLPID" runat="server" />
<input type="hidden" id="HCLYID" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="SearchEmployee" runat="server" Text="Search" OnClick="SearchEmployee_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
Code <asp:TextBox ID="EMP_CODE" runat="server" />
First Name <asp:TextBox ID="EMP_FIRSTNAME" runat="server" />
Last Name <asp:TextBox ID="EMP_LASTNAME" runat="server" />
Leave Group <telerik:RadComboBox ID="ddlLeaveGroup" runat="server"></telerik:RadComboBox>
Access Group <telerik:RadComboBox ID="ddlAccessGroup" runat="server"></telerik:RadComboBox>
Year <telerik:RadComboBox ID="ddlYear" runat="server"></telerik:RadComboBox>
Specific Field <telerik:RadComboBox ID="ddlSpeciField" runat="server" OnSelectedIndexChanged="ddlSpeciField_SelectedIndexChanged" AutoPostBack="true"><Items><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Location" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Department" Value="2" /><telerik:RadComboBoxItem runat="server" Text="Section" Value="3" /><telerik:RadComboBoxItem runat="server" Text="Designation" Value="4" /><telerik:RadComboBoxItem runat="server" Text="Grade" Value="5" /><telerik:RadComboBoxItem runat="server" Text="Employee Type" Value="6" /><telerik:RadComboBoxItem runat="server" Text="Shift" Value="7" /></Items></telerik:RadComboBox>
<asp:Label ID="lblActualDataDdl" runat="server" />
<telerik:RadComboBox ID="ddlActualData" runat="server"></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnItemCommand="RadGrid1_ItemCommand"><MasterTableView DataKeyNames="EMP_ID,TEB_ID"><Columns><telerik:GridTemplateColumn UniqueName="EMP_ID" Display="false"><ItemTemplate><asp:Label ID="lblEmpId" runat="server" Text='<%# Eval("EMP_ID") %>' /><telerik:RadComboBox ID="ddlEditEmpId" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EMPFULLNAME" UniqueName="EMPFULLNAME" HeaderText="Employee" /><telerik:GridTemplateColumn UniqueName="TEB_BUDGET" HeaderText="Budget"><ItemTemplate><asp:Label ID="lblBudget" runat="server" Text='<%# Eval("TEB_BUDGET") %>' /><telerik:RadNumericTextBox ID="txtEditBudget" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="TEB_UTILIZED" HeaderText="Utilized"><ItemTemplate><asp:Label ID="lblUtilized" runat="server" Text='<%# Eval("TEB_UTILIZED") %>' /><telerik:RadNumericTextBox ID="txtEditUtilized" runat="server" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" CommandName="EditBudget" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdate" runat="server" CommandName="UpdateBudget" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancel" runat="server" CommandName="CancelBudget" AlternateText="Cancel" Visible="false" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
