<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.RecommendationTracking" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HMyActionCriteriaHide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="btnSearch" OnClick="btnSearch_Click" />
<img id="img3" runat="server" />
<asp:LinkButton ID="btnNew" runat="server" Text="btnNew" OnClick="btnNew_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<telerik:RadComboBox ID="ddlRcomID" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="ddlCourseCalender" runat="server" OnItemDataBound="ddlCourseCalender_ItemDataBound"></telerik:RadComboBox>
<telerik:RadComboBox ID="ddlRcomEmp" runat="server"></telerik:RadComboBox>
<telerik:RadComboBox ID="ddlInitiatorEmp" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_RcomStatus" runat="server" />
<telerik:RadComboBox ID="ddlRcomStatus" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" />
<asp:CheckBox ID="chkMyActions" runat="server" Text="chkMyActions" />
<table><tr id="trMyActions" runat="server"><td></td></tr></table>
<asp:Label ID="Label3" runat="server" />
<asp:RadioButton ID="rdbMyCurrent" runat="server" Text="rdbMyCurrent" />
<asp:RadioButton ID="rdbMyHistory" runat="server" Text="rdbMyHistory" />
<asp:Label ID="Label4" runat="server" />
<telerik:RadDatePicker ID="rdpActionDateForm" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="rdpActionDateTo" runat="server"></telerik:RadDatePicker>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCommand="RadGrid1_ItemCommand"><MasterTableView DataKeyNames="RCOM_ID"><Columns><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditRcom" runat="server" CommandName="EditRcom" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="RCOM_ID" UniqueName="RCOM_ID" /><telerik:GridBoundColumn DataField="RCOM_DESCRIPTION" UniqueName="RCOM_DESCRIPTION" /><telerik:GridBoundColumn DataField="RCOM_PRIORITY" UniqueName="RCOM_PRIORITY" /><telerik:GridBoundColumn DataField="RCOM_ACTION" UniqueName="RCOM_ACTION" /><telerik:GridBoundColumn DataField="ACTION_BY_NAME" UniqueName="ACTION_BY_NAME" /><telerik:GridBoundColumn DataField="RCOM_ACTION_DATE" UniqueName="RCOM_ACTION_DATE" /><telerik:GridBoundColumn DataField="CREATOR" UniqueName="CREATOR" /><telerik:GridBoundColumn DataField="CREATOR_USERID" UniqueName="CREATOR_USERID" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
