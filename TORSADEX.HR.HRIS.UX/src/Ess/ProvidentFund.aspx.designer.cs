namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class ProvidentFund
    {
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::Telerik.Web.UI.RadComboBox ddl_wfActions;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::Telerik.Web.UI.RadComboBox rcb_WF;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lblEmpCode;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label lblDepartment;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label lblDateJoin;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label lblDateConfirm;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblLocation;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Label lblSalary;
        protected global::System.Web.UI.WebControls.TextBox txt_rsforLeave;
        protected global::System.Web.UI.WebControls.Label lblCurPFBlnc;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label lblTkHmSal;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label lblLoanReq;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label lblLoanPeriod;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.Label lblLoanInstallment;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.Label lbl_sgApplicant;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.Label lbl_date;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::System.Web.UI.WebControls.TextBox txt_LMRmks;
        protected global::System.Web.UI.WebControls.Label Label22;
        protected global::System.Web.UI.WebControls.Label lbl_LMName;
        protected global::System.Web.UI.WebControls.Label Label24;
        protected global::System.Web.UI.WebControls.Label lbl_SGnDate;
        protected global::System.Web.UI.WebControls.Label lbl_appHeadHR;
        protected global::System.Web.UI.WebControls.Label lbl_appCFO;
        protected global::System.Web.UI.WebControls.Label lbl_appPresndCFO;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::System.Web.UI.WebControls.Label Label17;
    }
}
