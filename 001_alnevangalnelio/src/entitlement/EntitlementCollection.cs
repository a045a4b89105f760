/*
 * A typed property collection whose items are built with Entitlement.Create. When no name or
 * properties are given, it is named "Entitlements".
 */
using JetBrains.Annotations;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entitlement
{
	[PublicAPI]
	public class EntitlementCollection : PropertiedCollection<Entitlement>
	{
		public EntitlementCollection() : base(Names.Entitlements, Entitlement.Create) { }

		public EntitlementCollection(string name) : base(name, Entitlement.Create) { }

		/// <summary>
		/// Wraps existing properties, using Entitlement.Create to build the items.
		/// </summary>
		public EntitlementCollection(PropertyCollection properties) : base(properties, Entitlement.Create) { }

		private static class Names
		{
			public const string Entitlements = "Entitlements";
		}
	}
}
