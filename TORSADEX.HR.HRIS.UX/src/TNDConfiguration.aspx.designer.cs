namespace TORSADEX.HR.HRIS.UX
{
    public partial class TNDConfiguration
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.UpdatePanel UpdatePanel6;

        protected global::Telerik.Web.UI.RadGrid gvTNDConfiguration;
    }
}
