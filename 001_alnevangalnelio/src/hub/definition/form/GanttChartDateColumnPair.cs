/*
 * Pairs a start-date column and an end-date column for a Gantt chart view. Each side is a path
 * column cached in a field and mirrored under "StartDate" or "EndDate".
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form {
	[Bindable(true)]
	public class GanttChartDateColumnPair : Propertied {
		private GanttChartPathColumn _endDate;
		private GanttChartPathColumn _startDate;

		[Bindable(true)]
		public GanttChartPathColumn EndDate() {
			return _endDate;
		}

		/// <summary>
		/// Setting null clears the field and stores null under the key, keeping both copies of the
		/// value in step.
		/// </summary>
		public GanttChartDateColumnPair EndDate(GanttChartPathColumn endDate) {
			_endDate = endDate;
			Properties.Properties("EndDate", endDate?.Properties);
			return this;
		}

		[Bindable(true)]
		public GanttChartPathColumn StartDate() {
			return _startDate;
		}

		public GanttChartDateColumnPair StartDate(GanttChartPathColumn startDate) {
			_startDate = startDate;
			Properties.Properties("StartDate", startDate?.Properties);
			return this;
		}

		public GanttChartDateColumnPair() : base("GanttChartDateColumnPair") { }

		public GanttChartDateColumnPair(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// A side whose key is absent keeps its previous object.
		/// </summary>
		protected override void onPropertiesSet() {
			base.onPropertiesSet();
			var endDate = Properties.Properties("EndDate");
			if (endDate != null) {
				_endDate = new GanttChartPathColumn(endDate);
			}

			var startDate = Properties.Properties("StartDate");
			if (startDate != null) {
				_startDate = new GanttChartPathColumn(startDate);
			}
		}

		/// <summary>
		/// Skips whichever side is unset; the end date is translated before the start date.
		/// </summary>
		public void Culturize(System.Func<string, string> tokenizer) {
			EndDate()?.Culturize(tokenizer);
			StartDate()?.Culturize(tokenizer);
		}
	}
}
