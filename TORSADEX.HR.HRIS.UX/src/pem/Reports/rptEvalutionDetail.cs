/*
 * Typed Crystal Reports class for the embedded rptEvalutionDetail.rpt layout. ReportClass loads
 * the layout from the resource names given here, and the Section properties return its first five
 * sections by position. All overridden setters ignore assigned values, so the resource names stay
 * fixed.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


namespace TORSADEX.HR.HRIS.UX.pem.Reports
{

    public class rptEvalutionDetail : ReportClass
    {
        public rptEvalutionDetail() { }

        public override string ResourceName
        {
            // The short and full resource names must match the embedded .rpt resource in the
            // assembly, or the layout cannot be loaded.
            get { return "rptEvalutionDetail.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "TORSADEX.HR.HRIS.UX.pem.Reports.rptEvalutionDetail.rpt"; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                // Section1 to Section5 map to Sections[0] to Sections[4] in layout order; a layout
                // with fewer sections would make the higher ones throw an index error.
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }
}
