namespace TORSADEX.HR.HRIS.UX.Pers
{

    public partial class SynchingStatus
    {
        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;

        protected global::System.Web.UI.WebControls.Label lblErrorMsg;

        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;

        protected global::Telerik.Web.UI.RadComboBox ddl_SearchEmployee;

        protected global::Telerik.Web.UI.RadButton btnView1;
    }
}
