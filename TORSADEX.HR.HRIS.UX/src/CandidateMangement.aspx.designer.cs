namespace TORSADEX.HR.HRIS.UX
{
    public partial class CandidateMangement
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden lblhidden;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hQualTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hExpTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hOtherTag;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.HtmlControls.HtmlImage img1;
        protected global::System.Web.UI.WebControls.LinkButton btnSearchRelevence;
        protected global::System.Web.UI.HtmlControls.HtmlImage img2;
        protected global::System.Web.UI.WebControls.LinkButton btnBulk;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lbl_JobDescription;
        protected global::System.Web.UI.WebControls.DropDownList ddlJobRequest;
        protected global::System.Web.UI.WebControls.CheckBox chkClosed;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList ddlApplyDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdDateRange;
        protected global::Telerik.Web.UI.RadDatePicker rdp_FromDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ToDate;
        protected global::System.Web.UI.WebControls.ImageButton imgQual;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbQual;
        protected global::System.Web.UI.WebControls.Label lbl_Qualification;
        protected global::System.Web.UI.WebControls.DropDownList ddlQualification;
        protected global::System.Web.UI.WebControls.Label lblGpa;
        protected global::System.Web.UI.WebControls.TextBox txtGpa;
        protected global::System.Web.UI.WebControls.Label lbl_Institute;
        protected global::System.Web.UI.WebControls.DropDownList ddlInstitute;
        protected global::System.Web.UI.WebControls.ImageButton imgExp;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbExp;
        protected global::System.Web.UI.WebControls.Label lbl_Experience;
        protected global::System.Web.UI.WebControls.DropDownList rdc_Exp;
        protected global::Telerik.Web.UI.RadNumericTextBox txt_Experince;
        protected global::System.Web.UI.WebControls.Label lbl_chkexp;
        protected global::System.Web.UI.WebControls.CheckBox Chk_Exp;
        protected global::System.Web.UI.WebControls.Label lbl_JobTitle;
        protected global::System.Web.UI.WebControls.DropDownList ddlJobTitle;
        protected global::System.Web.UI.WebControls.Label lblIndustry;
        protected global::System.Web.UI.WebControls.TextBox txtIndustry;
        protected global::System.Web.UI.WebControls.ImageButton imgOther;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbOther;
        protected global::System.Web.UI.WebControls.Label lbl_AppStatus;
        protected global::System.Web.UI.WebControls.DropDownList ddlApplicationState;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList ddlRating;
        protected global::System.Web.UI.WebControls.Label lblSalayForm;
        protected global::Telerik.Web.UI.RadNumericTextBox txtSalaryFrom;
        protected global::Telerik.Web.UI.RadNumericTextBox txtSalaryTo;
        protected global::System.Web.UI.WebControls.Label lblCanName;
        protected global::System.Web.UI.WebControls.TextBox txtCanName;
        protected global::System.Web.UI.WebControls.Label lblCanEmail;
        protected global::System.Web.UI.WebControls.TextBox txtCanEmail;
        protected global::System.Web.UI.WebControls.Label lbl_Gender;
        protected global::System.Web.UI.WebControls.DropDownList ddlGender;
        protected global::System.Web.UI.WebControls.Label lblAge;
        protected global::Telerik.Web.UI.RadNumericTextBox txtAge;
        protected global::Telerik.Web.UI.RadGrid gvCandidateLocal;
    }
}
