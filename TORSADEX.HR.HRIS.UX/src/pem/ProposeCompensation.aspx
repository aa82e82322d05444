<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.ProposeCompensation" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="Search_Click" />
<asp:Button ID="BTN_MyAction" runat="server" Text="My Approvals" OnClick="UpdateStatus_Click" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Year" />
<telerik:RadComboBox ID="ddlb_Year" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" Text="Assessment Form" />
<asp:Label ID="Label7" runat="server" Text="Assessment form" />
<telerik:RadComboBox ID="ddlb_AssessmentForm" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label4" runat="server" Text="Department" />
<telerik:RadComboBox ID="ddlb_Department" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label5" runat="server" Text="Location" />
<telerik:RadComboBox ID="ddlb_Location" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label6" runat="server" Text="Section" />
<telerik:RadComboBox ID="ddlb_Section" runat="server"></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="grd_Employees" runat="server" AutoGenerateColumns="false" OnItemDataBound="grdEmployees_Item_DataBound" OnUpdateCommand="grdEmployees_UpdateCommand" OnNeedDataSource="grdEmployees_NeedDataSource" OnItemCommand="grdEmployees_ItemCommand"><MasterTableView DataKeyNames="EMP_ID,SubmittedTo,ACT_ID"><Columns>
<telerik:GridTemplateColumn UniqueName="Select" HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkStatus" runat="server" /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="btnAction" runat="server" CommandName="Edit" AlternateText="Propose" /></ItemTemplate></telerik:GridTemplateColumn>
<telerik:GridBoundColumn DataField="EMP_CODE" UniqueName="EMP_CODE" HeaderText="Code" ReadOnly="true" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="Name" ReadOnly="true" /><telerik:GridBoundColumn DataField="DPT_TITLE" UniqueName="DPT_TITLE" HeaderText="Department" ReadOnly="true" /><telerik:GridBoundColumn DataField="ExistingJobTitle" UniqueName="ExistingJobTitle" HeaderText="Job Title" ReadOnly="true" /><telerik:GridBoundColumn DataField="Rating" UniqueName="Rating" HeaderText="Rating" ReadOnly="true" />
<telerik:GridBoundColumn DataField="ACT_ID" UniqueName="ACT_ID" Display="false" /><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="Exist_JD_ID" UniqueName="Exist_JD_ID" Display="false" /><telerik:GridBoundColumn DataField="Exist_DPT_ID" UniqueName="Exist_DPT_ID" Display="false" /><telerik:GridBoundColumn DataField="Exist_LOC_ID" UniqueName="Exist_LOC_ID" Display="false" /><telerik:GridBoundColumn DataField="Exist_SEC_ID" UniqueName="Exist_SEC_ID" Display="false" /><telerik:GridBoundColumn DataField="Rev_JD_ID" UniqueName="Rev_JD_ID" Display="false" /><telerik:GridBoundColumn DataField="Rev_DPT_ID" UniqueName="Rev_DPT_ID" Display="false" /><telerik:GridBoundColumn DataField="Rev_LOC_ID" UniqueName="Rev_LOC_ID" Display="false" /><telerik:GridBoundColumn DataField="Rev_SEC_ID" UniqueName="Rev_SEC_ID" Display="false" />
<telerik:GridTemplateColumn UniqueName="ACT_YEAR" Display="false"><EditItemTemplate><asp:TextBox ID="txtActYear" runat="server" /></EditItemTemplate></telerik:GridTemplateColumn>
<telerik:GridNumericColumn DataField="ACT_RATING" UniqueName="ACT_RATING" HeaderText="Proposed Rating" /><telerik:GridBoundColumn DataField="ACT_CURRGROSSSAL" UniqueName="ACT_CURRGROSSSAL" HeaderText="Current Gross Salary" />
<telerik:GridNumericColumn DataField="ACT_INCRRATE" UniqueName="ACT_INCRRATE" HeaderText="Increment %" /><telerik:GridNumericColumn DataField="ACT_INCRABSL" UniqueName="ACT_INCRABSL" HeaderText="Increment" />
<telerik:GridBoundColumn DataField="ACT_FINALGROSSSAL" UniqueName="ACT_FINALGROSSSAL" HeaderText="Final Gross Salary" /><telerik:GridBoundColumn DataField="ACT_EFFECTIVEFROM" UniqueName="ACT_EFFECTIVEFROM" HeaderText="Effective From" />
<telerik:GridBoundColumn DataField="ACT_COMMENTS" UniqueName="ACT_COMMENTS" HeaderText="Comments" /><telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
</Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="lbl_SubmitTo" runat="server" Text="Submit To" />
<telerik:RadComboBox ID="RDC_SUBMITEDTO" runat="server"></telerik:RadComboBox>
<asp:Button ID="BTN_SUBMIT" runat="server" Text="Submit" OnClick="UpdateStatus_Click" />
<div id="tb1" runat="server"><asp:Label ID="lbl_Comments" runat="server" Text="Comments" /></div>
<asp:TextBox ID="TXT_REQCOMMENTS" runat="server" />
<asp:Button ID="BTN_APPROVE" runat="server" Text="Approve" OnClick="UpdateStatus_Click" />
<asp:Button ID="BTN_REJECT" runat="server" Text="Reject" OnClick="UpdateStatus_Click" />
<asp:Button ID="BTN_HOLD" runat="server" Text="Hold" OnClick="UpdateStatus_Click" />
<asp:Button ID="BTN_RETURN" runat="server" Text="Return" OnClick="UpdateStatus_Click" />
<asp:LinkButton ID="btnFinalize" runat="server" Text="Finalize" OnClick="btnFinalize_Click" />
<asp:LinkButton ID="btnForward" runat="server" Text="Forward" OnClick="btnForward_Click" />
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</asp:Content>
