namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_PaySlip
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTeam;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Tmp_tblName;
        protected global::System.Web.UI.WebControls.Label lbl_FormName;
        protected global::System.Web.UI.WebControls.Label lblyear;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HClp_id;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HStart_p;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEnd_p;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SelPeriod_p;
        protected global::Telerik.Web.UI.RadComboBox rdc_Year;
        protected global::System.Web.UI.WebControls.Label lblMonth;
        protected global::Telerik.Web.UI.RadComboBox rdc_Month;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.WebControls.RadioButton rbFuncTeam1;
        protected global::System.Web.UI.WebControls.RadioButton rbAdminTeam1;
        protected global::System.Web.UI.WebControls.RadioButton rbAllEmp1;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Employee1;
        protected global::System.Web.UI.WebControls.Label lblErrorMsg;
    }
}
