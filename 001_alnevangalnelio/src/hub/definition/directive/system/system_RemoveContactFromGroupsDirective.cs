/*
 * A system directive for removing a contact from groups, holding the contact's path under
 * "ContactPath".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	public class system_RemoveContactFromGroupsDirective : Directive
	{
		public string ContactPath()
		{
			return Properties.String(Names.ContactPath);
		}

		public system_RemoveContactFromGroupsDirective ContactPath(string contactPath)
		{
			Properties.String(Names.ContactPath, contactPath);
			return this;
		}
		
		public system_RemoveContactFromGroupsDirective() : base(Names.system_RemoveContactFromGroups) { }

		public system_RemoveContactFromGroupsDirective(PropertyCollection properties) : base(properties) { }

		public static class Names
		{
			public const string system_RemoveContactFromGroups = "system_RemoveContactFromGroups";
			public const string ContactPath = "ContactPath";
		}
	}
}
