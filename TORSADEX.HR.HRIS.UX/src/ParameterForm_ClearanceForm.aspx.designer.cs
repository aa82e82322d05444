namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_ClearanceForm
    {
        protected global::System.Web.UI.WebControls.Label lbl_FormName;
        protected global::System.Web.UI.WebControls.Label lblyear;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HClp_id;
        protected global::Telerik.Web.UI.RadComboBox rdc_employee;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.WebControls.Label lblErrorMsg;
    }
}
