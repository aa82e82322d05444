<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ParameterForm_SecondaryContact" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<img id="imgedit" runat="server" />
<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="SearchAttendance_Click" />
<div id="divbackbutton" runat="server"></div>
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:RadioButton ID="rbBoth" runat="server" Text="Both" />
<asp:RadioButton ID="rbOwn" runat="server" Text="Own" />
<asp:RadioButton ID="rbTeam" runat="server" Text="Team" />
From <telerik:RadDatePicker ID="rdpFromDateSearch" runat="server"></telerik:RadDatePicker>
To <telerik:RadDatePicker ID="rdpToDateSearch" runat="server"></telerik:RadDatePicker>
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<div id="divTeam" runat="server"></div>
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<div id="divAllCri" runat="server"></div>
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="Label19" runat="server" />
<asp:RadioButton ID="rbFuncTeam" runat="server" Text="Functional team" OnCheckedChanged="rbFuncTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAdminTeam" runat="server" Text="Administrative team" OnCheckedChanged="rbAdminTeam_CheckedChanged" AutoPostBack="true" />
<asp:RadioButton ID="rbAllEmployee" runat="server" Text="All employees" OnCheckedChanged="rbAllEmployee_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label2" runat="server" />
Employees <asp:ListBox ID="lsbEmployee" runat="server" />
<a id="hide" runat="server">hide</a>
<img id="Img3" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img4" runat="server" />
<div id="divExport" runat="server"></div>
<asp:LinkButton ID="btnWordExport" runat="server" Text="Word" OnClick="btnWordExport_Click" />
<asp:LinkButton ID="btnExcelExport" runat="server" Text="Excel" OnClick="btnExcelExport_Click" />
<asp:LinkButton ID="btnCsvExport" runat="server" Text="CSV" OnClick="btnCsvExport_Click" />
<asp:LinkButton ID="btnPdfExport" runat="server" Text="PDF" OnClick="btnPdfExport_Click" />
</asp:Content>
