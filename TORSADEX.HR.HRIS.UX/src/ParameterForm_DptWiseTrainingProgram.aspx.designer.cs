namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_DptWiseTrainingProgram
    {
        protected global::System.Web.UI.WebControls.Label lbl_FormName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hcri;
        protected global::System.Web.UI.WebControls.Label label6;
        protected global::Telerik.Web.UI.RadComboBox rdc_DptFrom;
        protected global::System.Web.UI.WebControls.Label label7;
        protected global::Telerik.Web.UI.RadComboBox rdc_DptTo;
        protected global::System.Web.UI.WebControls.Label label4;
        protected global::Telerik.Web.UI.RadComboBox rdc_LocationFrom;
        protected global::System.Web.UI.WebControls.Label label5;
        protected global::Telerik.Web.UI.RadComboBox rdc_LocationTo;
        protected global::System.Web.UI.WebControls.Label label1;
        protected global::Telerik.Web.UI.RadComboBox rdc_Course;
        protected global::System.Web.UI.WebControls.Label label2;
        protected global::Telerik.Web.UI.RadComboBox rdc_CourseCalender;
        protected global::System.Web.UI.WebControls.Label label3;
        protected global::Telerik.Web.UI.RadComboBox rdc_Year;
        protected global::System.Web.UI.WebControls.Label lbldate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_FromDate;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ToDate;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblErrorMsg;
    }
}
