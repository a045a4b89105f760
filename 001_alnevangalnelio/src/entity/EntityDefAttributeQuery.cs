/*
 * Wraps a property collection with a fluent getter and setter for one nullable flag, stored under
 * the LinksToDeactivatedEntitiesDisabled key.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
	public class EntityDefAttributeQuery : Propertied
	{
		/// <summary>
		/// The fallback is null rather than false, so the reader keeps three states: unset, true
		/// and false.
		/// </summary>
		public bool? DeactivateWithEntity() => Properties.BoolOrDefault(Names.LinksToDeactivatedEntitiesDisabled, default(bool?));
		/// <summary>
		/// Returns this so setters can be chained; a null argument is passed through to the
		/// collection unchanged.
		/// </summary>
		public EntityDefAttributeQuery DeactivateWithEntity(bool? deactivateWithLink)
		{
			Properties.Bool(Names.LinksToDeactivatedEntitiesDisabled, deactivateWithLink);
			return this;
		}
		
		public EntityDefAttributeQuery(string name) : base(name)
		{
		}

		public EntityDefAttributeQuery(PropertyCollection properties) : base(properties)
		{
		}

		public static class Names
		{
			public const string LinksToDeactivatedEntitiesDisabled = "LinksToDeactivatedEntitiesDisabled";
		}
	}
}
