namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class Comments
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lbl_Title;
        protected global::System.Web.UI.WebControls.Label lbl_ProblemHindering;
        protected global::System.Web.UI.WebControls.Label lblasmcmt_id;
        protected global::System.Web.UI.WebControls.Label lbl_asmId;
        protected global::System.Web.UI.WebControls.Label lbl_plnstgid;
        protected global::System.Web.UI.WebControls.TextBox txtComments;
        protected global::System.Web.UI.WebControls.TextBox txtProblemHindering;
        protected global::System.Web.UI.WebControls.LinkButton btnSaveComments;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadGrid grdProblemsHindering;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadGrid grdComments;
    }
}
