<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.ActionOnRecommendation" %>
<!DOCTYPE html>
<html><head runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<input type="hidden" id="hRcom_id" runat="server" />
<input type="hidden" id="hCurrentStage" runat="server" />
<input type="hidden" id="hWFId" runat="server" />
<input type="hidden" id="hEmailIntimation" runat="server" />
<input type="hidden" id="hMaxStageNo" runat="server" />
<input type="hidden" id="hActionBy" runat="server" />
<asp:Label ID="Label8" runat="server" Text="Recommendation ID" />
<asp:Label ID="lblRcomID" runat="server" />
<asp:Label ID="Label12" runat="server" Text="Description" />
<asp:Label ID="lblDesc" runat="server" />
<asp:Label ID="Label10" runat="server" Text="Request Date" />
<asp:Label ID="lblDate" runat="server" />
<asp:Label ID="Label9" runat="server" Text="Priority" />
<asp:Label ID="lblPriority" runat="server" />
<telerik:RadListBox ID="lstEmployee" runat="server"></telerik:RadListBox>
Courses <telerik:RadListBox ID="lstCourses" runat="server" DataTextField="CRS_TITLE"></telerik:RadListBox>
<table id="tbAction" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label5" runat="server" Text="Action" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Action" />
<asp:DropDownList ID="ddlAction" runat="server" />
<asp:Button ID="btnSubmitRequest" runat="server" OnClick="SubmitRequest_Click" Text="Submit" />
<asp:Button ID="btnCancel" runat="server" OnClick="CancelRequest_Click" Text="Cancel Recommendation" />
<asp:Label ID="Label4" runat="server" Text="Comments" />
<asp:Label ID="Label11" runat="server" Text="Comment" />
<asp:TextBox ID="txtComment" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label7" runat="server" Text="History" />
<telerik:RadGrid ID="HisGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="HisGrid_NeedDataSource"><Columns><telerik:GridBoundColumn DataField="SEQ_NO" UniqueName="SEQ_NO" HeaderText="No" /><telerik:GridBoundColumn DataField="RCOM_ACTION" UniqueName="RCOM_ACTION" HeaderText="Action" /><telerik:GridBoundColumn DataField="EMP_FIRSTNAME" UniqueName="EMP_FIRSTNAME" HeaderText="Action By" /><telerik:GridBoundColumn DataField="RCOM_ACTION_DATE" UniqueName="RCOM_ACTION_DATE" HeaderText="Date" /><telerik:GridBoundColumn DataField="RCOM_COMMENTS" UniqueName="RCOM_COMMENTS" HeaderText="Comments" /></Columns></telerik:RadGrid>
</form></body></html>
