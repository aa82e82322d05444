<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/ReportsArea.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_CandidateComparison" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder_Reports" runat="server">
<asp:Label ID="lbl_FormName" runat="server" />
<asp:Label ID="lblCandidate" runat="server" Text="Candidate" />
<telerik:RadComboBox ID="rdc_Candidate" runat="server" OnItemDataBound="rdc_Candidate_ItemDataBound"></telerik:RadComboBox>
<asp:Button ID="btnView" runat="server" Text="View" OnClick="openCandidateComparison" />
<asp:Label ID="lblErrorMsg" runat="server" />
</asp:Content>
