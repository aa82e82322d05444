<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.AttachEvidence" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Label ID="lblUploader" runat="server" />
File <asp:FileUpload ID="fuDoc" runat="server" />
<asp:Button ID="btnUpload" runat="server" OnClick="btnAttach_Click" Text="Upload" />
<asp:Label ID="Label1" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Repeater ID="rptEvidence" runat="server" OnItemCommand="rptEvidence_ItemCommand"><ItemTemplate>
<asp:LinkButton ID="lnkOpen" runat="server" CommandName="Open" CommandArgument='<%# Eval("Doc_Guid") + "," + Eval("Doc_Name") + "," + Eval("Doc_Type") + "," + Eval("Doc_Ext") %>' Text='<%# Eval("Doc_Name") %>' />
<asp:LinkButton ID="lnkRemove" runat="server" CommandName="Remove" CommandArgument='<%# Eval("Doc_Guid") + "," + Eval("Doc_Name") + "," + Eval("Doc_Type") + "," + Eval("Doc_Ext") %>' Text="Remove" />
</ItemTemplate></asp:Repeater>
</form></body></html>
