<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.HRFeedBack" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="rightContainer" runat="server"></div>
<input type="hidden" id="rowcount" runat="server" />
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="EmpId" runat="server" />
<input type="hidden" id="HTFBID" runat="server" />
<input type="hidden" id="hIst_Id" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveTrainingFeedBack" runat="server" Text="Save" OnClick="SaveTrainingFeedBack_Click" />
<asp:Label ID="Label2" runat="server" Text="Course" />
<telerik:RadComboBox ID="ddlCourse" runat="server" OnSelectedIndexChanged="ddlcourse_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="Label3" runat="server" Text="Course Calendar" />
<telerik:RadComboBox ID="ddlCourseCalender" runat="server" OnSelectedIndexChanged="ddlCourseCalender_SelectedIndexChanged" AutoPostBack="true" OnItemDataBound="ddlCourseCalender_ItemDataBound"></telerik:RadComboBox>
<asp:Label ID="lblEmp" runat="server" Text="Employee" />
<telerik:RadComboBox ID="ddlEmployee" runat="server" OnSelectedIndexChanged="ddlEmployee_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lblAssess" runat="server" Text="Assessment Form" />
<asp:TextBox ID="lblAssessForm" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="lbl_Rating" runat="server" />
<asp:Label ID="lbl_TotalAveRating" runat="server" />
<asp:Label ID="lbl_TotalObtained" runat="server" />
<asp:Repeater ID="rptTFBDetail" runat="server" OnItemDataBound="rptTFBDetail_OnItemDataBound"><ItemTemplate><div><asp:Label ID="lbl_SeqNo" runat="server" Text='<%# Eval("ASF_SEQ_NO") %>' /> <%# Eval("ASF_QUESTION") %> (required: <%# Eval("ReqRating") %>) <asp:DropDownList ID="dll_AssessRating" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dll_AssessRating_SelectedIndexChanged" /></div></ItemTemplate></asp:Repeater>
<asp:Label ID="lblcomment" runat="server" Text="Other Comments" />
<asp:TextBox ID="txtOtherComments" runat="server" />
</asp:Content>
