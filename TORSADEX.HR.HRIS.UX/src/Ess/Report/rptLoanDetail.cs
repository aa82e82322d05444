/*
 * Gives pages a typed handle on the Crystal Reports loan-detail layout embedded in this assembly.
 * rptLoanDetail derives from ReportClass and loads the resource named by FullResourceName. Its
 * typed properties expose seven report sections, a group header and footer among them, and two
 * parameter fields, department title and designation title, all by position. CachedrptLoanDetail
 * implements ICachedReport so a report source can cache the report. Each of its CreateReport calls
 * builds a new rptLoanDetail carrying the component's Site.
 */
namespace TORSADEX.HR.HRIS.UX.Ess.Report {
    
    
    /// <summary>
    /// Summary description for rptLoanDetail.
    /// </summary>
    public class rptLoanDetail : global::CrystalDecisions.CrystalReports.Engine.ReportClass {

        public rptLoanDetail() {
        }

        /// <summary>
        /// The setters discard assigned values, so the resource name stays fixed at
        /// rptLoanDetail.rpt.
        /// </summary>
        public override string ResourceName {
            get {
                return "rptLoanDetail.rpt";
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

        public override string FullResourceName {
            get {
                // Must match the namespace-qualified name of the embedded rptLoanDetail.rpt
                // resource for the report to load.
                return "TORSADEX.HR.HRIS.UX.Ess.Report.rptLoanDetail.rpt";
            }
            set {
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Sections are reached by index in the order stored in rptLoanDetail.rpt, so
                // Section1 and Section2 are the first two sections there.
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
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                // The group header sits at index 2, between Section2 and Section3. Adding or
                // removing a group in the .rpt shifts the index of every later section property.
                return this.ReportDefinition.Sections[2];
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                // The group footer is index 4, so Section4 and Section5 follow it at indexes 5 and
                // 6.
                return this.ReportDefinition.Sections[4];
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_DepartmentTitle {
            get {
                // Parameter_DepartmentTitle is ParameterFields[0] and Parameter_DesignationTitle
                // is ParameterFields[1]. Swapping the parameter order in the .rpt would swap what
                // these properties return.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_DesignationTitle {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
    }
    
    /// <summary>
    /// Summary description for CachedrptLoanDetail.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptLoanDetail : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        /// <summary>
        /// Keeps no state; each member returns a constant or builds a new rptLoanDetail.
        /// </summary>
        public CachedrptLoanDetail() {
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                // Caching is always reported as enabled, because the setter ignores assignments.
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
                // Database logon details are not shared between cached instances of this report.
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
                // Uses the library's default cache timeout.
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                // do nothing
            }
        }
        
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            TORSADEX.HR.HRIS.UX.Ess.Report.rptLoanDetail rpt = new TORSADEX.HR.HRIS.UX.Ess.Report.rptLoanDetail();
            // Carries this component's Site over to the new report so it joins the same container.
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
