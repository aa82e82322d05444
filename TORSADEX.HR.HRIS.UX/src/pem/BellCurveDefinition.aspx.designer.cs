namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class BellCurveDefinition
    {
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Label lblAssessmentForm;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::Telerik.Web.UI.RadComboBox ddlDepartments;

        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel12;

        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel12;

        protected global::Telerik.Web.UI.RadGrid GridBellCurve;

        protected global::System.Web.UI.WebControls.TextBox txt_RuleId;
    }
}
