/*
 * Models an entity definition and its attributes as property-backed objects. The attributes live
 * in an "Attributes" collection inside the definition's own properties. That collection is created
 * on the first call to the Attributes setter, or rebuilt by onPropertiesSet when loaded properties
 * already contain one.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.Collections.Generic;

namespace alnevan.galnelio.entity
{
	public class PropertiedEntityDef : Propertied
	{
		private PropertiedEntityDefAttributeCollection _attributes;

		/// <summary>
		/// Before any attribute exists, or if the collection is not IOrdered, an empty sequence is
		/// returned rather than null.
		/// </summary>
		public IEnumerable<PropertiedEntityDefAttribute> Attributes() { return _attributes as IOrdered<PropertiedEntityDefAttribute> ?? OrderedHelper<PropertiedEntityDefAttribute>.Empty; }
		public PropertiedEntityDef Attributes(IEnumerable<PropertiedEntityDefAttribute> attributes)
		{
			// The collection is created under the "Attributes" name only once, so later calls
			// append to the same list instead of replacing it.
			if (_attributes == null)
			{
				_attributes = new PropertiedEntityDefAttributeCollection(Properties.New(Names.Attributes));
			}
			_attributes.AddRange(attributes);
			return this;
		}

		public PropertiedEntityDef()
			: base(Names.EntityDef) { }

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			// Loaded properties without an "Attributes" section leave the field null until the
			// setter is first used.
			PropertyCollection attributesProperties = Properties.Properties(Names.Attributes);
			if (attributesProperties != null)
			{
				_attributes = new PropertiedEntityDefAttributeCollection(attributesProperties);
			}
		}

		private class Names
		{
			public const string EntityDef = "EntityDef";
			public const string Attributes = "Attributes";
		}
	}

	public class PropertiedEntityDefAttribute : Propertied
	{
		public PropertiedEntityDefAttribute()
			: base(Names.Attribute) { }

		public PropertiedEntityDefAttribute(PropertyCollection properties)
			: base(properties) { }

		/// <summary>
		/// Used as the factory the collection calls to wrap each attribute's property collection.
		/// </summary>
		public static PropertiedEntityDefAttribute Create(PropertyCollection properties) { return new PropertiedEntityDefAttribute(properties); }

		private class Names
		{
			public const string Attribute = "Attribute";
		}
	}

	public class PropertiedEntityDefAttributeCollection : PropertiedCollection<PropertiedEntityDefAttribute>
	{
		public PropertiedEntityDefAttributeCollection(string name)
			: base(name, PropertiedEntityDefAttribute.Create) { }

		public PropertiedEntityDefAttributeCollection(PropertyCollection properties)
			: base(properties, PropertiedEntityDefAttribute.Create) { }
	}
}
