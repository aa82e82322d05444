namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class TemplateStatus
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTeam;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Tmp_tblName;

        protected global::Telerik.Web.UI.RadComboBox ddltemplates;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.CheckBox chk_FilterDates;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::Telerik.Web.UI.RadDatePicker rdp_Date;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::Telerik.Web.UI.RadDatePicker toDate;

        protected global::System.Web.UI.WebControls.Button btnView;
    }
}
