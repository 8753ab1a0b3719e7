using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Windows.Forms;

namespace ZalteLin.Report
{
    /// <summary>
    /// Strongly typed wrapper for the embedded Rpt_BlockWisePrintData.rpt layout.
    /// </summary>
    public class Rpt_BlockWisePrintData : ReportClass
    {
        public Rpt_BlockWisePrintData()
        {

        }

        /// <summary>
        /// The setters on these properties ignore assigned values, so the resource names cannot be
        /// changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get { return "Rpt_BlockWisePrintData.rpt"; }
            set { }
        }

        // This is an indicator of whether or not the RAS Report Designer generated this
        // class. It is used to hook into the RAS infrastructure.
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// This must match the namespace plus file name of the embedded .rpt resource, or the
        /// report cannot be loaded.
        /// </summary>
        public override string FullResourceName
        {
            get { return "ZalteLin.Report.Rpt_BlockWisePrintData.rpt"; }
            set { }
        }

        // This property allows you to obtain values for the "Section1" section
        [System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            // The Section properties index sections by position. Adding or reordering sections in
            // the designer shifts which section each property returns.
            get { return base.ReportDefinition.Sections[0]; }
        }

        // This property allows you to obtain values for the "Section2" section
        [System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return base.ReportDefinition.Sections[1]; }
        }

        // This property allows you to obtain values for the "Section3" section
        [System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return base.ReportDefinition.Sections[2]; }
        }

        // This property allows you to obtain values for the "Section4" section
        [System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return base.ReportDefinition.Sections[3]; }
        }

        // This property allows you to obtain values for the "Section5" section
        [System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return base.ReportDefinition.Sections[4]; }
        }
        /// <summary>
        /// Property for accessing the Parameter object within the ReportClass.
        /// </summary>

        [System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]

        public IParameterField Parameter_SearchCrit
        {
            // Parameters are also positional: index 0 must stay the search criteria and index 1
            // the report title in the .rpt definition.
            get { return base.DataDefinition.ParameterFields[0]; }
        }

        /// <summary>
        /// Property for accessing the Parameter object within the ReportClass.
        /// </summary>

        [System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]

        public IParameterField Parameter_RepTitle
        {
            get { return base.DataDefinition.ParameterFields[1]; }
        }
    }
}
