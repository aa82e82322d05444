namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_TrainingNomination
    {
        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Label lbl_FormName;

        protected global::System.Web.UI.WebControls.Label lblCourse;

        protected global::Telerik.Web.UI.RadComboBox rdc_Course;

        protected global::System.Web.UI.WebControls.Label lblInstitute;

        protected global::Telerik.Web.UI.RadComboBox rdc_Institute;

        protected global::System.Web.UI.WebControls.Button btnView;
    }
}
