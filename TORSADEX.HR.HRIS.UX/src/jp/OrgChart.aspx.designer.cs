namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class OrgChart
    {
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trDpt;
        protected global::Telerik.Web.UI.RadComboBox ddlDepartments;
        protected global::Telerik.Web.UI.RadComboBox ddlEmployeeGrade;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trHrchy;
        protected global::Telerik.Web.UI.RadComboBox ddlHierarchylevelfrom;
        protected global::Telerik.Web.UI.RadComboBox ddlHierarchylevelto;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trTeamAndJobTitle;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdJobTitle;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdDdlJobTitle;
        protected global::Telerik.Web.UI.RadComboBox ddlJobTitle;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdTeam;
        protected global::System.Web.UI.WebControls.RadioButton rdbFunc;
        protected global::System.Web.UI.WebControls.RadioButton rdbAdmin;
    }
}
