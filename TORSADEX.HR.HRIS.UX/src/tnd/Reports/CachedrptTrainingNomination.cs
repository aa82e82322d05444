/*
 * Supplies a cacheable Crystal Reports source for the training nomination report. A caching host
 * calls CreateReport to build a new rptTrainingNomination that carries this component's Site. The
 * fixed property values say the report may be cached, does not share database logon information,
 * and expires after the default timeout.
 */
namespace TORSADEX.HR.HRIS.UX.tnd.Reports {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing;
    
    
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedrptTrainingNomination : Component, ICachedReport {
        
        public CachedrptTrainingNomination() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            // The setter discards any assigned value, so IsCacheable always reads true.
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        public virtual ReportDocument CreateReport() {
            rptTrainingNomination rptDoc = new rptTrainingNomination();
            // Copies this component's Site, possibly null, so the new report is sited in the same
            // container.
            rptDoc.Site = this.Site;
            return rptDoc;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            // The key stays null, so no request-specific cache key is given.
            string key = null;
            return key;
        }
    }
}
