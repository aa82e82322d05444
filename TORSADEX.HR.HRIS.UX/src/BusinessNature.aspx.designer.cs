namespace TORSADEX.HR.HRIS.UX
{
    public partial class BusinessNature
    {
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HId;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::System.Web.UI.WebControls.Label BSN_ID;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton Delete;
        protected global::Telerik.Web.UI.RadTextBox BSN_CODE;
        protected global::Telerik.Web.UI.RadTextBox BSN_TITLE;
    }
}
