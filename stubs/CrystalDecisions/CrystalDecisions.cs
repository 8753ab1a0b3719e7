// Stand-in for the Crystal Reports runtime, a renderer that can't be had here: only the types and
// members that Security's report classes and frmRepViewer use. It renders nothing and reads no .rpt
// layout: a report has the five sections of a blank report, and a parameter field for each of its
// typed class's Parameter_ properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CrystalDecisions.Shared
{
    /// <summary>
    /// This class has no members, unlike the Crystal Reports class, which carries the export format
    /// and destination.
    /// </summary>
    public class ExportOptions
    {
    }

    public interface IParameterField
    {
        string Name { get; }
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;

    public class Section
    {
        internal Section(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class ReportDefinition
    {
        internal ReportDefinition()
        {
            Sections = Enumerable.Range(1, 5).Select(n => new Section("Section" + n)).ToList();
        }

        public IList<Section> Sections { get; private set; }
    }

    public class ParameterFieldDefinition : IParameterField
    {
        internal ParameterFieldDefinition(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class DataDefinition
    {
        internal DataDefinition(System.Type reportType)
        {
            ParameterFields = reportType.GetProperties()
                .Where(p => p.Name.StartsWith("Parameter_", StringComparison.Ordinal))
                .Select(p => (IParameterField)new ParameterFieldDefinition(p.Name.Substring("Parameter_".Length)))
                .ToList();
        }

        public IList<IParameterField> ParameterFields { get; private set; }
    }

    public class ReportDocument : Component
    {
        private ReportDefinition reportDefinition;
        private DataDefinition dataDefinition;

        public ReportDefinition ReportDefinition
        {
            get { return reportDefinition ?? (reportDefinition = new ReportDefinition()); }
        }

        public DataDefinition DataDefinition
        {
            get { return dataDefinition ?? (dataDefinition = new DataDefinition(GetType())); }
        }
    }

    public abstract class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }

        public virtual string FullResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }
    }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;

    public class RequestContext
    {
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }

        bool ShareDBLogonInfo { get; set; }

        TimeSpan CacheTimeOut { get; set; }

        ReportDocument CreateReport();

        string GetCustomizedCacheKey(RequestContext request);
    }
}

namespace CrystalDecisions.Windows.Forms
{
    /// <summary>
    /// The formulas are only stored here; the real viewer applies SelectionFormula to the records
    /// it shows and renders the report.
    /// </summary>
    public class CrystalReportViewer : System.Windows.Forms.UserControl
    {
        public int ActiveViewIndex { get; set; }

        public string SelectionFormula { get; set; }

        public string ViewTimeSelectionFormula { get; set; }
    }
}
