namespace TORSADEX.HR.HRIS.UX
{
    public partial class HomeIndex
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlMeta viewport;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblProjectName;
        protected global::System.Web.UI.WebControls.Label lblUser;
        protected global::System.Web.UI.WebControls.Label LnkAnnouncement;
        protected global::System.Web.UI.WebControls.LinkButton lnkChangePassword;
        protected global::System.Web.UI.WebControls.LinkButton lnkSignOut;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor homelink;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnuWorkFlow;
        protected global::System.Web.UI.WebControls.Image Image8;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor workflowLink;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnuPersonnel;
        protected global::System.Web.UI.WebControls.Image Image2;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor personnelLink;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnuJobProfile;
        protected global::System.Web.UI.WebControls.Image Image3;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor joblink;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnuRecruitment;
        protected global::System.Web.UI.WebControls.Image Image4;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hrlink;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnuPerformance;
        protected global::System.Web.UI.WebControls.Image Image5;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor pmlink;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnuTraining;
        protected global::System.Web.UI.WebControls.Image Image6;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor tndlink;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnuCorrespondance;
        protected global::System.Web.UI.WebControls.Image Image7;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor csplink;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnuReim;
        protected global::System.Web.UI.WebControls.Image Image9;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor Reimlink;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divmainArea;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divfooter;
    }
}
