<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.InstallationParameter" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnSaveParameter" runat="server" Text="Save" OnClick="btnSaveParameter_Click" />
<asp:HiddenField ID="hInstallParamID" runat="server" />
<asp:Label ID="lblTableName" runat="server" Text="Table" />
<asp:DropDownList ID="ddlTableName" runat="server" OnSelectedIndexChanged="ddlTableName_SelectedIndexChanged" AutoPostBack="true" />
<asp:Label ID="lblCodeLength" runat="server" Text="Code length" />
<asp:DropDownList ID="ddlCodeLength" runat="server"><asp:ListItem Value="0">Please Select</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem></asp:DropDownList>
<asp:Label ID="lblPrefix" runat="server" Text="Prefix" />
<asp:TextBox ID="txtPrefix" runat="server" />
<asp:Label ID="lblAutoCode" runat="server" />
<asp:CheckBox ID="chkAutoCode" runat="server" Text="Automatic Codes" />
</form></body></html>
