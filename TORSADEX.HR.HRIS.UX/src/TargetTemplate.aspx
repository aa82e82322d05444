<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.TargetTemplate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:TextBox ID="txt_PlanId" runat="server" />
<img id="imgsave" runat="server" />
<asp:LinkButton ID="btn_SaveTemplate" runat="server" OnClick="btn_SaveTemplate_Click" Text="Save Template" />
<asp:Label ID="Label1" runat="server" />
Title <asp:TextBox ID="TrgtTplt_Title" runat="server" />
Template <telerik:RadComboBox ID="cmb_Template" runat="server" AllowCustomText="true" OnSelectedIndexChanged="cmb_Template_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" />
Code <telerik:RadTextBox ID="TrgtTplt_Code" runat="server"></telerik:RadTextBox>
<asp:CheckBox ID="TrgtTplt_Status" runat="server" Text="Active" />
<telerik:RadGrid ID="RadGrid1" AutoGenerateColumns="false" runat="server" OnItemCommand="RadGrid1_ItemCommand"><MasterTableView><Columns><telerik:GridBoundColumn UniqueName="ExpandColumn" Display="false" /><telerik:GridBoundColumn UniqueName="RowIndicator" Display="false" /><telerik:GridBoundColumn UniqueName="TpltRule_Id" DataField="TpltRule_Id" Display="false" /><telerik:GridBoundColumn UniqueName="TpltRule_Section" DataField="TpltRule_Section" HeaderText="Section" /><telerik:GridBoundColumn UniqueName="TpltRule_ScoreMin" DataField="TpltRule_ScoreMin" HeaderText="Min. Score" /><telerik:GridBoundColumn UniqueName="TpltRule_ScoreMax" DataField="TpltRule_ScoreMax" HeaderText="Max. Score" /><telerik:GridBoundColumn UniqueName="TpltRule_IncrPercentage" DataField="TpltRule_IncrPercentage" HeaderText="Increment %" /><telerik:GridBoundColumn UniqueName="TpltRule_IncrAbsolute" DataField="TpltRule_IncrAbsolute" HeaderText="Increment" /><telerik:GridButtonColumn UniqueName="Select" CommandName="Select" Text="Select" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadTabStrip ID="RadTabStrip1" runat="server" AutoPostBack="true" OnTabClick="RadTabStrip1_TabClick"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btn_SaveRules" runat="server" OnClick="btn_SaveRules_Click" Text="Save" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="CKEY" runat="server" />
<asp:Label ID="TrgtTplt_Id" runat="server" />
<asp:Label ID="TrgtTplt_Code12" runat="server" />
Section <telerik:RadTextBox ID="txt_Section" runat="server"></telerik:RadTextBox>
Minimum score <telerik:RadNumericTextBox ID="txt_MinScore" runat="server"></telerik:RadNumericTextBox>
Maximum score <telerik:RadNumericTextBox ID="Txt_MaxScore" runat="server"></telerik:RadNumericTextBox>
Increment (%) <telerik:RadNumericTextBox ID="Txt_IncrPercnt" runat="server"></telerik:RadNumericTextBox>
Increment (amount) <telerik:RadNumericTextBox ID="Txt_IncrAbsult" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="TG_ID" runat="server" />
</asp:Content>
