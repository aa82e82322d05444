namespace TORSADEX.HR.HRIS.UX.Pers
{

    public partial class ReportSelectionCriteria
    {
        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;

        protected global::System.Web.UI.WebControls.LinkButton btn_preview;

        protected global::System.Web.UI.WebControls.Panel AsmntPlanPanel;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::Telerik.Web.UI.RadComboBox ddl_AsmntPlan;

        protected global::System.Web.UI.WebControls.Panel AsmntPlanPanel2;

        protected global::System.Web.UI.WebControls.Label Label12;

        protected global::Telerik.Web.UI.RadComboBox ddl_AsmntPlan2;

        protected global::System.Web.UI.WebControls.Panel StagePanel2;

        protected global::System.Web.UI.WebControls.Label lbl_Stage2;

        protected global::Telerik.Web.UI.RadComboBox ddl_Stage2;

        protected global::System.Web.UI.WebControls.Panel DepartmentPanel;

        protected global::System.Web.UI.WebControls.Label lbl_Department;

        protected global::Telerik.Web.UI.RadComboBox ddl_Department;

        protected global::System.Web.UI.WebControls.Panel CandidatePanel;

        protected global::System.Web.UI.WebControls.Label lbl_Candidate;

        protected global::Telerik.Web.UI.RadComboBox ddl_Candidate;

        protected global::System.Web.UI.WebControls.Panel JobPositionPanel;

        protected global::System.Web.UI.WebControls.Label lbl_JobPosition;

        protected global::Telerik.Web.UI.RadComboBox ddl_JobPosition;

        protected global::System.Web.UI.WebControls.Panel StagePanel;

        protected global::System.Web.UI.WebControls.Label lbl_Stage;

        protected global::Telerik.Web.UI.RadComboBox ddl_Stage;

        protected global::System.Web.UI.WebControls.Panel DateStartPanel;

        protected global::System.Web.UI.WebControls.Label lbl_DateStart;

        protected global::Telerik.Web.UI.RadDatePicker Date_Start;

        protected global::System.Web.UI.WebControls.Panel DateEndPanel;

        protected global::System.Web.UI.WebControls.Label lbl_DateEnd;

        protected global::Telerik.Web.UI.RadDatePicker Date_End;

        protected global::System.Web.UI.WebControls.Panel YearPanel;

        protected global::System.Web.UI.WebControls.Label lbl_Year;

        protected global::Telerik.Web.UI.RadComboBox ddl_Year;

        protected global::System.Web.UI.WebControls.Panel PeriodPanel;

        protected global::System.Web.UI.WebControls.Label lbl_Period;

        protected global::Telerik.Web.UI.RadComboBox ddl_Period;
    }
}
