namespace TORSADEX.HR.HRIS.UX
{
    public partial class InstallationParameter
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnSaveParameter;
        protected global::System.Web.UI.WebControls.HiddenField hInstallParamID;
        protected global::System.Web.UI.WebControls.Label lblTableName;
        protected global::System.Web.UI.WebControls.DropDownList ddlTableName;
        protected global::System.Web.UI.WebControls.Label lblCodeLength;
        protected global::System.Web.UI.WebControls.DropDownList ddlCodeLength;
        protected global::System.Web.UI.WebControls.Label lblPrefix;
        protected global::System.Web.UI.WebControls.TextBox txtPrefix;
        protected global::System.Web.UI.WebControls.Label lblAutoCode;
        protected global::System.Web.UI.WebControls.CheckBox chkAutoCode;
    }
}
