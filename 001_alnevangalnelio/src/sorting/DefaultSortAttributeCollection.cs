/*
 * A typed, property-backed list of DefaultSortAttribute items. The static factory handed to the
 * base constructor turns a PropertyCollection into a DefaultSortAttribute.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.sorting {
  public class DefaultSortAttributeCollection : PropertiedCollection<DefaultSortAttribute> {
    public DefaultSortAttributeCollection(string name) : base(name, createDefaultSortAttribute) { }
    public DefaultSortAttributeCollection(PropertyCollection properties) : base(properties, createDefaultSortAttribute) { }

    private static DefaultSortAttribute createDefaultSortAttribute(PropertyCollection properties) {
      return new DefaultSortAttribute(properties);
    }
  }
}
