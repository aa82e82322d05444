/*
 * Gives pages a typed handle on the Crystal Reports pay-slip layout embedded in this assembly.
 * PaySlip derives from ReportClass: FullResourceName names the embedded .rpt to load, and typed
 * properties expose its five sections and its two parameter fields by position. CachedPaySlip
 * implements ICachedReport so a report source can hold it in the report cache. Each of its
 * CreateReport calls builds a new PaySlip that carries the component's Site.
 */
namespace TORSADEX.HR.HRIS.UX.Ess.Report {
    
    
    /// <summary>
    /// Summary description for PaySlip.
    /// </summary>
    public class PaySlip : global::CrystalDecisions.CrystalReports.Engine.ReportClass {

        public PaySlip() {
        }

        /// <summary>
        /// The setters on these resource-name properties discard assigned values, so every instance
        /// loads the same PaySlip.rpt.
        /// </summary>
        public override string ResourceName {
            get {
                return "PaySlip.rpt";
            }
            set {
                // do nothing
            }
        }

        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }

        /// <summary>
        /// Must match the namespace-qualified name of the embedded PaySlip.rpt resource, or the
        /// report cannot be found when loaded.
        /// </summary>
        public override string FullResourceName {
            get {
                return "TORSADEX.HR.HRIS.UX.Ess.Report.PaySlip.rpt";
            }
            set {
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Sections are looked up by index, so Section1 to Section5 follow the section
                // order stored in PaySlip.rpt. Reordering sections there changes what each
                // property returns.
                return this.ReportDefinition.Sections[0];
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_Month {
            get {
                // Parameter_Month is ParameterFields[0] and Parameter_CompanyLogo is
                // ParameterFields[1]. These positions must stay in step with the parameter order
                // defined in the .rpt, or values land in the wrong field.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_CompanyLogo {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
    }
    
    /// <summary>
    /// Summary description for CachedPaySlip.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedPaySlip : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        /// <summary>
        /// Keeps no state of its own; every member either returns a constant or builds a fresh
        /// PaySlip.
        /// </summary>
        public CachedPaySlip() {
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            // The setters here ignore assignments, so caching stays enabled whatever a designer or
            // caller sets.
            get {
                return true;
            }
            set {
                // do nothing
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                // Database logon details are not shared between cached report instances.
                return false;
            }
            set {
                // do nothing
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut {
            get {
                // Uses the library's default cache timeout instead of a report-specific one.
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                // do nothing
            }
        }
        
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            TORSADEX.HR.HRIS.UX.Ess.Report.PaySlip rpt = new TORSADEX.HR.HRIS.UX.Ess.Report.PaySlip();
            // Passes this component's Site to the new report so it sits in the same container.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            // Returns null, so no customised cache key is supplied for any request.
            string key = null;
            return key;
        }
    }
}
