/*
 * Wraps the rptDepartmentList.rpt Crystal Reports layout, embedded in the assembly, as a typed
 * report class, and adds a component that creates that report for caching. rptDepartmentList
 * exposes seven sections, among them one group header and one group footer, plus two parameter
 * fields, all looked up by position in the layout. CachedrptDepartmentList implements
 * ICachedReport and builds a new rptDepartmentList, with this component's Site, on each
 * CreateReport call. Setters on the fixed properties are empty, so assigning to them changes
 * nothing.
 */
namespace TORSADEX.HR.HRIS.UX.Pers.Report
{
    /// <summary>
    /// Typed report over rptDepartmentList.rpt. ReportClass locates the layout through the resource
    /// names below.
    /// </summary>
    public class rptDepartmentList : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public rptDepartmentList()
        {
        }
        public override string ResourceName
        {
            get
            {
                // The setter is empty, so this name cannot be changed at run time.
                return "rptDepartmentList.rpt";
            }
            set
            {
            }
        }
        public override bool NewGenerator
        {
            get
            {
                // Fixed at true. Assignments are ignored.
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
                // Namespace-qualified name of the embedded .rpt. It has to match the resource name
                // the build gives the file, so moving or renaming the report means changing this
                // string as well.
                return "TORSADEX.HR.HRIS.UX.Pers.Report.rptDepartmentList.rpt";
            }
            set
            {
            }
        }
        /// <summary>
        /// Sections are returned by index in layout order: 0 and 1 are Section1 and Section2, 2 is
        /// the group header, 3 is Section3, 4 is the group footer, and 5 and 6 are Section4 and
        /// Section5. All accessors are hidden from property grids and from designer serialization.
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
        /// <summary>
        /// The group header takes index 2, between Section2 and Section3. Adding or removing a
        /// section in the .rpt shifts every accessor that comes after it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        [System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        /// <summary>
        /// The group footer takes index 4, so the two remaining named sections are at 5 and 6, not
        /// 4 and 5.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        [System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        /// <summary>
        /// Parameters are also fetched by position. Index 0 is taken as DepartmentTitle and index 1
        /// as SectionTitle, so the parameter order in the .rpt must stay the same for these names
        /// to remain correct.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_DepartmentTitle
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_SectionTitle
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
    }
    /// <summary>
    /// Caching component for rptDepartmentList. The designer toolbox shows it with the report.bmp
    /// icon found beside ExportOptions.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptDepartmentList : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedrptDepartmentList()
        {
        }
        [System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Allows the report to be cached. Assignments are ignored.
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
                // Logon info is not shared between cached instances.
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
                // Library default cache lifetime.
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call returns a separate instance, so parameter values set on one report object
            // never appear on another. Site is copied so the report belongs to the same container.
            rptDepartmentList rpt = new rptDepartmentList();
            rpt.Site = Site;
            return rpt;
        }
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
        {
            // Returns null for every request, so no custom key is used.
            string key = null;
            return key;
        }
    }
}
