<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.AssessmentForm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:TextBox ID="txt_PlanId" runat="server" />
<asp:UpdatePanel ID="Udpnl_ErrorMessage" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="NewPlan" runat="server" Text="Delete" OnClick="NewPlan_Click" />
<asp:Label ID="lblAssessmentForm" runat="server" Text="Assessment Form" />
<asp:Label ID="Label1" runat="server" Text="Title" />
<telerik:RadComboBox ID="ddl_Plan" runat="server" AllowCustomText="true" OnSelectedIndexChanged="ddl_Plan_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Form Type" />
<telerik:RadComboBox ID="ddl_PlanType" runat="server" OnSelectedIndexChanged="ddl_PlanType_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_status" runat="server" Text="Status" />
<telerik:RadComboBox ID="ddl_Status" runat="server"><telerik:RadComboBoxItem runat="server" Text="Active" Value="1" /><telerik:RadComboBoxItem runat="server" Text="In-Active" Value="0" /></telerik:RadComboBox>
<asp:Label ID="lblWorkFlow" runat="server" Text="Work Flow" />
<asp:Label ID="Label4" runat="server" />
<telerik:RadComboBox ID="ddlWorkFlow" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Probation" runat="server" Text="Probation (months)" />
<telerik:RadNumericTextBox ID="txt_Probation" runat="server"></telerik:RadNumericTextBox>
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"></telerik:RadTabStrip>
<telerik:RadMultiPage ID="RadMultiPage1" runat="server"></telerik:RadMultiPage>
<telerik:RadPageView ID="rdpv_Stage" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="GridView1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridView1_NeedDataSource" OnInsertCommand="GridView1_InsertCommand" OnUpdateCommand="GridView1_UpdateCommand" OnDetailTableDataBind="GridView1_DetailTableDataBind" OnItemCommand="GridView1_ItemCommand" OnItemCreated="GridView1_ItemCreated" OnItemDataBound="Item_DataBound">
<MasterTableView Name="Objectives" DataKeyNames="PLNSTG_ID" CommandItemDisplay="Top">
<Columns>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridButtonColumn UniqueName="CopyColumn" CommandName="Copy" Text="Copy" />
<telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Delete" />
<telerik:GridBoundColumn DataField="PLNSTG_ID" UniqueName="PLNSTG_ID" Display="false" />
<telerik:GridBoundColumn DataField="PLN_ID" UniqueName="PLN_ID" Display="false" />
<telerik:GridBoundColumn DataField="PLNSTG_TITLE" UniqueName="PLNSTG_TITLE" HeaderText="Stage" />
<telerik:GridNumericColumn DataField="PLNSTG_DUEAFTER" UniqueName="PLNSTG_DUEAFTER" HeaderText="Due after (days)" />
<telerik:GridNumericColumn DataField="PLNSTG_SORTORDER" UniqueName="PLNSTG_SORTORDER" HeaderText="Sequence" />
<telerik:GridBoundColumn DataField="PLNSTG_MINSCORE" UniqueName="PLNSTG_MINSCORE" HeaderText="Min. score" />
<telerik:GridBoundColumn DataField="JBT_ID" UniqueName="JBT_ID" Display="false" ReadOnly="true" />
<telerik:GridTemplateColumn UniqueName="JBT_TITLE" HeaderText="Assessor job title"><ItemTemplate><asp:DropDownList ID="ddl_JobTitle" runat="server" Enabled="false" /></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddl_JobTitle" runat="server" /></EditItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="SUPLVL_ID" HeaderText="Assessor"><ItemTemplate><%# Eval("SUPLVL_TITLE") %></ItemTemplate><EditItemTemplate><telerik:RadComboBox ID="ddl_Supervisor" runat="server" DataSource='<%# TORSADEX.HR.HRIS.UX.pem.AssessmentForm.PopulateSupvervisorLevels() %>' DataTextField="SUPLVL_TITLE" DataValueField="SUPLVL_ID" OnSelectedIndexChanged="ddl_Supervisor_OnSelectedIndexChanged" AutoPostBack="true" /></EditItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="EMP_ID" HeaderText="Specific employee"><ItemTemplate><%# Eval("EMP_ID") %></ItemTemplate><EditItemTemplate><telerik:RadComboBox ID="ddl_SpecificEmp" runat="server" DataSource='<%# TORSADEX.HR.HRIS.UX.pem.AssessmentForm.PopulateSpecificEmp() %>' DataTextField="EMP_FULLNAME" DataValueField="EMP_ID" /></EditItemTemplate></telerik:GridTemplateColumn>
<telerik:GridCheckBoxColumn DataField="PlanStageRedo" UniqueName="PlanStageRedo" HeaderText="Redo" />
<telerik:GridCheckBoxColumn DataField="PLNSTG_ISREVIEWER1" UniqueName="PLNSTG_ISREVIEWER1" HeaderText="Reviewer" />
<telerik:GridCheckBoxColumn DataField="PlanStageAvg" UniqueName="PlanStageAvg" HeaderText="Average without zeros" />
</Columns>
<DetailTables><telerik:GridTableView Name="Sections" DataKeyNames="PLNSCT_ID" CommandItemDisplay="Top"><Columns>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridButtonColumn UniqueName="DeleteSection" CommandName="DeleteSection" Text="Delete" />
<telerik:GridBoundColumn DataField="PLNSCT_ID" UniqueName="PLNSCT_ID" Display="false" ReadOnly="true" />
<telerik:GridBoundColumn DataField="PLNSCT_TITLE" UniqueName="PLNSCT_TITLE" HeaderText="Section" />
<telerik:GridBoundColumn DataField="ENTREF_ID" UniqueName="ENTREF_ID" Display="false" ReadOnly="true" />
<telerik:GridTemplateColumn UniqueName="GetResult" HeaderText="Result"><ItemTemplate><asp:Label ID="lblResult" runat="server" Text='<%# Eval("ENTREF_TITLE") %>' /></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddl_Result" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Result_SelectedIndexChanged"><asp:ListItem Text="Select" Value="0" /><asp:ListItem Text="Stage" Value="2" /><asp:ListItem Text="Current Year Objectives" Value="1" /><asp:ListItem Text="Next Year Objectives" Value="3" /></asp:DropDownList></EditItemTemplate></telerik:GridTemplateColumn>
<telerik:GridNumericColumn DataField="PLNSCT_WEIGHTAGE" UniqueName="PLNSCT_WEIGHTAGE" HeaderText="Weightage (%)" />
<telerik:GridTemplateColumn UniqueName="GetRatingStyle" HeaderText="Rating type"><ItemTemplate><%# GetRatingStyleText(Convert.ToInt32(Eval("RatingBy"))) %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlRating" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRating_SelectedIndexChanged"><asp:ListItem Text="Please Select" Value="0" /><asp:ListItem Text="Qualitative Description" Value="1" /><asp:ListItem Text="Quantitative (Decimal)" Value="2" /><asp:ListItem Text="Quantitative (Percentage)" Value="3" /></asp:DropDownList></EditItemTemplate></telerik:GridTemplateColumn>
<telerik:GridNumericColumn DataField="PLNSCT_MAXRATING" UniqueName="PLNSCT_MAXRATING" HeaderText="Max rating" />
<telerik:GridCheckBoxColumn DataField="ExternalEntity" UniqueName="ExternalEntity" HeaderText="External entity" />
<telerik:GridCheckBoxColumn DataField="Chk_PRCNTRATING" UniqueName="Chk_PRCNTRATING" Display="false" />
<telerik:GridCheckBoxColumn DataField="Chk_ALLOWRATINGINDEC" UniqueName="Chk_ALLOWRATINGINDEC" Display="false" />
<telerik:GridTemplateColumn UniqueName="Parameters" HeaderText="Parameters"><ItemTemplate><asp:LinkButton ID="btn_Parameters" runat="server" Text="Parameters" CausesValidation="false" /></ItemTemplate></telerik:GridTemplateColumn>
</Columns></telerik:GridTableView></DetailTables>
</MasterTableView>
</telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Section" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGrid3" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid3_NeedDataSource" OnInsertCommand="RadGrid3_InsertCommand" OnUpdateCommand="RadGrid3_UpdateCommand" OnItemCommand="RadGrid3_ItemCommand" OnItemDataBound="RadGrid3_Item_DataBound" OnDataBound="RadGrid3_Databound">
<MasterTableView DataKeyNames="BRClc_Id" CommandItemDisplay="Top">
<Columns>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridButtonColumn CommandName="Delete" Text="Delete" UniqueName="DeleteColumn" />
<telerik:GridBoundColumn DataField="BRClc_Id" UniqueName="BRClc_Id" Display="false" ReadOnly="true" />
<telerik:GridNumericColumn DataField="BRClc_ScoreMin" UniqueName="BRClc_ScoreMin" HeaderText="Score from" />
<telerik:GridNumericColumn DataField="BRClc_ScoreMax" UniqueName="BRClc_ScoreMax" HeaderText="Score to" />
<telerik:GridCheckBoxColumn DataField="IsIncrement" UniqueName="IsIncrement" HeaderText="Increment" />
<telerik:GridNumericColumn DataField="BRClc_IncrPercentage" UniqueName="BRClc_IncrPercentage" HeaderText="Increment %" />
<telerik:GridNumericColumn DataField="BRClc_IncrAbsolute" UniqueName="BRClc_IncrAbsolute" HeaderText="Increment amount" />
<telerik:GridCheckBoxColumn DataField="IsTraining" UniqueName="IsTraining" HeaderText="Training" />
<telerik:GridCheckBoxColumn DataField="IsPromotion" UniqueName="IsPromotion" HeaderText="Promotion" />
<telerik:GridCheckBoxColumn DataField="IsConfirmJob" UniqueName="IsConfirmJob" HeaderText="Confirm job" />
<telerik:GridCheckBoxColumn DataField="IsExtndProbation" UniqueName="IsExtndProbation" HeaderText="Extend probation" />
<telerik:GridCheckBoxColumn DataField="IsDeclineJob" UniqueName="IsDeclineJob" HeaderText="Decline job" />
</Columns>
</MasterTableView>
</telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpGrade" runat="server"></telerik:RadPageView>
<asp:CheckBox ID="Chk_AllGrade" runat="server" Text="All grades"  OnCheckedChanged="Chk_AllGrade_CheckedChanged" AutoPostBack="true" />
<telerik:RadGrid ID="grd_EmployeeGrade" runat="server" OnNeedDataSource="grd_EmployeeGrade_NeedDataSource" OnInsertCommand="grd_EmployeeGrade_InsertCommand" AutoGenerateColumns="false"><MasterTableView AutoGenerateColumns="false"><Columns><telerik:GridBoundColumn DataField="PLNGRD_ID" UniqueName="PLNGRD_ID" HeaderText="No." Display="false" /><telerik:GridBoundColumn DataField="EMPG_ID" UniqueName="EMPG_ID" HeaderText="Grade" Display="false" /><telerik:GridBoundColumn DataField="EMPG_TITLE" UniqueName="EMPG_TITLE" HeaderText="Grade" ReadOnly="true" /><telerik:GridCheckBoxColumn DataField="IS_SELECT" UniqueName="IS_SELECT" HeaderText="Selected" /><telerik:GridTemplateColumn UniqueName="Command" HeaderText="Action"><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /></ItemTemplate><EditItemTemplate><asp:LinkButton ID="lnkSave" runat="server" CommandName="PerformInsert" Text="Save" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpJD" runat="server"></telerik:RadPageView>
<asp:CheckBox ID="Chk_AllJD" runat="server" Text="All positions"  OnCheckedChanged="Chk_AllJD_CheckedChanged" AutoPostBack="true" />
<telerik:RadGrid ID="grd_EmployeeJD" runat="server" OnNeedDataSource="grd_EmpJD_NeedDataSource" OnInsertCommand="grd_EmpJD_InsertCommand" AutoGenerateColumns="false"><MasterTableView AutoGenerateColumns="false"><Columns><telerik:GridBoundColumn DataField="PLNJD_ID" UniqueName="PLNJD_ID" HeaderText="No." Display="false" /><telerik:GridBoundColumn DataField="JD_ID" UniqueName="JD_ID" HeaderText="Job position" Display="false" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" HeaderText="Job position" ReadOnly="true" /><telerik:GridCheckBoxColumn DataField="IS_SELECT" UniqueName="IS_SELECT" HeaderText="Selected" /><telerik:GridTemplateColumn UniqueName="Command" HeaderText="Action"><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /></ItemTemplate><EditItemTemplate><asp:LinkButton ID="lnkSave" runat="server" CommandName="PerformInsert" Text="Save" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<asp:TextBox ID="txt_RuleId" runat="server" />
</asp:Content>
