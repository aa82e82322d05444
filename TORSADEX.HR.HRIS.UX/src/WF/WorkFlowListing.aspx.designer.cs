namespace TORSADEX.HR.HRIS.UX.WF
{
    public partial class WorkFlowListing
    {
        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;

        protected global::System.Web.UI.WebControls.LinkButton NewWF;

        protected global::System.Web.UI.WebControls.Label lblHidInActiveWF;

        protected global::System.Web.UI.WebControls.CheckBox chkHidInActiveWF;

        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;

        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;

        protected global::Telerik.Web.UI.RadGrid gvWF;
    }
}
