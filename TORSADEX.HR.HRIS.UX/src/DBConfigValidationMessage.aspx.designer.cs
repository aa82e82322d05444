namespace TORSADEX.HR.HRIS.UX
{
    public partial class DBConfigValidationMessage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;

        protected global::System.Web.UI.WebControls.Label lblMessage;
    }
}
