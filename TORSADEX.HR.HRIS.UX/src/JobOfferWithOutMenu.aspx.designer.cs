namespace TORSADEX.HR.HRIS.UX
{
    public partial class JobOfferWithOutMenu
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;
        protected System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlImage imgsearch;
        protected System.Web.UI.WebControls.LinkButton SaveChanges;
        protected System.Web.UI.WebControls.LinkButton btn_Delete;
        protected Telerik.Web.UI.RadComboBox ddlb_Template;
        protected Telerik.Web.UI.RadComboBox ddlJobPosition;
        protected Telerik.Web.UI.RadComboBox ddlApplicant;
        protected Telerik.Web.UI.RadTextBox txt_JobOfferID;
        protected System.Web.UI.WebControls.Label Label1;
        protected Telerik.Web.UI.RadDatePicker RDP_OFFERDATE;
        protected Telerik.Web.UI.RadComboBox RDC_DEPARTMENTS;
        protected System.Web.UI.WebControls.Label Label2;
        protected Telerik.Web.UI.RadComboBox RDC_LOCATION;
        protected System.Web.UI.WebControls.Label Label3;
        protected Telerik.Web.UI.RadComboBox RDC_SALARYGROUP;
        protected Telerik.Web.UI.RadNumericTextBox TXT_VACATIONS;
        protected System.Web.UI.WebControls.Label Label4;
        protected Telerik.Web.UI.RadDatePicker RDP_JOININGDATE;
        protected System.Web.UI.WebControls.Label Label5;
        protected Telerik.Web.UI.RadNumericTextBox TXT_GROSSSALARY;
        protected System.Web.UI.WebControls.Label Label6;
        protected Telerik.Web.UI.RadComboBox RDC_LEAVEGROUP;
        protected System.Web.UI.WebControls.Label Label7;
        protected Telerik.Web.UI.RadComboBox RDC_ACCESSGROUP;
        protected System.Web.UI.WebControls.Label Label8;
        protected Telerik.Web.UI.RadComboBox RDC_SHIFT;
        protected System.Web.UI.WebControls.Label Label9;
        protected Telerik.Web.UI.RadComboBox RDC_SECTION;
        protected Telerik.Web.UI.RadDatePicker RDP_ExpiryDate;
        protected Telerik.Web.UI.RadComboBox RDC_GRADE;
        protected System.Web.UI.WebControls.TextBox txtCompensationDetail;
        protected System.Web.UI.WebControls.Label lblApproverStatus;
        protected System.Web.UI.WebControls.Button btnApproverYes;
        protected System.Web.UI.WebControls.Button btnApproverNo;
        protected System.Web.UI.WebControls.Label lblCandidateStatus;
        protected System.Web.UI.WebControls.Button btnCandidateYes;
        protected System.Web.UI.WebControls.Button btnCandidateNo;
    }
}
