/*
 * Wraps the QualificationHistory.rpt Crystal Reports layout, embedded in the assembly, as a typed
 * report class, and adds a component that creates that report for caching. QualificationHistory
 * finds its layout through its two resource-name properties and returns its five sections by
 * position. CachedQualificationHistory implements ICachedReport. Each CreateReport call builds a
 * new QualificationHistory and gives it this component's Site. In both classes every settable
 * property has an empty setter, so the values in the getters cannot be changed at run time.
 */
namespace TORSADEX.HR.HRIS.UX.Pers.Report
{
    /// <summary>
    /// Report document for QualificationHistory.rpt. ReportClass uses the resource names below to
    /// find the layout embedded in the assembly.
    /// </summary>
    public class QualificationHistory : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public QualificationHistory()
        {
        }
        public override string ResourceName
        {
            get
            {
                // Short resource name. Assignments are discarded because the setter is empty.
                return "QualificationHistory.rpt";
            }
            set
            {
            }
        }
        public override bool NewGenerator
        {
            get
            {
                // Always returns true, whatever is assigned.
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
                // Namespace-qualified name of the embedded .rpt. If the report file is moved to
                // another namespace or folder, this string must change with it, or it will no
                // longer name the embedded resource.
                return "TORSADEX.HR.HRIS.UX.Pers.Report.QualificationHistory.rpt";
            }
            set
            {
            }
        }
        /// <summary>
        /// Hidden from property grids and from designer serialization. Returns the first section in
        /// the layout's own order, so all five names follow the section order of the .rpt and point
        /// at different sections if sections are added or reordered there.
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
        [System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        [System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        /// <summary>
        /// Index 4 is the last section exposed, so the layout must hold at least five sections for
        /// every accessor to return one.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }
    /// <summary>
    /// Caching component for QualificationHistory. Its toolbox icon is the report.bmp resource that
    /// sits beside ExportOptions.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedQualificationHistory : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedQualificationHistory()
        {
        }
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsCacheable
        {
            get
            {
                // Marks the report as cacheable. The empty setter ignores any other value.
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
                // Declines to share database logon info between cached instances.
                return false;
            }
            set
            {
            }
        }
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual global::System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default cache lifetime, not a timeout specific to this
                // report.
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Builds a new report object on each call, so callers never share one instance.
            // Copying Site puts the report in the same container as this component.
            QualificationHistory rpt = new QualificationHistory();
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
