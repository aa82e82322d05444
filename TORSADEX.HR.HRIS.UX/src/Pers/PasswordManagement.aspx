<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Pers.PasswordManagement" %>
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
<asp:CheckBox ID="Pswd_Management" runat="server" OnCheckedChanged="Pswd_Management_CheckedChanged" AutoPostBack="true" Text="Password Management" />
<asp:CheckBox ID="Pswd_Alpha" runat="server" Text="Password Alpha" />
<asp:CheckBox ID="Pswd_Userid" runat="server" Text="Password User Id" />
<asp:CheckBox ID="Pswd_frst" runat="server" Text="Password First" />
<asp:Label ID="Label47" runat="server" Text="Password history" />
<asp:TextBox ID="Pswd_History" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Password expires after (days)" />
<asp:TextBox ID="Pswd_Exp_Days" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label8" runat="server" Text="Expiry warning (days)" />
<asp:TextBox ID="Pswd_Exp_War" runat="server" />
<asp:Label ID="Label9" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Passwords remembered" />
<asp:TextBox ID="Pswd_History_lmt" runat="server" />
<asp:Label ID="Label50" runat="server" />
<asp:Label ID="Label10" runat="server" Text="Minimum length" />
<asp:TextBox ID="Pswd_Lenght_Min" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="Label14" runat="server" />
<asp:Label ID="Label12" runat="server" Text="Maximum length" />
<asp:TextBox ID="Pswd_Lenght_Max" runat="server" />
<asp:Label ID="Label13" runat="server" />
<asp:Label ID="Label15" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Grace logins" />
<asp:TextBox ID="Grace_Login" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:CheckBox ID="Grace_Login_Lock" runat="server" Text="Grace Login Lock" />
</asp:Content>
