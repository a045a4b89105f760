/*
 * A label widget, stored as "Label", with only base widget settings.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class LabelWidgetDef : WidgetDef
	{
		public LabelWidgetDef () : base ("Label") { }
		public LabelWidgetDef (PropertyCollection properties) : base (properties) { }
	}
}
