namespace TORSADEX.HR.HRIS.UX
{
    public partial class CourseCalendar
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divtab;
        protected global::System.Web.UI.WebControls.Label lblCrsId;
        protected global::System.Web.UI.WebControls.Label lblTccId;
        protected global::System.Web.UI.WebControls.Label lblTccSeqNo;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hAddTag;
        protected global::System.Web.UI.WebControls.Label pagetitle;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgedit;
        protected global::System.Web.UI.WebControls.LinkButton SaveChanges;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liback;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgback;
        protected global::System.Web.UI.WebControls.LinkButton lnkBack;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.Label lblVenue;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.TextBox TCC_VENUE;
        protected global::System.Web.UI.WebControls.Label lblInstitute;
        protected global::System.Web.UI.WebControls.DropDownList IST_ID;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.DropDownList FRE_ID;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.RadioButton rdbExternal;
        protected global::System.Web.UI.WebControls.RadioButton rdbInternal;
        protected global::System.Web.UI.WebControls.Label lblTR;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.DropDownList TR_ID;
        protected global::System.Web.UI.WebControls.Label lblDuration;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl hrDuration;
        protected global::System.Web.UI.WebControls.Label lblFromDate;
        protected global::Telerik.Web.UI.RadDateTimePicker TCC_FROMDATE;
        protected global::System.Web.UI.WebControls.Label lblToDate;
        protected global::Telerik.Web.UI.RadDateTimePicker TCC_TODATE;
        protected global::System.Web.UI.WebControls.Label lblRegistration;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl hrRegistration;
        protected global::System.Web.UI.WebControls.Label lblLastDate;
        protected global::Telerik.Web.UI.RadDatePicker TCC_ACTIVE_BEFORE_DATE;
        protected global::System.Web.UI.WebControls.Label lblLanguage;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.DropDownList LAN_ID;
        protected global::System.Web.UI.WebControls.Label lblCourseFree;
        protected global::Telerik.Web.UI.RadNumericTextBox TCC_COURSEFEE;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadNumericTextBox TCC_OTHERCOST;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox TCC_MIN_SEATS;
        protected global::System.Web.UI.WebControls.Label lblSeat;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::System.Web.UI.WebControls.TextBox TCC_MAX_SEATS;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl hr2;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.DropDownList ddlAsfForEmployee;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.DropDownList ddlAsfForHR;
    }
}
