<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.GazettedHolidays" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<input type="hidden" id="lblhidden" runat="server" />
<input type="hidden" id="hQualTag" runat="server" />
<input type="hidden" id="hExpTag" runat="server" />
<input type="hidden" id="hOtherTag" runat="server" />
<input type="hidden" id="HBrowserTag" runat="server" />
<input type="hidden" id="Hhide" runat="server" />
<input type="hidden" id="HScreenName" runat="server" />
<li id="li2" runat="server"><img id="img6" runat="server" /></li>
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="InsertGazet" />
<asp:Label ID="Period" runat="server" />
<asp:Label ID="Label25" runat="server" Text="Calendar period" />
<telerik:RadComboBox ID="rdc_Calender_Period" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPeriod_SelectedIndexChanged"></telerik:RadComboBox>
<asp:Table ID="myTableDyn" runat="server" />
<asp:TableRow ID="TableRow1" runat="server" />
<asp:Label ID="lbl_row_1_cell_1" runat="server" />
<asp:Label ID="lbl_row_1_cell_2" runat="server" />
<asp:Label ID="lbl_row_1_cell_3" runat="server" />
<asp:TableCell ID="tbcl" runat="server" />
<asp:CheckBox ID="CheckBox11" runat="server" Text="Holiday" />
<asp:TableCell ID="tbc" runat="server" />
Holiday name <asp:TextBox ID="TextBox1" runat="server" />
<asp:TableRow ID="TableRow2" runat="server" />
<asp:Label ID="lbl_row_2_cell_1" runat="server" />
<asp:Label ID="lbl_row_2_cell_2" runat="server" />
<asp:Label ID="lbl_row_2_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox12" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox2" runat="server" />
<asp:TableRow ID="TableRow3" runat="server" />
<asp:Label ID="lbl_row_3_cell_1" runat="server" />
<asp:Label ID="lbl_row_3_cell_2" runat="server" />
<asp:Label ID="lbl_row_3_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox13" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox3" runat="server" />
<asp:TableRow ID="TableRow4" runat="server" />
<asp:Label ID="lbl_row_4_cell_1" runat="server" />
<asp:Label ID="lbl_row_4_cell_2" runat="server" />
<asp:Label ID="lbl_row_4_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox14" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox4" runat="server" />
<asp:TableRow ID="TableRow5" runat="server" />
<asp:Label ID="lbl_row_5_cell_1" runat="server" />
<asp:Label ID="lbl_row_5_cell_2" runat="server" />
<asp:Label ID="lbl_row_5_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox15" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox5" runat="server" />
<asp:TableRow ID="TableRow6" runat="server" />
<asp:Label ID="lbl_row_6_cell_1" runat="server" />
<asp:Label ID="lbl_row_6_cell_2" runat="server" />
<asp:Label ID="lbl_row_6_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox16" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox6" runat="server" />
<asp:TableRow ID="TableRow7" runat="server" />
<asp:Label ID="lbl_row_7_cell_1" runat="server" />
<asp:Label ID="lbl_row_7_cell_2" runat="server" />
<asp:Label ID="lbl_row_7_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox17" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox7" runat="server" />
<asp:TableRow ID="TableRow8" runat="server" />
<asp:Label ID="lbl_row_8_cell_1" runat="server" />
<asp:Label ID="lbl_row_8_cell_2" runat="server" />
<asp:Label ID="lbl_row_8_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox18" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox8" runat="server" />
<asp:TableRow ID="TableRow9" runat="server" />
<asp:Label ID="lbl_row_9_cell_1" runat="server" />
<asp:Label ID="lbl_row_9_cell_2" runat="server" />
<asp:Label ID="lbl_row_9_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox19" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox9" runat="server" />
<asp:TableRow ID="TableRow10" runat="server" />
<asp:Label ID="lbl_row_10_cell_1" runat="server" />
<asp:Label ID="lbl_row_10_cell_2" runat="server" />
<asp:Label ID="lbl_row_10_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox110" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox10" runat="server" />
<asp:TableRow ID="TableRow11" runat="server" />
<asp:Label ID="lbl_row_11_cell_1" runat="server" />
<asp:Label ID="lbl_row_11_cell_2" runat="server" />
<asp:Label ID="lbl_row_11_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox111" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox11" runat="server" />
<asp:TableRow ID="TableRow12" runat="server" />
<asp:Label ID="lbl_row_12_cell_1" runat="server" />
<asp:Label ID="lbl_row_12_cell_2" runat="server" />
<asp:Label ID="lbl_row_12_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox112" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox12" runat="server" />
<asp:TableRow ID="TableRow13" runat="server" />
<asp:Label ID="lbl_row_13_cell_1" runat="server" />
<asp:Label ID="lbl_row_13_cell_2" runat="server" />
<asp:Label ID="lbl_row_13_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox113" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox13" runat="server" />
<asp:TableRow ID="TableRow14" runat="server" />
<asp:Label ID="lbl_row_14_cell_1" runat="server" />
<asp:Label ID="lbl_row_14_cell_2" runat="server" />
<asp:Label ID="lbl_row_14_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox114" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox14" runat="server" />
<asp:TableRow ID="TableRow15" runat="server" />
<asp:Label ID="lbl_row_15_cell_1" runat="server" />
<asp:Label ID="lbl_row_15_cell_2" runat="server" />
<asp:Label ID="lbl_row_15_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox115" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox15" runat="server" />
<asp:TableRow ID="TableRow16" runat="server" />
<asp:Label ID="lbl_row_16_cell_1" runat="server" />
<asp:Label ID="lbl_row_16_cell_2" runat="server" />
<asp:Label ID="lbl_row_16_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox116" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox16" runat="server" />
<asp:TableRow ID="TableRow17" runat="server" />
<asp:Label ID="lbl_row_17_cell_1" runat="server" />
<asp:Label ID="lbl_row_17_cell_2" runat="server" />
<asp:Label ID="lbl_row_17_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox117" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox17" runat="server" />
<asp:TableRow ID="TableRow18" runat="server" />
<asp:Label ID="lbl_row_18_cell_1" runat="server" />
<asp:Label ID="lbl_row_18_cell_2" runat="server" />
<asp:Label ID="lbl_row_18_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox118" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox18" runat="server" />
<asp:TableRow ID="TableRow19" runat="server" />
<asp:Label ID="lbl_row_19_cell_1" runat="server" />
<asp:Label ID="lbl_row_19_cell_2" runat="server" />
<asp:Label ID="lbl_row_19_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox119" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox19" runat="server" />
<asp:TableRow ID="TableRow20" runat="server" />
<asp:Label ID="lbl_row_20_cell_1" runat="server" />
<asp:Label ID="lbl_row_20_cell_2" runat="server" />
<asp:Label ID="lbl_row_20_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox120" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox20" runat="server" />
<asp:TableRow ID="TableRow21" runat="server" />
<asp:Label ID="lbl_row_21_cell_1" runat="server" />
<asp:Label ID="lbl_row_21_cell_2" runat="server" />
<asp:Label ID="lbl_row_21_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox121" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox21" runat="server" />
<asp:TableRow ID="TableRow22" runat="server" />
<asp:Label ID="lbl_row_22_cell_1" runat="server" />
<asp:Label ID="lbl_row_22_cell_2" runat="server" />
<asp:Label ID="lbl_row_22_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox122" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox22" runat="server" />
<asp:TableRow ID="TableRow23" runat="server" />
<asp:Label ID="lbl_row_23_cell_1" runat="server" />
<asp:Label ID="lbl_row_23_cell_2" runat="server" />
<asp:Label ID="lbl_row_23_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox123" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox23" runat="server" />
<asp:TableRow ID="TableRow24" runat="server" />
<asp:Label ID="lbl_row_24_cell_1" runat="server" />
<asp:Label ID="lbl_row_24_cell_2" runat="server" />
<asp:Label ID="lbl_row_24_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox124" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox24" runat="server" />
<asp:TableRow ID="TableRow25" runat="server" />
<asp:Label ID="lbl_row_25_cell_1" runat="server" />
<asp:Label ID="lbl_row_25_cell_2" runat="server" />
<asp:Label ID="lbl_row_25_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox125" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox25" runat="server" />
<asp:TableRow ID="TableRow26" runat="server" />
<asp:Label ID="lbl_row_26_cell_1" runat="server" />
<asp:Label ID="lbl_row_26_cell_2" runat="server" />
<asp:Label ID="lbl_row_26_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox126" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox26" runat="server" />
<asp:TableRow ID="TableRow27" runat="server" />
<asp:Label ID="lbl_row_27_cell_1" runat="server" />
<asp:Label ID="lbl_row_27_cell_2" runat="server" />
<asp:Label ID="lbl_row_27_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox127" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox27" runat="server" />
<asp:TableRow ID="TableRow28" runat="server" />
<asp:Label ID="lbl_row_28_cell_1" runat="server" />
<asp:Label ID="lbl_row_28_cell_2" runat="server" />
<asp:Label ID="lbl_row_28_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox128" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox28" runat="server" />
<asp:TableRow ID="TableRow29" runat="server" />
<asp:Label ID="lbl_row_29_cell_1" runat="server" />
<asp:Label ID="lbl_row_29_cell_2" runat="server" />
<asp:Label ID="lbl_row_29_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox129" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox29" runat="server" />
<asp:TableRow ID="TableRow30" runat="server" />
<asp:Label ID="lbl_row_30_cell_1" runat="server" />
<asp:Label ID="lbl_row_30_cell_2" runat="server" />
<asp:Label ID="lbl_row_30_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox130" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox30" runat="server" />
<asp:TableRow ID="TableRow31" runat="server" />
<asp:Label ID="lbl_row_31_cell_1" runat="server" />
<asp:Label ID="lbl_row_31_cell_2" runat="server" />
<asp:Label ID="lbl_row_31_cell_3" runat="server" />
<asp:CheckBox ID="CheckBox131" runat="server" Text="Holiday" />
Holiday name <asp:TextBox ID="TextBox31" runat="server" />
</asp:Content>
