/*
 * A tasks widget stored as "Tasks", with base widget settings only.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class TasksWidgetDef : WidgetDef
	{
		public TasksWidgetDef () : base ("Tasks") { }
		public TasksWidgetDef (PropertyCollection properties) : base (properties) { }
	}
}
