<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.TrainingFeedBack" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="rightContainer" runat="server"></div>
<input type="hidden" id="rowcount" runat="server" />
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="EmpId" runat="server" />
<input type="hidden" id="HTFBID" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveTrainingFeedBack" runat="server" Text="Save" OnClick="SaveTrainingFeedBack_Click" />
<asp:Label ID="Label1" runat="server" />
Institute <asp:DropDownList ID="ddlInstitute" runat="server" OnSelectedIndexChanged="ddlInstitute_SelectedIndexChanged" AutoPostBack="true" />
Course <asp:DropDownList ID="ddlCourses" runat="server" OnSelectedIndexChanged="ddlCourses_SelectedIndexChanged" AutoPostBack="true" />
<asp:Label ID="lblEmp" runat="server" />
Employee <asp:DropDownList ID="ddlEmployee" runat="server" OnSelectedIndexChanged="ddlEmployee_SelectedIndexChanged" AutoPostBack="true" />
<asp:Label ID="lblAssess" runat="server" />
<asp:TextBox ID="lblAssessForm" runat="server" />
<asp:Label ID="lblOfferfrom" runat="server" />
Offered from <asp:TextBox ID="OfferFromDate" runat="server" />
<asp:Label ID="lblOfferTo" runat="server" />
to <asp:TextBox ID="OfferToDate" runat="server" />
<asp:Label ID="lbl_Rating" runat="server" />
<asp:Label ID="lbl_TotalAveRating" runat="server" />
<asp:Label ID="lbl_TotalObtained" runat="server" />
<asp:Repeater ID="rptTFBDetail" runat="server" OnItemDataBound="rptTFBDetail_OnItemDataBound"><ItemTemplate><asp:Label ID="lbl_SeqNo" runat="server" Text='<%# Eval("ASF_SEQ_NO") %>' /> <asp:Label ID="lbl_Question" runat="server" Text='<%# Eval("ASF_QUESTION") %>' /> <asp:Label ID="lbl_ReqRating" runat="server" Text='<%# Eval("ReqRating") %>' /> <asp:DropDownList ID="dll_AssessRating" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dll_AssessRating_SelectedIndexChanged" /></ItemTemplate></asp:Repeater>
<asp:Label ID="lblcomment" runat="server" />
<asp:TextBox ID="txtOtherComments" runat="server" />
</asp:Content>
