/*
 * Gives the Crystal Reports cache a factory for the rpt_LoanInformation report. Each CreateReport
 * call builds a new report object. The properties state that the report is cacheable, keeps its
 * own database logon, and times out after CachedReportConstants.DEFAULT_TIMEOUT. Each setter is
 * empty, so an assignment leaves every value as the getter reports it.
 */
namespace TORSADEX.HR.HRIS.UX.Ess.Report {
    using System;
    using System.Drawing;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Summary description for Cachedrpt_LoanInformation.
    ///</summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class Cachedrpt_LoanInformation : Component, ICachedReport {
        
        public Cachedrpt_LoanInformation() {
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
            rpt_LoanInformation rpt = new rpt_LoanInformation();
            // Shares this component's Site with the report; it stays null if this component is not
            // sited.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Null comes back for every request, and the request itself is never inspected.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            return key;
        }
    }
}
