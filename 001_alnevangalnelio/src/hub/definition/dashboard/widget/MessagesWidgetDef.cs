/*
 * A messages widget stored as "Messages", with only base widget settings.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class MessagesWidgetDef : WidgetDef
	{
		public MessagesWidgetDef () : base ("Messages") { }
		public MessagesWidgetDef (PropertyCollection properties) : base (properties) { }
	}
}
