<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.EmploymentInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblEmp_Id" runat="server" />
Appointment date <asp:Label ID="lblAppDate" runat="server" />
Joining date <asp:Label ID="lblJoinDate" runat="server" />
Probation days <asp:Label ID="lblProDays" runat="server" />
End of probation <asp:Label ID="lblEndOfProDays" runat="server" />
Confirmation date <asp:Label ID="lblConfirDate" runat="server" />
<asp:Label ID="Label39" runat="server" Text="Outsourced" />
<asp:Label ID="lblOutSource" runat="server" />
<asp:Label ID="Label46" runat="server" Text="Contractual" />
<asp:Label ID="lblContract" runat="server" />
<div id="rowContractStart" runat="server"><asp:Label ID="Label7" runat="server" Text="Contract start" /><asp:Label ID="lblContractStart" runat="server" /></div>
<div id="rowContractEnd" runat="server"><asp:Label ID="Label9" runat="server" Text="Contract end" /><asp:Label ID="lblContractEnd" runat="server" /></div>
</asp:Content>
