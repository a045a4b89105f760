/*
 * Log data source definition listing field definitions in a FieldDefs child node that is created
 * on first add and rebuilt by onPropertiesSet.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.dashboard.widget.data
{
	public class LogListDataSourceDef : LogDataSourceDef, IListDataSourceDef
	{
		FieldDefCollection _fieldDefs;

		public LogListDataSourceDef FieldDef(FieldDef fieldDef)
		{
			createFieldDefs();
			_fieldDefs.Add(fieldDef);
			return this;
		}

		public IOrdered<FieldDef> FieldDefs()
			=> _fieldDefs ?? OrderedHelper<FieldDef>.Empty;

		public LogListDataSourceDef FieldDefs(IEnumerable<FieldDef> fieldDefs)
		{
			createFieldDefs();
			// Appends to any existing field definitions rather than replacing them.
			_fieldDefs.AddRange(fieldDefs);
			return this;
		}

		public LogListDataSourceDef RemoveFieldDef(FieldDef fieldDef)
		{
			// No-op when no field definition was ever added.
			_fieldDefs?.Remove(fieldDef);
			return this;
		}

		void createFieldDefs()
		{
			if (_fieldDefs == null)
				_fieldDefs = new FieldDefCollection(Properties.New("FieldDefs"));
		}

		/// <summary>
		/// LogList is also the factory key for this type.
		/// </summary>
		public LogListDataSourceDef() : base("LogList")
		{
		}

		public LogListDataSourceDef(PropertyCollection properties) : base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var fieldDefs = Properties.Properties("FieldDefs");

			if (fieldDefs != null) _fieldDefs = new FieldDefCollection(fieldDefs);
		}
	}
}
