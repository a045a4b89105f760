/*
 * Records which app, entity definition and path a configuration-data check targets, storing each
 * as a string under a fixed property key. Each getter reads its key, and each setter writes it and
 * returns the same instance so that settings can be chained.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition {
	[Bindable(true)]
	public class ConfigurationDataCondition : TypeCondition<ConfigurationDataCondition> {
		[Bindable(true)]
		[AppNameEditor(true)]
		public string AppName() {
			return Properties.String(Names.AppName);
		}

		public ConfigurationDataCondition AppName(string appName) {
			Properties.String(Names.AppName, appName);
			return this;
		}

		[Bindable(true)]
		[EntityDefEditor(true, true)]
		public string EntityDef() {
			return Properties.String(Names.EntityDef);
		}

		public ConfigurationDataCondition EntityDef(string entityDef) {
			Properties.String(Names.EntityDef, entityDef);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string Path() {
			return Properties.String(Names.Path);
		}

		public ConfigurationDataCondition Path(string path) {
			Properties.String(Names.Path, path);
			return this;
		}

		/// <summary>
		/// These are the property keys the values are serialized under, so changing one stops
		/// existing stored conditions from reading back.
		/// </summary>
		private static class Names {
			public const string AppName = "AppName";
			public const string EntityDef = "EntityDef";
			public const string Path = "Path";
		}

		public ConfigurationDataCondition() : base("ConfigurationData") { }
		public ConfigurationDataCondition(PropertyCollection properties) : base(properties) { }
	}
}
