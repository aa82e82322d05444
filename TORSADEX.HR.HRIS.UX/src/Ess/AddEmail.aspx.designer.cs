namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class AddEmail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;

        protected global::System.Web.UI.WebControls.LinkButton btnSend0;

        protected global::System.Web.UI.WebControls.TextBox TextBox1;

        protected global::System.Web.UI.WebControls.Button btnCreate;

        protected global::System.Web.UI.WebControls.Panel Panel1;
    }
}
