<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.pem.AssessmentPaperParam" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="txtAssessmentPaperTitle" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnInsertCommand="RadGrid1_InsertCommand" OnItemCommand="RadGrid1_ItemCommand" OnUpdateCommand="RadGrid1_UpdateCommand" OnItemDataBound="RadGrid1_ItemDataBound"><MasterTableView DataKeyNames="AstPprParm_Id" CommandItemDisplay="Top"><Columns>
<telerik:GridBoundColumn DataField="AstPprParm_Id" UniqueName="AstPprParm_Id" HeaderText="Id" /><telerik:GridBoundColumn DataField="AstPprParm_TITLE" UniqueName="AstPprParm_TITLE" HeaderText="Parameter" />
<telerik:GridBoundColumn DataField="AstPprParm_Weightage" UniqueName="AstPprParm_Weightage" HeaderText="Weightage" /><telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridButtonColumn UniqueName="Delete" CommandName="Delete" Text="Delete" />
</Columns></MasterTableView></telerik:RadGrid>
</form></body></html>
