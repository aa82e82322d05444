namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class StaffLoanSetup
    {
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;

        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;

        protected global::System.Web.UI.WebControls.Label lblLoanType;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::Telerik.Web.UI.RadComboBox ddlLoanType;

        protected global::System.Web.UI.WebControls.Label lblLoanDate;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::Telerik.Web.UI.RadDatePicker rdp_LoanDate;

        protected global::Telerik.Web.UI.RadComboBox ddl_Product;

        protected global::Telerik.Web.UI.RadComboBox ddl_Markup;

        protected global::Telerik.Web.UI.RadComboBox ddl_DBR;

        protected global::System.Web.UI.WebControls.Label lblApplicableTo;

        protected global::System.Web.UI.WebControls.ListBox lsbApplicable;

        protected global::System.Web.UI.WebControls.Label lblLimit;

        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;

        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;

        protected global::Telerik.Web.UI.RadGrid GridLimit;
    }
}
