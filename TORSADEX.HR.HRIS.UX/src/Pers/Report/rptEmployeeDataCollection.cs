/*
 * Wraps two embedded Crystal Reports layouts as strongly typed ReportClass subclasses, and pairs
 * each one with a Component that implements ICachedReport. The report classes bind to their .rpt
 * resource through fixed resource names. They expose sections and parameter fields by position in
 * the loaded definition, so these accessors stay correct only while the layout keeps the same
 * order. The cached companions return a fresh report instance from CreateReport with fixed caching
 * settings. Their setters discard any value assigned to them.
 */
namespace TORSADEX.HR.HRIS.UX.Pers.Report
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// Sections are exposed in layout order: indexes 0 to 5 map to Section1, Section2, Section3,
    /// DetailSection2, Section4 and Section5. From the fourth accessor onward, the name suffix no
    /// longer matches the index.
    /// </summary>
    public class rptEmployeeDataCollection : ReportClass
    {
        
        public rptEmployeeDataCollection()
        {
        }
        
        /// <summary>
        /// The getter always returns the layout's file name, and the empty setter means assigning a
        /// different name has no effect.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "rptEmployeeDataCollection.rpt";
            }
            set
            {
                // Do nothing since we want to use one strongly typed report class for all reports.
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
                // Do nothing.
            }
        }
        
        /// <summary>
        /// The string is returned unchanged, so it must be kept in step with the embedded
        /// resource's name if the .rpt file or the namespace moves.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "TORSADEX.HR.HRIS.UX.Pers.Report.rptEmployeeDataCollection.rpt";
            }
            set
            {
                // Do nothing since we want to use one strongly typed report class for all reports.
            }
        }
        
        /// <summary>
        /// Hidden serialization and Browsable(false) keep these accessors out of the designer's
        /// property grid and out of designer-generated code.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section1
        {
            get
            {
                // An index past the number of sections in the layout fails here, so removing a
                // section from the .rpt without updating these accessors breaks them.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section DetailSection2
        {
            get
            {
                // This extra section sits between Section3 and Section4 in index order, which is
                // why Section4 and Section5 read indexes 4 and 5 in this class.
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// The three parameter accessors read ParameterFields 0, 1 and 2, so they depend on the
        /// order of parameters in the layout. Adding a parameter ahead of them would shift each
        /// accessor onto a different field.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_TitleDSG
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_TitleDPT
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public IParameterField Parameter_TitleGrade
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
    }

    /// <summary>
    /// The attribute takes the toolbox icon from the Crystal Reports shared assembly.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptEmployeeDataCollection : Component, ICachedReport
    {
        
        public CachedrptEmployeeDataCollection()
        {
        }
        
        /// <summary>
        /// The setters on this property and the next two are empty, so assignment cannot change the
        /// values their getters return.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
                ;
            }
        }
        
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                ;
            }
        }
        
        /// <summary>
        /// Uses the library's default timeout constant rather than a value of its own.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                ;
            }
        }
        
        /// <summary>
        /// Builds a new report on every call and passes on this component's Site, so the report
        /// shares the container of the component that created it.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            rptEmployeeDataCollection rpt = new rptEmployeeDataCollection();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Always returns null, so this component supplies no request-specific cache key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }

    /// <summary>
    /// Follows the same pattern as rptEmployeeDataCollection but has five sections at indexes 0 to
    /// 4 and no parameter accessors. Here Section4 reads index 3 and Section5 reads index 4, one
    /// lower than in the employee report.
    /// </summary>
    public class EmergencyContact : ReportClass
    {
        
        public EmergencyContact()
        {}
        
        public override string ResourceName
        {
            get
            {
                return "EmergencyContact.rpt";
            }
            set
            {
                // Do nothing since we want to use one strongly typed report class for all reports.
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
                // Do nothing.
            }
        }
        
        public override string FullResourceName
        {
            get
            {
                // Has to be kept in step with the embedded resource name, in the same way as the
                // employee report's FullResourceName.
                return "TORSADEX.HR.HRIS.UX.Pers.Report.EmergencyContact.rpt";
            }
            set
            {
                // Do nothing since we want to use one strongly typed report class for all reports.
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }

    /// <summary>
    /// Mirrors CachedrptEmployeeDataCollection with the same fixed caching settings; the only
    /// difference is the report type that CreateReport builds.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedEmergencyContact : Component, ICachedReport
    {
        
        public CachedEmergencyContact()
        {
        }
        
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
                ;
            }
        }
        
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                ;
            }
        }
        
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                ;
            }
        }
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // As in the other cache component, each call returns a separate EmergencyContact
            // instance that carries this component's Site.
            EmergencyContact rpt = new EmergencyContact();
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
