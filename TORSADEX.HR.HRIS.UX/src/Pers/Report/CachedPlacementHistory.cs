namespace TORSADEX.HR.HRIS.UX.Pers.Report {
    
    
    /// <summary>
    ///Provides the object necessary for ReportSource objects to perform cache and refresh on a thread for a ReportDocument.
    ///</summary>
	[System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedPlacementHistory : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport {
        
        public CachedPlacementHistory() {
		}
		
		/// <summary>
		///Indicates if instances of this object can be cached in the CrystalReportViewer instances.
		///</summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable {
			get {
                // Always cacheable; the viewer may keep and reuse instances between requests.
                return true;
            }
			set {
                // Do nothing.
            }
		}
		
		/// <summary>
		///Indicates the does the cache share the login info of the parent ReportDocument.
		///</summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo {
			get {
                // Returning false gives the cached copy its own database logon details instead of
                // reusing the parent document's.
                return false;
            }
			set {
                // Do nothing.
            }
		}
		
		/// <summary>
		///Indicates the total duration of the time for this report to expire.
		///</summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut {
			get {
                // Uses the library's default expiry; assignments through the setter have no
                // effect.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
			set {
                // Do nothing.
            }
		}
		
		/// <summary>
		///Creates a new instance of the ReportClass derived class and returns the ReportDocument object.
		///</summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            TORSADEX.HR.HRIS.UX.Pers.Report.PlacementHistory rpt = new TORSADEX.HR.HRIS.UX.Pers.Report.PlacementHistory();
            // Passing on the component's site lets the report reach the same design-time or
            // hosting services as this component.
            rpt.Site = base.Site;
            return rpt;
		}
		
		/// <summary>
		/// The viewer calls this to build the server-side cache key; returning null leaves key
		/// generation to the library.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            string key = null;
            // The key generated here is used for caching on the server.
            // Typically this should be some string value that is unique for all values for all parameter fields and all logon infos.
            //
            // The default is just to return null which will work fine.  However if there were 
            // two users who views this report with different parameters, different logon, or in different formats
            // they could potentially see each others data.
            return key;
		}
	}
}
