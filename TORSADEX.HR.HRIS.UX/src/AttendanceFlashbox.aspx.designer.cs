namespace TORSADEX.HR.HRIS.UX
{
    public partial class AttendanceFlashbox
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Label26;
        protected global::Telerik.Web.UI.RadComboBox ddlYear;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::Telerik.Web.UI.RadComboBox ddlMonth;
        protected global::System.Web.UI.WebControls.Repeater rptTeamAverage;
        protected global::System.Web.UI.WebControls.Repeater rptAttendanceSummary;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_1;
        protected global::System.Web.UI.WebControls.Repeater rptAttenDetail_1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_2;
        protected global::System.Web.UI.WebControls.Repeater rptAttenDetail_2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_3;
        protected global::System.Web.UI.WebControls.Repeater rptAttenDetail_3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_4;
        protected global::System.Web.UI.WebControls.Repeater rptAttenDetail_4;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_5;
        protected global::System.Web.UI.WebControls.Repeater rptAttenDetail_5;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_6;
        protected global::System.Web.UI.WebControls.Repeater rptAttenDetail_6;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_7;
        protected global::System.Web.UI.WebControls.Repeater rptAttenDetail_7;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_8;
        protected global::System.Web.UI.WebControls.Repeater rptAttenDetail_8;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_9;
        protected global::System.Web.UI.WebControls.Repeater rptAttenDetail_9;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_10;
        protected global::System.Web.UI.WebControls.Repeater rptAttenDetail_10;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_11;
        protected global::System.Web.UI.WebControls.Repeater rptAttenDetail_11;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_12;
        protected global::System.Web.UI.WebControls.Repeater rptAttenDetail_12;
    }
}
