namespace TORSADEX.HR.HRIS.UX
{
    public partial class TaskManagement
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden lblhidden;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hQualTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hExpTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hOtherTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liRel;
        protected global::System.Web.UI.HtmlControls.HtmlImage img1;
        protected global::System.Web.UI.WebControls.LinkButton btnSearchRelevence;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liBulk;
        protected global::System.Web.UI.HtmlControls.HtmlImage img2;
        protected global::System.Web.UI.WebControls.LinkButton btnBulk;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAllCri;
        protected global::System.Web.UI.WebControls.RadioButton rbFuncTeam;
        protected global::System.Web.UI.WebControls.RadioButton rbAdminTeam;
        protected global::System.Web.UI.WebControls.RadioButton rbAllEmployee;
        protected global::System.Web.UI.WebControls.HiddenField hfIsAdminUser;
        protected global::System.Web.UI.WebControls.CheckBox chkClosed;
        protected global::System.Web.UI.WebControls.RadioButton rdbAll;
        protected global::System.Web.UI.WebControls.RadioButton rdbRecent;
        protected global::System.Web.UI.WebControls.RadioButton rdbInitial;
        protected global::System.Web.UI.WebControls.DropDownList ddlRequestRange;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.ListBox lsbRequest;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.DropDownList ddlApplyDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdDateRange;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Telerik.Web.UI.RadDatePicker rdp_FromDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ToDate;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img3;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img4;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbGrid;
        protected global::Telerik.Web.UI.RadGrid gvCandidateLocal;
    }
}
