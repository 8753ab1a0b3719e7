/*
 * Provides Crystal Reports with a factory for the tracking-card report, plus fixed caching
 * settings, through the ICachedReport contract. A report host calls CreateReport to get a fresh
 * RptTrackingCard and reads IsCacheable, ShareDBLogonInfo, CacheTimeOut and GetCustomizedCacheKey
 * to decide how cached copies are handled.
 */
namespace ZalteLin.Report
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime;


    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedRptTrackingCard : Component, ICachedReport
    {
        public CachedRptTrackingCard()
        {
        }

        /// <summary>
        /// The getter returns true and the setter discards its value, so caching cannot be switched
        /// off through this property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

        /// <summary>
        /// Fixed at false; assignments are ignored.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual System.TimeSpan CacheTimeOut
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
        /// Each call builds a new report instance and hands it this component's Site, so the report
        /// joins the same container.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            return new RptTrackingCard
            {
                Site = base.Site
            };
        }

        /// <summary>
        /// No custom cache key is supplied: null is returned for every request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
