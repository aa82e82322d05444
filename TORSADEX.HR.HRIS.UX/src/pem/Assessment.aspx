<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.Assessment" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:LinkButton ID="btn_preview" runat="server" Text="Preview"  OnClick="btn_preview_Click" />
<asp:Panel ID="AsmntPlanPanel" runat="server" />
<asp:Label ID="Label1" runat="server" />
Assessment plan <telerik:RadComboBox ID="ddl_AsmntPlan" runat="server"></telerik:RadComboBox>
<asp:Panel ID="StagePanel" runat="server" />
<asp:Label ID="lbl_Stage" runat="server" />
Stage <telerik:RadComboBox ID="ddl_Stage" runat="server"></telerik:RadComboBox>
<asp:Panel ID="YearPanel" runat="server" />
<asp:Label ID="lbl_Year" runat="server" />
Year <telerik:RadComboBox ID="ddl_Year" runat="server"></telerik:RadComboBox>
<asp:Panel ID="DepartmentPanel" runat="server" />
<asp:Label ID="lbl_Department" runat="server" />
Department <telerik:RadComboBox ID="ddl_Department" runat="server"></telerik:RadComboBox>
<asp:Panel ID="TeamPanel" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label12" runat="server" />
<asp:RadioButton ID="rdbFunc" runat="server" Text="Functional Team" OnCheckedChanged="rdbFunc_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label3" runat="server" />
<asp:RadioButton ID="rdbAdmin" runat="server" Text="Admin Team" OnCheckedChanged="rdbAdmin_OnCheckedChanged" AutoPostBack="true" />
<asp:Panel ID="CandidatePanel" runat="server" />
<asp:Label ID="lbl_Candidate" runat="server" />
Employee <telerik:RadComboBox ID="ddl_Candidate" runat="server"></telerik:RadComboBox>
<asp:Panel ID="JobPositionPanel" runat="server" />
<asp:Label ID="lbl_JobPosition" runat="server" />
Job position <telerik:RadComboBox ID="ddl_JobPosition" runat="server"></telerik:RadComboBox>
<asp:Panel ID="Panel1" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:RadioButton ID="rdbSummary" runat="server" GroupName="Mode" Checked="true" Text="Summary" />
<asp:RadioButton ID="rdbDetail" runat="server" GroupName="Mode" Text="Detail" />
</asp:Content>
