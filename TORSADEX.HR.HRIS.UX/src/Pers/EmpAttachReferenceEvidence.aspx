<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.EmpAttachReferenceEvidence" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<table id="tbUpload" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label1" runat="server" />
<input type="hidden" id="hEmpId" runat="server" />
<asp:Label ID="lblEmpRefNo" runat="server" />
<asp:Label ID="lblSyncId" runat="server" />
<input type="hidden" id="HScreenTag" runat="server" />
<input type="hidden" id="HQueryString" runat="server" />
<asp:Label ID="lblUploader" runat="server" />
<asp:Label ID="Label3" runat="server" Text="File" />
<asp:FileUpload ID="fuDoc" runat="server" />
<asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnAttach_Click" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Description" />
<asp:TextBox ID="txtDescription" runat="server" />
<table id="tbMsg" runat="server"><tr><td></td></tr></table>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<table id="tbOpenEvdence" runat="server"><tr><td></td></tr></table>
<asp:Repeater ID="rptEvidence" runat="server" OnItemCommand="rptEvidence_ItemCommand"><ItemTemplate><asp:LinkButton ID="lnkOpen" runat="server" CommandName="Open" CommandArgument='<%# Eval("EVD_GUID") + "," + Eval("EVD_FILENAME") + "," + Eval("EVD_TYPE") + "," + Eval("EVD_EXT") %>' Text='<%# Eval("EVD_FILENAME") %>' /> <asp:Label ID="lblDesc" runat="server" Text='<%# Eval("EVD_DESC") %>' /> <asp:LinkButton ID="lnkRemove" runat="server" CommandName="Remove" CommandArgument='<%# Eval("EVD_GUID") + "," + Eval("EVD_FILENAME") + "," + Eval("EVD_TYPE") + "," + Eval("EVD_EXT") %>' Text="Remove" /></ItemTemplate></asp:Repeater>
<asp:Repeater ID="rptViewEvidence" runat="server" OnItemCommand="rptEvidence_ItemCommand"><ItemTemplate><asp:LinkButton ID="lnkOpen" runat="server" CommandName="Open" CommandArgument='<%# Eval("EVD_GUID") + "," + Eval("EVD_FILENAME") + "," + Eval("EVD_TYPE") + "," + Eval("EVD_EXT") %>' Text='<%# Eval("EVD_FILENAME") %>' /> <asp:Label ID="lblDesc" runat="server" Text='<%# Eval("EVD_DESC") %>' /></ItemTemplate></asp:Repeater>
</form></body></html>
