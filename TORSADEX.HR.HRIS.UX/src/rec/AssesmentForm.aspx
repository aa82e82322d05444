<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.AssesmentForm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgadd" runat="server" />
<asp:LinkButton ID="SaveChangesEvaluation" runat="server" Text="Save" OnClick="SaveChangesEvaluation_Click" />
<asp:Label ID="lblAsf_Id" runat="server" />
<asp:TextBox ID="ASF_TITLE" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Type id" />
<telerik:RadComboBox ID="ASF_TYPE_ID" runat="server"></telerik:RadComboBox>
Department <telerik:RadComboBox ID="DPT_ID" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" Text="Threshold point" />
<telerik:RadComboBox ID="ASF_THRESHOLD_POINT" runat="server"></telerik:RadComboBox>
Status <telerik:RadComboBox ID="ASF_STATUS" runat="server"><telerik:RadComboBoxItem runat="server" Text="Drafted" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Finalized" Value="1" /></telerik:RadComboBox>
Remarks <asp:TextBox ID="ASF_REMARKS" runat="server" />
<input type="hidden" id="rowcount" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" AutoGenerateColumns="false" runat="server" OnNeedDataSource="RadGrid1_NeedDataSource" OnDataBound="RadGrid1_DataBound"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="CKEY" UniqueName="CKEY" Display="false" /><telerik:GridBoundColumn DataField="ASF_ID" UniqueName="ASF_ID" Display="false" /><telerik:GridBoundColumn DataField="ASF_SEQ_NO" UniqueName="ASF_SEQ_NO" Display="false" /><telerik:GridBoundColumn DataField="ASF_SECTION" UniqueName="ASF_SECTION" Display="false" /><telerik:GridBoundColumn DataField="ASF_REQRATING" UniqueName="ASF_REQRATING" Display="false" /><telerik:GridBoundColumn DataField="ASF_QUESTION" UniqueName="ASF_QUESTION" HeaderText="Question" /><telerik:GridBoundColumn DataField="SEV_TITLE" UniqueName="SEV_TITLE" HeaderText="Section" /><telerik:GridBoundColumn DataField="Req_Rating" UniqueName="Req_Rating" HeaderText="Rating" /></Columns></telerik:RadGrid>
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<div id="Question" runat="server"><asp:Label ID="CKEY" runat="server" /><asp:Label ID="ASF_ID" runat="server" /><asp:Label ID="ASF_SEQ_NO" runat="server" /><img id="imgedit" runat="server" /></div>
<asp:LinkButton ID="SaveChanges" runat="server" OnClick="SaveChangesQuestion_Click" Text="Save" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="lblSection" runat="server" Text="Section" />
<asp:DropDownList ID="ASF_SECTION" runat="server" />
<asp:Label ID="lblQuestion" runat="server" Text="Question" />
<telerik:RadTextBox ID="ASF_QUESTION" runat="server"></telerik:RadTextBox>
<asp:Label ID="lblReqRating" runat="server" Text="Req rating" />
<asp:DropDownList ID="ASF_REQRATING" runat="server" />
</asp:Content>
