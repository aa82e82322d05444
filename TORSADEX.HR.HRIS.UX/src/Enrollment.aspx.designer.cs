namespace TORSADEX.HR.HRIS.UX
{
    public partial class Enrollment
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEnrolledTag;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.HtmlControls.HtmlImage img3;
        protected global::System.Web.UI.WebControls.LinkButton btnGenerate;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liSave;
        protected global::System.Web.UI.HtmlControls.HtmlImage img4;
        protected global::System.Web.UI.WebControls.LinkButton btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCri;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::Telerik.Web.UI.RadComboBox ddlCourse;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::Telerik.Web.UI.RadComboBox ddlCourseCalender;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::Telerik.Web.UI.RadComboBox ddlRcomId;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.CheckBox chkPending;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::Telerik.Web.UI.RadComboBox ddlSpeciField;
        protected global::System.Web.UI.WebControls.Label lblActualDataDdl;
        protected global::Telerik.Web.UI.RadComboBox ddlActualData;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtMinSeat;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtMaxSeat;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.TextBox txtRegistered;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txtInstitute;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.TextBox txtVenue;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hide;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor show;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img2;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid EnrollGrid;
    }
}
