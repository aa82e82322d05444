<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.ReportSelectionCriteria" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btn_preview" runat="server" Text="Preview" OnClick="btn_preview_Click" />
<asp:Panel ID="AsmntPlanPanel" runat="server" />
<asp:Label ID="Label1" runat="server" />
Assessment plan <telerik:RadComboBox ID="ddl_AsmntPlan" runat="server"></telerik:RadComboBox>
<asp:Panel ID="AsmntPlanPanel2" runat="server" />
<asp:Label ID="Label12" runat="server" />
Assessment plan <telerik:RadComboBox ID="ddl_AsmntPlan2" runat="server"></telerik:RadComboBox>
<asp:Panel ID="StagePanel2" runat="server" />
<asp:Label ID="lbl_Stage2" runat="server" />
Stage <telerik:RadComboBox ID="ddl_Stage2" runat="server"></telerik:RadComboBox>
<asp:Panel ID="DepartmentPanel" runat="server" />
<asp:Label ID="lbl_Department" runat="server" />
Department <telerik:RadComboBox ID="ddl_Department" runat="server"></telerik:RadComboBox>
<asp:Panel ID="CandidatePanel" runat="server" />
<asp:Label ID="lbl_Candidate" runat="server" />
Candidate <telerik:RadComboBox ID="ddl_Candidate" runat="server"></telerik:RadComboBox>
<asp:Panel ID="JobPositionPanel" runat="server" />
<asp:Label ID="lbl_JobPosition" runat="server" />
Job position <telerik:RadComboBox ID="ddl_JobPosition" runat="server"></telerik:RadComboBox>
<asp:Panel ID="StagePanel" runat="server" />
<asp:Label ID="lbl_Stage" runat="server" />
Stage <telerik:RadComboBox ID="ddl_Stage" runat="server"></telerik:RadComboBox>
<asp:Panel ID="DateStartPanel" runat="server" />
<asp:Label ID="lbl_DateStart" runat="server" />
<telerik:RadDatePicker ID="Date_Start" runat="server"></telerik:RadDatePicker>
<asp:Panel ID="DateEndPanel" runat="server" />
<asp:Label ID="lbl_DateEnd" runat="server" />
End date <telerik:RadDatePicker ID="Date_End" runat="server"></telerik:RadDatePicker>
<asp:Panel ID="YearPanel" runat="server" />
<asp:Label ID="lbl_Year" runat="server" />
Year <telerik:RadComboBox ID="ddl_Year" runat="server" AutoPostBack="true" OnSelectedIndexChanged="YearChanged"></telerik:RadComboBox>
<asp:Panel ID="PeriodPanel" runat="server" />
<asp:Label ID="lbl_Period" runat="server" />
Period <telerik:RadComboBox ID="ddl_Period" runat="server"></telerik:RadComboBox>
</asp:Content>
