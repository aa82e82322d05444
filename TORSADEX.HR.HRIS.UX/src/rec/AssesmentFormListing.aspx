<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.AssesmentFormListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SearchEvaluation" runat="server" Text="Search evaluation" OnClick="SearchEvaluation_Click" />
<img id="img1" runat="server" />
<asp:LinkButton ID="NewEvaluation" runat="server" Text="New evaluation" OnClick="NewEvaluation_Click" />
Department <telerik:RadComboBox ID="ddlDepartment" runat="server"></telerik:RadComboBox>
Form type <telerik:RadComboBox ID="ddlAssessmentFormType" runat="server"></telerik:RadComboBox>
Status <asp:DropDownList ID="ddlAssessmentFormStatus" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnItemDataBound="AssessmentFormItemDataBound" OnDeleteCommand="RadGrid_DeleteRecord" OnNeedDataSource="RadGrid1_NeedDataSource"><Columns><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:Label ID="lbl_ASFID" runat="server" ASFID='<%# Eval("ASF_ID") %>' /><asp:ImageButton ID="lnkEditAssesmentForm" runat="server" AlternateText="Edit" /><asp:ImageButton ID="lnkCopyAssessmentForm" runat="server" AlternateText="Copy" ASFID='<%# Eval("ASF_ID") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="ASF_ID" UniqueName="ASF_ID" Display="false" /><telerik:GridBoundColumn DataField="ASF_TITLE" UniqueName="ASF_TITLE" HeaderText="Title" /><telerik:GridBoundColumn DataField="DPT_TITLE" UniqueName="DPT_TITLE" HeaderText="Department" /><telerik:GridBoundColumn DataField="STATUS" UniqueName="STATUS" HeaderText="Status" /></Columns></telerik:RadGrid>
</asp:Content>
