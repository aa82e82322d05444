/*
 * Wraps the embedded Crystal Reports file rptEmpDetail.rpt in a typed class and a cache-aware
 * factory for it. rptEmpDetail tells the ReportClass base which resource to use and exposes six
 * report sections and 26 parameter fields by fixed position, so callers can reach them by name
 * instead of by index. CachedrptEmpDetail implements ICachedReport: its properties fix the caching
 * behavior, and CreateReport hands out a new rptEmpDetail each time it is called. Every property
 * setter in both classes discards its value, so the returned values cannot be changed at run time.
 */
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
/// Typed report class. Each accessor below reads the loaded definition by index, so the positions
/// must match the order of sections and parameters in the report design.
/// </summary>
public class rptEmpDetail : ReportClass {
  
  /// <summary>
  /// Does no work itself; loading the report is left to the ReportClass base.
  /// </summary>
  public rptEmpDetail() {}
  
  public override string ResourceName {
    get {
      // Report file name without namespace; the setter below drops any assignment.
      return "rptEmpDetail.rpt";
    }
    set {
      // do nothing
    }
  }
  
  public override bool NewGenerator {
    get {
      // Always reports true for the base class NewGenerator flag; assignments are ignored.
      return true;
    }
    set {
      // do nothing
    }
  }
  
  public override string FullResourceName {
    set {
      // do nothing
    }
    get {
      // The report file name prefixed with this class's namespace, used as the resource name for
      // the report; the setter above ignores assignments.
      return "TORSADEX.HR.HRIS.UX.Pers.Report.rptEmpDetail.rpt";
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section1 {
    get {
      // Sections are indexed from 0 in design order; an index past the section count throws.
      return ReportDefinition.Sections[0];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section ReportHeaderSection2 {
    get {
      // From here the names shift against the indexes: ReportHeaderSection2 takes index 1, so
      // Section2 is index 2 and Section5 is index 5, six sections in all.
      return ReportDefinition.Sections[1];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section2 {
    get {
      return ReportDefinition.Sections[2];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section3 {
    get {
      return ReportDefinition.Sections[3];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section4 {
    get {
      return ReportDefinition.Sections[4];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section5 {
    get {
      return ReportDefinition.Sections[5];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column1 {
    get {
      // Parameter_Column1 to Parameter_Column13 map to ParameterFields 0 to 12, so
      // Parameter_ColumnN is index N-1.
      return DataDefinition.ParameterFields[0];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column2 {
    get {
      return DataDefinition.ParameterFields[1];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column3 {
    get {
      return DataDefinition.ParameterFields[2];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column4 {
    get {
      return DataDefinition.ParameterFields[3];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column5 {
    get {
      // Example of that mapping: Parameter_Column5 reads ParameterFields[4].
      return DataDefinition.ParameterFields[4];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column6 {
    get {
      return DataDefinition.ParameterFields[5];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column7 {
    get {
      return DataDefinition.ParameterFields[6];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column8 {
    get {
      return DataDefinition.ParameterFields[7];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column9 {
    get {
      return DataDefinition.ParameterFields[8];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column10 {
    get {
      return DataDefinition.ParameterFields[9];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column11 {
    get {
      return DataDefinition.ParameterFields[10];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column12 {
    get {
      return DataDefinition.ParameterFields[11];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Column13 {
    get {
      return DataDefinition.ParameterFields[12];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Heading1 {
    get {
      // Headings follow the columns: Parameter_HeadingN is index N+12, so Parameter_Heading1 is 13
      // and Parameter_Heading12 is 24.
      return DataDefinition.ParameterFields[13];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Heading2 {
    get {
      return DataDefinition.ParameterFields[14];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Heading3 {
    get {
      return DataDefinition.ParameterFields[15];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Heading4 {
    get {
      return DataDefinition.ParameterFields[16];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Heading5 {
    get {
      return DataDefinition.ParameterFields[17];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Heading6 {
    get {
      return DataDefinition.ParameterFields[18];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Heading7 {
    get {
      return DataDefinition.ParameterFields[19];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Heading8 {
    get {
      return DataDefinition.ParameterFields[20];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Heading9 {
    get {
      return DataDefinition.ParameterFields[21];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Heading10 {
    get {
      return DataDefinition.ParameterFields[22];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Heading11 {
    get {
      return DataDefinition.ParameterFields[23];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_Heading12 {
    get {
      return DataDefinition.ParameterFields[24];
    }
  }
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public CrystalDecisions.Shared.IParameterField Parameter_reportheading {
    get {
      // Last field, at index 25, so the design must define 26 parameter fields for every accessor
      // here to resolve.
      return DataDefinition.ParameterFields[25];
    }
  }
  
}


/// <summary>
/// Factory the report cache can call for new rptEmpDetail instances; the toolbox bitmap attribute
/// only sets the icon shown for the component in a designer.
/// </summary>
[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
public class CachedrptEmpDetail : Component, ICachedReport {
  
  public CachedrptEmpDetail() {}
  
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public virtual bool IsCacheable {
    get {
      // Always reports that reports from this factory may be cached; the setter ignores changes.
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
      // Always returns false for sharing database logon info; the setter ignores changes.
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
      // Cache lifetime is the library's default timeout constant, not a report-specific value.
      return CachedReportConstants.DEFAULT_TIMEOUT;
    }
    set {
      // Do nothing
    }
  }
  
  /// <summary>
  /// Each call builds a new report and copies this component's Site to it, so the report sits in
  /// the same container, which may be null.
  /// </summary>
  public virtual ReportDocument CreateReport() {
    rptEmpDetail rpt = new rptEmpDetail();
    rpt.Site = this.Site;
    return rpt;
  }
  
  public virtual string GetCustomizedCacheKey(RequestContext request) {
    // No custom part is built here: key stays null and is returned unchanged.
    string key = null;
    // The key is used to cache all copies of a report.  
    // By default, a report is cached based on report name, logon info, database info 
    // parameters, and if part of a view, the List of Values. If you want to do 
    // additional customization, it is recommended to do in this method.
    return key;
  }
}
}
