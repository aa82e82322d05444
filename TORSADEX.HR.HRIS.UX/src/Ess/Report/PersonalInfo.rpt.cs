/*
 * Typed Crystal Reports class for the layout embedded as the resource PersonalInfo.rpt;
 * ResourceName and FullResourceName tell the engine which embedded report to load. The resource
 * and generator properties return fixed values, and their setters discard assignments. Section1 to
 * Section5 expose ReportDefinition.Sections by zero-based position, so Section1 is Sections[0] and
 * Section5 is Sections[4].
 */
namespace TORSADEX.HR.HRIS.UX.Ess.Report {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    
    
    public class PersonalInfo : ReportClass {
        
        public PersonalInfo() {
        }
        
        public override string ResourceName {
            get {
                return "PersonalInfo.rpt";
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
        /// Namespace plus file name; this must match the name the .rpt is embedded under, or the
        /// report resource cannot be located.
        /// </summary>
        public override string FullResourceName {
            get {
                return "TORSADEX.HR.HRIS.UX.Ess.Report.PersonalInfo.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Hidden from the property grid and from designer serialization. Each section getter reads
        /// the live definition on every call, and a report with fewer sections would throw on the
        /// higher indexes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
    }
}
