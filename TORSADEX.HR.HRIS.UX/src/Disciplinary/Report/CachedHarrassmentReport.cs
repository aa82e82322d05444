/*
 * Supplies a Crystal Reports cache with a factory for HarrassmentReport and a fixed set of cache
 * settings. CreateReport builds a fresh report on each call and passes it this component's Site.
 * The cache properties return constant values, and their setters discard anything assigned.
 */
namespace TORSADEX.HR.HRIS.UX.Disciplinary.Report
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedHarrassmentReport : Component, ICachedReport
    {
        public CachedHarrassmentReport()
        {
        }

        public virtual ReportDocument CreateReport()
        {
            HarrassmentReport report1 = new HarrassmentReport();
            // The new report shares this component's Site, which is null when the component has
            // not been sited.
            report1.Site = base.Site;
            return report1;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Always null whatever the request, so no request-specific cache key is ever supplied.
            string text1 = null;
            return text1;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // The setter below is empty, so the timeout can never move away from the shared
                // default.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
    }
}
