/*
 * Tests that the report viewer form builds with an icon and one fill-docked viewer, and that each
 * of four cached report wrappers creates its matching report type, is cacheable, has no custom
 * cache key, and exposes named sections and parameters.
 */
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using ZalteLin.Report;
using Xunit;

namespace Security.Tests
{
    public class ZalteLinStartTests
    {
        [Fact]
        public void ReportViewerWindow_HasItsViewerAndIcon()
        {
            using (frmRepViewer form = new frmRepViewer())
            {
                Assert.NotNull(form.Icon);
                // Assert.Single fails unless the form holds exactly one control, and Assert.Same
                // then requires that control to be the viewer.
                Assert.Same(form.CRViewer, Assert.Single(form.Controls.Cast<Control>()));
                Assert.Equal(DockStyle.Fill, form.CRViewer.Dock);
            }
        }

        [Fact]
        public void EachCachedReport_CreatesItsReport_WithSectionsAndParameters()
        {
            var cached = new ICachedReport[] { new CachedRpt_BlockWisePrintData(), new CachedRpt_PrintCardReport(), new CachedRptTrackingCard(), new CachedSmartCard() };
            // The order matches the cached array, so reordering one without the other breaks the
            // type check.
            var expected = new[] { typeof(Rpt_BlockWisePrintData), typeof(Rpt_PrintCardReport), typeof(RptTrackingCard), typeof(SmartCard) };
            for (int i = 0; i < cached.Length; i++)
            {
                ReportDocument report = cached[i].CreateReport();
                Assert.IsType(expected[i], report);
                Assert.True(cached[i].IsCacheable);
                Assert.Null(cached[i].GetCustomizedCacheKey(null));
                // Dynamic binding reads Section1 and Section5 on each concrete report type without
                // a cast.
                dynamic typed = report;
                Assert.Equal("Section1", typed.Section1.Name);
                Assert.Equal("Section5", typed.Section5.Name);
            }
            var card = (Rpt_PrintCardReport)cached[1].CreateReport();
            Assert.Equal("SearchCrit", card.Parameter_SearchCrit.Name);
            Assert.Equal("RepTitle", card.Parameter_RepTitle.Name);
            Assert.Equal("PhotoPath", ((SmartCard)cached[3].CreateReport()).Parameter_PhotoPath.Name);
        }
    }
}
