<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.CourseListing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<img id="imgedit" runat="server" />
<asp:LinkButton ID="NewRequest" runat="server" Text="New Course" OnClick="NewCourse_Click" />
<img id="imgdelete" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="Search_Click" />
<input type="hidden" id="Hhide" runat="server" />
<asp:RadioButton ID="rdo_TypeA" runat="server" GroupName="CourseType" Text="Type A" />
<asp:RadioButton ID="rdo_TypeM" runat="server" GroupName="CourseType" Text="Type M" />
<asp:RadioButton ID="rdo_TypeN" runat="server" GroupName="CourseType" Text="Type N" />
<asp:Label ID="lblCourseType" runat="server" Text="Course Type" />
<telerik:RadComboBox ID="ddlCourseType" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblCourseCategory" runat="server" Text="Course Category" />
<telerik:RadComboBox ID="ddlCourseCategory" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblCourseLevel" runat="server" Text="Course Level" />
<telerik:RadComboBox ID="ddlCourseLevel" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label1" runat="server" Text="Title" />
<telerik:RadTextBox ID="txtCourseTitle" runat="server"></telerik:RadTextBox>
<a id="hide" runat="server">hide</a>
<img id="Img1" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img2" runat="server" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel5" runat="server"></telerik:RadAjaxLoadingPanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel5" runat="server"></telerik:RadAjaxPanel>
<telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="CourseItemDataBound"><Columns><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:Label ID="lblCrs_id" runat="server" CRSID='<%# Eval("CRS_ID") %>' /><asp:ImageButton ID="lnkEditCourseListing" runat="server" AlternateText="Edit" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridBoundColumn DataField="CRS_CODE" UniqueName="CRS_CODE" HeaderText="Code" /><telerik:GridBoundColumn DataField="CRS_TITLE" UniqueName="CRS_TITLE" HeaderText="Title" /></Columns></telerik:RadGrid>
</asp:Content>
