namespace TORSADEX.HR.HRIS.UX.pem.Reports {
    
    
    /// <summary>
    ///Summary description for rptComment.
    ///</summary>
    public class rptComment : CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public rptComment() {
        }
        
        public override string ResourceName {
            get {
                return "rptComment.rpt";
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
                // do nothing
            }
        }
        
        public override string FullResourceName {
            get {
                return "TORSADEX.HR.HRIS.UX.pem.Reports.rptComment.rpt";
            }
            set {
                // do nothing
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
    }
    [global::System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptComment : global::System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport {
        
        public CachedrptComment() {
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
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
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                // do nothing
            }
        }
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            rptComment rpt = new rptComment();
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            string key = null;
            return key;
        }
    }
}
