/*
 * Wraps a Crystal Reports definition embedded as ClrForm.rpt in a typed ReportClass and pairs it
 * with a cacheable component that builds new instances of it. ClrForm exposes the report's five
 * sections and two parameter fields by fixed position. CachedClrForm gives a report cache constant
 * policy values and hands out a fresh ClrForm on each request, carrying over the component's Site.
 */
namespace TORSADEX.HR.HRIS.UX.Ess.Report
{
    using System;
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    public class ClrForm : ReportClass
    {
        public ClrForm()
        {
        }

        /// <summary>
        /// The setter discards assigned values, so the getter always returns the bare file name;
        /// FullResourceName below carries the namespace-qualified form.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "ClrForm.rpt";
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
                return "TORSADEX.HR.HRIS.UX.Ess.Report.ClrForm.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Section1 to Section5 map to the definition's sections by index 0 to 4, so reordering or
        /// removing sections in the .rpt changes which section each property returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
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

        /// <summary>
        /// Parameters are looked up by position, not by name: DateAdd is index 0 and CompanyLogo is
        /// index 1, so these names only hold while the .rpt keeps that parameter order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DateAdd
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CompanyLogo
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
    }

    /// <summary>
    /// Implements ICachedReport so a report cache can decide whether and how long to keep ClrForm
    /// instances; every policy property returns a constant and ignores assignments.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedClrForm : Component, ICachedReport
    {
        public CachedClrForm()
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

        /// <summary>
        /// Uses the library's default timeout constant rather than a value set for this report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        /// <summary>
        /// Each call returns a new ClrForm, and copying Site gives it this component's container
        /// context.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            ClrForm rpt = new ClrForm();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Always returns null, so no key derived from the request is offered for caching.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
