<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.csp.AddDocument" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="lblEmp_Id" runat="server" />
<input type="hidden" id="EmpId" runat="server" />
<asp:Label ID="lblTemplateID" runat="server" />
<asp:LinkButton ID="btnAttach" runat="server" Text="Attach" OnClick="Attach_Click" />
<asp:LinkButton ID="btnUpdate" runat="server" Text="Update" OnClick="Update_Click" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblDocName" runat="server" />
<asp:Label ID="Label6" runat="server" />
Document name <asp:TextBox ID="txtDocumentName" runat="server" />
<asp:Label ID="lblDocCategory" runat="server" />
<asp:Label ID="Label7" runat="server" />
Category <asp:DropDownList ID="ddlDocCategory" runat="server" />
<asp:CheckBox ID="chkStatusOrignal" runat="server" Text="Active" />
<asp:Label ID="lblDesc" runat="server" />
Description <asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label3" runat="server" />
File <asp:FileUpload ID="fuDoc" runat="server" />
<asp:Label ID="lblfuDocName" runat="server" />
</asp:Content>
