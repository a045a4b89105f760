/*
 * Binds the generic propertied collection to HubConfigDefinitionItem, either under a new name or
 * over an existing property block, with createItem wrapping each stored block as an item.
 */
using alnevan.galnelio.hub.config;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.config
{
	public class HubConfigDefinitionItemCollection : PropertiedCollection<HubConfigDefinitionItem>
	{
		public HubConfigDefinitionItemCollection(string name) : base(name, createItem)
		{
		}

		public HubConfigDefinitionItemCollection(PropertyCollection properties) : base(properties, createItem)
		{
		}

		private static HubConfigDefinitionItem createItem(PropertyCollection properties)
		{
			return new HubConfigDefinitionItem(properties);
		}
	}
}
