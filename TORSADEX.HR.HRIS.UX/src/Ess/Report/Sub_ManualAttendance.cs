/*
 * Strongly typed wrapper over the embedded Crystal report file Sub_ManualAttendance.rpt. The
 * resource names let the engine find the layout, and five properties give positional access to its
 * sections. No parameter accessors are generated, so any parameters go through the base class
 * collections. Changing the section order in the .rpt changes which section each property returns.
 */
namespace TORSADEX.HR.HRIS.UX.Ess.Report {
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Represents the strongly typed report class.
    ///</summary>
    public class Sub_ManualAttendance : ReportClass {
        
        public Sub_ManualAttendance() {
        }
        
        /// <summary>
        /// The setter does nothing, so this stays the fixed file name.
        /// </summary>
        public override string ResourceName {
            get {
                return "Sub_ManualAttendance.rpt";
            }
            set {
            }
        }
        
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// The namespace-qualified resource name the report is loaded by; it must match the
        /// embedded resource exactly.
        /// </summary>
        public override string FullResourceName {
            get {
                return "TORSADEX.HR.HRIS.UX.Ess.Report.Sub_ManualAttendance.rpt";
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Each SectionN reads Sections[N-1]: Section1 is index 0 and Section5 is index 4.
                // The report must define at least five sections.
                return base.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return base.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return base.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                // Index 3, the fourth section in the definition; it only means what the name
                // suggests while the .rpt order holds.
                return base.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return base.ReportDefinition.Sections[4];
            }
        }
    }
}
