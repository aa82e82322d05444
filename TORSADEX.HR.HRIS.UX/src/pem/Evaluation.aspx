<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.Evaluation" %>
<%@ Register Src="~/pem/DefineTargetUCddw.ascx" TagPrefix="uc" TagName="DefineTargetUCddw" %>
<%@ Register Src="~/pem/DefineTargetUserControl.ascx" TagPrefix="uc" TagName="DefineTargetUserControl" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="divAllCri" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="hRedoStage" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
<img id="img2" runat="server" />
<asp:LinkButton ID="btnRedoStage" runat="server" Text="Redo Stage" OnClick="btnRedoStage_Click" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSaveEvaluation" runat="server" Text="Save" OnClick="btnSaveEvaluation_Click" />
<img id="imgback" runat="server" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<img id="img1" runat="server" />
<asp:LinkButton ID="btnViewHistory" runat="server" Text="View History" OnClick="btnHistory_Click" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Employee" />
<asp:Label ID="lblEmpCode" runat="server" />
<asp:Label ID="lblEmployee" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Job Position" />
<asp:Label ID="lblJobPosition" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Department" />
<asp:Label ID="lblDepartment" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Year" />
<asp:Label ID="lblYear" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Date" />
<asp:Label ID="lblDate" runat="server" />
<asp:Label ID="Label6" runat="server" Text="Years of Experience" />
<asp:Label ID="lblYearOfExp" runat="server" />
<asp:Label ID="Label7" runat="server" Text="Last Stage Score" />
<asp:Label ID="lblLastStageScore" runat="server" />
<input type="hidden" id="lbl_FinalStageScore" runat="server" />
<asp:Label ID="Label10" runat="server" Text="Average Rating" />
<asp:Label ID="lblAvgRating" runat="server" />
<input type="hidden" id="Hidden1" runat="server" />
<asp:Label ID="lbl_LastStagePercentage" runat="server" />
<asp:Label ID="Label8" runat="server" Text="Status" />
<asp:Label ID="lblCurrentStatus" runat="server" />
<asp:Label ID="Label9" runat="server" Text="Assessor" />
<asp:Label ID="lblAssessor" runat="server" />
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<div id="DivId" runat="server"></div>
<telerik:RadTabStrip ID="tabPlanStage" runat="server" AutoPostBack="true" OnTabClick="tabPlanStage_TabClick"></telerik:RadTabStrip>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource"><MasterTableView><Columns>
<telerik:GridButtonColumn UniqueName="Select" CommandName="Select" Text="Select" /><telerik:GridBoundColumn DataField="PLNSCT_TITLE" UniqueName="PLNSCT_TITLE" HeaderText="Section" />
<telerik:GridBoundColumn DataField="ENTREF_ID" UniqueName="ENTREF_ID" Display="false" /><telerik:GridBoundColumn DataField="PLNSCT_WEIGHTAGE" UniqueName="PLNSCT_WEIGHTAGE" HeaderText="Weightage" />
<telerik:GridBoundColumn UniqueName="Result" HeaderText="Result" /><telerik:GridBoundColumn UniqueName="Percentage" HeaderText="Percentage" />
<telerik:GridBoundColumn DataField="PLNSCT_ID" UniqueName="PLNSCT_ID" Display="false" /><telerik:GridBoundColumn DataField="PLNSCT_MAXRATING" UniqueName="PLNSCT_MAXRATING" Display="false" />
<telerik:GridBoundColumn DataField="PLNSCT_PRCNTRATING" UniqueName="PLNSCT_PRCNTRATING" Display="false" /><telerik:GridBoundColumn DataField="PLNSCT_ALLOWRATINGINDEC" UniqueName="PLNSCT_ALLOWRATINGINDEC" Display="false" />
<telerik:GridBoundColumn DataField="PLNSCT_TNARATE_DECIMAL" UniqueName="PLNSCT_TNARATE_DECIMAL" Display="false" />
</Columns></MasterTableView></telerik:RadGrid>
<telerik:RadGrid ID="grdComments" runat="server" AutoGenerateColumns="false"><MasterTableView AutoGenerateColumns="false"><Columns><telerik:GridBoundColumn DataField="PLNSTG_TITLE" UniqueName="PLNSTG_TITLE" HeaderText="Stage" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="Assessor" /><telerik:GridBoundColumn DataField="ASMCMT_TITLE" UniqueName="ASMCMT_TITLE" HeaderText="Title" /><telerik:GridBoundColumn DataField="ASMCMT_DESCRIPTION" UniqueName="ASMCMT_DESCRIPTION" HeaderText="Description" /></Columns></MasterTableView></telerik:RadGrid>
<input type="hidden" id="hPlanStageId" runat="server" />
<asp:Panel ID="pnlSummary" runat="server" />
<asp:HiddenField ID="hfHidden" runat="server" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender1Test" runat="server" TargetControlID="divAllCri" />
<asp:Panel ID="Panel1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="Close" />
<div id="Iframe1" runat="server"></div>
<asp:Panel ID="ParametersPanel" runat="server" />
<telerik:RadGrid ID="grdParam" runat="server" AutoGenerateColumns="false" OnItemDataBound="grdParam_ItemDataBound" OnDataBound="grdParam_DataBound"><MasterTableView><Columns>
<telerik:GridBoundColumn DataField="ASTPPRPARM_TITLE" UniqueName="ASTPPRPARM_TITLE" HeaderText="Parameter" />
<telerik:GridTemplateColumn UniqueName="ASTPPRPARM_WEIGHTAGE" HeaderText="%"><ItemTemplate><telerik:RadNumericTextBox ID="txt_PrcntRating" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Rating" HeaderText="Rating"><ItemTemplate><asp:DropDownList ID="drpRating" runat="server" /><telerik:RadNumericTextBox ID="txt_DecimalRating" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridBoundColumn DataField="AstPprParm_Id" UniqueName="AstPprParm_Id" Display="false" /><telerik:GridBoundColumn DataField="ENTREF_ID" UniqueName="ENTREF_ID" Display="false" />
</Columns></MasterTableView></telerik:RadGrid>
<asp:Panel ID="TargetTemplatePanel" runat="server" />
<uc:DefineTargetUserControl ID="DefineTargetUserControl1" runat="server" />
<uc:DefineTargetUCddw ID="DefineTargetUCddw" runat="server" />
<asp:Panel ID="PrePopup" runat="server" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="popuperror" runat="server" />
<asp:Image ID="popupsuccess" runat="server" />
<asp:Label ID="lblPopup" runat="server" />
<input type="hidden" id="hPlnStgId" runat="server" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:LinkButton ID="btnInterSave" runat="server" Text="Save" OnClick="btnInterSave_Click" />
<asp:Label ID="Label11" runat="server" Text="Interaction Level" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:DropDownList ID="ddlInterationLevel" runat="server" />
<asp:Button ID="btnModelPopup" runat="server" Text="OK" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupEnrollment" runat="server" TargetControlID="ddlInterationLevel" />
<asp:LinkButton ID="btnOk" runat="server" Text="OK" OnClick="btnOk_Click" />
<asp:LinkButton ID="btnSaveParam" runat="server" Text="Save Ratings" OnClick="btnSaveParam_Click" />
<asp:LinkButton ID="btnSummaryNegative" runat="server" Text="Summary" OnClick="btnSummaryNegative_Click" />
<asp:LinkButton ID="btnSummaryPosative" runat="server" Text="Save Strengths" OnClick="btnSummaryPosative_Click" />
</asp:Content>
