<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.ScheduledEvaluations" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgsearch" runat="server" />
<asp:LinkButton ID="btnRefresh" runat="server" Text="btnRefresh" OnClick="btnRefresh_Click" />
<li id="liSelectedAssessor" runat="server"></li>
<asp:LinkButton ID="lbtnSelectedAssessor" runat="server" Text="lbtnSelectedAssessor" OnClick="btnSelectedAssessorBulk_Click" />
<li id="liAllAssessor" runat="server"></li>
<asp:LinkButton ID="lBtnAllAssessor" runat="server" Text="lBtnAllAssessor" OnClick="btnAllAssessorBulk_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblFormTitle" runat="server" />
<telerik:RadComboBox ID="ddlDepartment" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" />
<telerik:RadComboBox ID="ddlSection" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" />
<telerik:RadComboBox ID="ddlLocation" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label4" runat="server" />
<telerik:RadComboBox ID="ddlAssessmentForm" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadComboBox ID="ddl_Year" runat="server" OnSelectedIndexChanged="ddl_Year_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:RadioButton ID="rbMyAssessment" runat="server" Text="rbMyAssessment" />
<asp:RadioButton ID="rbAllAssessment" runat="server" Text="rbAllAssessment" />
<asp:CheckBox ID="chkFinal" runat="server" Text="chkFinal" />
<telerik:RadDatePicker ID="dtDateFrom" runat="server"></telerik:RadDatePicker>
<telerik:RadDatePicker ID="dtDateTo" runat="server"></telerik:RadDatePicker>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource"></telerik:RadGrid>
<asp:TextBox ID="txtSubject" runat="server" />
<asp:TextBox ID="detail" runat="server" />
<asp:Button ID="btnSend" runat="server" Text="btnSend" />
<asp:TextBox ID="txtTo" runat="server" />
<asp:Label ID="lblLoginName" runat="server" />
<telerik:RadGrid ID="RadGrid2" runat="server" OnSelectedIndexChanged="RadGrid2_SelectedIndexChanged" AutoPostBack="true"></telerik:RadGrid>
</asp:Content>
