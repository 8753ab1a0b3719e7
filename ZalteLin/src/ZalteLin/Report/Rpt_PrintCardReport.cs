/*
 * Typed report class over the Rpt_PrintCardReport.rpt resource under ZalteLin.Report. The resource
 * name properties tell ReportClass what to load, and their setters discard writes. The section and
 * parameter properties read their collections by position, so they follow the order in which
 * sections and parameters appear in the .rpt file.
 */
namespace ZalteLin.Report {
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;

public class Rpt_PrintCardReport : ReportClass
{
    public Rpt_PrintCardReport() { }

    public override string ResourceName
    {
        get { return "Rpt_PrintCardReport.rpt"; }
        set { // Do nothing
        }
    }

    public override bool NewGenerator
    {
        get { return true; }
        set { // Do nothing
        }
    }

    public override string FullResourceName
    {
        get { return "ZalteLin.Report.Rpt_PrintCardReport.rpt"; }
        set { // Do nothing
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section1
    {
        // Section1 through Section5 read indexes 0 through 4 in turn, so reordering sections in
        // the layout changes which section each property returns.
        get { return ReportDefinition.Sections[0]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section2
    {
        get { return ReportDefinition.Sections[1]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section3
    {
        get { return ReportDefinition.Sections[2]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section4
    {
        get { return ReportDefinition.Sections[3]; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section5
    {
        get { return ReportDefinition.Sections[4]; }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_SearchCrit
    {
        // SearchCrit is parameter 0 and RepTitle is parameter 1, so swapping their order in the
        // .rpt swaps what these two properties return.
        get { return DataDefinition.ParameterFields[0]; }

    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_RepTitle
    {
        get { return DataDefinition.ParameterFields[1]; }

    }

}
}
