namespace TORSADEX.HR.HRIS.UX
{
    public partial class QualificationInfo
    {
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected global::System.Web.UI.WebControls.Label lblEmp_Id;
        protected global::System.Web.UI.WebControls.Label lblEmpCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEvi;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HRefNo;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEmpId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HStatus;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid RadGridQaul;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTab;
        protected global::System.Web.UI.WebControls.Label EMP_ID;
        protected global::System.Web.UI.WebControls.Label QLF_ID;
        protected global::System.Web.UI.WebControls.Label IST_ID;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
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
        protected global::Telerik.Web.UI.RadComboBox ddlEditQualification;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadTextBox EQL_MAJOR;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::Telerik.Web.UI.RadTextBox EQL_MINOR;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadComboBox ddlEditInstitute;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::Telerik.Web.UI.RadTextBox txtAddQualificationPassOut;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadTextBox txtAddQualificationResult;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::Telerik.Web.UI.RadTextBox txtAddQualificationRemarks;
    }
}
