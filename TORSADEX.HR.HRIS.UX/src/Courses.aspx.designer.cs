namespace TORSADEX.HR.HRIS.UX
{
    public partial class Courses
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Style1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.Label pagetitle;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgdelete1;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgdelete;
        protected global::System.Web.UI.WebControls.LinkButton btn_Delete;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LiBack;
        protected global::System.Web.UI.WebControls.LinkButton btnBack1;
        protected global::System.Web.UI.WebControls.Label lbl_Code;
        protected global::System.Web.UI.WebControls.Label CourseIDlbl;
        protected global::System.Web.UI.WebControls.TextBox txt_Code;
        protected global::System.Web.UI.WebControls.RadioButton rdo_TypeA;
        protected global::System.Web.UI.WebControls.RadioButton rdo_TypeM;
        protected global::System.Web.UI.WebControls.RadioButton rdo_TypeN;
        protected global::System.Web.UI.WebControls.CheckBox chk_Active;
        protected global::System.Web.UI.WebControls.Label lbl_Title;
        protected global::System.Web.UI.WebControls.TextBox txt_Title;
        protected global::System.Web.UI.WebControls.Label Lbl_Description;
        protected global::System.Web.UI.WebControls.TextBox Txt_CourseDescription;
        protected global::System.Web.UI.WebControls.Label lbl_CourseType;
        protected global::Telerik.Web.UI.RadComboBox RDC_CourseType;
        protected global::System.Web.UI.WebControls.Label Lbl_Fre;
        protected global::Telerik.Web.UI.RadComboBox Rdc_Frequency;
        protected global::System.Web.UI.WebControls.CheckBox Chk_ReCourse;
        protected global::System.Web.UI.WebControls.Label lbl_CourseLevel;
        protected global::Telerik.Web.UI.RadComboBox RDC_CourseLevel;
        protected global::System.Web.UI.WebControls.Label lbl_CourseCategory;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox RDC_CourseCategory;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvQualification;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Telerik.Web.UI.RadGrid gvCourseDetail;
    }
}
