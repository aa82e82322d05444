<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Groups" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" AutoGenerateColumns="false" runat="server" OnDataBound="RadGrid1_DataBound" OnNeedDataSource="RadGrid1_NeedDataSource"><MasterTableView DataKeyNames="RGP_ID"><Columns><telerik:GridBoundColumn UniqueName="Select" /><telerik:GridBoundColumn UniqueName="Row" /><telerik:GridBoundColumn DataField="RGP_ID" UniqueName="RGP_ID" Display="false" /><telerik:GridBoundColumn DataField="RGP_CODE" UniqueName="RGP_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="RGP_DESC" UniqueName="RGP_DESC" HeaderText="Description" /><telerik:GridBoundColumn DataField="RTYP_ID" UniqueName="RTYP_ID" Display="false" /><telerik:GridBoundColumn DataField="RTYP_TITLE" UniqueName="RTYP_TITLE" HeaderText="Reimbursement Type" /><telerik:GridBoundColumn DataField="PAY_ID" UniqueName="PAY_ID" Display="false" /><telerik:GridBoundColumn DataField="PAY_DESCRIPTION" UniqueName="PAY_DESCRIPTION" HeaderText="Payment" /><telerik:GridBoundColumn DataField="RGP_ENTITLE_FIXED_AMOUNT" UniqueName="RGP_ENTITLE_FIXED_AMOUNT" Display="false" /><telerik:GridBoundColumn DataField="RGP_ENTITLE_YEALY_MONTH_TAG" UniqueName="RGP_ENTITLE_YEALY_MONTH_TAG" Display="false" /><telerik:GridBoundColumn DataField="RGP_EVID_REQ_TAG" UniqueName="RGP_EVID_REQ_TAG" Display="false" /><telerik:GridBoundColumn DataField="RGP_REQ_BALANCE_TAG" UniqueName="RGP_REQ_BALANCE_TAG" Display="false" /><telerik:GridBoundColumn DataField="RGP_ENTITLE_ON_TAG" UniqueName="RGP_ENTITLE_ON_TAG" Display="false" /><telerik:GridBoundColumn DataField="RGP_BALNC_CARRYFW_TAG" UniqueName="RGP_BALNC_CARRYFW_TAG" Display="false" /><telerik:GridBoundColumn DataField="RGP_ALLOW_EXCESS_TAG" UniqueName="RGP_ALLOW_EXCESS_TAG" Display="false" /><telerik:GridBoundColumn DataField="RGP_EXCESS_AMOUNT" UniqueName="RGP_EXCESS_AMOUNT" Display="false" /><telerik:GridBoundColumn DataField="ACTUALCODE" UniqueName="ACTUALCODE" Display="false" /></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadTabStrip ID="RadTabStrip1" runat="server" OnClientTabSelected="MasterTabSelected"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<asp:Label ID="RTYP_ID" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HCode" runat="server" />
<input type="hidden" id="HName" runat="server" />
<input type="hidden" id="HId" runat="server" />
<input type="hidden" id="HAutoCode" runat="server" />
<input type="hidden" id="HEnabledCodeTextBox" runat="server" />
<input type="hidden" id="HPrefixLength" runat="server" />
<input type="hidden" id="HType" runat="server" />
<input type="hidden" id="HCodePrefix" runat="server" />
<input type="hidden" id="Hidden1" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="Label1" runat="server" Text="Code" />
<telerik:RadTextBox ID="RTYP_CODE_PREFIX" runat="server"></telerik:RadTextBox>
Reimbursement type <telerik:RadTextBox ID="RTYP_CODE" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label3" runat="server" Text="Reimbursement Type" />
<telerik:RadComboBox ID="REIMGROUPTYPE" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" Text="Description" />
<telerik:RadTextBox ID="RTYP_TITLE" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label4" runat="server" Text="Payment" />
<telerik:RadComboBox ID="ddl_Payment" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblEvidence" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:CheckBox ID="chk_Evidence" runat="server" Text="Evidence required" />
<asp:Label ID="lblBalance" runat="server" />
<asp:CheckBox ID="chk_ReqBalance" runat="server" Text="Balance required" />
<asp:Label ID="lblEntitlmnt" runat="server" />
<asp:CheckBox ID="chk_Entitlement" runat="server" Text="Entitlement" />
<asp:Label ID="lblCarryFw" runat="server" />
<asp:CheckBox ID="chk_CarryFw" runat="server" Text="Carry forward" />
<asp:Label ID="lblExcess" runat="server" />
<asp:CheckBox ID="chk_Excess" runat="server" Text="Excess allowed" />
<table><tr id="tr_ExcessAmount" runat="server"><td></td></tr></table>
Excess amount <telerik:RadNumericTextBox ID="txtAmount" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label11" runat="server" Text="Yearly entitlement" />
<asp:RadioButton ID="rdb_Basic" runat="server" GroupName="Entitle" Text="Basic salary" />
<asp:RadioButton ID="rdb_Gross" runat="server" GroupName="Entitle" Text="Gross salary" />
<asp:RadioButton ID="rdb_FixedAmount" runat="server" GroupName="Entitle" Text="Fixed amount" />
<table><tr id="tr_Balance" runat="server"><td></td></tr></table>
Fixed amount <telerik:RadNumericTextBox ID="txtBalance" runat="server"></telerik:RadNumericTextBox>
Prorate <telerik:RadComboBox ID="ddl_ProrateType" runat="server"><telerik:RadComboBoxItem runat="server" Text="Monthly" Value="0" /><telerik:RadComboBoxItem runat="server" Text="Daily" Value="1" /></telerik:RadComboBox>
<asp:CheckBox ID="REIM_ALLOWPROBATION" runat="server" Text="Allowed in probation" />
</asp:Content>
