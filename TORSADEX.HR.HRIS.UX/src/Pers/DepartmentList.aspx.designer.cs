namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class DepartmentList
    {
        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCode;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HName;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HId;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HAutoCode;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEnabledCodeTextBox;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HPrefixLength;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCodePrefix;

        protected global::System.Web.UI.WebControls.Label lbl_Department;

        protected global::System.Web.UI.WebControls.Label Lbl;

        protected global::Telerik.Web.UI.RadComboBox ddlDepartment;

        protected global::Telerik.Web.UI.RadButton rdbtnSubmitt;
    }
}
