<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.QualificationInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<asp:Label ID="lblEmp_Id" runat="server" />
<asp:Label ID="lblEmpCode" runat="server" />
<input type="hidden" id="HEvi" runat="server" />
<input type="hidden" id="HRefNo" runat="server" />
<input type="hidden" id="HEmpId" runat="server" />
<input type="hidden" id="HStatus" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGridQaul" AutoGenerateColumns="false" ShowFooter="true" runat="server" MasterTableView-DataKeyNames="EMP_ID,EQL_SEQUENCENO,REF_NO,status_" OnNeedDataSource="RadGridQaul_NeedDataSource" OnItemDataBound="RadGridQaul_ItemDataBound" OnItemCommand="RadGridQaul_ItemCommand"><Columns><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditQual" runat="server" CommandName="EditQual" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateQual" runat="server" CommandName="UpdateQual" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancelQual" runat="server" CommandName="CancelQual" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteQual" runat="server" CommandName="DeleteQual" AlternateText="Delete" /><asp:ImageButton ID="lnkViewRef" runat="server" CommandName="ViewRef" AlternateText="View evidence" /></ItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAddQual" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EQL_SEQUENCENO"><ItemTemplate><asp:Label ID="lblQualSeqNo" runat="server" Text='<%# Eval("EQL_SEQUENCENO") %>' /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="QLF_TITLE"><ItemTemplate><asp:Label ID="lblQualification" runat="server" Text='<%# Eval("QLF_TITLE") %>' />Qualification <telerik:RadComboBox ID="ddlEditQualification" runat="server" Visible="false" /></ItemTemplate><FooterTemplate>Qualification <telerik:RadComboBox ID="ddlAddQualification" runat="server" DataSource='<%# ddlEditQualification.Items %>' DataTextField="Text" DataValueField="Value" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="IST_NAME"><ItemTemplate><asp:Label ID="lblInstitute" runat="server" Text='<%# Eval("IST_NAME") %>' /><telerik:RadComboBox ID="ddlEditInstitute" runat="server" Visible="false" /></ItemTemplate><FooterTemplate>Institute <telerik:RadComboBox ID="ddlAddInstitute" runat="server" DataSource='<%# ddlEditInstitute.Items %>' DataTextField="Text" DataValueField="Value" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EQL_MAJOR"><ItemTemplate><asp:Label ID="lblQualificationMajor" runat="server" Text='<%# Eval("EQL_MAJOR") %>' /><telerik:RadTextBox ID="txtEditQualificationMajor" runat="server" Visible="false" Text='<%# Eval("EQL_MAJOR") %>' /></ItemTemplate><FooterTemplate>Major <telerik:RadTextBox ID="txtAddQualificationMajor" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EQL_MINOR"><ItemTemplate><asp:Label ID="lblQualificationMinor" runat="server" Text='<%# Eval("EQL_MINOR") %>' /><telerik:RadTextBox ID="txtEditQualificationMinor" runat="server" Visible="false" Text='<%# Eval("EQL_MINOR") %>' /></ItemTemplate><FooterTemplate>Minor <telerik:RadTextBox ID="txtAddQualificationMinor" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EQL_PASSOUT"><ItemTemplate><asp:Label ID="lblQualificationPassOut" runat="server" Text='<%# Eval("EQL_PASSOUT") %>' /><telerik:RadTextBox ID="txtEditQualificationPassOut" runat="server" Visible="false" Text='<%# Eval("EQL_PASSOUT") %>' /></ItemTemplate><FooterTemplate>Passing year <telerik:RadTextBox ID="txtAddQualificationPassOut" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EQL_RESULT"><ItemTemplate><asp:Label ID="lblQualificationResult" runat="server" Text='<%# Eval("EQL_RESULT") %>' /><telerik:RadTextBox ID="txtEditQualificationResult" runat="server" Visible="false" Text='<%# Eval("EQL_RESULT") %>' /></ItemTemplate><FooterTemplate>Result <telerik:RadTextBox ID="txtAddQualificationResult" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EQL_REMARKS"><ItemTemplate><asp:Label ID="lblQualificationRemarks" runat="server" Text='<%# Eval("EQL_REMARKS") %>' /><telerik:RadTextBox ID="txtEditQualificationRemarks" runat="server" Visible="false" Text='<%# Eval("EQL_REMARKS") %>' /></ItemTemplate><FooterTemplate>Remarks <telerik:RadTextBox ID="txtAddQualificationRemarks" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="EMP_ID" UniqueName="EMP_ID" Display="false" /><telerik:GridBoundColumn DataField="QLF_ID" UniqueName="QLF_ID" Display="false" /><telerik:GridBoundColumn DataField="IST_ID" UniqueName="IST_ID" Display="false" /><telerik:GridBoundColumn DataField="status_" UniqueName="status_" Display="false" /><telerik:GridBoundColumn DataField="REF_NO" UniqueName="REF_NO" Display="false" /></Columns></telerik:RadGrid>
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"><Tabs><telerik:RadTab Text="Detail" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<div id="divTab" runat="server"><asp:Label ID="EMP_ID" runat="server" /><asp:Label ID="QLF_ID" runat="server" /><asp:Label ID="IST_ID" runat="server" /><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="Hidden1" runat="server" />
<a id="aShowEvidence" runat="server">Show Evidence</a>
<li id="lisave" runat="server"><img id="imgedit" runat="server" /></li>
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="EFI_SEQUENCENO" runat="server" />
<asp:Label ID="Lable1" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Qualification" />
<telerik:RadComboBox ID="ddlEditQualification" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Major" />
<telerik:RadTextBox ID="EQL_MAJOR" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label9" runat="server" Text="Minor" />
<telerik:RadTextBox ID="EQL_MINOR" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Institute" />
<telerik:RadComboBox ID="ddlEditInstitute" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label11" runat="server" Text="Passing year" />
<telerik:RadTextBox ID="txtAddQualificationPassOut" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label12" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Result" />
<telerik:RadTextBox ID="txtAddQualificationResult" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label14" runat="server" Text="Remarks" />
<telerik:RadTextBox ID="txtAddQualificationRemarks" runat="server"></telerik:RadTextBox>
</asp:Content>
