/*
 * Strongly typed wrapper over the embedded Crystal report file rpt_LoanInformation.rpt. Its seven
 * sections include a group header and footer, and two parameters sit at fixed positions. All
 * accessors read by index, so each depends on the .rpt keeping its current order.
 */
namespace TORSADEX.HR.HRIS.UX.Ess.Report {
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Represents the strongly typed report class.
    ///</summary>
    public class rpt_LoanInformation : ReportClass {
        
        public rpt_LoanInformation() {
        }
        
        /// <summary>
        /// Fixed file name; the empty setter discards any assignment.
        /// </summary>
        public override string ResourceName {
            get {
                return "rpt_LoanInformation.rpt";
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
        /// Namespace plus file name; it must match the embedded manifest resource, or the report
        /// layout cannot be loaded.
        /// </summary>
        public override string FullResourceName {
            get {
                return "TORSADEX.HR.HRIS.UX.Ess.Report.rpt_LoanInformation.rpt";
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Indexes here do not follow the names after the group header. Section1 and
                // Section2 are indexes 0 and 1, GroupHeaderSection1 is 2, and Section3 is 3.
                // GroupFooterSection1 is 4, Section4 is 5 and Section5 is 6.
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
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                // The group header takes index 2, which pushes the later numbered sections one or
                // two places past their names.
                return base.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return base.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return base.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                // Section4 reads index 5, not 3, because both group sections come before it.
                return base.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // The last of seven sections, at index 6; a report with fewer sections throws
                // here.
                return base.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DATE {
            get {
                // The first parameter in the .rpt, at index 0; reordering parameters in the report
                // changes what this returns.
                return base.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Year {
            get {
                // The second parameter, at index 1.
                return base.DataDefinition.ParameterFields[1];
            }
        }
    }
}
