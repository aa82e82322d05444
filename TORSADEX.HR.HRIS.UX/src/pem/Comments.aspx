<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.pem.Comments" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lbl_Title" runat="server" Text="Comments" />
<asp:Label ID="lbl_ProblemHindering" runat="server" Text="Problems hindering" />
<asp:Label ID="lblasmcmt_id" runat="server" />
<asp:Label ID="lbl_asmId" runat="server" />
<asp:Label ID="lbl_plnstgid" runat="server" />
<asp:TextBox ID="txtComments" runat="server" />
<asp:TextBox ID="txtProblemHindering" runat="server" />
<asp:LinkButton ID="btnSaveComments" runat="server" Text="Save" OnClick="btnSaveSummary_Click" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadGrid ID="grdProblemsHindering" runat="server" OnItemCommand="grdProblemsHindering_ItemCommand" OnItemDataBound="grdProblemsHindering_DataBound" AutoGenerateColumns="false"><MasterTableView DataKeyNames="ASMCMT_ID,ASM_ID,PLNSTG_ID" AutoGenerateColumns="false"><Columns><telerik:GridTemplateColumn UniqueName="ASMCMT_DESCRIPTION" HeaderText="Problems hindering"><ItemTemplate><asp:TextBox ID="txt_Description" runat="server" Text='<%# Eval("ASMCMT_DESCRIPTION") %>' ReadOnly="true" TextMode="MultiLine" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action" Visible="false"><ItemTemplate><asp:LinkButton ID="lnkEditComments" runat="server" CommandName="EditComments" Text="Edit" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<asp:Label ID="Label2" runat="server" />
<telerik:RadGrid ID="grdComments" runat="server" OnItemCommand="grdComments_ItemCommand" OnItemDataBound="grdComments_DataBound" AutoGenerateColumns="false"><MasterTableView DataKeyNames="ASMCMT_ID,ASM_ID,PLNSTG_ID" AutoGenerateColumns="false"><Columns><telerik:GridBoundColumn DataField="ASMCMT_TITLE" UniqueName="ASMCMT_TITLE" HeaderText="Title" /><telerik:GridTemplateColumn UniqueName="Action" HeaderText="Action" Visible="false"><ItemTemplate><asp:LinkButton ID="lnkEditComments" runat="server" CommandName="EditComments" Text="Edit" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<asp:LinkButton ID="btnSaveSummary" runat="server" Text="Save" OnClick="btnSaveSummary_Click" />
</form></body></html>
