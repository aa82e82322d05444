<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Pers.StaffLoanSetup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadAjaxManager ID="RadAjaxManager1" runat="server"></telerik:RadAjaxManager>
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<asp:Label ID="lblLoanType" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Loan type" />
<telerik:RadComboBox ID="ddlLoanType" runat="server" OnSelectedIndexChanged="ddlLoanType_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lblLoanDate" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Loan date" />
<telerik:RadDatePicker ID="rdp_LoanDate" runat="server"></telerik:RadDatePicker>
Product <telerik:RadComboBox ID="ddl_Product" runat="server"></telerik:RadComboBox>
Markup <telerik:RadComboBox ID="ddl_Markup" runat="server"></telerik:RadComboBox>
DBR <telerik:RadComboBox ID="ddl_DBR" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblApplicableTo" runat="server" Text="Applicable to" />
<asp:ListBox ID="lsbApplicable" runat="server" />
<asp:Label ID="lblLimit" runat="server" />
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="GridLimit" runat="server" AutoGenerateColumns="false" OnItemDataBound="GridLimit_ItemDataBound" OnItemCommand="GridLimit_ItemCommand" OnNeedDataSource="GridLimit_NeedDataSource" ShowFooter="true"><MasterTableView DataKeyNames="S_NO,LGW_ID,GradeID,LGW_Equals" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="GradeID" HeaderText="Grade"><ItemTemplate><telerik:RadComboBox ID="ddlGrade" runat="server" /></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlGrade" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="LGW_Equals" HeaderText="Equals"><ItemTemplate><telerik:RadComboBox ID="ddlEquals" runat="server" /></ItemTemplate><FooterTemplate><telerik:RadComboBox ID="ddlEquals" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="LGW_Amount" HeaderText="Limit in Amount (RS)"><ItemTemplate><asp:Label ID="lblLoanLimitAmt" runat="server" Text='<%# Eval("LGW_Amount") %>' /><telerik:RadNumericTextBox ID="txtEditLoanLimitAmt" runat="server" Visible="false" Text='<%# Eval("LGW_Amount") %>' /></ItemTemplate><FooterTemplate><telerik:RadNumericTextBox ID="txtAddLoanLimitAmt" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action"><ItemTemplate><asp:ImageButton ID="lnkEditLimit" runat="server" CommandName="EditLimit" AlternateText="Edit" /><asp:ImageButton ID="lnkUpdateLimit" runat="server" CommandName="UpdateLimit" AlternateText="Update" Visible="false" /><asp:ImageButton ID="lnkCancelLimit" runat="server" CommandName="CancelLimit" AlternateText="Cancel" Visible="false" /><asp:ImageButton ID="lnkDeleteLimit" runat="server" CommandName="DeleteLimit" AlternateText="Delete" /></ItemTemplate><FooterTemplate><asp:ImageButton ID="lnkAddLimit" runat="server" CommandName="AddNewLimit" AlternateText="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
