/*
 * Gives the Crystal Reports cache a factory for the EmployeeManualAttendance report. CreateReport
 * builds a new report object for each call, and the properties tell the cache that the report may
 * be cached, does not share database logon info, and expires after
 * CachedReportConstants.DEFAULT_TIMEOUT. Every setter discards its value, so these settings cannot
 * be changed from outside.
 */
namespace TORSADEX.HR.HRIS.UX.Ess.Report {
    using System;
    using System.Drawing;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Summary description for CachedEmployeeManualAttendance.
    ///</summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedEmployeeManualAttendance : Component, ICachedReport {
        
        public CachedEmployeeManualAttendance() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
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
        public virtual TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        public virtual ReportDocument CreateReport() {
            EmployeeManualAttendance rpt = new EmployeeManualAttendance();
            // The new report gets this component's Site; if this component has no Site, the report
            // has none either.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returns null for every request and never reads the request, so the request adds nothing
        /// to the key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            return key;
        }
    }
}
