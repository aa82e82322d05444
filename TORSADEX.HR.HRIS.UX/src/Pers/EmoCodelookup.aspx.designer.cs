namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class EmoCodelookup
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivId;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected Telerik.Web.UI.RadGrid RadGrid1;
    }
}
