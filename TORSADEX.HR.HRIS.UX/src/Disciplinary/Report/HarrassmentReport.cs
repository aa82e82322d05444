/*
 * Binds the embedded HarrassmentReport.rpt definition to a strongly typed Crystal Reports class.
 * The resource-name overrides tell the engine which embedded report to load. The other properties
 * expose the report's five sections and four parameters by fixed position, so each one is correct
 * only while the .rpt keeps that order. Every setter ignores its value.
 */
namespace TORSADEX.HR.HRIS.UX.Disciplinary.Report
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    public class HarrassmentReport : ReportClass
    {
        public HarrassmentReport()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "HarrassmentReport.rpt";
            }
            set
            {
            }
        }

        public override bool NewGenerator
        {
            get
            {
                // Always true, and the empty setter discards any assignment.
                return true;
            }
            set
            {
            }
        }

        public override string FullResourceName
        {
            get
            {
                // Must equal the namespace-qualified name of the embedded .rpt. Moving the file to
                // another folder or namespace, or renaming it, changes that name and the report
                // can no longer be found.
                return "TORSADEX.HR.HRIS.UX.Disciplinary.Report.HarrassmentReport.rpt";
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Sections are read by index, so Section1 is whatever section comes first in the
                // .rpt. A report with fewer than five sections makes the higher accessors throw.
                return base.ReportDefinition.Sections[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_StartDate
        {
            get
            {
                // Index 0 is taken to be the start date. These accessor names come only from
                // position, so reordering the parameters in the .rpt silently changes which value
                // a caller sets.
                return base.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_EndDate
        {
            get
            {
                return base.DataDefinition.ParameterFields[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_DepartmentTitle
        {
            get
            {
                // DepartmentTitle at index 2 and SectionTitle at index 3 follow the same
                // positional rule as the two dates.
                return base.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SectionTitle
        {
            get
            {
                return base.DataDefinition.ParameterFields[3];
            }
        }
    }
}
