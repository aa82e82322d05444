namespace TORSADEX.HR.HRIS.UX.Pers.Report {
    /// <summary>
    ///Represents the strongly typed report class.
    ///</summary>
    public class PlacementHistory : CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// Nothing is loaded here; the base class resolves the layout through the resource names
        /// below.
        /// </summary>
        public PlacementHistory() {
        }
        
        /// <summary>
        ///Gets the report's name.
        ///</summary>
        public override string ResourceName {
            get {
                // The short name must stay in step with the full resource name below.
                return "PlacementHistory.rpt";
            }
            // Assignments are ignored, so the name is fixed by this class and cannot be redirected
            // at runtime.
            set {
                // Do nothing.
            }
        }

        /// <summary>
        ///Gets a value indicating whether the report source is thread safe.
        ///</summary>
        public override bool NewGenerator {
            get {
                // Returning true selects the newer report generator; the setter below likewise
                // discards any assigned value.
                return true;
            }
            set {
                // Do nothing.
            }
        }

        /// <summary>
        ///Indicates the resource name for the report.
        ///</summary>
        public override string FullResourceName {
            get {
                // The embedded layout is looked up by its full manifest name, so this must match
                // the project's default namespace plus the file name; renaming or moving the .rpt
                // without updating it breaks loading.
                return "TORSADEX.HR.HRIS.UX.Pers.Report.PlacementHistory.rpt";
            }
            set {
                // Do nothing.
            }
        }
        
        /// <summary>
        ///Gets a handle to the Section1 section of the report.
        ///</summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Sections are fetched by position, so each handle depends on the order of
                // sections in the layout file; reordering sections in the designer silently
                // changes which one each property returns.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        ///Gets a handle to the Section2 section of the report.
        ///</summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        ///Gets a handle to the Section3 section of the report.
        ///</summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        ///Gets a handle to the Section4 section of the report.
        ///</summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        ///Gets a handle to the Section5 section of the report.
        ///</summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // The layout must hold at least five sections, or reading this property throws an
                // index-out-of-range error.
                return this.ReportDefinition.Sections[4];
            }
        }
    }
}
