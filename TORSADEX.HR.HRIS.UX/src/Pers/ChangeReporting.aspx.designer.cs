namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class ChangeReporting
    {
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected System.Web.UI.WebControls.LinkButton btnSearch;
        protected System.Web.UI.WebControls.LinkButton btnUpdate;
        protected System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected System.Web.UI.HtmlControls.HtmlAnchor show;
        protected System.Web.UI.HtmlControls.HtmlImage Img4;
        protected System.Web.UI.WebControls.Label GradeA;
        protected Telerik.Web.UI.RadComboBox ddl_gradeA;
        protected System.Web.UI.WebControls.Label lbl_functionalgrade;
        protected Telerik.Web.UI.RadComboBox ddl_gradeB;
        protected System.Web.UI.WebControls.Label LblFuncTo;
        protected Telerik.Web.UI.RadComboBox ddl_ReportTo;
        protected System.Web.UI.WebControls.Label Lblnewfuncto;
        protected Telerik.Web.UI.RadComboBox ddl_newfuncto;
        protected System.Web.UI.WebControls.Button Btn_ApplyJD;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected Telerik.Web.UI.RadGrid gvJobPosition;
    }
}
