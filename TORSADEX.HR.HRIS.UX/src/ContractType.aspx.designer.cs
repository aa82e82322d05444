namespace TORSADEX.HR.HRIS.UX
{
    public partial class ContractType
    {
        protected global::Telerik.Web.UI.RadGrid RadGrid1;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCode;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HAutoCode;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEnabledCodeTextBox;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HPrefixLength;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCodePrefix;

        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;

        protected global::System.Web.UI.WebControls.Label CNT_TYPE_ID;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;

        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;

        protected global::System.Web.UI.WebControls.LinkButton Delete;

        protected global::Telerik.Web.UI.RadTextBox CNT_TYPE_CODE_PREFIX;

        protected global::Telerik.Web.UI.RadTextBox CNT_TYPE_CODE;

        protected global::Telerik.Web.UI.RadTextBox CNT_TYPE_TITLE;
    }
}
