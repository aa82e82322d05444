namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class EmpTraining
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected global::System.Web.UI.WebControls.LinkButton btn_preview;
        protected global::System.Web.UI.WebControls.Panel CandidatePanels;
        protected global::System.Web.UI.WebControls.Label lbl_Candidates;
        protected global::Telerik.Web.UI.RadComboBox ddl_Candidates;
        protected global::System.Web.UI.WebControls.Panel DepartmentPanels;
        protected global::System.Web.UI.WebControls.Label lbl_Departments;
        protected global::Telerik.Web.UI.RadComboBox ddl_Departments;
        protected global::System.Web.UI.WebControls.Panel LocationPanel;
        protected global::System.Web.UI.WebControls.Label lbl_Locations;
        protected global::Telerik.Web.UI.RadComboBox ddl_Location;
        protected global::System.Web.UI.WebControls.Panel DesignationPanel;
        protected global::System.Web.UI.WebControls.Label lbl_Designation;
        protected global::Telerik.Web.UI.RadComboBox ddl_Designation;
        protected global::System.Web.UI.WebControls.Panel GradePanel;
        protected global::System.Web.UI.WebControls.Label lbl_Grade;
        protected global::Telerik.Web.UI.RadComboBox ddl_Grade;
        protected global::System.Web.UI.WebControls.Panel ShiftPanel;
        protected global::System.Web.UI.WebControls.Label lbl_Shift;
        protected global::Telerik.Web.UI.RadComboBox ddl_Shift;
        protected global::System.Web.UI.WebControls.Panel YearPanel;
        protected global::System.Web.UI.WebControls.Label lbl_Year;
        protected global::Telerik.Web.UI.RadComboBox ddl_year;
        protected global::System.Web.UI.WebControls.Panel PeriodPanel;
        protected global::System.Web.UI.WebControls.Label lbl_Period;
        protected global::Telerik.Web.UI.RadComboBox ddl_Period;
        protected global::System.Web.UI.WebControls.Panel SectionPanel;
        protected global::System.Web.UI.WebControls.Label lbl_Section;
        protected global::Telerik.Web.UI.RadComboBox ddl_Section;
        protected global::System.Web.UI.WebControls.Panel TrainingStatusPanel;
        protected global::System.Web.UI.WebControls.Label lbl_TrainingStatus;
        protected global::System.Web.UI.WebControls.DropDownList ddl_TrainingStatus;
        protected global::System.Web.UI.WebControls.Panel TrainingTypePanel;
        protected global::System.Web.UI.WebControls.Label lbl_TrainingType;
        protected global::System.Web.UI.WebControls.DropDownList ddl_TrainingType;
        protected global::System.Web.UI.WebControls.Panel ActiveCheck;
        protected global::System.Web.UI.WebControls.Label lbl_ActiveEmployee;
        protected global::System.Web.UI.WebControls.CheckBox ActiveEmployee;
    }
}
