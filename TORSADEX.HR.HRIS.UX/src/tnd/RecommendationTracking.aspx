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
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<img id="img3" runat="server" />
<asp:LinkButton ID="btnNew" runat="server" Text="New Recommendation" OnClick="btnNew_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
Recommendation ID <telerik:RadComboBox ID="ddlRcomID" runat="server"></telerik:RadComboBox>
Course <telerik:RadComboBox ID="ddlCourseCalender" runat="server" OnItemDataBound="ddlCourseCalender_ItemDataBound"></telerik:RadComboBox>
Recommended Employee <telerik:RadComboBox ID="ddlRcomEmp" runat="server"></telerik:RadComboBox>
Initiator <telerik:RadComboBox ID="ddlInitiatorEmp" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_RcomStatus" runat="server" Text="Status" />
<telerik:RadComboBox ID="ddlRcomStatus" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" />
<asp:CheckBox ID="chkMyActions" runat="server" Text="My Actions" />
<table><tr id="trMyActions" runat="server"><td></td></tr></table>
<asp:Label ID="Label3" runat="server" />
<asp:RadioButton ID="rdbMyCurrent" runat="server" GroupName="My" Text="Current" />
<asp:RadioButton ID="rdbMyHistory" runat="server" GroupName="My" Text="History" />
<asp:Label ID="Label4" runat="server" Text="Action Date From / To" />
<telerik:RadDatePicker ID="rdpActionDateForm" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdpActionDateTo" runat="server"></telerik:RadDatePicker>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCommand="RadGrid1_ItemCommand"><MasterTableView DataKeyNames="RCOM_ID"><Columns><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditRcom" runat="server" CommandName="EditRcom" AlternateText="Edit" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="RCOM_ID" UniqueName="RCOM_ID" HeaderText="ID" /><telerik:GridBoundColumn DataField="RCOM_DESCRIPTION" UniqueName="RCOM_DESCRIPTION" HeaderText="Description" /><telerik:GridBoundColumn DataField="RCOM_PRIORITY" UniqueName="RCOM_PRIORITY" HeaderText="Priority" /><telerik:GridBoundColumn DataField="RCOM_ACTION" UniqueName="RCOM_ACTION" HeaderText="Last Action" /><telerik:GridBoundColumn DataField="ACTION_BY_NAME" UniqueName="ACTION_BY_NAME" HeaderText="Action By" /><telerik:GridBoundColumn DataField="RCOM_ACTION_DATE" UniqueName="RCOM_ACTION_DATE" HeaderText="Action Date" /><telerik:GridBoundColumn DataField="CREATOR" UniqueName="CREATOR" HeaderText="Initiator" /><telerik:GridBoundColumn DataField="CREATOR_USERID" UniqueName="CREATOR_USERID" Display="false" /><telerik:GridBoundColumn DataField="WF_ID" UniqueName="WF_ID" Display="false" /><telerik:GridBoundColumn DataField="RCOM_CURRENT_STAGE" UniqueName="RCOM_CURRENT_STAGE" Display="false" /><telerik:GridBoundColumn DataField="RCOM_CANCEL" UniqueName="RCOM_CANCEL" Display="false" /><telerik:GridBoundColumn DataField="RCOM_ACTION_BY" UniqueName="RCOM_ACTION_BY" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
