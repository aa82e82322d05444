<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.pem.DefineTargetsBlank" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="divAllCri" runat="server"><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /><img id="imgsearch" runat="server" /></div>
<asp:LinkButton ID="btnRefresh" runat="server" Text="btnRefresh" OnClick="btnRefresh_Click" />
<img id="imgsave" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="btnSave" OnClick="btnSave_Click" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
<asp:Button ID="btnShowHideSearchCriteria" runat="server" Text="btnShowHideSearchCriteria" OnClick="btnShowHideSearchCriteria_Click" />
<asp:Label ID="lblSearchCriteria" runat="server" />
<asp:Panel ID="SearchCriteriaPanel" runat="server" />
<asp:Label ID="lbl_Department" runat="server" />
<telerik:RadComboBox ID="ddlb_Department" runat="server" OnSelectedIndexChanged="ddlb_Department_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_Section" runat="server" />
<telerik:RadComboBox ID="ddlb_Section" runat="server" OnSelectedIndexChanged="ddlb_Section_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lbl_Location" runat="server" />
<telerik:RadComboBox ID="ddlb_Location" runat="server" OnSelectedIndexChanged="ddlb_Location_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="lblReqMessage" runat="server" />
<asp:Label ID="Label19" runat="server" />
<asp:RadioButton ID="rbFuncTeam1" runat="server" Text="rbFuncTeam1" />
<asp:RadioButton ID="rbAdminTeam1" runat="server" Text="rbAdminTeam1" />
<asp:RadioButton ID="rbAllEmp1" runat="server" Text="rbAllEmp1" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label2" runat="server" />
<telerik:RadComboBox ID="ddlb_Employee" runat="server" OnSelectedIndexChanged="ddlb_Employee_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<telerik:RadComboBox ID="ddlb_Employee1" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label7" runat="server" />
<telerik:RadComboBox ID="ddlb_Year" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Status" runat="server" />
<asp:Label ID="Label8" runat="server" />
<telerik:RadComboBox ID="ddlb_status" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label4" runat="server" />
<asp:UpdatePanel ID="updpnl_TotalAwards" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadNumericTextBox ID="txt_TotalAwards" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_notes" runat="server" />
<asp:TextBox ID="txt_Comments" runat="server" />
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<div id="DivId" runat="server"><asp:Label ID="lbl_Title" runat="server" /></div>
<div id="gridpanelform" runat="server"></div>
<telerik:RadGrid ID="GridView1" runat="server" OnNeedDataSource="GridView1_NeedDataSource" OnDataBound="GridView1_DataBound" OnItemDataBound="GridView1_ItemDataBound" OnInsertCommand="GridView1_InsertCommand" OnDeleteCommand="GridView1_DeleteCommand" OnDetailTableDataBind="GridView1_DetailTableDataBind" OnItemCommand="GridView1_ItemCommand"></telerik:RadGrid>
</asp:Content>
