namespace TORSADEX.HR.HRIS.UX
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtLogin;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.TextBox txtPassword;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvSession;

        protected global::System.Web.UI.WebControls.Label lblSessionMsg;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ResignedEmpdiv;

        protected global::System.Web.UI.WebControls.Label lblResignedEmp;

        protected global::System.Web.UI.WebControls.LinkButton btnSignIn;

        protected global::System.Web.UI.WebControls.LinkButton btnUpgrade;

        protected global::System.Web.UI.WebControls.HyperLink btnParameter;
    }
}
