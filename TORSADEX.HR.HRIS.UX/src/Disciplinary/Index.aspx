<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.Index" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:UpdatePanel ID="UpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="lblHeading" runat="server" />
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="EmpId" runat="server" />
<asp:Button ID="Save" runat="server" Text="Save" OnClick="Save_Click" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:RadioButton ID="rbHarrassment" runat="server" GroupName="DisciplinaryType" Text="Harassment" />
<asp:RadioButton ID="rbAdmin" runat="server" GroupName="DisciplinaryType" Text="Disciplinary Counseling" />
Date <telerik:RadDatePicker ID="rdpDate" runat="server"></telerik:RadDatePicker>
Severity <asp:DropDownList ID="ddl_Severity" runat="server"><asp:ListItem Text="Please Select" Value="0" /><asp:ListItem Text="Low" Value="1" /><asp:ListItem Text="Moderate" Value="2" /><asp:ListItem Text="Severe" Value="3" /></asp:DropDownList>
Source <asp:DropDownList ID="ddl_Source" runat="server"><asp:ListItem Text="Please Select" Value="0" /><asp:ListItem Text="Email" Value="1" /><asp:ListItem Text="Telecom" Value="2" /><asp:ListItem Text="Walking" Value="3" /><asp:ListItem Text="M&amp;E" Value="4" /><asp:ListItem Text="Others" Value="5" /></asp:DropDownList>
Status <asp:DropDownList ID="ddl_Status" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Status_SelectedIndexChanged"><asp:ListItem Text="Ongoing" Value="1" /><asp:ListItem Text="Closed" Value="2" /></asp:DropDownList>
Closed Date <telerik:RadDatePicker ID="rdpClosedDate" runat="server"></telerik:RadDatePicker>
<asp:CheckBox ID="chk_CompEmpByDatabase" runat="server" Text="Complainant from employees" />
Complainant <asp:DropDownList ID="rc_CompEmployees" runat="server" />
Complainant Name <asp:TextBox ID="txt_CompEmpName" runat="server" />
<asp:CheckBox ID="chk_AccEmpByDatabase" runat="server" Text="Accused from employees" />
Accused <asp:DropDownList ID="rc_AccEmployees" runat="server" />
Accused Name <asp:TextBox ID="txt_AccEmpName" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Complaint" />
<asp:TextBox ID="txt_Complain" runat="server" TextMode="MultiLine" />
<asp:Label ID="Label4" runat="server" Text="Investigative Details" />
<asp:TextBox ID="txt_CompInvDetails" runat="server" TextMode="MultiLine" />
<asp:Label ID="Label5" runat="server" Text="Investigated By" />
<asp:TextBox ID="txt_CompInvBy" runat="server" />
<asp:Label ID="Label10" runat="server" Text="Final Recommendation" />
<asp:TextBox ID="txt_FinalRecbyPolioTL" runat="server" />
Action Step <asp:DropDownList ID="ddl_ActionStep" runat="server"><asp:ListItem Text="Please Select" Value="0" /><asp:ListItem Text="Verbal Warning" Value="1" /><asp:ListItem Text="Written Warning" Value="2" /><asp:ListItem Text="Suspension" Value="3" /><asp:ListItem Text="Termination" Value="4" /></asp:DropDownList>
Conclusion <asp:DropDownList ID="ddl_Conclusion" runat="server"><asp:ListItem Text="Please Select" Value="0" /><asp:ListItem Text="Proven" Value="1" /><asp:ListItem Text="Not Proven" Value="2" /></asp:DropDownList>
Category <asp:DropDownList ID="ddl_Category" runat="server"><asp:ListItem Text="Please Select" Value="0" /><asp:ListItem Text="Misconduct" Value="1" /><asp:ListItem Text="Negligence" Value="2" /></asp:DropDownList>
Method of Inquiry <asp:DropDownList ID="ddl_MethodofInquiry" runat="server"><asp:ListItem Text="Please Select" Value="0" /><asp:ListItem Text="Interview" Value="1" /><asp:ListItem Text="Documents" Value="2" /></asp:DropDownList>
</asp:Content>
