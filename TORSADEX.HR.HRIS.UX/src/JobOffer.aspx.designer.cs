namespace TORSADEX.HR.HRIS.UX
{
    public partial class JobOffer
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button SaveChanges;
        protected global::System.Web.UI.WebControls.Button btn_Delete;
        protected global::System.Web.UI.WebControls.Button btn_GenerateLetters;
        protected global::Telerik.Web.UI.RadComboBox ddlb_Template;
        protected global::Telerik.Web.UI.RadComboBox ddlJobPosition;
        protected global::Telerik.Web.UI.RadComboBox ddlApplicant;
        protected global::Telerik.Web.UI.RadTextBox txt_JobOfferID;
        protected global::Telerik.Web.UI.RadDatePicker RDP_OFFERDATE;
        protected global::Telerik.Web.UI.RadComboBox RDC_DEPARTMENTS;
        protected global::Telerik.Web.UI.RadComboBox RDC_LOCATION;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox RDC_SALARYGROUP;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadNumericTextBox TXT_VACATIONS;
        protected global::Telerik.Web.UI.RadDatePicker RDP_JOININGDATE;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadNumericTextBox TXT_GROSSSALARY;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadComboBox RDC_LEAVEGROUP;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadComboBox RDC_ACCESSGROUP;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Telerik.Web.UI.RadComboBox RDC_SHIFT;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::Telerik.Web.UI.RadComboBox RDC_SECTION;
        protected global::Telerik.Web.UI.RadDatePicker RDP_ExpiryDate;
        protected global::Telerik.Web.UI.RadComboBox RDC_GRADE;
        protected global::System.Web.UI.WebControls.TextBox txtCompensationDetail;
        protected global::System.Web.UI.WebControls.Label lblApproverStatus;
        protected global::System.Web.UI.WebControls.Button btnApproverYes;
        protected global::System.Web.UI.WebControls.Button btnApproverNo;
        protected global::System.Web.UI.WebControls.Label lblCandidateStatus;
        protected global::System.Web.UI.WebControls.Button btnCandidateYes;
        protected global::System.Web.UI.WebControls.Button btnCandidateNo;
    }
}
