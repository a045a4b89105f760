/*
 * Typed collection of AttributeDefault items, built from a name or from an existing property
 * collection; createAttributeDefault wraps each property collection as an item.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class AttributeDefaultCollection : PropertiedCollection<AttributeDefault>
    {
      public AttributeDefaultCollection (string name) : base (name, createAttributeDefault) {}
      public AttributeDefaultCollection (PropertyCollection properties) : base (properties, createAttributeDefault) {}

      private static AttributeDefault createAttributeDefault(PropertyCollection properties) { return new AttributeDefault (properties); }
    }
}
