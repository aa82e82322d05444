namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class AnnoucementPosting
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;

        protected global::System.Web.UI.WebControls.LinkButton lnkUnRead;

        protected global::System.Web.UI.WebControls.LinkButton lnkRead;

        protected global::System.Web.UI.WebControls.Repeater rptEmployee;

        protected global::System.Web.UI.WebControls.LinkButton LnkPrevious;

        protected global::System.Web.UI.WebControls.Repeater rptPages;

        protected global::System.Web.UI.WebControls.LinkButton LnkNext;
    }
}
