namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmpBenefitInfo
    {
        protected global::System.Web.UI.WebControls.Label lblEmp_Id;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl GE;

        protected global::System.Web.UI.HtmlControls.HtmlTable tbPF;

        protected global::System.Web.UI.WebControls.Label lblPFMember;

        protected global::System.Web.UI.WebControls.Label lblEmployee;

        protected global::System.Web.UI.WebControls.Label lblPFGroup;

        protected global::System.Web.UI.WebControls.Label lblPFJoinDate;

        protected global::System.Web.UI.WebControls.Label lblPFInterest;

        protected global::System.Web.UI.HtmlControls.HtmlTable tbPension;

        protected global::System.Web.UI.WebControls.Label lblPenMember;

        protected global::System.Web.UI.WebControls.Label lblPenGroup;

        protected global::System.Web.UI.WebControls.Label lblPenJoinDate;

        protected global::System.Web.UI.HtmlControls.HtmlTable tbMedical;

        protected global::System.Web.UI.WebControls.Label lblMedMember;

        protected global::System.Web.UI.WebControls.Label lblMedGroup;

        protected global::System.Web.UI.WebControls.Label lblMedJoinDate;

        protected global::System.Web.UI.HtmlControls.HtmlTable tbEOBI;

        protected global::System.Web.UI.WebControls.Label lblEOBIMember;

        protected global::System.Web.UI.WebControls.Label lblEOBINumber;

        protected global::System.Web.UI.WebControls.Label lblEOBIJoinDate;

        protected global::System.Web.UI.HtmlControls.HtmlTable tbInsuranceMember;

        protected global::System.Web.UI.WebControls.Label lblMemberInsurance;

        protected global::System.Web.UI.WebControls.Label lblHealthInsuranceData;

        protected global::System.Web.UI.WebControls.Label lbllifeInsuranceData;

        protected global::System.Web.UI.HtmlControls.HtmlTable tbSESSI;

        protected global::System.Web.UI.WebControls.Label lblSESSIMemeber;

        protected global::System.Web.UI.WebControls.Label lblSESSINumber;

        protected global::System.Web.UI.WebControls.Label lblSESSIJoinDate;

        protected global::System.Web.UI.HtmlControls.HtmlTable tbGratuity;

        protected global::System.Web.UI.WebControls.Label lblGratuity;

        protected global::System.Web.UI.WebControls.Label lblGratuityDate;

        protected global::System.Web.UI.WebControls.Label lblGratuityBalance;

        protected global::System.Web.UI.WebControls.Label lblEmployeer;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::System.Web.UI.WebControls.Label Label7;

        protected global::System.Web.UI.WebControls.Label Label8;

        protected global::System.Web.UI.WebControls.Label Label9;

        protected global::System.Web.UI.WebControls.Label Label10;

        protected global::System.Web.UI.WebControls.Label Label11;

        protected global::System.Web.UI.WebControls.Label Label12;

        protected global::Telerik.Web.UI.RadGrid GridReimbursement;

        protected global::System.Web.UI.WebControls.Label lblMessage;
    }
}
