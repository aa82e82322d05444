namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class ScheduledEvaluations
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected global::System.Web.UI.WebControls.LinkButton btnRefresh;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liSelectedAssessor;
        protected global::System.Web.UI.WebControls.LinkButton lbtnSelectedAssessor;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liAllAssessor;
        protected global::System.Web.UI.WebControls.LinkButton lBtnAllAssessor;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::System.Web.UI.WebControls.Label lblFormTitle;
        protected global::Telerik.Web.UI.RadComboBox ddlDepartment;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox ddlSection;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadComboBox ddlLocation;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadComboBox ddlAssessmentForm;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox ddl_Year;
        protected global::System.Web.UI.WebControls.RadioButton rbMyAssessment;
        protected global::System.Web.UI.WebControls.RadioButton rbAllAssessment;
        protected global::System.Web.UI.WebControls.CheckBox chkFinal;
        protected global::Telerik.Web.UI.RadDatePicker dtDateFrom;
        protected global::Telerik.Web.UI.RadDatePicker dtDateTo;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img2;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.TextBox txtSubject;
        protected global::System.Web.UI.WebControls.TextBox detail;
        protected global::System.Web.UI.WebControls.Button btnSend;
        protected global::System.Web.UI.WebControls.TextBox txtTo;
        protected global::System.Web.UI.WebControls.Label lblLoginName;
        protected global::Telerik.Web.UI.RadGrid RadGrid2;
    }
}
