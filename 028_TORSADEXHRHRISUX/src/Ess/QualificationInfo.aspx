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
<telerik:RadGrid ID="RadGridQaul" runat="server" OnNeedDataSource="RadGridQaul_NeedDataSource" OnItemDataBound="RadGridQaul_ItemDataBound" OnItemCommand="RadGridQaul_ItemCommand"></telerik:RadGrid>
<telerik:RadTabStrip ID="RadTabStrip1" runat="server"></telerik:RadTabStrip>
<div id="divTab" runat="server"><asp:Label ID="EMP_ID" runat="server" /><asp:Label ID="QLF_ID" runat="server" /><asp:Label ID="IST_ID" runat="server" /><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /></div>
<input type="hidden" id="Hidden1" runat="server" />
<a id="aShowEvidence" runat="server">aShowEvidence</a>
<li id="lisave" runat="server"><img id="imgedit" runat="server" /></li>
<asp:LinkButton ID="SaveChanges" runat="server" Text="SaveChanges" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<asp:Label ID="EFI_SEQUENCENO" runat="server" />
<asp:Label ID="Lable1" runat="server" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadComboBox ID="ddlEditQualification" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label3" runat="server" />
<telerik:RadTextBox ID="EQL_MAJOR" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label9" runat="server" />
<telerik:RadTextBox ID="EQL_MINOR" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label5" runat="server" />
<telerik:RadComboBox ID="ddlEditInstitute" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label11" runat="server" />
<telerik:RadTextBox ID="txtAddQualificationPassOut" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label12" runat="server" />
<asp:Label ID="Label4" runat="server" />
<telerik:RadTextBox ID="txtAddQualificationResult" runat="server"></telerik:RadTextBox>
<asp:Label ID="Label14" runat="server" />
<telerik:RadTextBox ID="txtAddQualificationRemarks" runat="server"></telerik:RadTextBox>
</asp:Content>
