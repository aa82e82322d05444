<%@ Page Language="C#" AutoEventWireup="true" Inherits="TORSADEX.HR.HRIS.UX.rec.cn_assesmentform" %>
<!DOCTYPE html>
<html><head id="Head1" runat="server"><title></title>
</head><body><form id="form1" runat="server">
<asp:Panel ID="Panel1" runat="server" Visible="false" />
<ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
<asp:Image ID="CompLogo" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Emp name" />
<asp:TextBox ID="AF_PI_EMP_NAME" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Cnic no" />
<asp:TextBox ID="AF_PI_CNIC_NO" runat="server" />
<asp:Label ID="Label4" runat="server" Text="DOB" />
<asp:TextBox ID="AF_PI_DOB" runat="server" />
<asp:Label ID="Label6" runat="server" Text="Fname" />
<asp:TextBox ID="AF_PI_FNAME" runat="server" />
<asp:Label ID="Label8" runat="server" Text="Marital status" />
<asp:DropDownList ID="AF_PI_MARITAL_STATUS" runat="server" />
<asp:Label ID="Label9" runat="server" Text="Gender" />
<asp:DropDownList ID="AF_PI_GENDER" runat="server" />
<asp:Label ID="Label10" runat="server" Text="Religion" />
<asp:TextBox ID="AF_PI_RELIGION" runat="server" />
<asp:Label ID="Label12" runat="server" Text="Mobile no" />
<asp:TextBox ID="AF_PI_MOBILE_NO" runat="server" />
<asp:Label ID="Label14" runat="server" Text="Email address" />
<asp:TextBox ID="AF_PI_EMAIL_ADDRESS" runat="server" />
<asp:Label ID="Label16" runat="server" Text="Per address" />
<asp:TextBox ID="AF_PI_PER_ADDRESS" runat="server" />
<asp:Label ID="Label18" runat="server" Text="Landline1 no" />
<asp:TextBox ID="AF_PI_LANDLINE1_NO" runat="server" />
<asp:Label ID="Label20" runat="server" Text="Curr address" />
<asp:TextBox ID="AF_PI_CURR_ADDRESS" runat="server" />
<asp:Label ID="Label22" runat="server" Text="Landline2 no" />
<asp:TextBox ID="AF_PI_LANDLINE2_NO" runat="server" />
<asp:Label ID="Label24" runat="server" Text="Ntn no" />
<asp:TextBox ID="AF_PI_NTN_NO" runat="server" />
<asp:Label ID="Label26" runat="server" Text="Cnin exp" />
<asp:TextBox ID="AF_PI_CNIN_EXP" runat="server" />
<asp:Label ID="Label28" runat="server" Text="Pmdc no" />
<asp:TextBox ID="AF_PI_PMDC_NO" runat="server" />
<asp:Label ID="Label30" runat="server" Text="Exp slry" />
<asp:TextBox ID="AF_PI_EXP_SLRY" runat="server" />
<asp:Label ID="Label32" runat="server" Text="Mark ident" />
<asp:TextBox ID="AF_PI_MARK_IDENT" runat="server" />
<asp:Label ID="Label34" runat="server" Text="Blood grp" />
<asp:TextBox ID="AF_PI_BLOOD_GRP" runat="server" />
<asp:Label ID="Label36" runat="server" Text="Any othr" />
<asp:TextBox ID="AF_PI_ANY_OTHR" runat="server" />
<asp:Label ID="AF_PI_POLITIC_AFF0" runat="server" Text="Politic aff0" />
<asp:RadioButtonList ID="AF_PI_POLITIC_AFF" runat="server" />
Political affiliation details <asp:TextBox ID="AF_PI_POLITIC_AFF_DESC" runat="server" />
<asp:Label ID="AF_PI_GUILTY_COURT0" runat="server" Text="Guilty court0" />
<asp:RadioButtonList ID="AF_PI_GUILTY_COURT" runat="server" />
Court conviction details <asp:TextBox ID="AF_PI_GUILTY_COURT_DESC" runat="server" />
<asp:Label ID="Label46" runat="server" />
<asp:Label ID="Label47" runat="server" />
<asp:Label ID="Label48" runat="server" />
<asp:Label ID="Label49" runat="server" />
<asp:Label ID="Label50" runat="server" />
<asp:Label ID="Label51" runat="server" Text="Exp emp1 name" />
<asp:TextBox ID="AF_EXP_EMP1_NAME" runat="server" />
Organisation 1 <asp:TextBox ID="AF_EXP_ORG1_NAME" runat="server" />
Designation held <asp:TextBox ID="AF_EXP_DES1_HELD" runat="server" />
Start date <asp:TextBox ID="AF_EXP_STR1_DATE" runat="server" />
End date <asp:TextBox ID="AF_EXP_END1_DATE" runat="server" />
Last salary <asp:TextBox ID="AF_EXP_LST1_SALARY" runat="server" />
Employer 2 <asp:TextBox ID="AF_EXP_EMP2_NAME" runat="server" />
Organisation 2 <asp:TextBox ID="AF_EXP_ORG2_NAME" runat="server" />
Designation held <asp:TextBox ID="AF_EXP_DES2_HELD" runat="server" />
Start date <asp:TextBox ID="AF_EXP_STR2_DATE" runat="server" />
End date <asp:TextBox ID="AF_EXP_END2_DATE" runat="server" />
Last salary <asp:TextBox ID="AF_EXP_LST2_SALARY" runat="server" />
Employer 3 <asp:TextBox ID="AF_EXP_EMP3_NAME" runat="server" />
Organisation 3 <asp:TextBox ID="AF_EXP_ORG3_NAME" runat="server" />
Designation held <asp:TextBox ID="AF_EXP_DES3_HELD" runat="server" />
Start date <asp:TextBox ID="AF_EXP_STR3_DATE" runat="server" />
End date <asp:TextBox ID="AF_EXP_END3_DATE" runat="server" />
Last salary <asp:TextBox ID="AF_EXP_LST3_SALARY" runat="server" />
Employer 4 <asp:TextBox ID="AF_EXP_EMP4_NAME" runat="server" />
Organisation 4 <asp:TextBox ID="AF_EXP_ORG4_NAME" runat="server" />
Designation held <asp:TextBox ID="AF_EXP_DES4_HELD" runat="server" />
Start date <asp:TextBox ID="AF_EXP_STR4_DATE" runat="server" />
End date <asp:TextBox ID="AF_EXP_END4_DATE" runat="server" />
Last salary <asp:TextBox ID="AF_EXP_LST4_SALARY" runat="server" />
<asp:Label ID="Label76" runat="server" />
<asp:Label ID="Label77" runat="server" />
<asp:Label ID="Label78" runat="server" />
<asp:Label ID="Label79" runat="server" />
<asp:Label ID="Label80" runat="server" Text="Edu1 degree" />
<asp:TextBox ID="AF_EDU1_DEGREE" runat="server" />
Institute <asp:TextBox ID="AF_EDU1_INS_NAME" runat="server" />
Start date <asp:TextBox ID="AF_EDU1_STR_DATE" runat="server" />
End date <asp:TextBox ID="AF_EDU1_END_DATE" runat="server" />
Grade <asp:TextBox ID="AF_EDU1_GRADE" runat="server" />
Degree <asp:TextBox ID="AF_EDU2_DEGREE" runat="server" />
Institute <asp:TextBox ID="AF_EDU2_INS_NAME" runat="server" />
Start date <asp:TextBox ID="AF_EDU2_STR_DATE" runat="server" />
End date <asp:TextBox ID="AF_EDU2_END_DATE" runat="server" />
Grade <asp:TextBox ID="AF_EDU2_GRADE" runat="server" />
Degree <asp:TextBox ID="AF_EDU3_DEGREE" runat="server" />
Institute <asp:TextBox ID="AF_EDU3_INS_NAME" runat="server" />
Start date <asp:TextBox ID="AF_EDU3_STR_DATE" runat="server" />
End date <asp:TextBox ID="AF_EDU3_END_DATE" runat="server" />
Grade <asp:TextBox ID="AF_EDU3_GRADE" runat="server" />
<asp:Label ID="Label96" runat="server" />
<asp:Label ID="Label97" runat="server" Text="Rc1 course" />
<asp:TextBox ID="AF_RC1_COURSE" runat="server" />
Institute <asp:TextBox ID="AF_RC1_INS_NAME" runat="server" />
Start date <asp:TextBox ID="AF_RC1_STR_DATE" runat="server" />
End date <asp:TextBox ID="AF_RC1_END_DATE" runat="server" />
Duration <asp:TextBox ID="AF_RC1_DURATION" runat="server" />
Course <asp:TextBox ID="AF_RC2_COURSE" runat="server" />
Institute <asp:TextBox ID="AF_RC2_INS_NAME" runat="server" />
Start date <asp:TextBox ID="AF_RC2_STR_DATE" runat="server" />
End date <asp:TextBox ID="AF_RC2_END_DATE" runat="server" />
Duration <asp:TextBox ID="AF_RC2_DURATION" runat="server" />
Bank <asp:TextBox ID="AF_BNK_NAME" runat="server" />
Branch <asp:TextBox ID="AF_BNK_BR_NAME" runat="server" />
Account no <asp:TextBox ID="AF_BNK_AC_NO" runat="server" />
Branch code <asp:TextBox ID="AF_BNK_BR_CODE" runat="server" />
Branch city <asp:TextBox ID="AF_BNK_BR_CITY" runat="server" />
Account type <asp:DropDownList ID="AF_BNK_AC_TYPE" runat="server" />
Account type details <asp:TextBox ID="AF_BNK_AC_TYPE_DESC" runat="server" />
Next of kin name <asp:TextBox ID="AF_KIN_NAME" runat="server" />
Next of kin contact <asp:TextBox ID="AF_KIN_CONTACT" runat="server" />
Next of kin cnic <asp:TextBox ID="AF_KIN_CNIC" runat="server" />
Next of kin relation <asp:TextBox ID="AF_KIN_RELATION" runat="server" />
Next of kin address <asp:TextBox ID="AF_KIN_ADDRESS" runat="server" />
Emergency contact name <asp:TextBox ID="AF_EMR_NAME" runat="server" />
Emergency contact contact <asp:TextBox ID="AF_EMR_CONTACT" runat="server" />
Emergency contact cnic <asp:TextBox ID="AF_EMR_CNIC" runat="server" />
Emergency contact relation <asp:TextBox ID="AF_EMR_RELATION" runat="server" />
Emergency contact address <asp:TextBox ID="AF_EMR_ADDRESS" runat="server" />
Reference 1 name <asp:TextBox ID="AF_RF1_NAME" runat="server" />
Reference 2 name <asp:TextBox ID="AF_RF2_NAME" runat="server" />
Reference 1 company <asp:TextBox ID="AF_RF1_CMP_NAME" runat="server" />
Reference 2 company <asp:TextBox ID="AF_RF2_CMP_NAME" runat="server" />
Reference 1 designation <asp:TextBox ID="AF_RF1_DESIGNATION" runat="server" />
Reference 2 designation <asp:TextBox ID="AF_RF2_DESIGNATION" runat="server" />
Reference 1 phone <asp:TextBox ID="AF_RF1_PHONE" runat="server" />
Reference 2 phone <asp:TextBox ID="AF_RF2_PHONE" runat="server" />
<asp:CheckBox ID="AF_IMP_PHOTO" runat="server" Text="Photo" />
<asp:CheckBox ID="AF_IMP_EXP_CERTIFICATE" runat="server" Text="Exp certificate" />
<asp:CheckBox ID="AF_IMP_CNIC" runat="server" Text="Cnic" />
<asp:CheckBox ID="AF_IMP_APP_LETTER" runat="server" Text="App letter" />
<asp:CheckBox ID="AF_IMP_KIN_CNIC" runat="server" Text="Kin cnic" />
<asp:CheckBox ID="AF_IMP_DEGREE" runat="server" Text="Degree" />
<asp:CheckBox ID="AF_IMP_PAYSLIP" runat="server" Text="Payslip" />
<asp:CheckBox ID="AF_IMP_EOBI" runat="server" Text="Eobi" />
Employee code <asp:TextBox ID="AF_OFFUSE_EMP_CODE" runat="server" />
Designation <asp:TextBox ID="AF_OFFUSE_DESIGNATION" runat="server" />
Department <asp:TextBox ID="AF_OFFUSE_DEPART" runat="server" />
Joining date <asp:TextBox ID="AF_OFFUSE_JOIN_DATE" runat="server" />
Approved salary <asp:TextBox ID="AF_OFFUSE_APP_SALARY" runat="server" />
Working hours <asp:TextBox ID="AF_OFFUSE_WORK_HOUR" runat="server" />
Shift time <asp:TextBox ID="AF_OFFUSE_SHIFT_TIME" runat="server" />
EOBI no <asp:TextBox ID="AF_OFFUSE_EOBI" runat="server" />
Reports to (code) <asp:TextBox ID="AF_OFFUSE_REP_EMP_ID" runat="server" />
Reports to (name) <asp:TextBox ID="AF_OFFUSE_REP_EMP_NAME" runat="server" />
<asp:Label ID="Sign1" runat="server" />
<asp:Label ID="Sign2" runat="server" />
<asp:Label ID="Sign3" runat="server" />
<asp:Label ID="Sign4" runat="server" />
<asp:Panel ID="Panel2" runat="server" Visible="false" />
<asp:Image ID="CompLogo2" runat="server" />
</form></body></html>
