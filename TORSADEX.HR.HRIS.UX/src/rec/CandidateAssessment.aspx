<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.CandidateAssessment" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div id="contentcolumnModal" runat="server"></div>
<div id="contenttitle" runat="server"></div>
<asp:Label ID="lbl_FormName" runat="server" /><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" />
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
<asp:Button ID="btn_Back" runat="server" OnClick="btn_Back_Click" Text="Back" />
<asp:Label ID="lbl_Candidate" runat="server" />
<asp:Label ID="lbl_ScheduledOn" runat="server" />
<asp:Label ID="lbl_CandidateEmail" runat="server" />
<asp:Label ID="lbl_Accessor" runat="server" />
<asp:Label ID="lbl_FormType" runat="server" />
<asp:Label ID="lbl_Rating" runat="server" />
<asp:Label ID="lbl_TotalAveRating" runat="server" />
<asp:Label ID="lbl_TotalObtained" runat="server" />
<asp:Repeater ID="rpt_CandidateAssessment" runat="server" OnItemDataBound="rpt_CandidateAssessment_OnItemDataBound"><ItemTemplate><div><asp:Label ID="lbl_SeqNo" runat="server" Text='<%# Eval("ASF_SEQ_NO") %>' /> <%# Eval("ASF_QUESTION") %> <asp:DropDownList ID="dll_AssessRating" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dll_AssessRating_SelectedIndexChanged" /><telerik:RadNumericTextBox ID="txt_AssessRating" runat="server" AutoPostBack="true" OnTextChanged="txt_Changed"></telerik:RadNumericTextBox></div></ItemTemplate></asp:Repeater>
<asp:Label ID="lblSchedule" runat="server" />
<asp:Label ID="lblSeqNo" runat="server" />
<asp:TextBox ID="txtOtherComments" runat="server" />
Recommendation <asp:RadioButtonList ID="rdblistRecommendation" runat="server"><asp:ListItem Value="0" Text="No Recommendation" /><asp:ListItem Value="1" Text="Hire" /><asp:ListItem Value="2" Text="Do Not Hire" /><asp:ListItem Value="3" Text="Future Interest" /><asp:ListItem Value="4" Text="No Further Assessment Require" /></asp:RadioButtonList>
</form></body></html>
