namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_TrainingPlan
    {
        protected global::System.Web.UI.WebControls.Label lbl_FormName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hcri;
        protected global::System.Web.UI.WebControls.Label label1;
        protected global::Telerik.Web.UI.RadComboBox rdc_Course;
        protected global::System.Web.UI.WebControls.Label lblMonth;
        protected global::Telerik.Web.UI.RadDatePicker rdp_FromDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ToDate;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.WebControls.Label lblErrorMsg;
    }
}
