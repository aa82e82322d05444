<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.AssessmentForm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:TextBox ID="txt_PlanId" runat="server" />
<asp:UpdatePanel ID="Udpnl_ErrorMessage" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="SaveChanges" OnClick="SaveChanges_Click" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="NewPlan" runat="server" Text="NewPlan" OnClick="NewPlan_Click" />
<asp:Label ID="lblAssessmentForm" runat="server" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadComboBox ID="ddl_Plan" runat="server" OnSelectedIndexChanged="ddl_Plan_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label2" runat="server" />
<telerik:RadComboBox ID="ddl_PlanType" runat="server" OnSelectedIndexChanged="ddl_PlanType_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_status" runat="server" />
<telerik:RadComboBox ID="ddl_Status" runat="server"><telerik:RadComboBoxItem runat="server" Text="Active" Value="1" /><telerik:RadComboBoxItem runat="server" Text="In-Active" Value="0" /></telerik:RadComboBox>
<asp:Label ID="lblWorkFlow" runat="server" />
<asp:Label ID="Label4" runat="server" />
<telerik:RadComboBox ID="ddlWorkFlow" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Probation" runat="server" />
<telerik:RadNumericTextBox ID="txt_Probation" runat="server"></telerik:RadNumericTextBox>
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"></telerik:RadTabStrip>
<telerik:RadMultiPage ID="RadMultiPage1" runat="server"></telerik:RadMultiPage>
<telerik:RadPageView ID="rdpv_Stage" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="GridView1" runat="server" OnNeedDataSource="GridView1_NeedDataSource" OnInsertCommand="GridView1_InsertCommand" OnUpdateCommand="GridView1_UpdateCommand" OnDetailTableDataBind="GridView1_DetailTableDataBind" OnItemCommand="GridView1_ItemCommand" OnItemCreated="GridView1_ItemCreated" OnItemDataBound="Item_DataBound"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Section" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGrid3" runat="server" OnNeedDataSource="RadGrid3_NeedDataSource" OnInsertCommand="RadGrid3_InsertCommand" OnUpdateCommand="RadGrid3_UpdateCommand" OnItemCommand="RadGrid3_ItemCommand" OnItemDataBound="RadGrid3_Item_DataBound"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpGrade" runat="server"></telerik:RadPageView>
<asp:CheckBox ID="Chk_AllGrade" runat="server" Text="Chk_AllGrade"  OnCheckedChanged="Chk_AllGrade_CheckedChanged" AutoPostBack="true" />
<telerik:RadGrid ID="grd_EmployeeGrade" runat="server" OnNeedDataSource="grd_EmployeeGrade_NeedDataSource" OnInsertCommand="grd_EmployeeGrade_InsertCommand"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_EmpJD" runat="server"></telerik:RadPageView>
<asp:CheckBox ID="Chk_AllJD" runat="server" Text="Chk_AllJD"  OnCheckedChanged="Chk_AllJD_CheckedChanged" AutoPostBack="true" />
<telerik:RadGrid ID="grd_EmployeeJD" runat="server" OnNeedDataSource="grd_EmpJD_NeedDataSource" OnInsertCommand="grd_EmpJD_InsertCommand"></telerik:RadGrid>
<asp:TextBox ID="txt_RuleId" runat="server" />
</asp:Content>
