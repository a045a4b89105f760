/*
 * Defines a report viewer field that stores a report identifier string and a paging flag in its
 * property collection, with chainable setters.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.report;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{								
	[Bindable(true)]
	public class ReportViewer : Field<ReportViewer>
	{								
		public ReportViewer()
			: base(Names.reportViewer)
		{ }

		public ReportViewer(PropertyCollection properties)
			: base(properties)
		{ }

		public override string Type => Names.reportViewer;

		#region Report (report)

		[Bindable(true)]
		[ReportEditor]
		public string Report()
		{
			return Properties.String(Names.report);
		}

		public ReportViewer Report(string report)
		{
			Properties.String(Names.report, report);
			return this;
		}

		#endregion /Report (report)

		#region DisplayPaging (paging)

		[Bindable(true)]
		public bool DisplayPaging()
		{
			// Paging is shown unless it was explicitly stored as false, because an absent value
			// falls back to true.
			return Properties.BoolOrDefault(Names.paging, true).Value;
		}

		public ReportViewer DisplayPaging(bool displayPaging)
		{
			Properties.Bool(Names.paging, displayPaging);
			return this;
		}

		#endregion /DisplayPaging (paging)

		/// <summary>
		/// The lowercase constants hold nameof results, so the stored keys are Report, ReportViewer
		/// and DisplayPaging, not the constant names themselves.
		/// </summary>
		private static class Names
		{
			public const string report = nameof(Report);
			public const string reportViewer = nameof(ReportViewer);
			public const string paging = nameof(DisplayPaging);
		}
	}
}
