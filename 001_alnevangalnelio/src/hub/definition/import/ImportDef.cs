/*
 * Definition of an import for one entity definition: a name, a label, a lookup list and
 * instruction settings, an ordered list of ImportSheet objects and an optional Importer. Scalar
 * settings are plain string entries. Sheets and the importer sit in nested Sheets and Importer
 * nodes of the same PropertyCollection, and onPropertiesSet wraps those nodes again in typed
 * objects, so a definition loaded from stored properties behaves like one built through the
 * setters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.import.importer;

namespace alnevan.galnelio.hub.definition.import 
{
	public class ImportDef : Propertied
	{
		/// <summary>
		/// Cached typed views over the Importer and Sheets nodes; both stay null until they are
		/// set, added or restored.
		/// </summary>
		private Importer _importer;
		private IOrdered<ImportSheet> _sheets;

		/// <summary>
		/// Takes the node name directly; with no parameterless constructor, Names.ImportDef is not
		/// applied unless the caller passes it.
		/// </summary>
		public ImportDef(string name)
			: base(name)
		{
		}
		public ImportDef(PropertyCollection properties)
			: base(properties)
		{
		}

		[Bindable(true)]
		public string Name()
		{
			return Properties.String(Names.Name);
		}
		public ImportDef Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		[Bindable(true)]
		public string ColorSchemeLookupList()
		{
			return Properties.String(Names.ColorSchemeLookupList);
		}
		public ImportDef ColorSchemeLookupList(string value)
		{
			Properties.String(Names.ColorSchemeLookupList, value);
			return this;
		}

		[Bindable(true)]
		public string InstructionSheet()
		{
			return Properties.String(Names.InstructionSheet);
		}
		public ImportDef InstructionSheet(string value)
		{
			Properties.String(Names.InstructionSheet, value);
			return this;
		}

		[Bindable(true)]
		public string Label()
		{
			return Properties.String(Names.Label);
		}
		public ImportDef Label(string label)
		{
			Properties.String(Names.Label, label);
			return this;
		}

		[Bindable(true)]
		public string EntityDef()
		{
			return Properties.String(Names.EntityDef);
		}
		public ImportDef EntityDef(string name)
		{
			Properties.String(Names.EntityDef, name);
			return this;
		}

		[Bindable(true)]
		public IEnumerable<ImportSheet> Sheets()
		{
			// Empty sequence rather than null while no sheet exists.
			return _sheets ?? Enumerable.Empty<ImportSheet>();
		}
		public ImportDef Sheet(ImportSheet sheet)
		{
			if (_sheets == null)
			{
				// The Sheets node is created only when the first sheet is added.
				_sheets = new PropertiedCollection<ImportSheet>(Properties.New(Names.Sheets));
			}
			_sheets.Add(sheet);
			return this;
		}
		
		/// <summary>
		/// The setter keeps the Importer in a field and stores it under the Importer node, from which
		/// onPropertiesSet restores it.
		/// </summary>
		[Bindable(true)]
		public Importer Importer()
		{
			return _importer;
		}
		public ImportDef Importer(Importer importer)
		{
			_importer = importer;
			// The null-conditional lets Importer(null) run without dereferencing null, and the
			// field is cleared in that case.
			Properties.Properties(Names.Importer, importer?.Properties);
			return this;	
		}
		
		public string InstructionsText()
		{
			return Properties.String("InstructionsText");
		}
		public ImportDef InstructionsText(string note)
		{
			Properties.String("InstructionsText", note);
			return this;
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			
			var sheetsProperties = Properties.Properties(Names.Sheets);
			if (sheetsProperties != null)
			{
				_sheets = new PropertiedCollection<ImportSheet>(sheetsProperties);
			}
			
			var importerProperties = Properties.Properties(Names.Importer);
			if (importerProperties != null)
			{
				// Builds a fresh Importer over the stored node rather than reusing an earlier
				// instance.
				_importer = new Importer(importerProperties);
			}
		}

		public static class Names 
		{
			public const string ImportDef = "ImportDef";
			public const string Name = "Name";
			public const string ColorSchemeLookupList = "ColorSchemeLookupList";
			public const string InstructionSheet = "InstructionSheet";
			public const string EntityDef = "EntityDef";
			public const string Label = "Label";
			public const string Sheets = "Sheets";
			public const string Importer = "Importer";
			public const string ImporterConfig = "Importer.Config";
			public const string DocumentEntityIdPath = "DocumentEntityIdPath";
		}
	}
}
