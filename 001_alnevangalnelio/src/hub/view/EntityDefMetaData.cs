/*
 * Describes an entity definition: name, parent attribute, cost and partition flags, currency
 * attributes, hierarchy, labeling and a list of attribute descriptions, all stored in the object's
 * property data. Attributes and labeling are also cached in fields, which are filled by their
 * setters or rebuilt in onPropertiesSet when data is loaded. The getters for those two read only
 * the fields. ToEntityDef turns the description into an EntityDef that holds the name, data type
 * and cardinality of each attribute.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.view
{
	public class EntityDefMetaData : Propertied
	{
		/// <summary>
		/// Cache over the "Attributes" child collection; null until attributes are added or loaded.
		/// </summary>
		private EntityDefAttributeMetaDataCollection _attributes;
		/// <summary>
		/// Cached wrapper over the "Labeling" child collection; Labeling(...) keeps it in step with
		/// Properties.
		/// </summary>
		private EntityDefLabeling _labeling;

		public string EntityDef()
		{
			return Properties.String(Names.EntityDef);
		}

		public EntityDefMetaData EntityDef(string entityDef)
		{
			Properties.String(Names.EntityDef, entityDef);
			return this;
		}

		public string ParentAttributeName()
		{
			return Properties.String(Names.ParentAttributeName);
		}

		public EntityDefMetaData ParentAttributeName(string parentAttributeName)
		{
			Properties.String(Names.ParentAttributeName, parentAttributeName);
			return this;
		}

		public bool IsCostItem()
		{
			return Properties.BoolOrDefault(Names.IsCostItem, false).GetValueOrDefault();
		}

		public bool IsDomainPartition()
		{
			return Properties.BoolOrDefault(Names.IsDomainPartition, false).GetValueOrDefault();
		}

		public EntityDefMetaData IsCostItem(bool isCostItem)
		{
			Properties.Bool(Names.IsCostItem, isCostItem);
			return this;
		}

		public EntityDefMetaData IsDomainPartition(bool isDomainPartition)
		{
			Properties.Bool(Names.IsDomainPartition, isDomainPartition);
			return this;
		}

		public IEnumerable<string> CurrencyAttributes()
		{
			return Properties.Strings(Names.CurrencyAttributes, true);
		}

		public EntityDefMetaData CurrencyAttributes(IEnumerable<string> currencyAttributes)
		{
			Properties.Strings(Names.CurrencyAttributes, currencyAttributes, true);
			return this;
		}

		public IEnumerable<EntityDefAttributeMetaData> Attributes()
		{
			return _attributes ?? OrderedHelper<EntityDefAttributeMetaData>.Empty;
		}

		public EntityDefMetaData Attributes(IEnumerable<EntityDefAttributeMetaData> attributes)
		{
			if (_attributes == null)
			{
				_attributes = new EntityDefAttributeMetaDataCollection(Properties.New(Names.Attributes));
			}
			// Appends, so repeated calls grow the list instead of replacing it.
			_attributes.AddRange(attributes);
			return this;
		}

        public EntityDefAttributeMetaData GetAttribute(string attributeName)
		{
			// Scans the list for the first attribute whose name matches exactly, with
			// case-sensitive string equality. Returns null when nothing matches or no list exists.
			return Attributes().FirstOrDefault(att => att.Name() == attributeName);
		}

		public bool IsDynamicEntityDefinition()
		{
			return Properties.BoolOrDefault(Names.IsDynamicEntityDefinition, false).GetValueOrDefault();
		}

		public EntityDefMetaData IsDynamicEntityDefinition(bool isDynamicEntityDefinition)
		{
			Properties.Bool(Names.IsDynamicEntityDefinition, isDynamicEntityDefinition);
			return this;
		}

		public IEnumerable<string> EntityDefHierarchy()
		{
			return Properties.Strings("EntityDefHierarchy", true);
		}

		public EntityDefMetaData EntityDefHierarchy(IEnumerable<string> entityDefHierarchy)
		{
			Properties.Strings("EntityDefHierarchy", entityDefHierarchy, true);
			return this;
		}

		public EntityDefLabeling Labeling()
		{
			return _labeling;
		}

		public EntityDefMetaData Labeling(EntityDefLabeling labeling)
		{
			_labeling = labeling;
			// Stores the labeling's own property collection, or null when clearing, so the stored
			// data matches the cached field.
			Properties.Properties("Labeling", labeling == null ? null : labeling.Properties);
			return this;
		}

		public EntityDefMetaData() : base(Names.EntityDefMetaData) { }

		public EntityDefMetaData(PropertyCollection properties) : base(properties) { }

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			// Without these rebuilds, Attributes() and Labeling() would return empty and null for
			// loaded data.
			var attributes = Properties.Properties(Names.Attributes);
			if (attributes != null)
			{
				_attributes = new EntityDefAttributeMetaDataCollection(attributes);
			}

			var labeling = Properties.Properties("Labeling");
			if (labeling != null)
			{
				_labeling = new EntityDefLabeling(labeling);
			}
		}	

		public EntityDef ToEntityDef()
		{
			// The stored definition name goes through ObjectNameHelper before it becomes the
			// EntityDef name.
			var name = ObjectNameHelper.GetObjectNameFromRefValue(EntityDef());
			var def = new EntityDef() { Name = name }; 
			foreach (var a in Attributes())
			{
				// A missing data type becomes EntityAttributeDataType.Default; reference type,
				// linked definition and flags are not carried over.
				var attribute = new EntityDefAttribute() { Name = a.Name(), DataType = a.DataType().HasValue ? a.DataType().GetValueOrDefault() : EntityAttributeDataType.Default};				
				// Cardinality is set only when one is stored; otherwise the new attribute keeps
				// its starting value.
				if (a.Cardinality().HasValue)
				{
					attribute.Cardinality = a.Cardinality().Value;
				}
				def.Attributes.Add(attribute);
			}
			
			return def;
		}

		private static class Names
		{
			public const string EntityDefMetaData = "EntityDefMetaData";
			public const string EntityDef = "EntityDef";
			public const string CurrencyAttributes = "CurrencyAttributes";
			public const string IsCostItem = "IsCostItem";
			public const string IsDomainPartition = "IsDomainPartition";
			public const string ParentAttributeName = "ParentAttributeName";
			public const string Attributes = "Attributes";
			public const string IsDynamicEntityDefinition = "IsDynamicEntityDefinition";
		}
	}
}
