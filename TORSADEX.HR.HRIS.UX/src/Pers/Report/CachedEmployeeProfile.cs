/*
 * Wraps the EmployeeProfile report as a designer component for a report cache. Each call to
 * CreateReport builds a new EmployeeProfile that carries this component's Site. The cache settings
 * are fixed: cacheable, no shared database logon info, and the default timeout from
 * CachedReportConstants.
 */
namespace TORSADEX.HR.HRIS.UX.Pers.Report {
    using System;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    using System.ComponentModel;
    using System.Drawing;
    
    
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedEmployeeProfile : Component ,ICachedReport {
        
        public CachedEmployeeProfile() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            // Assignments are discarded, so IsCacheable always reads true; ShareDBLogonInfo and
            // CacheTimeOut below ignore assignments in the same way.
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        public virtual ReportDocument CreateReport() {
            EmployeeProfile rpt = new EmployeeProfile();
            // Handing on this component's Site puts the new report in the same container as this
            // wrapper.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            // Always null, whatever the request holds.
            string key = null;
            return key;
        }
    }
}
