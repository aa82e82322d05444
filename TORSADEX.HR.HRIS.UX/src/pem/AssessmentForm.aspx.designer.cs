namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class AssessmentForm
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txt_PlanId;
        protected global::System.Web.UI.UpdatePanel Udpnl_ErrorMessage;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton NewPlan;
        protected global::System.Web.UI.WebControls.Label lblAssessmentForm;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox ddl_Plan;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox ddl_PlanType;
        protected global::System.Web.UI.WebControls.Label lbl_status;
        protected global::Telerik.Web.UI.RadComboBox ddl_Status;
        protected global::System.Web.UI.WebControls.Label lblWorkFlow;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadComboBox ddlWorkFlow;
        protected global::System.Web.UI.WebControls.Label lbl_Probation;
        protected global::Telerik.Web.UI.RadNumericTextBox txt_Probation;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected global::Telerik.Web.UI.RadPageView rdpv_Stage;
        protected global::Telerik.Web.UI.RadGrid GridView1;
        protected global::Telerik.Web.UI.RadPageView rdpv_Section;
        protected global::Telerik.Web.UI.RadGrid RadGrid3;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpGrade;
        protected global::System.Web.UI.WebControls.CheckBox Chk_AllGrade;
        protected global::Telerik.Web.UI.RadGrid grd_EmployeeGrade;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpJD;
        protected global::System.Web.UI.WebControls.CheckBox Chk_AllJD;
        protected global::Telerik.Web.UI.RadGrid grd_EmployeeJD;
        protected global::System.Web.UI.WebControls.TextBox txt_RuleId;
    }
}
