<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.CostOfTraining" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
<div id="rightContainer" runat="server"></div>
<input type="hidden" id="rowcount" runat="server" />
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="CostoftrainingID" runat="server" />
<asp:Label ID="EnrollNo" runat="server" />
<asp:Label ID="TCCSeq" runat="server" />
<asp:Label ID="EmpId" runat="server" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveCostOfTraining" runat="server" Text="SaveCostOfTraining" />
<asp:DropDownList ID="ddlCourses" runat="server" OnSelectedIndexChanged="ddlCourses_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlInstitute" runat="server" OnSelectedIndexChanged="ddlInstitute_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Text="Please Select" Value="0" /></asp:DropDownList>
<asp:TextBox ID="txtAvailSeats" runat="server" />
<asp:TextBox ID="txtRegistered" runat="server" />
<asp:Label ID="lblExpected" runat="server" />
<asp:TextBox ID="lblExpectedCost" runat="server" />
<telerik:RadDateTimePicker ID="rdp_CourseOfferingDate" runat="server"></telerik:RadDateTimePicker>
<telerik:RadDateTimePicker ID="rdp_CourseOfferingDateTo" runat="server"></telerik:RadDateTimePicker>
<asp:UpdatePanel ID="Uppopup" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="RadGrid1" runat="server" OnDataBound="RadGrid1_DataBound" OnItemDataBound="RadGrid1_ItemDataBound" OnItemCommand="RadGrid1_ItemCommand" OnNeedDataSource="RadGrid1_NeedDataSource"></telerik:RadGrid>
<telerik:RadToolTip ID="rdtpRemove" runat="server"></telerik:RadToolTip>
<asp:Label ID="LblCostDetail" runat="server" />
<telerik:RadComboBox ID="rdcId" runat="server"></telerik:RadComboBox>
<asp:UpdatePanel ID="up1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<telerik:RadGrid ID="gvCostDetail" runat="server" OnDeleteCommand="gvCostDetail_DeleteCommand" OnUpdateCommand="gvCostDetail_UpdateCommand" OnNeedDataSource="gvCostDetail_NeedDataSource" OnItemDataBound="gvCostDetail_ItemDataBound" OnItemCommand="gvCostDetail_ItemCommand"></telerik:RadGrid>
</asp:Content>
