/*
 * Lets Crystal Reports build and cache Rpt_BlockWisePrintData through ICachedReport: the report is
 * always cacheable, does not share database logon info, uses the default cache timeout, and has no
 * custom cache key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using CrystalDecisions.Shared;
using System.Resources;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Windows.Forms;

namespace ZalteLin.Report
{
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRpt_BlockWisePrintData : Component, ICachedReport
    {
        public CachedRpt_BlockWisePrintData()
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
            // The setters ignore assigned values, so these three settings cannot be changed.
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
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }




        public virtual ReportDocument CreateReport()
        {
            Rpt_BlockWisePrintData rpt = new Rpt_BlockWisePrintData();
            // Passing on the component's Site places the new report in the same container as this
            // component.
            rpt.Site = Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returning null gives no customized key for any request.
            return null;
        }
    }
}
