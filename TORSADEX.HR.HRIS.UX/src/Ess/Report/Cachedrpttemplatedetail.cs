/*
 * Wraps the rpttemplatedetail report as a Crystal Reports cached report, so the caching engine can
 * create and reuse it. Its settings are fixed: caching is on, database logon is not shared, and
 * the timeout is the library default.
 */
namespace TORSADEX.HR.HRIS.UX.Ess.Report
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class Cachedrpttemplatedetail : Component, ICachedReport
    {
        public Cachedrpttemplatedetail()
        {
        }

        /// <summary>
        /// Each call builds a new report and passes on this component's Site, so it works in the
        /// same design or hosting container.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            rpttemplatedetail rpttemplatedetail = new rpttemplatedetail();
            rpttemplatedetail.Site = base.Site;
            return rpttemplatedetail;
        }

        /// <summary>
        /// Always returns null, so no request-specific cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string str = null;
            return str;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // The setter is empty, so IsCacheable stays true whatever is assigned. The other two
            // properties ignore assignments the same way.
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

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
    }
}
