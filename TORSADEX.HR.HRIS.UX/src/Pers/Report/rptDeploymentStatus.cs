using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Web;
using CrystalDecisions.ReportSource;

namespace TORSADEX.HR.HRIS.UX.Pers.Report {


/// <summary>
/// Typed wrapper over the embedded report DeploymentStatus.rpt. It has five sections, read by
/// position, and no parameter fields.
/// </summary>
public class DeploymentStatus : ReportClass {
  
  public DeploymentStatus() {}
  
  public override string ResourceName {
    get {
      return "DeploymentStatus.rpt";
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
  
  /// <summary>
  /// Must match the embedded resource path; a renamed namespace or file breaks report loading.
  /// </summary>
  public override string FullResourceName {
    set {
      // do nothing
    }
    get {
      return "TORSADEX.HR.HRIS.UX.Pers.Report.DeploymentStatus.rpt";
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section1 {
    get {
      return ReportDefinition.Sections[0];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section2 {
    get {
      return ReportDefinition.Sections[1];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section3 {
    get {
      return ReportDefinition.Sections[2];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section4 {
    get {
      return ReportDefinition.Sections[3];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section5 {
    get {
      return ReportDefinition.Sections[4];
    }
  }
  
}


/// <summary>
/// Cached wrapper that creates DeploymentStatus instances; logon info is not shared, and the
/// timeout is the library default.
/// </summary>
[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
public class CachedDeploymentStatus : Component, ICachedReport {
  
  public CachedDeploymentStatus() {}
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public virtual bool IsCacheable {
    get {
      return true;
    }
    set {
      // Do nothing
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public virtual bool ShareDBLogonInfo {
    get {
      return false;
    }
    set {
      // Do nothing
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public virtual System.TimeSpan CacheTimeOut {
    get {
      return CachedReportConstants.DEFAULT_TIMEOUT;
    }
    set {
      // Do nothing
    }
  }
  
  public virtual ReportDocument CreateReport() {
    DeploymentStatus rpt = new DeploymentStatus();
    rpt.Site = this.Site;
    return rpt;
  }
  
  public virtual string GetCustomizedCacheKey(RequestContext request) {
    // Null keeps the library's default cache key.
    string key = null;
    // The key is used to cache all copies of a report.  
    // By default, a report is cached based on report name, logon info, database info 
    // parameters, and if part of a view, the List of Values. If you want to do 
    // additional customization, it is recommended to do in this method.
    return key;
  }
}
}
