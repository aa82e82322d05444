namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewRecommendation
    {
        protected global::System.Web.UI.WebControls.Label lbl_FormName;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Label lbl_Department;

        protected global::Telerik.Web.UI.RadComboBox RDC_DEPARTMENTS;

        protected global::Telerik.Web.UI.RadGrid gvTR;
    }
}
