namespace TORSADEX.HR.HRIS.UX
{
    public partial class CourseListing
    {
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;

        protected global::System.Web.UI.WebControls.LinkButton NewRequest;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;

        protected global::System.Web.UI.WebControls.LinkButton btnSearch;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;

        protected global::System.Web.UI.WebControls.RadioButton rdo_TypeA;

        protected global::System.Web.UI.WebControls.RadioButton rdo_TypeM;

        protected global::System.Web.UI.WebControls.RadioButton rdo_TypeN;

        protected global::System.Web.UI.WebControls.Label lblCourseType;

        protected global::Telerik.Web.UI.RadComboBox ddlCourseType;

        protected global::System.Web.UI.WebControls.Label lblCourseCategory;

        protected global::Telerik.Web.UI.RadComboBox ddlCourseCategory;

        protected global::System.Web.UI.WebControls.Label lblCourseLevel;

        protected global::Telerik.Web.UI.RadComboBox ddlCourseLevel;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::Telerik.Web.UI.RadTextBox txtCourseTitle;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;

        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;

        protected global::System.Web.UI.HtmlControls.HtmlImage Img2;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;

        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;

        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
