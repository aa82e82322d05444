namespace TORSADEX.HR.HRIS.UX
{
    public partial class PassportInfo
    {
        protected global::System.Web.UI.WebControls.Label lblEmp_Id;

        protected global::System.Web.UI.WebControls.Label lblEmpCode;

        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;

        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;

        protected global::Telerik.Web.UI.RadGrid RadGridPass;
    }
}
