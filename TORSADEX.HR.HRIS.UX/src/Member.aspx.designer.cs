namespace TORSADEX.HR.HRIS.UX
{
    public partial class Member
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected global::System.Web.UI.UpdatePanel Panel1;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HTeamID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEmpID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEmployeeDDL;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::System.Web.UI.WebControls.Label TEAM_ID;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton Delete;
        protected global::Telerik.Web.UI.RadTextBox EMP_ID;
        protected global::System.Web.UI.WebControls.DropDownList ddlEmployee;
    }
}
