namespace TORSADEX.HR.HRIS.UX
{
    public partial class FinalizedCandidate
    {
        protected global::System.Web.UI.WebControls.Label lbl_FormName;

        protected global::System.Web.UI.WebControls.Button btnFecthAll;

        protected global::Telerik.Web.UI.RadGrid rdg_Candidate;
    }
}
