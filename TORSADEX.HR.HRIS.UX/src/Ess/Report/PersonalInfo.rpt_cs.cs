/*
 * Cache descriptor implementing ICachedReport for the PersonalInfo report. It marks the report
 * cacheable for the library's default timeout and does not share database logon information, and
 * CreateReport builds a fresh PersonalInfo. Every setter ignores assignments, so these settings
 * stay fixed at run time.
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
    public class CachedPersonalInfo : Component, ICachedReport
    {

        public CachedPersonalInfo()
        {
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

        /// <summary>
        /// Gives the new report this component's Site, so both belong to the same container.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            PersonalInfo report = new PersonalInfo();
            report.Site = this.Site;
            return report;
        }

        /// <summary>
        /// Returns null rather than building a key from the request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
