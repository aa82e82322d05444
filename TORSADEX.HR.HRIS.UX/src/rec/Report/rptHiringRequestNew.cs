/*
 * Ties the rptHiringRequestNew report definition, held as an .rpt resource, to a ReportClass the
 * Crystal Reports engine can load, and exposes its six sections by position, including one detail
 * section. CachedrptHiringRequestNew wraps the same report for cached report sources: it creates a
 * new report on each CreateReport call and gives fixed answers for the cache settings. All
 * properties return constants or sections by index, and their setters discard assigned values.
 */
namespace TORSADEX.HR.HRIS.UX.rec.Report {
  
  
  /// <summary>
  /// Summary description for rptHiringRequestNew.
  /// </summary>
  public class rptHiringRequestNew : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
    
    public rptHiringRequestNew() {
    }
    
    /// <summary>
    /// Always returns this literal file name; the setter has no effect.
    /// </summary>
    public override string ResourceName {
      get {
        return "rptHiringRequestNew.rpt";
      }
      set {
        // do nothing
      }
    }
    
    /// <summary>
    /// Fixed to true; assignments are dropped.
    /// </summary>
    public override bool NewGenerator {
      get {
        return true;
      }
      set {
        // do nothing
      }
    }
    
    /// <summary>
    /// The same file name prefixed with the class's namespace; neither string follows a rename of
    /// the .rpt or a move of the class, so both must be edited together.
    /// </summary>
    public override string FullResourceName {
      get {
        return "TORSADEX.HR.HRIS.UX.rec.Report.rptHiringRequestNew.rpt";
      }
      set {
        // do nothing
      }
    }
    
    /// <summary>
    /// Hidden from the property grid and from designer serialization; each call reads the section
    /// from the loaded definition.
    /// </summary>
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public global::CrystalDecisions.CrystalReports.Engine.Section Section1 {
      get {
        return this.ReportDefinition.Sections[0];
      }
    }
    
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public global::CrystalDecisions.CrystalReports.Engine.Section Section2 {
      get {
        return this.ReportDefinition.Sections[1];
      }
    }
    
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public global::CrystalDecisions.CrystalReports.Engine.Section Section3 {
      get {
        return this.ReportDefinition.Sections[2];
      }
    }
    
    /// <summary>
    /// DetailSection1 sits at index 3 between Section3 and Section4, which shifts the later
    /// properties: Section4 reads Sections[4] and Section5 reads Sections[5].
    /// </summary>
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public global::CrystalDecisions.CrystalReports.Engine.Section DetailSection1 {
      get {
        // Positions follow the section order inside the .rpt file, so reordering sections there
        // changes what each property returns.
        return this.ReportDefinition.Sections[3];
      }
    }
    
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public global::CrystalDecisions.CrystalReports.Engine.Section Section4 {
      get {
        return this.ReportDefinition.Sections[4];
      }
    }
    
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public global::CrystalDecisions.CrystalReports.Engine.Section Section5 {
      get {
        return this.ReportDefinition.Sections[5];
      }
    }
  }
  
  /// <summary>
  /// The toolbox icon comes from the report.bmp resource found beside the ExportOptions type.
  /// </summary>
  [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
  public class CachedrptHiringRequestNew : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
    
    public CachedrptHiringRequestNew() {
    }

    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable {
      // Always true; the setter ignores its value.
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
      // Always false; assignments are ignored.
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
      // Returns the library's default cache timeout constant.
      get {
        return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
      }
      set {
        // do nothing
      }
    }
    
    /// <summary>
    /// Each call returns a new rptHiringRequestNew carrying this component's Site, so callers never
    /// share a report object.
    /// </summary>
    public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
      rptHiringRequestNew rpt = new rptHiringRequestNew();
      rpt.Site = this.Site;
      return rpt;
    }
    
    /// <summary>
    /// The request argument is never read, so the key is null for every request.
    /// </summary>
    public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
      string key = null;
      // By default requests are not cached; Returning null for key.
      return key;
    }
  }
}
