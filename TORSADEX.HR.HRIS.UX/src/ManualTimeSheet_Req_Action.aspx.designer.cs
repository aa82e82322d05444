namespace TORSADEX.HR.HRIS.UX
{
    public partial class ManualTimeSheet_Req_Action
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;

        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivId;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTeam;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;

        protected global::Telerik.Web.UI.RadButton btnApprove;

        protected global::Telerik.Web.UI.RadButton btnReject;

        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;

        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;

        protected global::Telerik.Web.UI.RadGrid GridTeamAttendance;
    }
}
