/*
 * Describes a Gantt chart form that keeps an ordered list of chart views under "Views" and
 * inherits the usual form members.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form {
	[Bindable(true)]
	public class GanttChart : Form<GanttChart> {
		private PropertiedCollection<GanttChartView> _views;

		[Bindable(true)]
		public IOrdered<GanttChartView> Views() {
			return _views ?? OrderedHelper<GanttChartView>.Empty;
		}

		/// <summary>
		/// Appends to any existing views rather than replacing them.
		/// </summary>
		public GanttChart Views(IEnumerable<GanttChartView> views) {
			createViews();
			_views.AddRange(views);

			return this;
		}

		public GanttChart View(GanttChartView view) {
			createViews();
			_views.Add(view);

			return this;
		}

		/// <summary>
		/// Does nothing when no views collection exists yet.
		/// </summary>
		public GanttChart RemoveView(GanttChartView view) {
			_views?.Remove(view);

			return this;
		}

		private void createViews() {
			if (_views == null) {
				_views = new PropertiedCollection<GanttChartView>(Properties.New("Views"));
			}
		}

		public GanttChart() : base("GanttChart") { }

		public GanttChart(PropertyCollection properties) : base(properties) {}

		protected override void onPropertiesSet() {
			base.onPropertiesSet();
			// Unlike the base fields, this one becomes null when "Views" is absent, which drops
			// any earlier views.
			_views = Properties.Properties("Views")?.ToPropertiedCollection<GanttChartView>();
		}

		protected override void culturize(System.Func<string, string> tokenizer) {
			base.culturize(tokenizer);

			// Views() yields an empty sequence when there are none, so this loop simply does
			// nothing in that case.
			foreach (var view in Views()) {
				view.Culturize(tokenizer);
			}
		}

		protected override void prepare() {
			base.prepare();

			createViews();
		}
	}
}
