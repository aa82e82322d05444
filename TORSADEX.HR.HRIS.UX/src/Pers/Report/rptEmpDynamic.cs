#pragma warning disable 1591

namespace TORSADEX.HR.HRIS.UX.Pers.Report {
    
    
    /// <summary>
    /// Class rptEmpDynamic.
    /// </summary>
    public partial class rptEmpDynamic : CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public rptEmpDynamic() {
        }
        
        /// <summary>
        /// The setter does nothing, so the embedded report name cannot be changed at run time.
        /// </summary>
        public override string ResourceName {
            get {
                return "rptEmpDynamic.rpt";
            }
            set {
                // to prevent overwriting
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether to generate a printable view (simplified html).
        /// </summary>
        public override bool NewGenerator {
            // Always true. Assigning to this property has no effect.
            get {
                return true;
            }
            set {
                // to prevent overwriting
            }
        }
        
        /// <summary>
        /// This must match the namespace-qualified name of the embedded .rpt resource, or the
        /// report cannot be loaded.
        /// </summary>
        public override string FullResourceName {
            get {
                return "TORSADEX.HR.HRIS.UX.Pers.Report.rptEmpDynamic.rpt";
            }
            set {
                // to prevent overwriting
            }
        }
        
        /// <summary>
        /// Name: Section1
        /// Kind: ReportHeader
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Sections are reached by position. Sections 0 to 4 are the report header, page
                // header, detail, report footer and page footer, in that order, as the designer
                // arranged them. Adding or reordering sections in the .rpt file moves these
                // indexes.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Name: Section2
        /// Kind: PageHeader
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Name: DetailSection1
        /// Kind: Detail
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// Name: Section4
        /// Kind: ReportFooter
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Name: Section5
        /// Kind: PageFooter
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Gets the value of the report's col1 parameter field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_col1 {
            get {
                // The parameter fields col1 to col10 map to indexes 0 to 9 in the order they are
                // defined in the report. The caller fills these to choose which employee columns
                // the dynamic report shows. Renaming or reordering parameters in the .rpt file
                // breaks this mapping.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        /// <summary>
        /// Gets the value of the report's col2 parameter field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_col2 {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        /// <summary>
        /// Gets the value of the report's col3 parameter field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_col3 {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        /// <summary>
        /// Gets the value of the report's col4 parameter field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_col4 {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        /// <summary>
        /// Gets the value of the report's col5 parameter field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_col5 {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>
        /// Gets the value of the report's col6 parameter field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_col6 {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        /// <summary>
        /// Gets the value of the report's col7 parameter field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_col7 {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        /// <summary>
        /// Gets the value of the report's col8 parameter field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_col8 {
            get {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        /// <summary>
        /// Gets the value of the report's col9 parameter field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_col9 {
            get {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        /// <summary>
        /// Gets the value of the report's col10 parameter field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_col10 {
            get {
                // col10 is the last index, 9. Asking for it throws if the report defines fewer
                // than ten parameters.
                return this.DataDefinition.ParameterFields[9];
            }
        }
    }
}

#pragma warning restore 1591
