namespace TORSADEX.HR.HRIS.UX.Setup
{
    public partial class Competency
    {
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HNature;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hremarks;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HLevel;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HAutoCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEnabledCodeTextBox;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HPrefixLength;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCodePrefix;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::System.Web.UI.WebControls.Label CPT_ID;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected global::System.Web.UI.WebControls.LinkButton Delete;
        protected global::Telerik.Web.UI.RadTextBox CPT_CODE_PREFIX;
        protected global::Telerik.Web.UI.RadTextBox CPT_CODE;
        protected global::Telerik.Web.UI.RadTextBox CPT_TITLE;
        protected global::Telerik.Web.UI.RadTextBox CPT_NATURE;
        protected global::Telerik.Web.UI.RadTextBox CPT_LEVEL;
        protected global::Telerik.Web.UI.RadTextBox CPT_REMARKS;
        protected global::Telerik.Web.UI.RadComboBox FNA_ID;
    }
}
