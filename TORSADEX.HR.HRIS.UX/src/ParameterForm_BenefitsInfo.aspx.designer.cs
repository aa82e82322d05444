namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_BenefitsInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divbackbutton;
        protected global::System.Web.UI.WebControls.LinkButton btnBack;
        protected global::System.Web.UI.WebControls.RadioButton rbBoth;
        protected global::System.Web.UI.WebControls.RadioButton rbOwn;
        protected global::System.Web.UI.WebControls.RadioButton rbTeam;
        protected global::Telerik.Web.UI.RadDatePicker rdpFromDateSearch;
        protected global::Telerik.Web.UI.RadDatePicker rdpToDateSearch;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTeam;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAllCri;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::System.Web.UI.WebControls.RadioButton rbFuncTeam;
        protected global::System.Web.UI.WebControls.RadioButton rbAdminTeam;
        protected global::System.Web.UI.WebControls.RadioButton rbAllEmployee;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.ListBox lsbEmployee;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img3;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img4;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divExport;
        protected global::System.Web.UI.WebControls.LinkButton btnWordExport;
        protected global::System.Web.UI.WebControls.LinkButton btnExcelExport;
        protected global::System.Web.UI.WebControls.LinkButton btnCsvExport;
        protected global::System.Web.UI.WebControls.LinkButton btnPdfExport;
    }
}
