/*
 * Declares a Crystal Reports report class that loads the embedded resource "Driving Liscence.rpt"
 * and exposes its parts by position. Every section property reads ReportDefinition.Sections by a
 * fixed index from 0 to 6, and the parameter property reads DataDefinition.ParameterFields at
 * index 0. The indices therefore depend on the section and parameter order inside the .rpt file.
 * If that layout changes, each property can silently point at a different section or parameter.
 */
namespace TORSADEX.HR.HRIS.UX.Ess.Report {
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;


public class Driving_Liscence : CrystalDecisions.CrystalReports.Engine.ReportClass {
    
    public Driving_Liscence() {
    }
    
    /// <summary>
    /// Getter always returns the fixed file name, and assignments through the setter are discarded.
    /// </summary>
    public override string ResourceName {
        get {
            return "Driving Liscence.rpt";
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
    /// The engine locates the report by this manifest name, namespace plus file name. It must match
    /// how the .rpt file is embedded in the assembly, or loading fails.
    /// </summary>
    public override string FullResourceName {
        get {
            return "TORSADEX.HR.HRIS.UX.Ess.Report.Driving Liscence.rpt";
        }
        set {
            // do nothing
        }
    }
    
    /// <summary>
    /// Hidden and non-browsable, so the designer neither serializes this property nor shows it in
    /// the property grid.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public CrystalDecisions.CrystalReports.Engine.Section Section1 {
        get {
            return this.ReportDefinition.Sections[0];
        }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public CrystalDecisions.CrystalReports.Engine.Section Section2 {
        get {
            return this.ReportDefinition.Sections[1];
        }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
        get {
            return this.ReportDefinition.Sections[2];
        }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public CrystalDecisions.CrystalReports.Engine.Section Section3 {
        get {
            return this.ReportDefinition.Sections[3];
        }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
        get {
            return this.ReportDefinition.Sections[4];
        }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public CrystalDecisions.CrystalReports.Engine.Section Section4 {
        get {
            return this.ReportDefinition.Sections[5];
        }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public CrystalDecisions.CrystalReports.Engine.Section Section5 {
        get {
            return this.ReportDefinition.Sections[6];
        }
    }
    
    /// <summary>
    /// Returns the report's first parameter field by position, not by name.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public CrystalDecisions.Shared.IParameterField Parameter_DateAdd {
        get {
            return this.DataDefinition.ParameterFields[0];
        }
    }
}
}
