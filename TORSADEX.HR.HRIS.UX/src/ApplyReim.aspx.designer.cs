namespace TORSADEX.HR.HRIS.UX
{
    public partial class ApplyReim
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Label lblEmp_Id;

        protected global::System.Web.UI.WebControls.Label lblEmpCode;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEvi;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HRefNo;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEmpId;

        protected global::Telerik.Web.UI.RadGrid RadGridQaul;
    }
}
