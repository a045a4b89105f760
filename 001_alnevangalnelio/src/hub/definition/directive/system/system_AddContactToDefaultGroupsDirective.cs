/*
 * Marks the system step that adds a contact to default groups; it carries no settings beyond its
 * name.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	[Bindable(false)]
	public class system_AddContactToDefaultGroupsDirective : Directive
	{
		public system_AddContactToDefaultGroupsDirective() : base(Names.system_AddContactToDefaultGroups) { }

		public system_AddContactToDefaultGroupsDirective(PropertyCollection properties) : base(properties) { }

		public static class Names
		{
			public const string system_AddContactToDefaultGroups = "system_AddContactToDefaultGroups";
		}
	}
}
