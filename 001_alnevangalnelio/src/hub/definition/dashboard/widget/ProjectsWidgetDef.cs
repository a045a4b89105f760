/*
 * A projects widget stored as "Projects", with base widget settings only.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class ProjectsWidgetDef : WidgetDef
	{
		public ProjectsWidgetDef () : base ("Projects") { }
		public ProjectsWidgetDef (PropertyCollection properties) : base (properties) { }
	}
}
