namespace TORSADEX.HR.HRIS.UX
{
    public partial class CommonMethods
    {
        /// <summary>Module of the left menu a set-up screen shows (rec/RejectionReason.aspx?M=1&amp;S=0).</summary>
        public enum SubSystems
        {
            SETUP = 1
        }

        /// <summary>Active link of that menu: Rejection Reason.</summary>
        public enum SubSystemGroups
        {
            SETUP_TRANSACTION = 2
        }
    }
}
