<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.PerformanceDocuments" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HEmpId" runat="server" />
<asp:LinkButton ID="btnUpload" runat="server" OnClick="btnAttach_Click" Text="Upload" />
<asp:Label ID="Label19" runat="server" />
<asp:RadioButton ID="rbAllEmp" runat="server" Text="All Employees" OnCheckedChanged="rbAllEmp_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbFuncTeam" runat="server" Text="Functional Team" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" Text="Admin Team" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label14" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddlEmployees" runat="server"></telerik:RadComboBox>
<table id="tbAddDoc" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblUploader" runat="server" />
<asp:Label ID="Label25" runat="server" Text="Document" />
<asp:FileUpload ID="fuDoc" runat="server" />
<asp:Label ID="Label23" runat="server" />
<input type="hidden" id="Hidden1" runat="server" />
<input type="hidden" id="HScreenTag" runat="server" />
<input type="hidden" id="HQueryString" runat="server" />
<asp:Label ID="Label26" runat="server" />
<asp:Label ID="Label27" runat="server" Text="Description" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="Label28" runat="server" Text="Visible To" />
<asp:RadioButton ID="rbNone" runat="server" Text="None" />
<asp:RadioButton ID="rbEmployee" runat="server" Text="Employee" />
<asp:RadioButton ID="rbAdmin" runat="server" Text="Admin" />
<asp:RadioButton ID="rbBoth" runat="server" Text="Both" />
<asp:Repeater ID="rptDocument" runat="server" OnItemCommand="rptDocument_ItemCommand"><ItemTemplate><div><asp:LinkButton ID="lnkOpen" runat="server" CommandName="Open" CommandArgument='<%# Eval("DOC_GUID") + "," + Eval("DOC_FILENAME") + "," + Eval("DOC_TYPE") + "," + Eval("DOC_EXT") %>' Text='<%# Eval("DOC_FILENAME") %>' /> <%# Eval("doc_desc") %> <%# Eval("ViewRights") %> <asp:LinkButton ID="lnkRemove" runat="server" CommandName="Remove" CommandArgument='<%# Eval("DOC_GUID") + "," + Eval("EMP_ID") + "," + Eval("DOC_FILENAME") + "," + Eval("DOC_TYPE") + "," + Eval("DOC_EXT") %>' Text="Remove" /></div></ItemTemplate></asp:Repeater>
</asp:Content>
