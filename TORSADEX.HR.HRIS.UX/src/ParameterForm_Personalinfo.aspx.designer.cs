namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_Personalinfo
    {
        protected global::System.Web.UI.WebControls.Label lbl_FormName;

        protected global::System.Web.UI.WebControls.Label lblErrorMsg;
    }
}
