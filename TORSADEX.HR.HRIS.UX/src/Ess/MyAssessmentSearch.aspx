<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.MyAssessmentSearch" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label4" runat="server" Text="Assessment form" />
<telerik:RadComboBox ID="ddlAssessmentForm" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAssessmentForm_OnSelectedIndexChanged"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" Text="Year" />
<telerik:RadComboBox ID="ddlYear" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" Text="Stage" />
<telerik:RadComboBox ID="ddlSatge" runat="server"></telerik:RadComboBox>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource"><MasterTableView DataKeyNames="ASMSCH_ID"><Columns><telerik:GridButtonColumn UniqueName="Assessment" CommandName="Assessment" Text="Assessment" /><telerik:GridBoundColumn DataField="PLN_TITLE" UniqueName="PLN_TITLE" /><telerik:GridBoundColumn DataField="PLNSTG_TITLE" UniqueName="PLNSTG_TITLE" /><telerik:GridBoundColumn DataField="ASMSCH_YEAR" UniqueName="ASMSCH_YEAR" /><telerik:GridBoundColumn DataField="ASMSCHDT_DATESCHEDULED" UniqueName="ASMSCHDT_DATESCHEDULED" /><telerik:GridBoundColumn DataField="ASMNT_STATUS" UniqueName="ASMNT_STATUS" /><telerik:GridBoundColumn DataField="AsmSch_CandidateId" UniqueName="AsmSch_CandidateId" Display="false" /><telerik:GridBoundColumn DataField="PLN_ID" UniqueName="PLN_ID" Display="false" /><telerik:GridBoundColumn DataField="PLNSTG_ID" UniqueName="PLNSTG_ID" Display="false" /><telerik:GridBoundColumn DataField="PERIOD_ID" UniqueName="PERIOD_ID" Display="false" /><telerik:GridBoundColumn DataField="JD_TITLE" UniqueName="JD_TITLE" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
