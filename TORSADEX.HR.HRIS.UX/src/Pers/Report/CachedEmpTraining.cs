/*
 * Binds the embedded EmpTraining.rpt layout to a Crystal report class and wraps it in a component
 * that implements ICachedReport, so a report source can call CreateReport for a fresh EmpTraining
 * instance and read the caching properties. EmpTraining fixes the resource names the engine loads
 * the layout by and exposes its first five sections by position. CachedEmpTraining reports itself
 * cacheable, with the shared default timeout and no request-specific key. Every property setter
 * here is empty, so assigned values are discarded and the getters always return their constants.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using System.ComponentModel;
using System.ComponentModel.Design;
using TORSADEX.HR.HRIS.UX.Pers.Report;

namespace TORSADEX.HR.HRIS.UX.Pers.Report
{	
	public class EmpTraining : CrystalDecisions.CrystalReports.Engine.ReportClass
	{	
		public EmpTraining()
		{
		}
		
		public override string ResourceName
		{
			get
			{
				// ResourceName and FullResourceName name the embedded .rpt resource, and the empty
				// setters ignore any assigned value.
				return "EmpTraining.rpt";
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
				return "TORSADEX.HR.HRIS.UX.Pers.Report.EmpTraining.rpt";
			}
			set
			{

			}
		}
		
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				// Section1 to Section5 map to Sections[0] through Sections[4] in order, so each
				// getter needs the loaded definition to hold at least that many sections.
				return (this.ReportDefinition.Sections[0]);
			}
		}
		
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return (this.ReportDefinition.Sections[1]);
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return (this.ReportDefinition.Sections[2]);
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return (this.ReportDefinition.Sections[3]);
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return (this.ReportDefinition.Sections[4]);
			}
		}

        }
	
	[ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
	public class CachedEmpTraining : System.ComponentModel.Component, ICachedReport {
		
		public CachedEmpTraining()
		{
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				// Every instance uses the shared default timeout, and the empty setter means it
				// cannot be changed per report.
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}
		
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
			EmpTraining rpt = new EmpTraining();
			// Copies this component's Site onto the new report so both share one container.
			rpt.Site = this.Site;
			return rpt;
		}
		
		public virtual string GetCustomizedCacheKey(RequestContext request) {
			String key = null;
			
			return key;
		}
	}
}
