/*
 * Describes a lookup field whose choices come from a named list, an items path and at most one
 * where condition, all kept in the shared property bag. Setters write to the properties and return
 * the field so calls can be chained. The condition is also cached in a ConditionCollection built
 * over Properties.New(ItemsWhere). onPropertiesSet rebuilds that cache from loaded properties, so
 * a definition read back from storage reaches the same state as one built in code.
 */
using alnevan.galnelio.app.parts;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
	[Bindable(true)]
	public class LookupItemsField : ItemsField<LookupItemsField>
	{
		#region Constructors
		public LookupItemsField() : base( Names.Lookup )
		{
		}
		
		public LookupItemsField(PropertyCollection properties) : base( properties )
		{
		}
		#endregion

		#region Properties
		[Bindable(true)]
		[LookupListEditor()]
		public String List()
		{
			return Properties.String(Names.List);
		}

		public LookupItemsField List( String list )
		{
			Properties.String(Names.List,list);
			return this;
		}

		public string ItemsPath()
		{
			return Properties.String(Names.ItemsPath);
		}

		public LookupItemsField ItemsPath(string itemsPath)
		{
			Properties.String(Names.ItemsPath, itemsPath);
			return this;
		}

		[Bindable(true)]
		public Condition ItemsWhere()
		{
			// Reads the field once into a local. Only the first condition is exposed, and null
			// comes back when no collection exists yet.
			var whereConditions = _whereConditions;
			return whereConditions == null ? null : whereConditions.FirstOrDefault();
		}
		public LookupItemsField ItemsWhere(Condition condition)
		{
			// Clearing first means this setter keeps at most one condition. Passing null empties
			// an existing collection but leaves the collection itself in place.
			_whereConditions?.Clear();

			if (condition != null)
			{
				if (_whereConditions == null)
				{
					// The collection is created on first use, over Properties.New(ItemsWhere), so
					// the condition is held in the property bag and not only in the field.
					_whereConditions = new ConditionCollection(Properties.New(Names.ItemsWhere));
				}

				_whereConditions.Add(condition);
			}

			return this;
		}
		#endregion

		#region Methods
		#endregion

		#region Nested types
		private static class Names
		{
			public const string Lookup = "Lookup";
			public const string List = "List";
			public const string ItemsPath = "ItemsPath";
			public const string ItemsWhere = "ItemsWhere";
		}
		#endregion

		#region Fields
		private ConditionCollection _whereConditions;
		#endregion

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			// Restores the cached condition collection only when the loaded properties carry an
			// ItemsWhere set; otherwise the field keeps whatever it held.
			var whereProps = Properties.Properties(Names.ItemsWhere);
			if (whereProps != null)
				_whereConditions = new ConditionCollection(whereProps);
		}
}
} // end of namespace alnevan.galnelio.hub.definition.visual
