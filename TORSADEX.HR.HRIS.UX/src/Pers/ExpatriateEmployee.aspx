<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.ExpatriateEmployee" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="HEmpId" runat="server" />
<input type="hidden" id="HEmpCode" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<input type="hidden" id="HEditTag" runat="server" />
<input type="hidden" id="HPeriodNo" runat="server" />
<input type="hidden" id="HSeqNo" runat="server" />
<img id="img3" runat="server" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<img id="imgAdd" runat="server" />
<asp:LinkButton ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
<img id="imgSave" runat="server" />
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<table id="tbCri" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lbl_empno" runat="server" Text="Code" />
<asp:TextBox ID="txtEmpCode" runat="server" OnTextChanged="txtEmpCode_TextChanged" AutoPostBack="true" />
<asp:Label ID="lbl_firstname" runat="server" Text="First name" />
<asp:TextBox ID="txtEmpFirstName" runat="server" />
<asp:Label ID="lbl_lastname" runat="server" Text="Last name" />
<asp:TextBox ID="txtEmpLastName" runat="server" />
<asp:Label ID="lbl_coompany" runat="server" Text="Company" />
<asp:TextBox ID="txtCompany" runat="server" />
<asp:Label ID="lbl_location" runat="server" />
<asp:TextBox ID="txtLocation" runat="server" />
<asp:Label ID="lbl_department" runat="server" />
<asp:TextBox ID="txtDepartment" runat="server" />
<asp:Label ID="lbl_section" runat="server" />
<asp:TextBox ID="txtSection" runat="server" />
<asp:Label ID="lbl_designation" runat="server" />
<asp:TextBox ID="txtDesignation" runat="server" />
<asp:Label ID="lbl_grade" runat="server" />
<asp:TextBox ID="txtGrade" runat="server" />
<asp:Label ID="lbl_employeetype" runat="server" />
<asp:TextBox ID="txtEmpType" runat="server" />
<asp:Label ID="lbl_shift" runat="server" />
<asp:TextBox ID="txtShift" runat="server" />
<a id="hide" runat="server">hide</a>
<img id="Img4" runat="server" />
<a id="show" runat="server">show</a>
<img id="Img5" runat="server" />
<telerik:RadTabStrip ID="rdTab_ExatEmp" runat="server"><Tabs><telerik:RadTab Text="History" /><telerik:RadTab Text="Add New" /></Tabs></telerik:RadTabStrip>
<telerik:RadMultiPage ID="RadMultiPage1" runat="server"></telerik:RadMultiPage>
<telerik:RadPageView ID="rdpv_History" runat="server"></telerik:RadPageView>
<telerik:RadGrid ID="RadGrid1" AutoGenerateColumns="false" runat="server" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCommand="RadGrid1_ItemCommand"><MasterTableView DataKeyNames="EMP_ID,SEQ_NO,CLP_ID"><Columns><telerik:GridBoundColumn DataField="SEQ_NO" UniqueName="SEQ_NO" HeaderText="No" /><telerik:GridBoundColumn DataField="CLP_ID" UniqueName="CLP_ID" HeaderText="Period" /><telerik:GridBoundColumn DataField="EXP_TICKET_NO" UniqueName="EXP_TICKET_NO" HeaderText="Ticket No" /><telerik:GridBoundColumn DataField="EXP_AIRLINE" UniqueName="EXP_AIRLINE" HeaderText="Airline" /><telerik:GridBoundColumn DataField="EXP_ROUTE" UniqueName="EXP_ROUTE" HeaderText="Route" /><telerik:GridBoundColumn DataField="EXP_AMOUNT" UniqueName="EXP_AMOUNT" HeaderText="Amount" /><telerik:GridTemplateColumn UniqueName="Edit"><ItemTemplate><asp:LinkButton ID="lnkEditHistory" runat="server" Text="Edit" CommandName="EditHistory" /></ItemTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Delete"><ItemTemplate><asp:LinkButton ID="lnkDeleteHistory" runat="server" Text="Delete" CommandName="DeleteHistory" /></ItemTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
<telerik:RadPageView ID="rdpv_AddExpatEmpInfo" runat="server"></telerik:RadPageView>
<asp:Label ID="Label1" runat="server" />
<asp:RadioButton ID="rbAirTicketYes" runat="server" Text="Yes" />
<asp:RadioButton ID="rbAirTicketNo" runat="server" Text="No" />
<asp:CheckBox ID="chkfamily" runat="server" Text="Family" />
Months <asp:DropDownList ID="ddlMonths" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem><asp:ListItem Value="11">11</asp:ListItem><asp:ListItem Value="12">12</asp:ListItem></asp:DropDownList>
Ticket no <asp:TextBox ID="txtTicketNo" runat="server" />
Airline <asp:TextBox ID="txtAirline" runat="server" />
Route <asp:TextBox ID="txtRoute" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Departure" />
<telerik:RadDatePicker ID="dateDeparture" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label3" runat="server" Text="Arrival" />
<telerik:RadDatePicker ID="dateArrival" runat="server"></telerik:RadDatePicker>
Vendor <asp:TextBox ID="txtVendor" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Invoice no" />
<asp:TextBox ID="txtInvoiceNo" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Amount" />
<telerik:RadNumericTextBox ID="txtAmount" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label6" runat="server" />
<asp:RadioButton ID="rbLaborCardYes" runat="server" Text="Yes" />
<asp:RadioButton ID="rbLaborCardNo" runat="server" Text="No" />
<asp:Label ID="Label11" runat="server" Text="Camp" />
<asp:TextBox ID="txtCamp" runat="server" />
Camp location <asp:TextBox ID="txtCampLocation" runat="server" />
Room no <asp:TextBox ID="txtRoomNo" runat="server" />
Status <asp:TextBox ID="txtStatus" runat="server" />
<asp:Label ID="Label7" runat="server" Text="Residence no" />
<asp:TextBox ID="txtResidenceNo" runat="server" />
<asp:Label ID="Label8" runat="server" Text="Residence issue date" />
<telerik:RadDatePicker ID="dateResiIssueDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label12" runat="server" Text="Residence expiry date" />
<telerik:RadDatePicker ID="dateResiExpiryDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label9" runat="server" />
<asp:RadioButton ID="rbVisaDetailYes" runat="server" Text="Yes" />
<asp:RadioButton ID="rbVisaDetailNo" runat="server" Text="No" />
<asp:Label ID="Label10" runat="server" Text="Visa type" />
<asp:TextBox ID="txtVisaType" runat="server" />
<asp:Label ID="Label14" runat="server" Text="Visa issue date" />
<telerik:RadDatePicker ID="dateVisaIssueDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label15" runat="server" Text="Visa expiry date" />
<telerik:RadDatePicker ID="dateVisaExpiryDate" runat="server"></telerik:RadDatePicker>
</asp:Content>
