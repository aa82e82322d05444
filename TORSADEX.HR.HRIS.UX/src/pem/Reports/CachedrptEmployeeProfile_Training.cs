/*
 * Supplies rptEmployeeProfile_Training reports to the Crystal Reports cache: CreateReport builds a
 * fresh report that shares this component's Site. Fixed property values mark the report cacheable
 * with the default timeout and no shared logon data.
 */
namespace TORSADEX.HR.HRIS.UX.pem.Reports
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    
    using CrystalDecisions.Shared;

    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedrptEmployeeProfile_Training : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedrptEmployeeProfile_Training()
        {
        }

        /// <summary>
        /// Always true; the empty setter discards any assigned value, as do the setters of the two
        /// properties below.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        /// Each call builds a new report instance and hands it this component's Site.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            rptEmployeeProfile_Training rptH = new rptEmployeeProfile_Training();
            rptH.Site = this.Site;
            return rptH;
        }

        /// <summary>
        /// Returns null for every request, so no custom cache key is supplied.
        /// </summary>
        public virtual String GetCustomizedCacheKey(RequestContext request)
        {
            String key = null;

            return key;
        }
    }
}
