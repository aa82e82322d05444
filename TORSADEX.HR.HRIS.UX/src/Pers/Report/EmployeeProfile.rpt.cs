/*
 * Gives typed access to a Crystal report built from the EmployeeProfile.rpt file, which the
 * ReportClass base locates through ResourceName and FullResourceName. Every other property picks a
 * section or parameter field out of that report by position. Nothing here keeps state of its own,
 * and each read goes to ReportDefinition or DataDefinition on every access. The name-to-index
 * mapping is fixed in this code and must be kept in step with the order of sections and parameters
 * inside the .rpt file.
 */
namespace TORSADEX.HR.HRIS.UX.Pers.Report {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    ///Represents the strongly typed report class.
    ///</summary>
    public class EmployeeProfile : ReportClass {
        
        /// <summary>
        /// Nothing is set up here; the base class works from the resource names declared below.
        /// </summary>
        public EmployeeProfile() {
        }
        
        /// <summary>
        /// Bare file name of the report; FullResourceName gives the same file prefixed with this
        /// namespace.
        /// </summary>
        public override string ResourceName {
            get {
                return "EmployeeProfile.rpt";
            }
            set {
                // A new value was assigned to the ResourceName property.
                // The current implementation of ReportClass doesn't
                // support this scenario. To be able to load a report
                // from a different location, pass the URL to the
                // ReportDocument.Load method.
            }
        }

        /// <summary>
        /// Always reads true, and the empty setter throws away any value assigned to it.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }

        public override string FullResourceName {
            get {
                return @"TORSADEX.HR.HRIS.UX.Pers.Report.EmployeeProfile.rpt";
            }
            set {
                // A new value was assigned to the FullResourceName
                // property. The current implementation of ReportClass
                // doesn't support loading a report from a manifest
                // resource stream. To be able to use a report stored as
                // a manifest resource, use the ResourceName property
                // instead.
            }
        }
                
        /// <summary>
        /// These attributes keep the property out of the property grid and out of
        /// designer-generated code, and the same pair is used on every section and parameter
        /// property. Section1 is position 0 of ReportDefinition.Sections, and the 17 section
        /// properties cover indexes 0 to 16 in the order they are declared.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                return ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3 {
            get {
                return ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4 {
            get {
                return ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// The names do not follow the index order: GroupHeaderSection8 is at 6,
        /// GroupHeaderSection9 at 7, GroupHeaderSection10 at 8 and GroupHeaderSection6 at 9, so go
        /// by the index, not by the number in the name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection8 {
            get {
                return ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection9 {
            get {
                return ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection10 {
            get {
                return ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection6 {
            get {
                return ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1 {
            get {
                return ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        /// The detail sections also run out of order, numbered 1, 4, 3, 2 across indexes 10 to 13.
        /// Moving sections in the .rpt file silently changes which section each of these properties
        /// returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection4 {
            get {
                return ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection3 {
            get {
                return ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2 {
            get {
                return ReportDefinition.Sections[13];
            }
        }
        
        /// <summary>
        /// Indexes 14 to 16 end the section list: GroupFooterSection1 at 14, then Section4 and
        /// Section5.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return ReportDefinition.Sections[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return ReportDefinition.Sections[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return ReportDefinition.Sections[16];
            }
        }
        
        /// <summary>
        /// Parameter fields are also looked up by position in DataDefinition.ParameterFields, at
        /// indexes 0 to 5, with TitleDSG first. Nothing here checks that the field at an index has
        /// the name the property suggests.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_TitleDSG {
            get {
                return DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_TitleGrade {
            get {
                return DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_TitleEmpType {
            get {
                return DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_TitleShift {
            get {
                return DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_TitleDPT {
            get {
                return DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>
        /// TitleLOC is the last parameter, at index 5. Adding or reordering parameters in the
        /// report shifts these mappings, so the report and this class must change together.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_TitleLOC {
            get {
                return DataDefinition.ParameterFields[5];
            }
        }
    }
}
