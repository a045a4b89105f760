/*
 * Configures one view of a Gantt chart: its label and the columns that map data onto tasks, codes,
 * ids, titles, progress, predecessors and four date ranges (actual, baseline, current and
 * revised). Single columns are cached in fields and mirrored into named sub-collections. Each date
 * range is kept as a collection that its setter holds to at most one pair, and its getter returns
 * the first item. onPropertiesSet rebuilds every field from the stored properties, and Culturize
 * walks the label and every set column with the tokenizer.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.form {
	[Bindable(true)]
	public class GanttChartView : Propertied {
		/// <summary>
		/// The four date-range fields are collections used as optional single values; they stay
		/// null until first set or rebuilt.
		/// </summary>
		private PropertiedCollection<GanttChartDateColumnPair> _actual;
		private PropertiedCollection<GanttChartDateColumnPair> _baseline;
		private GanttChartPathColumn _code;
		private PropertiedCollection<GanttChartDateColumnPair> _current;
		private GanttChartColumn _id;
		private GanttChartPathColumn _percentComplete;
		private GanttChartPathColumn _predecessors;
		private PropertiedCollection<GanttChartDateColumnPair> _revised;
		private GanttChartPathColumn _tasks;
		private GanttChartPathColumn _title;
		
		/// <summary>
		/// Both obsolete accessors always return null and have no setters; date columns are reached
		/// through Actual, Baseline, Current or Revised.
		/// </summary>
		[Bindable(false)]
		[Obsolete("Obsolete: please use the Actual, Baseline, Current or Revised properties.")]
		public GanttChartPathColumn EndDate() { return null; }

		[Bindable(false)]
		[Obsolete("Obsolete: please use the Actual, Baseline, Current or Revised properties.")]
		public GanttChartPathColumn StartDate() { return null; }

		[Bindable(true)]
		public GanttChartDateColumnPair Actual() {
			// Returns null both when the collection was never created and when it has been
			// cleared.
			return _actual?.FirstOrDefault();
		}

		/// <summary>
		/// Clears first, so the collection holds only the new pair. For example, Actual(a) then
		/// Actual(b) leaves just b, and Actual() returns b. Actual(null) empties the collection but
		/// keeps it, so Actual() then returns null.
		/// </summary>
		public GanttChartView Actual(GanttChartDateColumnPair actual) {
			_actual?.Clear();

			if (actual != null) {
				if (_actual == null) {
					_actual = new PropertiedCollection<GanttChartDateColumnPair>(Properties.New("Actual"));
				}

				_actual.Add(actual);
			}
			return this;
		}

		[Bindable(true)]
		public GanttChartDateColumnPair Baseline() {
			return _baseline?.FirstOrDefault();
		}

		/// <summary>
		/// Same clear-then-add pattern as Actual, stored under "Baseline".
		/// </summary>
		public GanttChartView Baseline(GanttChartDateColumnPair baseline) {
			_baseline?.Clear();

			if (baseline != null) {
				if (_baseline == null) {
					_baseline = new PropertiedCollection<GanttChartDateColumnPair>(Properties.New("Baseline"));
				}

				_baseline.Add(baseline);
			}
			return this;
		}

		[Bindable(true)]
		public GanttChartPathColumn Code() {
			return _code;
		}

		/// <summary>
		/// Single-column setters keep the field and the stored sub-collection in step; null clears
		/// both.
		/// </summary>
		public GanttChartView Code(GanttChartPathColumn code) {
			_code = code;
			Properties.Properties("Code", code?.Properties);
			return this;
		}

		[Bindable(true)]
		public GanttChartDateColumnPair Current() {
			return _current?.FirstOrDefault();
		}

		/// <summary>
		/// Same clear-then-add pattern as Actual, stored under "Current".
		/// </summary>
		public GanttChartView Current(GanttChartDateColumnPair current) {
			_current?.Clear();

			if (current != null) {
				if (_current == null) {
					_current = new PropertiedCollection<GanttChartDateColumnPair>(Properties.New("Current"));
				}

				_current.Add(current);
			}
			return this;
		}

		/// <summary>
		/// The id column is a plain GanttChartColumn with no path, unlike the other single columns.
		/// </summary>
		[Bindable(true)]
		public GanttChartColumn Id() {
			return _id;
		}

		public GanttChartView Id(GanttChartColumn id) {
			_id = id;
			Properties.Properties("Id", id?.Properties);
			return this;
		}

		[Bindable(true)]
		[LabelEditor]
		public string Label() {
			return Properties.String("Label");
		}

		public GanttChartView Label(string label) {
			Properties.String("Label", label);
			return this;
		}

		[Bindable(true)]
		public GanttChartPathColumn PercentComplete() {
			return _percentComplete;
		}

		public GanttChartView PercentComplete(GanttChartPathColumn percentComplete) {
			_percentComplete = percentComplete;
			Properties.Properties("PercentComplete", percentComplete?.Properties);
			return this;
		}

		[Bindable(true)]
		public GanttChartPathColumn Predecessors() {
			return _predecessors;
		}

		public GanttChartView Predecessors(GanttChartPathColumn predecessors) {
			_predecessors = predecessors;
			Properties.Properties("Predecessors", predecessors?.Properties);
			return this;
		}

		[Bindable(true)]
		public GanttChartDateColumnPair Revised() {
			return _revised?.FirstOrDefault();
		}

		/// <summary>
		/// Same clear-then-add pattern as Actual, stored under "Revised".
		/// </summary>
		public GanttChartView Revised(GanttChartDateColumnPair revised) {
			_revised?.Clear();

			if (revised != null) {
				if (_revised == null) {
					_revised = new PropertiedCollection<GanttChartDateColumnPair>(Properties.New("Revised"));
				}

				_revised.Add(revised);
			}
			return this;
		}

		[Bindable(true)]
		public GanttChartPathColumn Tasks() {
			return _tasks;
		}

		public GanttChartView Tasks(GanttChartPathColumn tasks) {
			_tasks = tasks;
			Properties.Properties("Tasks", tasks?.Properties);
			return this;
		}

		[Bindable(true)]
		public GanttChartPathColumn Title() {
			return _title;
		}

		public GanttChartView Title(GanttChartPathColumn title) {
			_title = title;
			Properties.Properties("Title", title?.Properties);
			return this;
		}

		public GanttChartView() : base("GanttChartView") { }

		public GanttChartView(PropertyCollection properties) : base(properties) { }

		protected override void onPropertiesSet() {
			base.onPropertiesSet();
			// The range fields are replaced outright and become null when their key is absent. The
			// single columns below instead keep their previous object when their key is absent.
			_actual = Properties.Properties("Actual")?.ToPropertiedCollection<GanttChartDateColumnPair>();
			_baseline = Properties.Properties("Baseline")?.ToPropertiedCollection<GanttChartDateColumnPair>();
			var code = Properties.Properties("Code");
			if (code != null) {
				_code = new GanttChartPathColumn(code);
			}

			_current = Properties.Properties("Current")?.ToPropertiedCollection<GanttChartDateColumnPair>();
			var id = Properties.Properties("Id");
			if (id != null) {
				// Rebuilt as a plain column, matching the type the Id setter takes.
				_id = new GanttChartColumn(id);
			}

			var percentComplete = Properties.Properties("PercentComplete");
			if (percentComplete != null) {
				_percentComplete = new GanttChartPathColumn(percentComplete);
			}

			var predecessors = Properties.Properties("Predecessors");
			if (predecessors != null) {
				_predecessors = new GanttChartPathColumn(predecessors);
			}

			_revised = Properties.Properties("Revised")?.ToPropertiedCollection<GanttChartDateColumnPair>();
			var tasks = Properties.Properties("Tasks");
			if (tasks != null) {
				_tasks = new GanttChartPathColumn(tasks);
			}

			var title = Properties.Properties("Title");
			if (title != null) {
				_title = new GanttChartPathColumn(title);
			}
		}

		/// <summary>
		/// Translates the label, then each set column in turn. The null-conditional calls skip
		/// unset columns, and a date pair passes the tokenizer on to both of its sides.
		/// </summary>
		public void Culturize(System.Func<string, string> tokenizer) {
			Label(
				tokenizer(Label())
			);
			Actual()?.Culturize(tokenizer);
			Baseline()?.Culturize(tokenizer);
			Code()?.Culturize(tokenizer);
			Current()?.Culturize(tokenizer);
			Id()?.Culturize(tokenizer);
			PercentComplete()?.Culturize(tokenizer);
			Predecessors()?.Culturize(tokenizer);
			Revised()?.Culturize(tokenizer);
			Tasks()?.Culturize(tokenizer);
			Title()?.Culturize(tokenizer);
		}
	}
}
