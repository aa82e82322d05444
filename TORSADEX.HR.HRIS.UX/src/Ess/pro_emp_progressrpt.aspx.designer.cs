namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class pro_emp_progressrpt
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label lbl_action;
        protected global::Telerik.Web.UI.RadComboBox ddl_wfActions;
        protected global::System.Web.UI.WebControls.LinkButton btn_saveAction;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox rcb_WF;
        protected global::System.Web.UI.WebControls.LinkButton btn_Save;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadComboBox ddl_emp_sel;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.Label lblloc;
        protected global::System.Web.UI.WebControls.Label lbldep;
        protected global::System.Web.UI.WebControls.Label lbldoj;
        protected global::System.Web.UI.WebControls.Label lbldes;
        protected global::System.Web.UI.WebControls.Label lblCompletion_date_probation;
        protected global::System.Web.UI.WebControls.Label lbl_jobres1Q;
        protected global::System.Web.UI.WebControls.Label lbl_jobres1;
        protected global::System.Web.UI.WebControls.Label lbl_jobres2Q;
        protected global::System.Web.UI.WebControls.Label lbl_jobres2;
        protected global::System.Web.UI.WebControls.Label lbl_jobres3Q;
        protected global::System.Web.UI.WebControls.Label lbl_jobres3;
        protected global::System.Web.UI.WebControls.Label lbl_jobres4Q;
        protected global::System.Web.UI.WebControls.Label lbl_jobres4;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::System.Web.UI.WebControls.TextBox txt_appraiser_comment;
        protected global::System.Web.UI.WebControls.TextBox txt_salary_after;
        protected global::System.Web.UI.WebControls.Label lblpdsa;
        protected global::System.Web.UI.WebControls.Label lblpdsb;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label3;
    }
}
