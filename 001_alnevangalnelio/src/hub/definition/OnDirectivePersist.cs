/*
 * Holds the entity definition named by an OnDirective's persist setting. It is stored under the
 * EntityDef key, and new instances are named Persist.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class OnDirectivePersist : Propertied
	{
		private new static class Names
		{
			public const string Persist = "Persist";
			public const string EntityDef = "EntityDef";
		}

		[Bindable(true)]
		[EntityDefEditor(true, true)]
		public string EntityDef()
		{
			return this.Properties.String(Names.EntityDef);
		}

		public OnDirectivePersist EntityDef(string entityDef)
		{
			this.Properties.String(Names.EntityDef, entityDef);
			return this;
		}

		public OnDirectivePersist() : base(Names.Persist)
		{
		}

		public OnDirectivePersist(PropertyCollection properties) : base(properties)
		{
		}
	}
}
