/*
 * Abstract base for widget data source definitions; both grouping accessors return null unless a
 * subclass overrides them, so callers must expect null.
 */
using alnevan.galnelio.hub.query.grouping;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget.data
{
	public abstract class WidgetDataSourceDef : Propertied
	{
		protected WidgetDataSourceDef(string name) : base(name)
		{
		}

		protected WidgetDataSourceDef(PropertyCollection properties)
			: base(properties)
		{
		}

		public virtual GroupingCollection GetGroupings()
		{
			return null;
		}

		public virtual GroupingCollection GetSeriesGroupings()
		{
			return null;
		}
	}
}
