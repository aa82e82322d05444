/*
 * Binds the Crystal Reports engine's ReportClass to a fixed embedded layout: both resource-name
 * properties always return constant strings, and their empty setters discard any assigned value,
 * so this class always loads the same training layout.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace TORSADEX.HR.HRIS.UX.pem.Reports
{
    /// <summary>Typed report class of the rptEmployeeProfile_Training.rpt layout that CachedrptEmployeeProfile_Training hands out.</summary>
    public class rptEmployeeProfile_Training : ReportClass
    {
        public override string ResourceName
        {
            get { return "rptEmployeeProfile_Training.rpt"; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "TORSADEX.HR.HRIS.UX.pem.Reports.rptEmployeeProfile_Training.rpt"; }
            set { }
        }
    }
}
