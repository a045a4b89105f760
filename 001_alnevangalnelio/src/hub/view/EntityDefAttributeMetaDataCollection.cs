/*
 * Typed collection of entity definition attributes. It wraps each stored child entry through
 * EntityDefAttributeMetaData.Create, either under a new name or over existing property data.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
	public class EntityDefAttributeMetaDataCollection : PropertiedCollection<EntityDefAttributeMetaData>
	{
		public EntityDefAttributeMetaDataCollection(string name) : base(name, EntityDefAttributeMetaData.Create) { }

		public EntityDefAttributeMetaDataCollection(PropertyCollection properties) : base(properties, EntityDefAttributeMetaData.Create) { }
	}
}
