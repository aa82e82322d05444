namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class LoanDetail
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;

        protected global::System.Web.UI.WebControls.LinkButton btnSubmit;

        protected global::Telerik.Web.UI.RadDatePicker rdpToDateSearch;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::Telerik.Web.UI.RadDatePicker rdpFromDateSearch;

        protected global::System.Web.UI.WebControls.RadioButton rbOwn;

        protected global::System.Web.UI.WebControls.RadioButton rbTeam;

        protected global::System.Web.UI.WebControls.Label Label44;

        protected global::System.Web.UI.WebControls.CheckBox chk_All;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivId;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTeam;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden empid;

        protected global::System.Web.UI.WebControls.RadioButton rbFuncTeam;

        protected global::System.Web.UI.WebControls.RadioButton rbAdminTeam;

        protected global::Telerik.Web.UI.RadComboBox ddlEmployees;
    }
}
