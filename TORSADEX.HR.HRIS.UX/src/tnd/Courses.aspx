<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Courses" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Style1" runat="server"><asp:Label ID="pagetitle" runat="server" /><asp:Image ID="imgerror" runat="server" /><asp:Image ID="imgsuccess" runat="server" /><asp:Label ID="lblMessage" runat="server" /><img id="imgedit" runat="server" /></div>
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:LinkButton ID="SaveChanges" runat="server" Text="Add" OnClick="SaveChanges_Click" />
<div id="imgdelete1" runat="server"><img id="imgdelete" runat="server" /></div>
<asp:LinkButton ID="btn_Delete" runat="server" Text="Delete" OnClick="Delete_Click" />
<li id="LiBack" runat="server"></li>
<asp:LinkButton ID="btnBack1" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Label ID="lbl_Code" runat="server" Text="Code" />
<asp:Label ID="CourseIDlbl" runat="server" />
<asp:TextBox ID="txt_Code" runat="server" />
<asp:RadioButton ID="rdo_TypeA" runat="server" GroupName="CourseType" Text="Type A" />
<asp:RadioButton ID="rdo_TypeM" runat="server" GroupName="CourseType" Text="Type M" />
<asp:RadioButton ID="rdo_TypeN" runat="server" GroupName="CourseType" Text="Type N" />
<asp:CheckBox ID="chk_Active" runat="server" Text="Active" />
<asp:Label ID="lbl_Title" runat="server" Text="Title" />
<asp:TextBox ID="txt_Title" runat="server" />
<asp:Label ID="Lbl_Description" runat="server" Text="Description" />
<asp:TextBox ID="Txt_CourseDescription" runat="server" />
<asp:Label ID="lbl_CourseType" runat="server" Text="Course Type" />
<telerik:RadComboBox ID="RDC_CourseType" runat="server"></telerik:RadComboBox>
<asp:Label ID="Lbl_Fre" runat="server" Text="Frequency" />
<telerik:RadComboBox ID="Rdc_Frequency" runat="server"></telerik:RadComboBox>
<asp:CheckBox ID="Chk_ReCourse" runat="server" Text="Recurring Course" OnCheckedChanged="Chk_ReCourse_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="lbl_CourseLevel" runat="server" Text="Course Level" />
<telerik:RadComboBox ID="RDC_CourseLevel" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_CourseCategory" runat="server" Text="Course Category" />
<asp:Label ID="Label1" runat="server" />
<telerik:RadComboBox ID="RDC_CourseCategory" runat="server"></telerik:RadComboBox>
<div id="dvQualification" runat="server"></div>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="gvCourseDetail" runat="server" OnDeleteCommand="gvCourseDetail_DeleteCommand" OnUpdateCommand="gvCourseDetail_UpdateCommand" OnNeedDataSource="gvCourseDetail_NeedDataSource" OnItemDataBound="gvCourseDetail_ItemDataBound" OnItemCommand="gvCourseDetail_ItemCommand" AutoGenerateColumns="false" ShowFooter="true"><MasterTableView DataKeyNames="CRS_SEQ_NO,CPT_ID" AutoGenerateColumns="false" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="CPT_TITLE" HeaderText="Competency"><ItemTemplate><asp:Label ID="lblCDDes" runat="server" Text='<%# Eval("CPT_TITLE") %>' /></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlCDDesEdit" runat="server"></asp:DropDownList></EditItemTemplate><FooterTemplate><asp:DropDownList ID="ddlCDFDesAdd" runat="server"></asp:DropDownList></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Command" HeaderText="Action"><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate><EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Save" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAdd" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</asp:Content>
