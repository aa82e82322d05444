namespace TORSADEX.HR.HRIS.UX
{
    public partial class FamilyInfo
    {
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEmpId;
        protected global::Telerik.Web.UI.RadGrid FIGrid;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HStatus;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HRefNo;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTab;
        protected global::System.Web.UI.WebControls.Label EMP_ID;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEvi;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor aShowEvidence;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lisave;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton Delete;
        protected global::System.Web.UI.WebControls.Label EFI_SEQUENCENO;
        protected global::System.Web.UI.WebControls.Label Lable1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadTextBox EFI_NAME;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadComboBox RLA_ID;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label label5;
        protected global::Telerik.Web.UI.RadComboBox GEN_ID;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Telerik.Web.UI.RadComboBox EFI_NEXTOFKIN;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::Telerik.Web.UI.RadDatePicker EFI_DOB;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::Telerik.Web.UI.RadComboBox CTY_ID;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::Telerik.Web.UI.RadTextBox EFI_ADDRESS;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::Telerik.Web.UI.RadComboBox BLG_ID;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::Telerik.Web.UI.RadTextBox EFI_PHONE;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::Telerik.Web.UI.RadTextBox EFI_EMAIL;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::Telerik.Web.UI.RadTextBox EFI_FAXNO;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::Telerik.Web.UI.RadTextBox EFI_REMARKS;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::Telerik.Web.UI.RadComboBox EFI_ISemployee;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::Telerik.Web.UI.RadComboBox EMP_CODE;
    }
}
