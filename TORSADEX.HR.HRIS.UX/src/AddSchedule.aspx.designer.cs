namespace TORSADEX.HR.HRIS.UX
{
    public partial class AddSchedule
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected global::System.Web.UI.WebControls.Label LblCandidateName;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveSchedule;
        protected global::System.Web.UI.HtmlControls.HtmlImage img1;
        protected global::System.Web.UI.WebControls.LinkButton AddNewSchedule;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Telerik.Web.UI.RadTextBox txtSchTitle;
        protected global::System.Web.UI.WebControls.Label LblSchOn;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadDateTimePicker ScheduleOn;
        protected global::System.Web.UI.WebControls.Label LblAssessor;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox Assessor;
        protected global::System.Web.UI.WebControls.Label lblAssesmentForm;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.DropDownList ddl_AssesmentForm;
        protected global::System.Web.UI.WebControls.Image imgerrorAddSchedule;
        protected global::System.Web.UI.WebControls.Image imgsuccessAddSchedule;
        protected global::System.Web.UI.WebControls.Label lblMassageAddSchedle;
        protected global::System.Web.UI.WebControls.Label ScheduleFlag;
        protected global::System.Web.UI.WebControls.Label CANID;
        protected global::System.Web.UI.WebControls.Label SCHID;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
