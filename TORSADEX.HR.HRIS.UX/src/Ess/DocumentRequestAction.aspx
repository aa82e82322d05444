<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.Ess.DocumentRequestAction" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblUpload" runat="server" />
<input type="hidden" id="EmpId" runat="server" />
<div id="Docgrid1" runat="server"></div>
<asp:Repeater ID="rptDocument" runat="server" OnItemCommand="rptDocument_ItemCommand"><ItemTemplate><div><asp:LinkButton ID="lnkOpen" runat="server" CommandName="Open" CommandArgument='<%# Eval("DOC_GUID") + "," + Eval("DOC_FILENAME") + "," + Eval("DOC_TYPE") + "," + Eval("DOC_EXT") %>' Text='<%# Eval("DOC_FILENAME") %>' /> <%# Eval("DOC_DESC") %> <%# Eval("ViewRights") %></div></ItemTemplate></asp:Repeater>
<asp:Label ID="lblTmpName" runat="server" />
<asp:Label ID="lblTmpTableName" runat="server" />
<asp:Label ID="lblHisTableName" runat="server" />
<asp:Label ID="lblTmp_Id" runat="server" />
<asp:Label ID="lblSeqNo" runat="server" />
<asp:Label ID="lblWF_Id" runat="server" />
<asp:Label ID="lblCurrStage_No" runat="server" />
<asp:Label ID="lblWSGId" runat="server" />
<asp:Label ID="lblNextStage" runat="server" />
<asp:Label ID="lblLastActionByUserId" runat="server" />
<asp:Label ID="lblCreatorEmpId" runat="server" />
<asp:Label ID="lblCreatorEmpCode" runat="server" />
<asp:Label ID="lblAttributeValue" runat="server" />
<asp:Label ID="lblEntityTableId" runat="server" />
<asp:Label ID="lblRequestDate" runat="server" />
<asp:Label ID="lblRequestAction" runat="server" />
<asp:Label ID="lblEmpId" runat="server" />
<asp:Label ID="LblStatus" runat="server" />
<asp:Label ID="lblcomment" runat="server" />
<table id="tbAction" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="lblStatusCheck" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Action <asp:DropDownList ID="ddlAction" runat="server" />
<asp:Button ID="btnSubmitRequest" runat="server" Text="Submit" OnClick="btnSubmitRequest_Click" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label4" runat="server" />
Comment <asp:TextBox ID="txtComment" runat="server" />
</form></body></html>
