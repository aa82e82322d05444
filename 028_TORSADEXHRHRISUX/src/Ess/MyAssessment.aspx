<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.MyAssessment" %>
<%@ Register Src="~/pem/DefineTargetUCddw.ascx" TagPrefix="uc" TagName="DefineTargetUCddw" %>
<%@ Register Src="~/pem/DefineTargetUserControl.ascx" TagPrefix="uc" TagName="DefineTargetUserControl" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSubmit" runat="server" Text="btnSubmit" OnClick="btnSubmit_Click" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSaveEvaluation" runat="server" Text="btnSaveEvaluation" OnClick="btnSaveEvaluation_Click" />
<img id="imgback" runat="server" />
<asp:LinkButton ID="btnBack" runat="server" Text="btnBack" OnClick="btnBack_Click" />
<img id="img1" runat="server" />
<asp:LinkButton ID="btnViewHistory" runat="server" Text="btnViewHistory" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="lblEmpCode" runat="server" />
<asp:Label ID="lblEmployee" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lblJobPosition" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="lblDepartment" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="lblYear" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="lblDate" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="lblYearOfExp" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="lblLastStageScore" runat="server" />
<input type="hidden" id="lbl_FinalStageScore" runat="server" />
<asp:Label ID="lbl_LastStagePercentage" runat="server" />
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="lblCurrentStatus" runat="server" />
<asp:Label ID="Label9" runat="server" />
<asp:Label ID="lblAssessor" runat="server" />
<telerik:RadTabStrip ID="tabPlanStage" runat="server" AutoPostBack="true" OnTabClick="tabPlanStage_TabClick"></telerik:RadTabStrip>
<telerik:RadGrid ID="RadGrid1" runat="server" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource"></telerik:RadGrid>
<asp:Panel ID="ParametersPanel" runat="server" />
<telerik:RadGrid ID="grdParam" runat="server" OnItemDataBound="grdParam_ItemDataBound" OnDataBound="grdParam_DataBound"></telerik:RadGrid>
<asp:Panel ID="TargetTemplatePanel" runat="server" />
<uc:DefineTargetUserControl ID="DefineTargetUserControl1" runat="server" />
<uc:DefineTargetUCddw ID="DefineTargetUCddw" runat="server" />
<asp:Panel ID="pnlSummary" runat="server" />
<telerik:RadGrid ID="grdComments" runat="server"></telerik:RadGrid>
</asp:Content>
