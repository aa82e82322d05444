namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class ParameterForm_BellCurve
    {
        protected global::System.Web.UI.WebControls.Label lblHeading;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.LinkButton btn_preview;

        protected global::System.Web.UI.WebControls.Panel DepartmentPanel;

        protected global::System.Web.UI.WebControls.Label lbl_Department;

        protected global::Telerik.Web.UI.RadComboBox ddl_Department;
    }
}
