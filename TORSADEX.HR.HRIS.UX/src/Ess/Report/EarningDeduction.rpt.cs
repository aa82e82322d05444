/*
 * Gives typed access to the EarningDeduction Crystal Reports template that is embedded in this
 * assembly, together with a cacheable factory for it. The report class names its embedded resource
 * and exposes sections and parameters by position in the report definition. CachedEarningDeduction
 * builds new instances through CreateReport and tells the Crystal cache how it may keep them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace TORSADEX.HR.HRIS.UX.Ess.Report
{
	public class EarningDeduction : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public EarningDeduction()
		{
		}

		/// <summary>
		/// The setters of these resource and generator properties are empty, so any assignment is
		/// ignored and the fixed values always apply.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "EarningDeduction.rpt";
			}
			set
			{
			}
		}

		public override bool NewGenerator
		{
			get
			{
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
				// Must match the namespace-qualified name of the embedded .rpt resource, or the
				// template cannot be loaded.
				return "TORSADEX.HR.HRIS.UX.Ess.Report.EarningDeduction.rpt";
			}
			set
			{
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				// Each section property returns the section at a fixed index in the report's
				// design order, from 0 to 6; moving sections in the template changes which section
				// each property returns.
				return this.ReportDefinition.Sections[0];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_DATE
		{
			get
			{
				// Parameters are also taken by position: index 0 is DATE and index 1 is Year, so
				// callers should set both before the report is viewed.
				return this.DataDefinition.ParameterFields[0];
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_Year
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}
	}

	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedEarningDeduction : Component, ICachedReport
	{
		public CachedEarningDeduction()
		{
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		public virtual ReportDocument CreateReport()
		{
			EarningDeduction rpt = new EarningDeduction();
			// Passes this component's Site to the new report so that it belongs to the same design
			// container.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Returning null supplies no custom cache key.
			String key = null;
			return key;
		}
	}
}
