/*
 * Describes one Gantt chart column by a label and a visibility flag, both kept in the property
 * collection.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form {
	[Bindable(true)]
	public class GanttChartColumn : Propertied {
		[Bindable(true)]
		[LabelEditor]
		public string Label() {
			return Properties.String("Label");
		}

		public GanttChartColumn Label(string label) {
			Properties.String("Label", label);
			return this;
		}

		[Bindable(true)]
		public bool Visible() {
			// A column with no stored Visible value counts as visible.
			return Properties.BoolOrDefault("Visible", true).Value;
		}

		public GanttChartColumn Visible(bool visible) {
			Properties.Bool("Visible", visible);
			return this;
		}

		public GanttChartColumn() : base("GanttChartColumn") { }
		protected GanttChartColumn(string name) : base(name) { }

		public GanttChartColumn(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// Replaces the label with the tokenizer's result; the tokenizer receives the current label
		/// as it stands, even when none has been set.
		/// </summary>
		public void Culturize(System.Func<string, string> tokenizer) {
			Label(
				tokenizer(Label())
			);
		}
	}
}
