/*
 * Binds the Crystal Reports engine's ReportClass to a fixed embedded layout: ResourceName and
 * FullResourceName always return constant strings, and their empty setters throw away anything
 * assigned, so the layout cannot be swapped at run time.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace TORSADEX.HR.HRIS.UX.pem.Reports
{
    /// <summary>Typed report class of the rptEmployeeProfile_History.rpt layout that CachedrptEmployeeProfile_History hands out.</summary>
    public class rptEmployeeProfile_History : ReportClass
    {
        public override string ResourceName
        {
            get { return "rptEmployeeProfile_History.rpt"; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "TORSADEX.HR.HRIS.UX.pem.Reports.rptEmployeeProfile_History.rpt"; }
            set { }
        }
    }
}
