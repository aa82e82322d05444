/*
 * Typed wrapper and cache factory for the embedded Crystal Reports layout
 * rptEmployeeProfile_Salary.rpt. rptEmployeeProfile_Salary fixes the resource names the engine
 * uses to load the layout and gives named access to sections 0 to 4 of its definition.
 * CachedrptEmployeeProfile_Salary lets a viewer or report cache request new instances through
 * CreateReport. It reports fixed settings: cacheable, no shared database logon, the library's
 * default timeout and no custom cache key. Its setters discard any value, so those settings cannot
 * be changed at run time.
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

    public class rptEmployeeProfile_Salary : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public rptEmployeeProfile_Salary()
        {
        }
        
        /// <summary>
        /// Short resource name of the layout; the empty setter means a caller assigning another
        /// name has no effect.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "rptEmployeeProfile_Salary.rpt";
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
        
        /// <summary>
        /// Full manifest name, namespace plus file name, under which the .rpt is embedded and from
        /// which the engine reads it.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TORSADEX.HR.HRIS.UX.pem.Reports.rptEmployeeProfile_Salary.rpt";
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Kept out of the property grid and out of designer-generated code; each Section property
        /// only reads ReportDefinition.Sections by a fixed index.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Index 4 is the fifth section of the loaded definition.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }
    
    /// <summary>
    /// Toolbox icon taken from report.bmp in the assembly of ExportOptions.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptEmployeeProfile_Salary : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        
        public CachedrptEmployeeProfile_Salary()
        {
        }
        
        /// <summary>
        /// Always true, so a cache may keep and reuse instances produced by CreateReport.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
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
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            // Always false, so database logon details are not shared between cached instances; the
            // setter ignores changes.
            get
            {
                return false;
            }
            set
            {
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual System.TimeSpan CacheTimeOut
        {
            // Uses the library constant rather than a report-specific timeout; a value passed to
            // the setter is dropped.
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            rptEmployeeProfile_Salary rpt = new rptEmployeeProfile_Salary();
            // Each call builds a separate report object and places it in this factory's Site, so
            // the caller or cache owns and disposes it.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // null means no customized key is offered for the request.
            string key = null;
            return key;
        }
    }
}
