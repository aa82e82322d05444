namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class Prorecfrm
    {
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label lbl_action;
        protected global::Telerik.Web.UI.RadComboBox ddl_wfActions;
        protected global::System.Web.UI.WebControls.LinkButton btn_saveAction;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox rcb_WF;
        protected global::System.Web.UI.WebControls.LinkButton btn_Save;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadComboBox ddl_emp_sel;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.Label lblempno;
        protected global::System.Web.UI.WebControls.Label lbldep;
        protected global::System.Web.UI.WebControls.Label lblloc;
        protected global::System.Web.UI.WebControls.Label lbldes;
        protected global::System.Web.UI.WebControls.Label lbldoj;
        protected global::System.Web.UI.WebControls.Label lblgrade;
        protected global::System.Web.UI.WebControls.Label lblapas;
        protected global::System.Web.UI.WebControls.TextBox txt_lmanager;
        protected global::Telerik.Web.UI.RadComboBox ddl_newrecom;
        protected global::Telerik.Web.UI.RadComboBox ddl_newgrade;
        protected global::System.Web.UI.WebControls.Label lblmgrname;
        protected global::System.Web.UI.WebControls.Label lbldsig;
        protected global::System.Web.UI.WebControls.TextBox txthodrec;
        protected global::System.Web.UI.WebControls.Label lblhodname;
        protected global::System.Web.UI.WebControls.Label lblhdasig;
        protected global::System.Web.UI.WebControls.TextBox txthrrec;
        protected global::System.Web.UI.WebControls.Label lblhohr;
        protected global::System.Web.UI.WebControls.Label lbldas;
    }
}
