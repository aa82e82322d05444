/*
 * Wraps the rptJobRequestStatus.rpt Crystal Reports layout, embedded in the assembly, as a typed
 * report class, and adds a component that creates that report for caching. rptJobRequestStatus
 * finds its layout through the two resource-name properties and returns its five sections by
 * index. CachedrptJobRequestStatus implements ICachedReport. It builds a new rptJobRequestStatus,
 * with this component's Site, each time CreateReport is called. Every settable property has an
 * empty setter, so the returned values are fixed in code.
 */
namespace TORSADEX.HR.HRIS.UX.rec.Report
{
    /// <summary>
    /// Report document for rptJobRequestStatus.rpt. ReportClass uses the resource names below to
    /// find the embedded layout.
    /// </summary>
    public class rptJobRequestStatus : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public rptJobRequestStatus()
        {
        }
        public override string ResourceName
        {
            get
            {
                // Short resource name. Assignments are ignored.
                return "rptJobRequestStatus.rpt";
            }
            set
            {
            }
        }
        public override bool NewGenerator
        {
            get
            {
                // Always true. The setter discards values.
                return true;
            }
            set
            {
            }
        }
        public override string FullResourceName
        {
            get
            {
                // Must equal the namespace plus file name under which the .rpt is embedded, here
                // the rec.Report folder. Moving the report file requires updating this string.
                return "TORSADEX.HR.HRIS.UX.rec.Report.rptJobRequestStatus.rpt";
            }
            set
            {
            }
        }
        /// <summary>
        /// Hidden from property grids and from designer serialization. Returns sections by
        /// position, so the five names follow the section order in the .rpt and shift if sections
        /// are inserted or reordered there.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        /// <summary>
        /// Index 4 is the fifth section, so the layout needs at least five sections for every
        /// accessor to return one.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }
    /// <summary>
    /// Caching component for rptJobRequestStatus. Its toolbox icon is the report.bmp resource found
    /// beside ExportOptions.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptJobRequestStatus : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedrptJobRequestStatus()
        {
        }
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsCacheable
        {
            get
            {
                // Marks the report as cacheable. Assignments are ignored.
                return true;
            }
            set
            {
            }
        }
        [System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Database logon info is not shared between cached instances.
                return false;
            }
            set
            {
            }
        }
        [System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default cache lifetime.
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call builds a new report, so no two callers share one object. Site is copied
            // from this component.
            rptJobRequestStatus rpt = new rptJobRequestStatus();
            rpt.Site = Site;
            return rpt;
        }
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
        {
            // Returns null for every request, so no custom cache key is supplied.
            string key = null;
            return key;
        }
    }
}
