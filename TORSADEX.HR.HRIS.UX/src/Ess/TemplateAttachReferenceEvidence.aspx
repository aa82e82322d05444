<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.TemplateAttachReferenceEvidence" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<table id="Table1" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label1" runat="server" />
<input type="hidden" id="hTmpId" runat="server" />
<input type="hidden" id="hSeqNo" runat="server" />
<input type="hidden" id="hWFId" runat="server" />
<input type="hidden" id="hEmpId" runat="server" />
<input type="hidden" id="hEmpRefNo" runat="server" />
<table id="tbMsg" runat="server"><tr><td></td></tr></table>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<table id="tbUpload" runat="server"><tr><td>
<asp:Label ID="lblUploader" runat="server" />
<asp:Label ID="Label3" runat="server" Text="File" />
<asp:FileUpload ID="fuDoc" runat="server" />
<asp:Button ID="btnUpload" runat="server" OnClick="btnAttach_Click" Text="Upload" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Description" />
<asp:TextBox ID="txtDescription" runat="server" />
</td></tr></table>
<table id="tbOpenEvdence" runat="server" visible="false"><tr><td><asp:Repeater ID="rptViewEvidence" runat="server" OnItemCommand="rptEvidence_ItemCommand"><ItemTemplate><asp:LinkButton ID="lnkOpen" runat="server" CommandName="Open" CommandArgument='<%# Eval("TEVD_GUID") + "," + Eval("TEVD_FILENAME") + "," + Eval("TEVD_TYPE") + "," + Eval("TEVD_EXT") %>' Text='<%# Eval("TEVD_FILENAME") %>' /> <asp:Label ID="lblDesc" runat="server" Text='<%# Eval("TEVD_DESC") %>' /></ItemTemplate></asp:Repeater></td></tr></table>
<asp:Repeater ID="rptEvidence" runat="server" OnItemCommand="rptEvidence_ItemCommand"><ItemTemplate><asp:LinkButton ID="lnkOpen" runat="server" CommandName="Open" CommandArgument='<%# Eval("TEVD_GUID") + "," + Eval("TEVD_FILENAME") + "," + Eval("TEVD_TYPE") + "," + Eval("TEVD_EXT") %>' Text='<%# Eval("TEVD_FILENAME") %>' /> <asp:Label ID="lblDesc" runat="server" Text='<%# Eval("TEVD_DESC") %>' /> <asp:LinkButton ID="lnkRemove" runat="server" CommandName="Remove" CommandArgument='<%# Eval("TEVD_GUID") + "," + Eval("TEVD_FILENAME") + "," + Eval("TEVD_TYPE") + "," + Eval("TEVD_EXT") %>' Text="Remove" /></ItemTemplate></asp:Repeater>

</form></body></html>
