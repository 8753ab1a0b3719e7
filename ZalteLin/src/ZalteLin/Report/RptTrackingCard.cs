/*
 * Binds a Crystal Reports class to the RptTrackingCard.rpt definition embedded in this assembly,
 * and exposes its sections and parameters as typed properties. Each getter reaches into
 * ReportDefinition.Sections or DataDefinition.ParameterFields by numeric position rather than by
 * name. Editing the .rpt layout therefore changes what these properties return.
 */
namespace ZalteLin.Report
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Runtime;


    public class RptTrackingCard : ReportClass
    {
        public RptTrackingCard()
        {
        }

        /// <summary>
        /// The manifest resource name is namespace plus file name, so it changes if the .rpt file
        /// is moved or the namespace is renamed; the setter ignores assignments.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "ZalteLin.Report.RptTrackingCard.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Section1 through Section5 map to zero-based indexes 0 through 4, in the section order
        /// stored in the .rpt. For example, Section3 reads Sections[2].
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Parameter_SearchCrit is whichever parameter sits at index 0, and Parameter_RepTitle the
        /// one at index 1. If the parameters in the report definition are reordered, the two
        /// properties swap targets.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_SearchCrit
        {
            get
            {
                return base.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RepTitle
        {
            get
            {
                return base.DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// Returns true and ignores assignments.
        /// </summary>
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
        /// This is the bare file name; FullResourceName carries the namespace-qualified form. The
        /// setter discards its value.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "RptTrackingCard.rpt";
            }
            set
            {
            }
        }
    }
}
