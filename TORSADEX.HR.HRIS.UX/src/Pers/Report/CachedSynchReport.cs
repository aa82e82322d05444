/*
 * Wraps SynchReport in a cacheable component. CreateReport builds a new SynchReport carrying this
 * component's Site, and the properties fix caching on, logon sharing off and the shared default
 * timeout, ignoring any value assigned to them.
 */
using System;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using System.ComponentModel;
using TORSADEX.HR.HRIS.UX.Pers.Report;

namespace TORSADEX.HR.HRIS.UX.Pers.Report
{
	[ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
	public class CachedSynchReport : System.ComponentModel.Component, ICachedReport {
		public CachedSynchReport() {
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
				// Always false, and the empty setter discards any assignment.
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
		
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
			SynchReport rpt = new SynchReport();
			rpt.Site = this.Site;
			return rpt;
		}
		
		public virtual string GetCustomizedCacheKey(RequestContext request) {
			String key = null;
			
			// key is never assigned, so the method always returns null and no request data enters
			// the cache key.
			return (key);
		}
	}
}
