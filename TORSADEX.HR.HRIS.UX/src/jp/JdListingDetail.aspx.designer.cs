namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class JdListingDetail
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel;

        protected global::System.Web.UI.WebControls.Label lbl_FormName;

        protected global::System.Web.UI.WebControls.Label lblJD;

        protected global::Telerik.Web.UI.RadComboBox rdc_JD;

        protected global::System.Web.UI.WebControls.Button btnView;

        protected global::System.Web.UI.WebControls.Label lblErrorMsg;
    }
}
