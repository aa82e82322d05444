<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.WF.WorkFlowStages" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="hRole" runat="server" />
<input type="hidden" id="hEnity" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<img id="img1" runat="server" />
<asp:LinkButton ID="NewWFStage" runat="server" Text="New Stage" OnClick="NewWFStage_Click" />
<telerik:RadGrid ID="gvWFStages" runat="server" AutoGenerateColumns="false" OnItemCommand="gvWFStages_ItemCommand" OnNeedDataSource="gvWFStages_NeedDataSource"><Columns><telerik:GridButtonColumn CommandName="EditWF" Text="Edit" UniqueName="EditWF" /><telerik:GridButtonColumn CommandName="DeleteWF" Text="Delete" UniqueName="DeleteWF" /><telerik:GridBoundColumn DataField="WSG_SEQUENCENO" UniqueName="WSG_SEQUENCENO" HeaderText="Sequence" /><telerik:GridBoundColumn DataField="WSG_ID" UniqueName="WSG_ID" Display="false" /><telerik:GridBoundColumn DataField="WSG_TITLE" UniqueName="WSG_TITLE" HeaderText="Stage" /><telerik:GridBoundColumn DataField="WSG_DESCRIPTION" UniqueName="WSG_DESCRIPTION" HeaderText="Description" /></Columns></telerik:RadGrid>
<asp:Label ID="lblWFID" runat="server" />
<asp:Label ID="lblWSGID" runat="server" />
<asp:Label ID="lblTitle" runat="server" Text="Title" />
<asp:Label ID="Label1" runat="server" />
<asp:TextBox ID="txtWFStageTitle" runat="server" />
<asp:Label ID="lblSeqNo" runat="server" Text="Sequence No." />
<asp:Label ID="Label3" runat="server" />
<asp:DropDownList ID="ddlSequenceNo" runat="server" />
<asp:Label ID="lblDesc" runat="server" Text="Description" />
<asp:Label ID="Label4" runat="server" />
<asp:TextBox ID="txtWFStageDesc" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Status" />
<asp:Label ID="Label6" runat="server" />
<asp:ListBox ID="lsbWFActions" runat="server" SelectionMode="Multiple" />
<asp:Label ID="Label2" runat="server" Text="Actor" />
<asp:Label ID="Label7" runat="server" />
<asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:DropDownList ID="ddlActor" runat="server" />
<table><tr id="trActorModify" runat="server"><td></td></tr></table>
<asp:CheckBox ID="chkActorModify" runat="server" Text="Actor can modify" />
<asp:HiddenField ID="chk_hidden" runat="server" />
<table><tr id="specificPerson1" runat="server"><td></td></tr></table>
Filter by <telerik:RadComboBox ID="ddl_SpeciField" runat="server" OnSelectedIndexChanged="ddl_SpeciField_SelectedIndexChanged" AutoPostBack="true"><Items><telerik:RadComboBoxItem runat="server" Text="Please Select" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Location" Value="1" /><telerik:RadComboBoxItem runat="server" Text="Department" Value="2" /><telerik:RadComboBoxItem runat="server" Text="Section" Value="3" /><telerik:RadComboBoxItem runat="server" Text="Designation" Value="4" /><telerik:RadComboBoxItem runat="server" Text="Grade" Value="5" /><telerik:RadComboBoxItem runat="server" Text="Employee Type" Value="6" /><telerik:RadComboBoxItem runat="server" Text="Shift" Value="7" /></Items></telerik:RadComboBox>
<table><tr><td id="lblspecified" runat="server"></td></tr></table>
<asp:Label ID="lblActualDataDdl" runat="server" />
<table><tr><td id="ddlspecified" runat="server"></td></tr></table>
<telerik:RadComboBox ID="ddl_ActualData" runat="server" OnSelectedIndexChanged="ddl_ActualData_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<table><tr id="specificPerson" runat="server"><td></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Employees <asp:ListBox ID="lsbEmployees" runat="server" SelectionMode="Multiple" />
<asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Button ID="btnAddAllEmp" runat="server" Text="Add all" OnClick="btnAddAllEmp_Click" />
<asp:Button ID="btnRemoveEmp" runat="server" Text="Remove" OnClick="btnRemoveEmp_Click" />
<asp:Button ID="btnAddEmp" runat="server" Text="Add" OnClick="btnAddEmp_Click" />
<asp:Button ID="btnRemoveAllEmp" runat="server" Text="Remove all" OnClick="btnRemoveAllEmp_Click" />
<asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Selected employees <asp:ListBox ID="lsbSelectedEmp" runat="server" SelectionMode="Multiple" />
<table><tr id="role" runat="server"><td></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Designations <asp:ListBox ID="lsbDesignation" runat="server" SelectionMode="Multiple" />
<asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Button ID="btnAddAllDsg" runat="server" Text="Add all" OnClick="btnAddAllDsg_Click" />
<asp:Button ID="btnRemoveDsg" runat="server" Text="Remove" OnClick="btnRemoveDsg_Click" />
<asp:Button ID="btnAddDsg" runat="server" Text="Add" OnClick="btnAddDsg_Click" />
<asp:Button ID="btnRemoveAllDsg" runat="server" Text="Remove all" OnClick="btnRemoveAllDsg_Click" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Selected designations <asp:ListBox ID="lsbSelectedDesig" runat="server" SelectionMode="Multiple" />
<ajaxToolkit:ListSearchExtender ID="lseSelDesig" runat="server" TargetControlID="lsbSelectedDesig" />
<asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:CheckBox ID="chkAddCri" runat="server" Text="Add criteria" />
<table><tr id="trRoleDetail" runat="server"><td></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="RadGridRoleDetail" runat="server" OnItemDataBound="RadGridRoleDetail_ItemDataBound" OnItemCommand="RadGridRoleDetail_ItemCommand" OnNeedDataSource="RadGridRoleDetail_NeedDataSource" AutoGenerateColumns="false" ShowFooter="true"><MasterTableView DataKeyNames="WSG_ID,SEQ_NO" AutoGenerateColumns="false" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="DEP_FIELD" HeaderText="Dependent field"><ItemTemplate><asp:Label ID="lblDField" runat="server" Text='<%# Eval("DEP_FIELD") %>' /><asp:DropDownList ID="ddlEditDField" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddlEditDField_SelectedIndexChanged"><asp:ListItem Value="0" Text="Please Select" /><asp:ListItem Value="LOC" Text="Location" /><asp:ListItem Value="DPT" Text="Department" /><asp:ListItem Value="SEC" Text="Section" /><asp:ListItem Value="DSG" Text="Designation" /><asp:ListItem Value="GRD" Text="Grade" /><asp:ListItem Value="EMPT" Text="Employee Type" /><asp:ListItem Value="SHT" Text="Shift" /></asp:DropDownList></ItemTemplate><FooterTemplate><asp:DropDownList ID="ddlAddDField" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAddDField_SelectedIndexChanged"><asp:ListItem Value="0" Text="Please Select" /><asp:ListItem Value="LOC" Text="Location" /><asp:ListItem Value="DPT" Text="Department" /><asp:ListItem Value="SEC" Text="Section" /><asp:ListItem Value="DSG" Text="Designation" /><asp:ListItem Value="GRD" Text="Grade" /><asp:ListItem Value="EMPT" Text="Employee Type" /><asp:ListItem Value="SHT" Text="Shift" /></asp:DropDownList></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="SAME_AS_INITIATOR" HeaderText="Same as initiator"><ItemTemplate><asp:Label ID="lblInitiator" runat="server" Text='<%# Eval("SAME_AS_INITIATOR") %>' /><asp:CheckBox ID="chkEditInitiator" runat="server" Visible="false" AutoPostBack="true" OnCheckedChanged="chkEditInitiator_CheckedChanged" /></ItemTemplate><FooterTemplate><asp:CheckBox ID="chkAddInitiator" runat="server" AutoPostBack="true" OnCheckedChanged="chkAddInitiator_CheckedChanged" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="DEP_FIELD_VALUE" HeaderText="Value"><ItemTemplate><asp:Label ID="lblDFValues" runat="server" Text='<%# Eval("DEP_FIELD_VALUE_TEXT") %>' /><asp:DropDownList ID="ddlEditDFValues" runat="server" Visible="false"></asp:DropDownList></ItemTemplate><FooterTemplate><asp:DropDownList ID="ddlAddDFValues" runat="server"></asp:DropDownList></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action"><ItemTemplate><asp:ImageButton ID="lnkEditRole" runat="server" CommandName="EditRole" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateRole" runat="server" CommandName="UpdateRole" AlternateText="Save" Visible="false" /><asp:ImageButton ID="lnkCancelRole" runat="server" CommandName="CancelRole" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteRole" runat="server" CommandName="DeleteRole" AlternateText="Delete" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAdd" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<input type="hidden" id="hFocus" runat="server" />
</asp:Content>
