/*
 * Describes one attribute of an entity definition: name, data type, reference type, cardinality,
 * linked definition and three boolean flags, each held under its own key in the property data.
 * Enum-valued members read back as null when absent, while the flags read back as false. The
 * BooleanType overloads let callers pass that enum instead of a bool.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
	public class EntityDefAttributeMetaData : Propertied
	{
		public string Name()
		{
			return Properties.String("Name");
		}

		public EntityDefAttributeMetaData Name(string name)
		{
			Properties.String("Name", name);
			return this;
		}

		public EntityAttributeDataType? DataType()
		{
			return Properties.EnumOrNull<EntityAttributeDataType>("DataType");
		}

		public EntityDefAttributeMetaData DataType(EntityAttributeDataType? dataType)
		{
			Properties.Enum("DataType", dataType);
			return this;
		}

		public EntityReferenceType? ReferenceType()
		{
			return Properties.EnumOrNull<EntityReferenceType>("ReferenceType");
		}

		public EntityDefAttributeMetaData ReferenceType(EntityReferenceType? referenceType)
		{
			Properties.Enum("ReferenceType", referenceType);
			return this;
		}

		public Cardinality? Cardinality()
		{
			return Properties.EnumOrNull<Cardinality>("Cardinality");
		}

		public EntityDefAttributeMetaData Cardinality(Cardinality? cardinality)
		{
			Properties.Enum("Cardinality", cardinality);
			return this;
		}

		public string LinkedEntityDef()
		{
			return Properties.String("LinkedEntityDef");
		}

		public EntityDefAttributeMetaData LinkedEntityDef(string linkedEntityDef)
		{
			Properties.String("LinkedEntityDef", linkedEntityDef);
			return this;
		}


		public bool IsNonPersisted()
		{
			// A missing flag falls back to false, so Value never meets a null here.
			return Properties.BoolOrDefault("IsNonPersisted", false).Value;
		}

		public EntityDefAttributeMetaData IsNonPersisted(bool value)
		{
			Properties.Bool("IsNonPersisted", value, false);
			return this;
		}

		public EntityDefAttributeMetaData IsNonPersisted(BooleanType value)
		{
			// Only BooleanType.True maps to true; every other value of the enum stores false.
			if (value == BooleanType.True)
			{
				Properties.Bool("IsNonPersisted", true, false);
			}
			else
			{
				Properties.Bool("IsNonPersisted", false, false);
			}
			return this;
		}

		public bool IgnoreCurrencyPrecision()
		{
			return Properties.BoolOrDefault("IgnoreCurrencyPrecision", false).Value;
		}

		public EntityDefAttributeMetaData IgnoreCurrencyPrecision(bool value)
		{
			Properties.Bool("IgnoreCurrencyPrecision", value, false);
			return this;
		}

		public EntityDefAttributeMetaData IgnoreCurrencyPrecision(BooleanType value)
		{
			// Same mapping as IsNonPersisted: only BooleanType.True stores true, anything else
			// stores false.
			Properties.Bool("IgnoreCurrencyPrecision", (value == BooleanType.True), false);
			return this;
		}

		public bool IsDynamicAttributeDefinition()
		{
			return Properties.BoolOrDefault("IsDynamicAttributeDefinition", false).Value;
		}

		public EntityDefAttributeMetaData IsDynamicAttributeDefinition(bool value)
		{
			Properties.Bool("IsDynamicAttributeDefinition", value);
			return this;
		}

		/// <summary>
		/// New instances are rooted under the "Attribute" name from Names.
		/// </summary>
		public EntityDefAttributeMetaData() : base(Names.Attribute) { }

		public EntityDefAttributeMetaData(PropertyCollection properties) : base(properties) { }

		private class Names
		{
			public const string Attribute = "Attribute";
		}

		/// <summary>
		/// EntityDefAttributeMetaDataCollection uses this factory to wrap each stored child
		/// property collection.
		/// </summary>
		public static EntityDefAttributeMetaData Create(PropertyCollection properties)
		{
			return new EntityDefAttributeMetaData(properties);
		}
	}
}
