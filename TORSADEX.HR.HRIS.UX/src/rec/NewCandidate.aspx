<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/MainPage.Master" Inherits="TORSADEX.HR.HRIS.UX.NewCandidate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgerror" runat="server" />
<asp:Image ID="imgsuccess" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblEmpID" runat="server" />
<input type="hidden" id="EmpId" runat="server" />
<asp:Button ID="SaveChanges" runat="server" Text="Save" OnClick="SaveChanges_Click" />
<asp:Button ID="UpdateChanges" runat="server" Text="Update changes" OnClick="UpdateChanges_Click" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<telerik:RadTabStrip ID="rdTab_Contract" runat="server" MultiPageID="RadMultiPage1"><Tabs><telerik:RadTab Text="Basic Info" /><telerik:RadTab Text="Qualification" /><telerik:RadTab Text="Experience" /><telerik:RadTab Text="Resume" /></Tabs></telerik:RadTabStrip>
<asp:HiddenField ID="hfCandidateID" runat="server" />
<telerik:RadMultiPage ID="RadMultiPage1" runat="server">
<telerik:RadPageView ID="rdpv_BasicInfo" runat="server">
<table><tr><td id="_IsAppliedFor_1" runat="server"></td></tr></table>
<asp:Label ID="Label5" runat="server" />
<table id="_IsAppliedFor_2" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblForHistroyPurpose" runat="server" />
<asp:CheckBox ID="chkIsHistory" runat="server" Text="Is history" />
<asp:Label ID="lblHistory" runat="server" />
<asp:Label ID="lblRequi" runat="server" />
<asp:Label ID="Label7" runat="server" Text="Job position" />
<telerik:RadComboBox ID="ddlJobPosition" runat="server"></telerik:RadComboBox>
Job request <telerik:RadComboBox ID="ddlJobRequest" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label32" runat="server" />
<asp:Label ID="Label24" runat="server" />
<asp:Label ID="Label25" runat="server" />
Resume <asp:FileUpload ID="fuploadResume" runat="server" />
<asp:Label ID="lblCvLimit" runat="server" />
<asp:Label ID="lblSelectedCV" runat="server" />
<asp:Label ID="lblfileUploadMsg" runat="server" />
<asp:Label ID="Label30" runat="server" />
<asp:Label ID="Label31" runat="server" Text="Resume as plain text" />
<asp:TextBox ID="txtPlainText" runat="server" />
<asp:Label ID="lbl_ApplicantName" runat="server" />
<asp:Label ID="lbl_FirstName" runat="server" />
<asp:Label ID="Label27" runat="server" Text="First name" />
<asp:TextBox ID="txt_FirstName" runat="server" />
<asp:Label ID="Label38" runat="server" />
<asp:Label ID="Label39" runat="server" Text="Last name" />
<asp:TextBox ID="txt_LastName" runat="server" />
<asp:Label ID="lbl_FName" runat="server" Text="Father's name" />
<asp:TextBox ID="txt_FName" runat="server" />
<asp:Label ID="lbl_DOB" runat="server" Text="Date of birth" />
<telerik:RadDatePicker ID="rdp_DOB" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_MaritalStatus" runat="server" />
<asp:Label ID="Label29" runat="server" Text="Marital status" />
<telerik:RadComboBox ID="ddlMaritalStatus" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Gender" runat="server" />
<asp:Label ID="Label28" runat="server" Text="Gender" />
<telerik:RadComboBox ID="ddlGender" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label13" runat="server" Text="Place of birth" />
<asp:TextBox ID="txt_PlaceBirth" runat="server" />
<asp:Label ID="lbl_Cnic" runat="server" />
<asp:Label ID="Label18" runat="server" Text="CNIC" />
<asp:TextBox ID="txt_cnic" runat="server" />
<asp:Label ID="lblNicIssueDate" runat="server" />
<asp:Label ID="Label17" runat="server" Text="CNIC issue date" />
<telerik:RadDatePicker ID="rdp_CnicIssue" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblExpiryDate" runat="server" />
<asp:Label ID="Label19" runat="server" Text="Expiry date" />
<telerik:RadDatePicker ID="rdp_ExpiryDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_PermanentAddress" runat="server" Text="Permanent address" />
<asp:TextBox ID="txt_PermAddress" runat="server" />
<asp:Label ID="lblPerCity" runat="server" />
<asp:Label ID="Label3" runat="server" Text="City" />
<telerik:RadComboBox ID="ddlPerCity" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblPerCountry" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Country" />
<telerik:RadComboBox ID="ddlCountry" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_PresentAddress" runat="server" />
<asp:Label ID="Label21" runat="server" Text="Present address" />
<asp:TextBox ID="txt_PresentAddress" runat="server" />
<asp:Label ID="lbl_PresCity" runat="server" />
<asp:Label ID="Label11" runat="server" Text="City" />
<telerik:RadComboBox ID="ddlPresCity" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_PresCountry" runat="server" />
<asp:Label ID="Label15" runat="server" Text="Country" />
<telerik:RadComboBox ID="ddlPresCountry" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Contact" runat="server" />
<asp:Label ID="lbl_Email" runat="server" />
<asp:Label ID="Label9" runat="server" Text="Email" />
<telerik:RadTextBox ID="txt_Email" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="ValidatorEmail" runat="server" ControlToValidate="txt_Email" ValidationExpression=".*" />
<asp:Label ID="lbl_Mobile" runat="server" />
<asp:Label ID="Label14" runat="server" Text="Mobile" />
<telerik:RadTextBox ID="txt_Mobile" runat="server"></telerik:RadTextBox>
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txt_Mobile" ValidationExpression=".*" />
<asp:Label ID="lbl_Residence" runat="server" Text="Residence" />
<asp:TextBox ID="txt_PhResidence" runat="server" />
<asp:Label ID="lblEmp_Id" runat="server" />
<asp:Label ID="lbl_subHeading9" runat="server" />
<asp:Label ID="lbl_CurrentSalary" runat="server" Text="Current salary" />
<telerik:RadNumericTextBox ID="txt_CurrentSalary" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="lbl_ExpectedSalary" runat="server" Text="Expected salary" />
<telerik:RadNumericTextBox ID="txt_ExpectedSalary" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Total experience" />
<telerik:RadNumericTextBox ID="txt_TotalExperience" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label6" runat="server" Text="Relevant experience" />
<telerik:RadNumericTextBox ID="txt_RelevantExperience" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label8" runat="server" Text="Days to join" />
<telerik:RadNumericTextBox ID="txt_DaysToJoin" runat="server"></telerik:RadNumericTextBox>
<asp:Label ID="Label12" runat="server" />
<asp:CheckBox ID="chk_RelativeWorking" runat="server" Text="Relative working" />
<asp:Label ID="Label16" runat="server" Text="Industry" />
<asp:TextBox ID="txt_Indutry" runat="server" />
<asp:Label ID="Label22" runat="server" Text="Applied on" />
<telerik:RadDatePicker ID="rdp_AppliedOn" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label20" runat="server" Text="Remarks" />
<asp:TextBox ID="txt_Remarks" runat="server" />
</telerik:RadPageView>
<telerik:RadPageView ID="rdpv_Qualification" runat="server">
<telerik:RadGrid ID="gvQualification" runat="server" OnDeleteCommand="gvQualification_DeleteCommand" OnUpdateCommand="gvQualification_UpdateCommand" OnItemCommand="gvQualification_ItemCommand" OnNeedDataSource="gvQualification_NeedDataSource" OnItemDataBound="gvQualification_ItemDataBound" AutoGenerateColumns="false" ShowFooter="true"><MasterTableView DataKeyNames="QID,QLF_ID,IST_ID" AutoGenerateColumns="false" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="QID" HeaderText="No." Display="false"><ItemTemplate><asp:Label ID="lblQualificationID" runat="server" Text='<%# Eval("QID") %>' /></ItemTemplate><EditItemTemplate><asp:Label ID="lblQualificationIDEdit" runat="server" Text='<%# Eval("QID") %>' /></EditItemTemplate><FooterTemplate><asp:Label ID="lblQualificationIDAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="QLF_TITLE" HeaderText="Qualification"><ItemTemplate><asp:Label ID="lblQLFTitle" runat="server" Text='<%# Eval("QLF_TITLE") %>' /></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlQLFTitleEdit" runat="server"></asp:DropDownList></EditItemTemplate><FooterTemplate><asp:DropDownList ID="ddlQLFTitleAdd" runat="server"></asp:DropDownList></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="IST_NAME" HeaderText="Institute"><ItemTemplate><asp:Label ID="lblQLFInstitute" runat="server" Text='<%# Eval("IST_NAME") %>' /></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlQLFInstitueEdit" runat="server"></asp:DropDownList></EditItemTemplate><FooterTemplate><asp:DropDownList ID="ddlQLFInstituteAdd" runat="server"></asp:DropDownList></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="MAJOR" HeaderText="Major"><ItemTemplate><asp:Label ID="lblQLFMajor" runat="server" Text='<%# Eval("MAJOR") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtQLFMajorEdit" runat="server" Text='<%# Eval("MAJOR") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtQLFMajorAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="MINOR" HeaderText="Minor"><ItemTemplate><asp:Label ID="lblQLFMinor" runat="server" Text='<%# Eval("MINOR") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtQLFMinorEdit" runat="server" Text='<%# Eval("MINOR") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtQLFMinorAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="PASSOUT" HeaderText="Pass-out year"><ItemTemplate><asp:Label ID="lblQLFPassOut" runat="server" Text='<%# Eval("PASSOUT") %>' /></ItemTemplate><EditItemTemplate><telerik:RadNumericTextBox ID="txtQLFPassOutEdit" runat="server" Text='<%# Eval("PASSOUT") %>' /></EditItemTemplate><FooterTemplate><telerik:RadNumericTextBox ID="txtQualificationPassOutAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="RESULT" HeaderText="Result"><ItemTemplate><asp:Label ID="lblQLFResult" runat="server" Text='<%# Eval("RESULT") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtQLFResultEdit" runat="server" Text='<%# Eval("RESULT") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtQLFResultAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Command" HeaderText="Action"><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate><EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Save" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAdd" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</telerik:RadPageView>
<telerik:RadPageView ID="rdpv_Experience" runat="server">
<telerik:RadGrid ID="gvExperience" runat="server" OnDeleteCommand="gvExperience_DeleteCommand" OnUpdateCommand="gvExperience_UpdateCommand" OnItemCommand="gvExperience_ItemCommand" OnNeedDataSource="gvExperience_NeedDataSource" OnItemDataBound="gvExperience_ItemDataBound" AutoGenerateColumns="false" ShowFooter="true"><MasterTableView DataKeyNames="CND_EXP_ID,CND_ID,JBT_ID" AutoGenerateColumns="false" ShowFooter="true"><Columns><telerik:GridTemplateColumn UniqueName="JBT_TITLE" HeaderText="Job title"><ItemTemplate><asp:Label ID="lblJBTTitle" runat="server" Text='<%# Eval("JBT_TITLE") %>' /></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlJBTEdit" runat="server"></asp:DropDownList></EditItemTemplate><FooterTemplate><asp:DropDownList ID="ddlJBTAdd" runat="server"></asp:DropDownList></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="EMPLOYER" HeaderText="Employer"><ItemTemplate><asp:Label ID="lblEmployer" runat="server" Text='<%# Eval("EMPLOYER") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtEmployerEdit" runat="server" Text='<%# Eval("EMPLOYER") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtEmployerAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="STDATE" HeaderText="From"><ItemTemplate><asp:Label ID="lblFromDate" runat="server" Text='<%# Eval("STDATE") %>' /></ItemTemplate><EditItemTemplate><telerik:RadDatePicker ID="rdpFromDateEdit" runat="server" DbSelectedDate='<%# Eval("STDATE") %>' /></EditItemTemplate><FooterTemplate><telerik:RadDatePicker ID="rdpFromDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="ENDATE" HeaderText="To"><ItemTemplate><asp:Label ID="lblToDate" runat="server" Text='<%# Eval("ENDATE") %>' /></ItemTemplate><EditItemTemplate><telerik:RadDatePicker ID="rdpToDateEdit" runat="server" DbSelectedDate='<%# Eval("ENDATE") %>' /></EditItemTemplate><FooterTemplate><telerik:RadDatePicker ID="rdpToDateAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="CND_LAST_EMPLOYER" HeaderText="Last employer"><ItemTemplate><asp:Label ID="lblLastEmployer" runat="server" Text='<%# Eval("CND_LAST_EMPLOYER") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtLastEmployerEdit" runat="server" Text='<%# Eval("CND_LAST_EMPLOYER") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtLastEmployerAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="CND_LAST_JBT" HeaderText="Last job title"><ItemTemplate><asp:Label ID="lblLastJobTitle" runat="server" Text='<%# Eval("CND_LAST_JBT") %>' /></ItemTemplate><EditItemTemplate><asp:TextBox ID="txtLastJobTitleEdit" runat="server" Text='<%# Eval("CND_LAST_JBT") %>' /></EditItemTemplate><FooterTemplate><asp:TextBox ID="txtLastJobTitleAdd" runat="server" /></FooterTemplate></telerik:GridTemplateColumn><telerik:GridTemplateColumn UniqueName="Command" HeaderText="Action"><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate><EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Save" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate><FooterTemplate><asp:LinkButton ID="lnkAdd" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate></telerik:GridTemplateColumn></Columns></MasterTableView></telerik:RadGrid>
</telerik:RadPageView>
<telerik:RadPageView ID="rdpv_Resume" runat="server">
</telerik:RadPageView>
</telerik:RadMultiPage>
</asp:Content>
