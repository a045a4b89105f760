/*
 * Describes a type condition named ConfigurationData that carries three strings: an app name, an
 * entity definition and a path. Each is stored under its own key in the property collection, and
 * each setter returns the instance so calls chain.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.condition
{
	[Bindable(true)]
	public class DefaultDataCondition : TypeCondition<DefaultDataCondition>
	{
		private static class Names
		{
			public const string AppName = "AppName";
			public const string EntityDef = "EntityDef";
			public const string Path = "Path";
		}

		[Bindable(true)]
		[AppNameEditor(true)]
		public string AppName()
		{
			return Properties.String(Names.AppName);
		}

		public DefaultDataCondition AppName(string appName)
		{
			Properties.String(Names.AppName, appName);
			return this;
		}


		[Bindable(true)]
		[EntityDefEditor(true, true)]
		public string EntityDef()
		{
			return Properties.String(Names.EntityDef);
		}

		public DefaultDataCondition EntityDef(string entityDef)
		{
			Properties.String(Names.EntityDef, entityDef);
			return this;
		}


		[Bindable(true)]
		[PathEditor]
		public string Path()
		{
			return Properties.String(Names.Path);
		}

		public DefaultDataCondition Path(string path)
		{
			Properties.String(Names.Path, path);
			return this;
		}

		/// <summary>
		/// The type string passed to the base is ConfigurationData rather than the class name,
		/// unlike the other conditions here.
		/// </summary>
		public DefaultDataCondition()
			: base("ConfigurationData")
		{
		}

		/// <summary>
		/// Wraps existing properties instead of starting a new ConfigurationData condition.
		/// </summary>
		public DefaultDataCondition(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
