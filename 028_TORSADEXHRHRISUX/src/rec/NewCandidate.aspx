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
<telerik:RadComboBox ID="ddlJobRequest" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label32" runat="server" />
<asp:Label ID="Label24" runat="server" />
<asp:Label ID="Label25" runat="server" />
<asp:FileUpload ID="fuploadResume" runat="server" />
<asp:Label ID="lblCvLimit" runat="server" />
<asp:Label ID="lblSelectedCV" runat="server" />
<asp:Label ID="lblfileUploadMsg" runat="server" />
<asp:Label ID="Label30" runat="server" />
<asp:Label ID="Label31" runat="server" Text="Plain text" />
<asp:TextBox ID="txtPlainText" runat="server" />
<asp:Label ID="lbl_ApplicantName" runat="server" />
<asp:Label ID="lbl_FirstName" runat="server" />
<asp:Label ID="Label27" runat="server" Text="First name" />
<asp:TextBox ID="txt_FirstName" runat="server" />
<asp:Label ID="Label38" runat="server" />
<asp:Label ID="Label39" runat="server" Text="Last name" />
<asp:TextBox ID="txt_LastName" runat="server" />
<asp:Label ID="lbl_FName" runat="server" Text="FName" />
<asp:TextBox ID="txt_FName" runat="server" />
<asp:Label ID="lbl_DOB" runat="server" Text="DOB" />
<telerik:RadDatePicker ID="rdp_DOB" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_MaritalStatus" runat="server" />
<asp:Label ID="Label29" runat="server" Text="Marital status" />
<telerik:RadComboBox ID="ddlMaritalStatus" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_Gender" runat="server" />
<asp:Label ID="Label28" runat="server" Text="Gender" />
<telerik:RadComboBox ID="ddlGender" runat="server"></telerik:RadComboBox>
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="Label13" runat="server" Text="Place birth" />
<asp:TextBox ID="txt_PlaceBirth" runat="server" />
<asp:Label ID="lbl_Cnic" runat="server" />
<asp:Label ID="Label18" runat="server" Text="Cnic" />
<asp:TextBox ID="txt_cnic" runat="server" />
<asp:Label ID="lblNicIssueDate" runat="server" />
<asp:Label ID="Label17" runat="server" Text="Cnic issue" />
<telerik:RadDatePicker ID="rdp_CnicIssue" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lblExpiryDate" runat="server" />
<asp:Label ID="Label19" runat="server" Text="Expiry date" />
<telerik:RadDatePicker ID="rdp_ExpiryDate" runat="server"></telerik:RadDatePicker>
<asp:Label ID="lbl_PermanentAddress" runat="server" Text="Permanent address" />
<asp:TextBox ID="txt_PermAddress" runat="server" />
<asp:Label ID="lblPerCity" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Per city" />
<telerik:RadComboBox ID="ddlPerCity" runat="server"></telerik:RadComboBox>
<asp:Label ID="lblPerCountry" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Country" />
<telerik:RadComboBox ID="ddlCountry" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_PresentAddress" runat="server" />
<asp:Label ID="Label21" runat="server" Text="Present address" />
<asp:TextBox ID="txt_PresentAddress" runat="server" />
<asp:Label ID="lbl_PresCity" runat="server" />
<asp:Label ID="Label11" runat="server" Text="Pres city" />
<telerik:RadComboBox ID="ddlPresCity" runat="server"></telerik:RadComboBox>
<asp:Label ID="lbl_PresCountry" runat="server" />
<asp:Label ID="Label15" runat="server" Text="Pres country" />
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
<asp:Label ID="Label16" runat="server" Text="Indutry" />
<asp:TextBox ID="txt_Indutry" runat="server" />
<asp:Label ID="Label22" runat="server" Text="Applied on" />
<telerik:RadDatePicker ID="rdp_AppliedOn" runat="server"></telerik:RadDatePicker>
<asp:Label ID="Label20" runat="server" Text="Remarks" />
<asp:TextBox ID="txt_Remarks" runat="server" />
</telerik:RadPageView>
<telerik:RadPageView ID="rdpv_Qualification" runat="server">
<telerik:RadGrid ID="gvQualification" runat="server" OnDeleteCommand="gvQualification_DeleteCommand" OnUpdateCommand="gvQualification_UpdateCommand" OnItemCommand="gvQualification_ItemCommand" OnNeedDataSource="gvQualification_NeedDataSource" OnItemDataBound="gvQualification_ItemDataBound"></telerik:RadGrid>
</telerik:RadPageView>
<telerik:RadPageView ID="rdpv_Experience" runat="server">
<telerik:RadGrid ID="gvExperience" runat="server" OnDeleteCommand="gvExperience_DeleteCommand" OnUpdateCommand="gvExperience_UpdateCommand" OnItemCommand="gvExperience_ItemCommand" OnNeedDataSource="gvExperience_NeedDataSource" OnItemDataBound="gvExperience_ItemDataBound"></telerik:RadGrid>
</telerik:RadPageView>
<telerik:RadPageView ID="rdpv_Resume" runat="server">
</telerik:RadPageView>
</telerik:RadMultiPage>
</asp:Content>
