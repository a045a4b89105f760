/*
 * A marker node with no settings. The parameterless constructor names it RequireUser, and the
 * other constructor wraps an existing collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class RequireUser : Propertied
	{
		private static class Names
		{
			public const string RequireUser = "RequireUser";
		}

		public RequireUser() : base("RequireUser")
		{
		}

		public RequireUser(PropertyCollection propertyCollection) : base(propertyCollection)
		{
		}
	}
}
