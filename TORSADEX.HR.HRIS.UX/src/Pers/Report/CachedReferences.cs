/*
 * Supplies Crystal Reports caching with References report documents: the cache reads the fixed
 * settings below and calls CreateReport when it needs a new document. Every setter ignores its
 * value, so these settings cannot be changed.
 */
namespace TORSADEX.HR.HRIS.UX.Pers.Report {
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedReferences : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport {
        
        public CachedReferences() {
            
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual bool ShareDBLogonInfo {
            get {
                // Database logon details are not shared between cached copies of this report.
                return false;
            }
            set {
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                // The library's default timeout constant is used instead of a local value.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            References rptObj = new References();
            // Copying Site gives the new report the same container context as this component.
            rptObj.Site = this.Site;
            return rptObj;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            // No key is built from the request, so every request gets null.
            string key = null;
            return key;
        }
    }
}
