<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Template" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnItemDataBound="RadGrid1_ItemDataBound" OnDataBound="RadGrid1_DataBound" OnNeedDataSource="RadGrid1_NeedDataSource"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="TMP_ID" UniqueName="TMP_ID" Display="false" /><telerik:GridBoundColumn DataField="TMP_VERSION" UniqueName="TMP_VERSION" Display="false" /><telerik:GridBoundColumn DataField="TMP_NAME" UniqueName="TMP_NAME" HeaderText="Template" /><telerik:GridBoundColumn DataField="TMP_ACTIVE" UniqueName="TMP_ACTIVE" HeaderText="Active" /><telerik:GridBoundColumn DataField="WF_ID" UniqueName="WF_ID" Display="false" /><telerik:GridBoundColumn UniqueName="C7" Display="false" /><telerik:GridBoundColumn UniqueName="C8" Display="false" /><telerik:GridBoundColumn UniqueName="C9" Display="false" /><telerik:GridBoundColumn DataField="TMP_TABLENAME" UniqueName="TMP_TABLENAME" Display="false" /><telerik:GridBoundColumn UniqueName="TMP_AttachEvidence " Display="false" /><telerik:GridBoundColumn UniqueName="chk_Printform " Display="false" /><telerik:GridTemplateColumn UniqueName="Fields"><ItemTemplate><asp:ImageButton ID="lnkField" runat="server" AlternateText="Fields" /></ItemTemplate></telerik:GridTemplateColumn></Columns></telerik:RadGrid>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HId" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<asp:Label ID="TMP_ID" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="Label1" runat="server" Text="Workflow" />
<asp:DropDownList ID="TMP_WF_ID" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Name" />
<telerik:RadTextBox ID="TMP_NAME" runat="server"></telerik:RadTextBox>
Version <asp:DropDownList ID="TMP_VERSION" runat="server" />
<asp:CheckBox ID="TMP_ACTIVE" runat="server" Text="Active" />
<asp:CheckBox ID="TMP_AttachEvidence" runat="server" Text="Attach Evidence" />
<asp:CheckBox ID="chk_Printform" runat="server" Text="Print Form" />
<asp:CheckBox ID="TMP_REQUIRE_DETAIL_EXP" runat="server" Text="Require Detail" />
</asp:Content>
