<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ThirdPartyCandidateListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearchTPCandidate" runat="server" Text="Search tpcandidate" OnClick="btnSearchTPCandidate_Click" />
<img id="img4" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<img id="img3" runat="server" />
<asp:LinkButton ID="NewCandidateMail" runat="server" Text="New candidate mail" OnClick="NewCandidateMail_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
Name <asp:TextBox ID="txtCandidateName" runat="server" />
Email <asp:TextBox ID="txtEmail" runat="server" />
Status <telerik:RadComboBox ID="ddlStatus" runat="server"></telerik:RadComboBox>
Reference <asp:TextBox ID="txtReference" runat="server" />
Job position <telerik:RadComboBox ID="ddlJobPosition" runat="server"></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_DataBound" OnItemCommand="RadGrid1_ItemCommand"><MasterTableView DataKeyNames="CTP_ID,REQ_POSTED_URL,CTP_EMAIL,CTP_CAN_NAME"><Columns><telerik:GridBoundColumn DataField="CTP_ID" UniqueName="CTP_ID" Display="false" /><telerik:GridBoundColumn DataField="REQ_ID" UniqueName="REQ_ID" Display="false" /><telerik:GridBoundColumn DataField="CTP_CAN_NAME" UniqueName="CTP_CAN_NAME" HeaderText="Candidate" /><telerik:GridBoundColumn DataField="CTP_EMAIL" UniqueName="CTP_EMAIL" HeaderText="Email" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" HeaderText="Job" /><telerik:GridBoundColumn DataField="REQ_POSTED_URL" UniqueName="REQ_POSTED_URL" Display="false" /><telerik:GridTemplateColumn UniqueName="Response" HeaderText="Responded"><ItemTemplate><asp:CheckBox ID="chkMarkReponse" runat="server" /><telerik:RadTextBox ID="txtRemarks" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEdit" runat="server" AlternateText="Edit" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridButtonColumn UniqueName="SendMail" CommandName="SendMail" Text="Send Mail" /><telerik:GridButtonColumn UniqueName="Reminder" CommandName="Reminder" Text="Reminder" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
