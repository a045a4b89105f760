/*
 * Typed collection of attribute groups. The createAttributeGroup factory passed to the base wraps
 * each item's property bag in an AttributeGroup.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.attributegroup
{
	public class AttributeGroupCollection : PropertiedCollection<AttributeGroup>
	{
		public AttributeGroupCollection(string collectionName) : base(collectionName, createAttributeGroup) { }
		public AttributeGroupCollection(PropertyCollection properties) : base(properties, createAttributeGroup) { }

		internal static AttributeGroup createAttributeGroup(PropertyCollection properties)
		{
			return new AttributeGroup(properties);
		}
	}
}
