<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.PlanSetup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadFormDecorator ID="QsfFromDecorator" runat="server"></telerik:RadFormDecorator>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnDataBound="RadGrid1_DataBound" OnNeedDataSource="RadGrid1_NeedDataSource"><ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings><MasterTableView DataKeyNames="PLAN_ID"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="PLAN_ID" UniqueName="PLAN_ID" Display="false" /><telerik:GridBoundColumn DataField="PLAN_CODE" UniqueName="PLAN_CODE" /><telerik:GridBoundColumn DataField="IP_PANELORGANIZATION" UniqueName="IP_PANELORGANIZATION" /><telerik:GridBoundColumn DataField="IP_ROOM_LIMIT" UniqueName="IP_ROOM_LIMIT" /><telerik:GridBoundColumn DataField="IP_COVERAGEDETAIL" UniqueName="IP_COVERAGEDETAIL" /><telerik:GridBoundColumn DataField="IP_COVERAGETYPE" UniqueName="IP_COVERAGETYPE" /><telerik:GridBoundColumn DataField="IP_COVERAGELIMIT" UniqueName="IP_COVERAGELIMIT" /><telerik:GridBoundColumn DataField="IP_PAYORGANIZATION" UniqueName="IP_PAYORGANIZATION" /><telerik:GridBoundColumn DataField="ACTUALCODE" UniqueName="ACTUALCODE" /></Columns></MasterTableView></telerik:RadGrid>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HId" runat="server" />
<input type="hidden" id="HAutoCode" runat="server" />
<input type="hidden" id="HEnabledCodeTextBox" runat="server" />
<input type="hidden" id="HPrefixLength" runat="server" />
<input type="hidden" id="HCodePrefix" runat="server" />
<telerik:RadTabStrip ID="RadTabStrip1" runat="server" OnClientTabSelected="MasterTabSelected"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<asp:DropDownList ID="PLAN_ID" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="Label1" runat="server" />
Code <telerik:RadTextBox ID="PLAN_CODE_PREFIX" runat="server"></telerik:RadTextBox>
<telerik:RadTextBox ID="PLAN_CODE" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label2" runat="server" />
Panel Organization <telerik:RadTextBox ID="IP_PANELORGANIZATION" runat="server"></telerik:RadTextBox>
Room Limit <telerik:RadNumericTextBox ID="IP_ROOM_LIMIT" runat="server"></telerik:RadNumericTextBox>
Coverage Detail <telerik:RadTextBox ID="IP_COVERAGEDETAIL" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label5" runat="server" />
Coverage Type <telerik:RadTextBox ID="IP_COVERAGETYPE" runat="server"></telerik:RadTextBox>
Coverage Limit <telerik:RadNumericTextBox ID="IP_COVERAGELIMIT" runat="server"></telerik:RadNumericTextBox>
<asp:CheckBox ID="IP_PAYORGANIZATION" runat="server" Text="Pay Organization" />
</asp:Content>
