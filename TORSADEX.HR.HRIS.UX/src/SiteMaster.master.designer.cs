namespace TORSADEX.HR.HRIS.UX
{
    public partial class SiteMaster
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadContent;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblFormTitle;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor HeadLoginStatus;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor HeadLogOutStatus;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
    }
}
