<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Pers.OffDays" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript">
// View (View_Click) keeps the period's off days in the session and calls this: it opens the off days' details.
function popupWindow() { window.open('../OffDaysDetails.aspx', 'OffDays', 'width=500,height=600,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes'); }
</script>
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="hRole" runat="server" />
<input type="hidden" id="hEnity" runat="server" />
<img id="img1" runat="server" />
<asp:LinkButton ID="View_button" runat="server" OnClick="View_Click" Text="View" />
<img id="imgedit" runat="server" />
<asp:LinkButton ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<asp:Label ID="Period" runat="server" />
<asp:Label ID="Label25" runat="server" />
Period <telerik:RadComboBox ID="rdc_Calender_Period" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblLeaveGroup" runat="server" />
<asp:Label ID="Label3" runat="server" />
Leave group <asp:DropDownList ID="ddlLeaveGroup" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
Off days <asp:ListBox ID="lsbOffdays" runat="server" SelectionMode="Multiple"><asp:ListItem>Monday</asp:ListItem><asp:ListItem>Tuesday</asp:ListItem><asp:ListItem>Wednesday</asp:ListItem><asp:ListItem>Thursday</asp:ListItem><asp:ListItem>Friday</asp:ListItem><asp:ListItem>Saturday</asp:ListItem><asp:ListItem>Sunday</asp:ListItem></asp:ListBox>
<input type="hidden" id="hFocus" runat="server" />
</asp:Content>
