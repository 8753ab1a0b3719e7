using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Windows.Forms;

namespace ZalteLin.Report
{
	public class SmartCard : ReportClass
	{
		public SmartCard() : base()
		{
		}

		public override string ResourceName
		{
			get
			{
				return "SmartCard.rpt";
			}
			// Assignments are ignored, so the report always loads the same embedded layout.
			set
			{
				// do nothing
			}
		}
        
		public override bool NewGenerator
		{
			get { return true; }
			set { /* do nothing */ }
		}

		public override string FullResourceName
		{
			get
			{
				// Must match the embedded resource's manifest name, namespace plus file name, or
				// the layout cannot be found.
				return "ZalteLin.Report.SmartCard.rpt";
			}
			set
			{
				// do nothing
			}
		}

		#region Section Property

		/// <summary>
		/// Returns the Report Definition's Section1 Section.<br />
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			// Sections are fetched by position, so reordering sections in the layout changes what
			// each of these properties returns.
			get { return ReportDefinition.Sections[0]; }
		}
		
		/// <summary>
		/// Returns the Report Definition's Section2 Section.<br />
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get { return ReportDefinition.Sections[1]; }
		}
		
		/// <summary>
		/// Returns the Report Definition's Section3 Section.<br />
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get { return ReportDefinition.Sections[2]; }
		}
		
		/// <summary>
		/// Returns the Report Definition's Section4 Section.<br />
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get { return ReportDefinition.Sections[3]; }
		}
		
		/// <summary>
		/// Returns the Report Definition's Section5 Section.<br />
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get { return ReportDefinition.Sections[4]; }
		}
		#endregion


		#region Parameter Property
		/// <summary>
		/// Returns the strongly typed Parameter field - PhotoPath.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_PhotoPath
		{
			// The photo path is read as the first parameter field; adding a parameter ahead of it
			// changes which field this returns.
			get { return DataDefinition.ParameterFields[0]; }
		}
		#endregion

	}


	/// <summary>
	/// This is a report object that is strongly typed to allow for centralized caching of the report object using
	/// the CrystalDecisions.ReportSource.ReportDocumentCache.
	/// Example:
	/// CrystalReportViewer1.ReportSource = ReportDocumentCache.Default.GetReport(new CachedSmartCard());
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedSmartCard : Component, ICachedReport
	{
		public CachedSmartCard()
		{
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual bool IsCacheable
		{
			get { return true; }
			set { /* do nothing */ }
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual bool ShareDBLogonInfo
		{
			// Each cached copy keeps its own database logon instead of sharing one.
			get { return false; }
			set { /* do nothing */ }
		}


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual TimeSpan CacheTimeOut
		{
			// Always the library's default timeout; assignments are ignored.
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set { /* do nothing */ }
		}

		public virtual ReportDocument CreateReport()
		{
			SmartCard rpt = new SmartCard();
			// Passing the site on gives the new report the same designer container as this
			// component.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			return null;
		}
	}
}
