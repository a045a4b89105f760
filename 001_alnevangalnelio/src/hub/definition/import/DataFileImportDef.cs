/*
 * Import definition for a data file: a name plus an ordered list of ImportSheet objects kept in a
 * nested Sheets node of the same PropertyCollection. The typed list is created lazily by Sheet()
 * or rebuilt in onPropertiesSet from a Sheets node that is already stored, so both routes wrap the
 * stored data.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.import 
{
	public class DataFileImportDef : Propertied
	{
		private IOrdered<ImportSheet> _sheets;

		[Bindable(true)]
		public string Name()
		{
			return Properties.String(Names.Name);
		}
		public DataFileImportDef Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		[Bindable(true)]
		public IEnumerable<ImportSheet> Sheets()
		{
			// Yields an empty sequence, not null, while no sheet exists.
			return _sheets ?? Enumerable.Empty<ImportSheet>();
		}
		
		public DataFileImportDef Sheet(ImportSheet sheetConfig)
		{
			// The Sheets node is only created on the first add, so a definition without sheets
			// stores no such node.
			if (_sheets == null)
			{
				_sheets = new PropertiedCollection<ImportSheet>(Properties.New(Names.Sheets));
			}
			_sheets.Add(sheetConfig);
			return this;
		}

		public DataFileImportDef()
			: base(Names.DataFileImportDef)
		{
		}

		public DataFileImportDef(PropertyCollection properties)
			: base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			var sheetsProperties = Properties.Properties(Names.Sheets);
			if (sheetsProperties != null)
			{
				_sheets = new PropertiedCollection<ImportSheet>(sheetsProperties);
			}
		}

		public static class Names 
		{
			public const string DataFileImportDef = "DataFileImportDef";
			public const string Sheets = "Sheets";
			public const string Name = "Name";
		}
	}
}
