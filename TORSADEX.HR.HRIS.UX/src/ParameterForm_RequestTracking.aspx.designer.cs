namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_RequestTracking
    {
        protected global::System.Web.UI.WebControls.Label lbl_FormName;
        protected global::System.Web.UI.WebControls.Label lblDepartment;
        protected global::Telerik.Web.UI.RadComboBox rdc_Department;
        protected global::System.Web.UI.WebControls.Label lblLocation;
        protected global::Telerik.Web.UI.RadComboBox rdc_Location;
        protected global::System.Web.UI.WebControls.Label lblJobPosition;
        protected global::Telerik.Web.UI.RadComboBox rdc_JobPosition;
        protected global::System.Web.UI.WebControls.Label lblDateRange;
        protected global::System.Web.UI.WebControls.RadioButtonList rbDate;
        protected global::System.Web.UI.WebControls.Panel pnlFrom1;
        protected global::System.Web.UI.WebControls.Panel pnlFrom2;
        protected global::Telerik.Web.UI.RadDatePicker rdpFromDate;
        protected global::System.Web.UI.WebControls.Panel pnlToDate1;
        protected global::System.Web.UI.WebControls.Panel pnlToDate2;
        protected global::Telerik.Web.UI.RadDatePicker rdpToDate;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblMsg;
        protected global::System.Web.UI.WebControls.Button btnView;
    }
}
