namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class EmailConfig
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HId;
        protected global::System.Web.UI.WebControls.TextBox txt_code;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
