namespace TORSADEX.HR.HRIS.UX
{
    public partial class Trainer_profile_form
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
        protected global::System.Web.UI.WebControls.Label lblDesig;
        protected global::System.Web.UI.WebControls.Label lblCNIC;
        protected global::System.Web.UI.WebControls.Label lblOrganization;
        protected global::System.Web.UI.WebControls.Label lblExp;
        protected global::System.Web.UI.WebControls.Label lblContc;
        protected global::System.Web.UI.WebControls.Label lblAddres;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.Image Empimg;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label lbl_edu_level_1;
        protected global::System.Web.UI.WebControls.Label lbl_deg_level_1;
        protected global::System.Web.UI.WebControls.Label lbl_ins_level_1;
        protected global::System.Web.UI.WebControls.Label lbl_year_level_1;
        protected global::System.Web.UI.WebControls.Label lbl_grade_level_1;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.Label lbl_edu_level_2;
        protected global::System.Web.UI.WebControls.Label lbl_deg_level_2;
        protected global::System.Web.UI.WebControls.Label lbl_ins_level_2;
        protected global::System.Web.UI.WebControls.Label lbl_year_level_2;
        protected global::System.Web.UI.WebControls.Label lbl_grade_level_2;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label lbl_edu_level_3;
        protected global::System.Web.UI.WebControls.Label lbl_deg_level_3;
        protected global::System.Web.UI.WebControls.Label lbl_ins_level_3;
        protected global::System.Web.UI.WebControls.Label lbl_year_level_3;
        protected global::System.Web.UI.WebControls.Label lbl_grade_level_3;
    }
}
