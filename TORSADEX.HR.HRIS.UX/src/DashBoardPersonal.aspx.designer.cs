namespace TORSADEX.HR.HRIS.UX
{
    public partial class DashBoardPersonal
    {
        protected global::System.Web.UI.WebControls.Label lblTotalEmpCurrent;

        protected global::System.Web.UI.WebControls.Label lblTotalEmpLastYear;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgHeadCount;

        protected global::System.Web.UI.WebControls.Label lblTurnOverCurrent;

        protected global::System.Web.UI.WebControls.Label lblTurnOverLastYear;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgTurnOver;

        protected global::System.Web.UI.WebControls.Label lblTargetAch;

        protected global::System.Web.UI.WebControls.Label lblTopPerformers;

        protected global::System.Web.UI.DataVisualization.Charting.Chart Chart1;
    }
}
