namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmpPlacementInfo
    {
        protected global::Telerik.Web.UI.RadComboBox rcb_period;
        protected global::System.Web.UI.WebControls.Label lblEmp_Id;
        protected global::System.Web.UI.WebControls.Label lblchangeCompany;
        protected global::System.Web.UI.WebControls.TextBox lblCompany;
        protected global::System.Web.UI.WebControls.Label lblchangelocation;
        protected global::System.Web.UI.WebControls.TextBox lblLocation;
        protected global::System.Web.UI.WebControls.Label lblChangeDept;
        protected global::System.Web.UI.WebControls.TextBox lblDepartment;
        protected global::System.Web.UI.WebControls.Label lblChangeDevision;
        protected global::System.Web.UI.WebControls.TextBox lblSection;
        protected global::System.Web.UI.WebControls.Label lblChangeDesignation;
        protected global::System.Web.UI.WebControls.TextBox lblDesignation;
        protected global::System.Web.UI.WebControls.Label lblChageGrade;
        protected global::System.Web.UI.WebControls.TextBox lblGrade;
        protected global::System.Web.UI.WebControls.Label lblchangeEmpType;
        protected global::System.Web.UI.WebControls.TextBox lblEmpType;
        protected global::System.Web.UI.WebControls.Label lblChangeShift;
        protected global::System.Web.UI.WebControls.TextBox lblShift;
        protected global::System.Web.UI.WebControls.Label lblChangeLeaveGroup;
        protected global::System.Web.UI.WebControls.TextBox lblLeaveGroup;
    }
}
