<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_TrainingNomination" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="lblCourse" runat="server" Text="Course" />
<telerik:RadComboBox ID="rdc_Course" runat="server" OnSelectedIndexChanged="ddlCourse_SelectedIndexChanged" AutoPostBack="true"></telerik:RadComboBox>
<asp:Label ID="lblInstitute" runat="server" Text="Institute" />
<telerik:RadComboBox ID="rdc_Institute" runat="server"></telerik:RadComboBox>
<asp:Button ID="btnView" runat="server" Text="View" OnClick="openTrainingNomination" />
</asp:Content>
