/*
 * Wraps the embedded Crystal Reports layout rptEmployeeProfile_Posting.rpt as a typed report and
 * adds a cacheable factory for it. The report class names the manifest resource the engine loads
 * and exposes the first five sections by position. CachedrptEmployeeProfile_Posting implements
 * ICachedReport so a viewer or report cache can get fresh instances through CreateReport. It
 * enables caching, does not share database logon details, uses the library's default timeout and
 * supplies no custom cache key.
 */
namespace TORSADEX.HR.HRIS.UX.pem.Reports
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    public class rptEmployeeProfile_Posting : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public rptEmployeeProfile_Posting()
        {
        }
        /// <summary>
        /// The engine loads the layout by this name; assignments are ignored, so the name stays
        /// fixed.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "rptEmployeeProfile_Posting.rpt";
            }
            set
            {
                // do nothing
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
                // do nothing
            }
        }

        /// <summary>
        /// Namespace-qualified name of the embedded .rpt resource; it has to match the manifest
        /// name under which the file is compiled into the assembly.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TORSADEX.HR.HRIS.UX.pem.Reports.rptEmployeeProfile_Posting.rpt";
            }
            set
            {
                // do nothing
            }
        }
        #region Section Properties
        /// <summary>
        /// Hidden and not browsable, so designers neither list nor serialize these read-only
        /// shortcuts; Section1 to Section5 return sections 0 to 4 of the loaded definition.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get { return ReportDefinition.Sections[0]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return ReportDefinition.Sections[1]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get { return ReportDefinition.Sections[2]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return ReportDefinition.Sections[3]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get { return ReportDefinition.Sections[4]; }
        }
        #endregion
    }

    /// <summary>
    /// The toolbox icon is the report.bmp resource in the assembly that defines ExportOptions.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptEmployeeProfile_Posting : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedrptEmployeeProfile_Posting()
        {		
        }

        #region Cached Report Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsCacheable
        {
            get {return true;}
            set {}
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get{return false;}
            set{}
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get {return CachedReportConstants.DEFAULT_TIMEOUT;}
            set {}
        }
        #endregion

        // This method is used to create an instance of report
        public virtual ReportDocument CreateReport()
        {
            rptEmployeeProfile_Posting rpt = new rptEmployeeProfile_Posting();
            // Handing over this component's Site places the new report in the same hosting
            // container as the factory.
            rpt.Site = this.Site;
            return rpt;
        }

        // This method is used to get the customized cache key to be used for caching the report
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returning null gives the cache no customized key for this request.
            String key = null;
            return (key);
        }		
    }
}
