/*
 * Supplies rptEvalutionDetail to the Crystal Reports cached report source. The cache asks
 * CreateReport for a fresh report instance and uses GetCustomizedCacheKey to look up cached
 * copies. The cache settings are fixed: the report is cacheable, does not share database logon
 * info and uses the library's default timeout. Their setters discard any assigned value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace TORSADEX.HR.HRIS.UX.pem.Reports
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedrptEvalutionDetail : Component, ICachedReport
    {
        public CachedrptEvalutionDetail()
        { }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // Always cacheable; the empty setter ignores assigned values.
            get { return true; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Database logon details are not shared between cached copies of this report.
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            // The new report gets this component's Site, so it is placed in the same design-time
            // container.
            rptEvalutionDetail rpt = new rptEvalutionDetail();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            //
            // The key is used to do lookups so we can find,
            // create and save cashed reports.
            //
            // By default the Id of the report is used as key.
            // If used as is this key will cause all hits to the 
            // cached report source to recive the same 
            // cloned report. If you want to modify this behaviour,
            // do so by either changing this method, to generate another key
            // or change GetCustomizedCachedReportKey method of the CachedReportSource object on
            // the page that uses the report. 
            //

            return key;
        }
    }
}
