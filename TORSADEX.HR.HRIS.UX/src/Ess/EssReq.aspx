<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Ess.EssReq" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:RadioButton ID="rdbFunc" runat="server" GroupName="team" Text="Functional team" OnCheckedChanged="rdbFunc_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label3" runat="server" />
<asp:RadioButton ID="rdbAdmin1" runat="server" GroupName="team" OnCheckedChanged="rdbAdmin1_OnCheckedChanged" AutoPostBack="true" Text="Administrative team" />
<asp:Label ID="Label1" runat="server" Text="Employee" />
<asp:DropDownList ID="ddlTeam1" runat="server" OnSelectedIndexChanged="ddlTeam1_SelectedIndexChanged" AutoPostBack="true" />
<asp:LinkButton ID="btnGo" runat="server" Text="Go" OnClick="btnGo_Click" />
</asp:Content>
