<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.jp.NewJD" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="hDsg_id" runat="server" />
<input type="hidden" id="hDsg_Code" runat="server" />
<input type="hidden" id="hDesignationTag" runat="server" />
<asp:Label ID="lblCopy" runat="server" />
<asp:Label ID="SectionGrid1Col2" runat="server" />
<asp:Label ID="SectionGrid2Col2" runat="server" />
<asp:Label ID="SectionGrid3Col2" runat="server" />
<asp:Label ID="SectionGrid4Col2" runat="server" />
<asp:Label ID="SectionGrid5Col2" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="SaveChanges" OnClick="SaveChanges_Click" />
<img id="img1" runat="server" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<telerik:RadTabStrip ID="rdTab_JD" runat="server"><Tabs><telerik:RadTab Text="Basic Info" /><telerik:RadTab Text="Other Details" /><telerik:RadTab Text="Key Criteria" /><telerik:RadTab Text="Qualification" /><telerik:RadTab Text="Experience" /><telerik:RadTab Text="Language" /></Tabs></telerik:RadTabStrip>
<telerik:RadMultiPage ID="RadMultiPage1" runat="server"></telerik:RadMultiPage>
<telerik:RadPageView ID="rdpv_BasicInfo" runat="server"></telerik:RadPageView>
<asp:Label ID="lblJDID" runat="server" />
<asp:Label ID="lblJobCode" runat="server" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadTextBox ID="txtJobCodePrefix" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="txtJobCode" runat="server"></telerik:RadTextBox>
<asp:CheckBox ID="chkActive" runat="server" Text="Active" />
<asp:Label ID="lblDepartment" runat="server" />
<asp:Label ID="Label2" runat="server" />
<telerik:RadComboBox ID="ddlDepartments" runat="server" OnSelectedIndexChanged="ddlDepartments_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lblEmployeeGrade" runat="server" />
<asp:Label ID="Label3" runat="server" />
<telerik:RadComboBox ID="ddlEmployeeGrade" runat="server"></telerik:RadComboBox>
<div id="divJDImage" runat="server"><asp:Image ID="JDimg" runat="server" /><a id="anchorID" runat="server">anchorID</a></div>
<asp:LinkButton ID="lnkRemove" runat="server" Text="Remove" OnClick="lnkRemove_Click" />
<asp:Label ID="Label9" runat="server" />
<asp:Label ID="Label10" runat="server" />
<telerik:RadComboBox ID="ddlLocation" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="Label12" runat="server" />
<telerik:RadComboBox ID="ddlSection" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblFunctionalArea" runat="server" />
<telerik:RadComboBox ID="ddlFunctionalArea" runat="server" OnSelectedIndexChanged="ddlFunctionalArea_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lblJobTitle" runat="server" />
<asp:Label ID="Label4" runat="server" />
<telerik:RadComboBox ID="ddlJobTitle" runat="server" OnSelectedIndexChanged="ddlJobTitle_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<table><tr id="trDesignation" runat="server"><td></td></tr></table>
<asp:Label ID="lblDesignation" runat="server" />
<asp:Label ID="Label5" runat="server" />
<telerik:RadComboBox ID="ddlDesignation" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="Label7" runat="server" />
<telerik:RadTextBox ID="txt_Hierarchy" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblJobDesc" runat="server" />
<asp:Label ID="Label6" runat="server" />
<telerik:RadTextBox ID="txtJobDesc" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblRemarks" runat="server" />
<telerik:RadTextBox ID="txtRemarks" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblReportto" runat="server" />
<asp:Label ID="lblAdministrative" runat="server" />
<telerik:RadComboBox ID="ddlAdministrative" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblFunctional" runat="server" />
<telerik:RadComboBox ID="ddlFunctional" runat="server"></telerik:RadComboBox>
<div id="tabsLine" runat="server"></div>
<telerik:RadPageView ID="rdpv_OtherDetails" runat="server"></telerik:RadPageView>
<div id="dvotherdetials" runat="server"></div>
<div id="divjdSection1" runat="server"><asp:Label ID="lblTitle" runat="server" /><asp:Label ID="lblColumn1Title" runat="server" /><asp:Label ID="lblColumn2Title" runat="server" /></div>
<asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvJDSection1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gvJDSection1_NeedDataSource" OnDeleteCommand="gvJDSection1_DeleteCommand" OnItemCommand="gvJDSection1_ItemCommand" OnUpdateCommand="gvJDSection1_UpdateCommand" OnEditCommand="gvJDSection1_EditCommand" OnCancelCommand="gvJDSection1_CancelCommand"><Columns><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_ID" UniqueName="JDSECTIONDETAIL_ID" Display="false" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_DESCRIPTION1" UniqueName="JDSECTIONDETAIL_DESCRIPTION1" /><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_DESCRIPTION2" UniqueName="JDSECTIONDETAIL_DESCRIPTION2" /></Columns></telerik:RadGrid>
<div id="divjdSection2" runat="server"><asp:Label ID="lblTitle2" runat="server" /><asp:Label ID="lblColumn1Title2" runat="server" /><asp:Label ID="lblColumn2Title2" runat="server" /></div>
<asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel2" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvJDSection2" runat="server" AutoGenerateColumns="false" OnItemCommand="gvJDSection2_ItemCommand" OnUpdateCommand="gvJDSection2_UpdateCommand" OnEditCommand="gvJDSection2_EditCommand" OnCancelCommand="gvJDSection2_CancelCommand" OnNeedDataSource="gvJDSection2_NeedDataSource"><Columns><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_ID" UniqueName="JDSECTIONDETAIL_ID" Display="false" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_DESCRIPTION1" UniqueName="JDSECTIONDETAIL_DESCRIPTION1" /><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_DESCRIPTION2" UniqueName="JDSECTIONDETAIL_DESCRIPTION2" /></Columns></telerik:RadGrid>
<div id="divjdSection3" runat="server"><asp:Label ID="lblTitle3" runat="server" /><asp:Label ID="lblColumn1Title3" runat="server" /><asp:Label ID="lblColumn2Title3" runat="server" /></div>
<asp:UpdatePanel ID="UpdatePanel13" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel3" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel3" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvJDSection3" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gvJDSection3_NeedDataSource" OnItemCommand="gvJDSection3_ItemCommand" OnUpdateCommand="gvJDSection3_UpdateCommand" OnEditCommand="gvJDSection3_EditCommand" OnCancelCommand="gvJDSection3_CancelCommand"><Columns><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_ID" UniqueName="JDSECTIONDETAIL_ID" Display="false" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_DESCRIPTION1" UniqueName="JDSECTIONDETAIL_DESCRIPTION1" /><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_DESCRIPTION2" UniqueName="JDSECTIONDETAIL_DESCRIPTION2" /></Columns></telerik:RadGrid>
<div id="divjdSection4" runat="server"><asp:Label ID="lblTitle4" runat="server" /><asp:Label ID="lblColumn1Title4" runat="server" /><asp:Label ID="lblColumn2Title4" runat="server" /></div>
<asp:UpdatePanel ID="UpdatePanel14" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel4" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel4" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvJDSection4" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gvJDSection4_NeedDataSource" OnItemCommand="gvJDSection4_ItemCommand" OnUpdateCommand="gvJDSection4_UpdateCommand" OnEditCommand="gvJDSection4_EditCommand" OnCancelCommand="gvJDSection4_CancelCommand"><Columns><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_ID" UniqueName="JDSECTIONDETAIL_ID" Display="false" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_DESCRIPTION1" UniqueName="JDSECTIONDETAIL_DESCRIPTION1" /><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_DESCRIPTION2" UniqueName="JDSECTIONDETAIL_DESCRIPTION2" /></Columns></telerik:RadGrid>
<div id="divjdSection5" runat="server"><asp:Label ID="lblTitle5" runat="server" /><asp:Label ID="lblColumn1Title5" runat="server" /><asp:Label ID="lblColumn2Title5" runat="server" /></div>
<asp:UpdatePanel ID="UpdatePanel15" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvJDSection5" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gvJDSection5_NeedDataSource" OnDeleteCommand="gvJDSection5_DeleteCommand" OnItemCommand="gvJDSection5_ItemCommand" OnUpdateCommand="gvJDSection5_UpdateCommand" OnEditCommand="gvJDSection5_EditCommand" OnCancelCommand="gvJDSection5_CancelCommand"><Columns><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_ID" UniqueName="JDSECTIONDETAIL_ID" Display="false" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_DESCRIPTION1" UniqueName="JDSECTIONDETAIL_DESCRIPTION1" /><telerik:GridBoundColumn DataField="JDSECTIONDETAIL_DESCRIPTION2" UniqueName="JDSECTIONDETAIL_DESCRIPTION2" /></Columns></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_KeyCriteria" runat="server"></telerik:RadPageView>
<div id="dvKeyCriteria" runat="server"><asp:Label ID="lblMinAge" runat="server" /></div>
<telerik:RadComboBox ID="ddlMinAge" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblMaxAge" runat="server" />
<telerik:RadComboBox ID="ddlMaxAge" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblGender" runat="server" />
<telerik:RadComboBox ID="ddlGender" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblMaritalStatus" runat="server" />
<telerik:RadComboBox ID="ddlMaritalStatus" runat="server"></telerik:RadComboBox>
<asp:Label ID="skill" runat="server" />
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel6" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel6" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvKeyCriteria" runat="server" OnDeleteCommand="gvKeyCriteria_DeleteCommand" OnUpdateCommand="gvKeyCriteria_UpdateCommand" OnNeedDataSource="gvKeyCriteria_NeedDataSource" OnItemCommand="gvKeyCriteria_ItemCommand" OnEditCommand="gvKeyCriteria_EditCommand" OnCancelCommand="gvKeyCriteria_CancelCommand"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Qualification" runat="server"></telerik:RadPageView>
<div id="dvQualification" runat="server"></div>
<asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel7" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel7" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvQualification" runat="server" OnDeleteCommand="gvQualification_DeleteCommand" OnUpdateCommand="gvQualification_UpdateCommand" OnNeedDataSource="gvQualification_NeedDataSource" OnItemDataBound="gvQualification_ItemDataBound" OnItemCommand="gvQualification_ItemCommand" OnEditCommand="gvQualification_EditCommand" OnCancelCommand="gvQualification_CancelCommand"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Experience" runat="server"></telerik:RadPageView>
<div id="dvExperience" runat="server"></div>
<asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel8" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel8" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvExperience" runat="server" OnDeleteCommand="gvExperience_DeleteCommand" OnUpdateCommand="gvExperience_UpdateCommand" OnNeedDataSource="gvExperience_NeedDataSource" OnItemDataBound="gvExperience_ItemDataBound" OnItemCommand="gvExperience_ItemCommand" OnEditCommand="gvExperience_EditCommand" OnCancelCommand="gvExperience_CancelCommand"></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_Language" runat="server"></telerik:RadPageView>
<div id="dvLanguage" runat="server"></div>
<asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel9" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel9" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvLanguage" runat="server" OnDeleteCommand="gvLanguage_DeleteCommand" OnUpdateCommand="gvLanguage_UpdateCommand" OnNeedDataSource="gvLanguage_NeedDataSource" OnItemDataBound="gvLanguage_ItemDataBound" OnItemCommand="gvLanguage_ItemCommand" OnEditCommand="gvLanguage_EditCommand" OnCancelCommand="gvLanguage_CancelCommand"></telerik:RadGrid>
</asp:Content>
