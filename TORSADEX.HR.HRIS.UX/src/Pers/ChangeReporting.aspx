<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Pers.ChangeReporting" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:LinkButton ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<asp:Label ID="GradeA" runat="server" />
<telerik:RadComboBox ID="ddl_gradeA" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_gradeA_ClientSelectedIndexChanging"></telerik:RadComboBox>
<asp:Label ID="lbl_functionalgrade" runat="server" />
<telerik:RadComboBox ID="ddl_gradeB" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_gradeB_ClientSelectedIndexChanging"></telerik:RadComboBox>
<asp:Label ID="LblFuncTo" runat="server" Text="Reports to" />
<telerik:RadComboBox ID="ddl_ReportTo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ReportTo_ClientSelectedIndexChanging"></telerik:RadComboBox>
<asp:Label ID="Lblnewfuncto" runat="server" Text="New functional head" />
<telerik:RadComboBox ID="ddl_newfuncto" runat="server"></telerik:RadComboBox>
<asp:Button ID="Btn_ApplyJD" runat="server" OnClick="Btn_ApplyJD_Click" Text="Apply JD" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="gvJobPosition" runat="server" AutoGenerateColumns="false" MasterTableView-DataKeyNames="EMP_ID" OnNeedDataSource="gvJobPosition_NeedDataSource"><Columns><telerik:GridTemplateColumn UniqueName="Select"><ItemTemplate><asp:CheckBox ID="chkStatus" runat="server" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="pl_employee" UniqueName="EMP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="EmpFullName" UniqueName="EmpFullName" HeaderText="Employee" /><telerik:GridTemplateColumn UniqueName="Update" HeaderText="Update"><ItemTemplate><asp:CheckBox ID="chkStatusUpdate" runat="server" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
</asp:Content>
