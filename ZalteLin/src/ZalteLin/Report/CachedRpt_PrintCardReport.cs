/*
 * Exposes Rpt_PrintCardReport through the Crystal Reports ICachedReport interface, handing out
 * report instances through CreateReport. Every property setter discards its value, which fixes
 * caching on, database logon sharing off and the timeout at CachedReportConstants.DEFAULT_TIMEOUT.
 */
namespace ZalteLin.Report {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedRpt_PrintCardReport : Component, ICachedReport
    {

        public CachedRpt_PrintCardReport()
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
                // Do nothing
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
                // Do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // Do nothing
            }
        }

        public virtual ReportDocument CreateReport()
        {
            Rpt_PrintCardReport rpt = new Rpt_PrintCardReport();
            // Each call builds a new report and gives it this component's Site.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // No request-specific cache key is built; every request gets null.
            return null;
        }

    }

}
