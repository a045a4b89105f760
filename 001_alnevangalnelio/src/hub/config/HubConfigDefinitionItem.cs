/*
 * Describes one hub config definition by label, name and an optional HubContainer, and stores all
 * three in its property collection. The container is also cached as an object, and onPropertiesSet
 * rebuilds that object from the Container block when the item is loaded from existing properties.
 */
using System;
using alnevan.galnelio.hub.config;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.config
{
	public class HubConfigDefinitionItem : Propertied
	{
		#region Properties

		public string Label()
		{
			return Properties.String(Names.Label);
		}

		public HubConfigDefinitionItem Label(string label)
		{
			Properties.String(Names.Label, label);
			return this;
		}

		HubContainer _container;
		public HubContainer Container()
		{
			return _container;
		}

		public HubConfigDefinitionItem Container(HubContainer container)
		{
			// Passing null writes a null Container block and clears the cached object, so the two
			// stay in step.
			Properties.Properties(Names.Container, container != null ? container.Properties : null);
			_container = container;
			return this;
		}

		public string Name()
		{
			return Properties.String(Names.Name);
		}

		public HubConfigDefinitionItem Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		private static class Names
		{
			public const string DefinitionItem = "DefinitionItem";
			public const string Label = "Label";
			public const string Name = "Name";
			public const string Container = "Container";
		}

		#endregion

		public HubConfigDefinitionItem() : base("DefinitionItem")
		{
		}

		public HubConfigDefinitionItem(PropertyCollection properties) : base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			// Without a Container block the cached container stays null.
			var containerBlock = Properties.Properties(Names.Container);
			if (containerBlock != null)
				_container = new HubContainer(containerBlock);
		}
	}
}
